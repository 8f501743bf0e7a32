/*
 * Exercises the dialog without a server. The tests cover its menu entry and icon, and what a newly
 * opened dialog shows. They also cover the Api.Timeout value the dialog sets while opening, and
 * how the encoding dialog narrows its quality list and sets its buffers. Further tests check how
 * channel defaults reach new, own and pre-installed channels, and that closing the dialog disposes
 * its logo. Every dialog is opened through Dialog.Open.
 */
using System;
using System.Drawing;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;

namespace Fenvolor.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The encoding dialog's full list, in its order; it is expected whenever no narrowing
        /// applies.
        /// </summary>
        static readonly string[] AllQualities = { "Low", "Medium", "High", "Very High", "Best" };

        [Fact]
        public void ServiceIsListedWithItsIcon()
        {
            Assert.Equal("Fenvolor Sports Network", FenvolorProps.MenuName);
            Assert.Equal(new Size(16, 16), FenvolorProps.ServiceIcon.Size);
        }

        [Fact]
        public void DialogOpensWithLogoSignUpLinkAndDefaults()
        {
            // A value of 1 makes the later assertion of 6000 prove that opening the dialog set the
            // timeout, not an earlier test or the field's initial 100000.
            Api.Timeout = 1;
            using (var props = Dialog.Open())
            {
                Assert.Equal(new Size(64, 67), props.pictureBox1.Image.Size);
                Assert.Equal("No Fenvolor account? Sign up here.", props.lnkSignUpHere.Text);
                Assert.Equal(Api.RegisterUrl, props.SignUpLinkUrl);
                Assert.False(props.flpStreamDelay.Visible);
                // The new channel is expected to have a delay of 0, although ChannelDefaults2
                // carries a delay of 5.
                Assert.Equal(0, props.Channel.Delay);
                Assert.Equal(6000, Api.Timeout);
            }
        }

        [Fact]
        public void EncodingDialogTakesCodecDefaultsAllowedQualitiesAndResetsBuffers()
        {
            using (var props = Dialog.Open())
            {
                props.Auth().AllowedQualities = new[] { "Low", "High", "Ultra" };
                props.numMaxBitrate2.Value = 3000;

                var vec = props.ConfigureEncoding();

                Assert.Equal(props.ChannelDefaults2.CodecCommands, vec.d_param);
                // The allowed list Low, High, Ultra is intersected with the five known names,
                // which gives Low, High. Ultra is dropped because the encoding dialog has no such
                // entry.
                Assert.Equal(new[] { "Low", "High" }, vec.Qualities());
                // Worked numbers: after Reset both buffers are 6000, which is the 3000 bitrate
                // times the base dialog's MaxBitrateToBufferSizeMultiplier of 2.
                Assert.Equal(6000, vec.numBuffer.Value);
                Assert.Equal(6000, vec.numBuffer2.Value);

                props.Auth().AllowedQualities = new[] { "Low", "Medium", "High", "Very High", "Ultra" };
                // A second opening narrows the list again against the current AllowedQualities, so
                // the four shared names replace the two from the first opening.
                Assert.Equal(new[] { "Low", "Medium", "High", "Very High" }, props.ConfigureEncoding().Qualities());
            }
        }

        [Theory]
        [InlineData("Ultra")]
        [InlineData]
        public void EncodingDialogKeepsAllQualitiesWhenNoneMatchOrNoneAreGiven(params string[] allowed)
        {
            using (var props = Dialog.Open())
            {
                props.Auth().AllowedQualities = allowed;
                Assert.Equal(AllQualities, props.ConfigureEncoding().Qualities());
            }
        }

        [Fact]
        public void NewChannelCopiesDefaultsAndEditedPreInstalledOneIsReset()
        {
            using (var props = Dialog.Open())
            {
                // The new channel must be a copy, so that editing it cannot change
                // ChannelDefaults2.
                Assert.NotSame(props.ChannelDefaults2, props.Channel);
                Assert.Equal(props.ChannelDefaults2.CodecCommands, props.Channel.CodecCommands);
            }

            var preInstalled = new ChannelSettings { IsPreInstalled = true, CodecCommands = "custom" };
            var own = new ChannelSettings { CodecCommands = "custom" };
            using (var props = Dialog.Open(preInstalled))
            {
                // The dialog works on the very object passed in, so changes show in this local
                // variable. A pre-installed channel gets its codec commands replaced by the
                // defaults.
                Assert.Equal(props.ChannelDefaults2.CodecCommands, preInstalled.CodecCommands);
            }

            using (Dialog.Open(own))
            {
                // A channel that is not pre-installed keeps its own codec commands.
                Assert.Equal("custom", own.CodecCommands);
            }
        }

        [Fact]
        public void ClosingDialogDisposesLogo()
        {
            var props = Dialog.Open();
            var logo = props.pictureBox1.Image;

            // Close on a dialog shown non-modally also disposes it, which is why no using is
            // needed here.
            props.Close();

            Assert.Null(props.pictureBox1.Image);
            // Accessing a property of a disposed GDI+ Image throws ArgumentException, so this
            // shows the logo itself was disposed, not only cleared.
            Assert.Throws<ArgumentException>(() => logo.Width);
        }
    }
}
