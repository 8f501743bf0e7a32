/*
 * Declares the one flag a response object reports: whether its call succeeded.
 */
namespace Fenvolor.ApiBase
{
    public interface IResponse
    {
        bool IsSuccessful { get; }
    }
}
