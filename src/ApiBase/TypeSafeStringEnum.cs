namespace Fenvolor.ApiBase
{
    /// <summary>
    /// Base of the string-valued enumerations: each instance carries its fixed string.
    /// </summary>
    public abstract class TypeSafeStringEnum
    {
        protected TypeSafeStringEnum(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
