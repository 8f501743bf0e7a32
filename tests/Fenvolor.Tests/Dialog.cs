/*
 * Helpers that drive the properties dialog the way the host and a user would. Open turns off modal
 * message boxes and clears the last message, so a test sees only the messages its own dialog
 * shows. It then shows the dialog non-modally so nothing blocks the test. SignIn types the
 * credentials and raises the password box's Leave event, which is what fetches the channels.
 * ConfigureEncoding has to close the modal encoding dialog from a timer, because the click that
 * opens it does not return until that dialog is closed. Parallel runs are switched off because the
 * tests share process-wide state: the message box's static fields, Api.Timeout, the API URL
 * environment variable and the fixed listening port.
 */
using System.Linq;
using System.Windows.Forms;
using SplitMediaLabs.Xsplit.AddinFramework;
using XSplit.ControlLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenvolor.Tests
{
    /// <summary>Opens the dialog and its encoding dialog as the host and a user would.</summary>
    static class Dialog
    {
        public static FenvolorProps Open(ChannelSettings channel = null)
        {
            // With Modal false, frmMessageBox.Show stores the text in LastText and returns OK
            // without opening a box, so a message cannot stop an unattended run.
            frmMessageBox.Modal = false;
            frmMessageBox.LastText = null;
            var props = new FenvolorProps { Channel = channel };
            props.Show();
            // Handles any window messages that showing the dialog queued before the test inspects
            // it.
            Application.DoEvents();
            return props;
        }

        public static FenvolorAuth Auth(this FenvolorProps props)
        {
            // This throws InvalidCastException if the dialog's StreamAuth is of another type, and
            // gives null if none is set.
            return (FenvolorAuth)props.StreamAuth;
        }

        /// <summary>Types the credentials and leaves the password box, which fetches the channels.</summary>
        public static void SignIn(this FenvolorProps props, string username, string password)
        {
            props.txtUsername.Text = username;
            props.txtPassword.Text = password;
            // Setting Text above only raises TextChanged, and the password box's handler for that
            // never fetches. OnLeave is protected, so it is called by reflection; this raises
            // Leave without moving focus, and Leave fetches the channels.
            typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(props.txtPassword, new object[] { System.EventArgs.Empty });
        }

        /// <summary>Opens the encoding dialog from its button, presses Reset in it and closes it.</summary>
        public static VideoEncodingConfig ConfigureEncoding(this FenvolorProps props)
        {
            VideoEncodingConfig shown = null;
            // This is the Windows Forms timer, whose ticks arrive through the message loop that
            // ShowDialog runs, so it fires while the modal dialog is open.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Stays null until the encoding dialog appears, and the timer keeps polling
                    // every 50 ms until then.
                    shown = Application.OpenForms.OfType<VideoEncodingConfig>().FirstOrDefault();
                    if (shown != null)
                    {
                        timer.Stop();
                        // Reset runs the dialog's field initialisation again with reset set to
                        // true. Close then ends ShowDialog, which lets PerformClick below return.
                        shown.btnReset.PerformClick();
                        shown.Close();
                    }
                };
                // The timer must start before the click, since the click blocks inside ShowDialog.
                timer.Start();
                props.btnConfigure.PerformClick();
            }

            // Returns the closed dialog, whose controls can still be read; it is null if the
            // button never opened one.
            return shown;
        }

        public static string[] Qualities(this VideoEncodingConfig vec)
        {
            // Cast throws if any item is not a string.
            return vec.cboQuality.Items.Cast<string>().ToArray();
        }
    }
}
