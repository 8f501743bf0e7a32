// Stand-in for the host program: a window whose menu lists the Fenvolor service, opens its
// properties dialog, keeps the channel and StreamAuth it leaves, and starts a stream through them.
using System;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace Fenvolor.Host
{
    static class Program
    {
        static ChannelSettings channel;
        static StreamAuth streamAuth;

        [STAThread]
        static void Main()
        {
            var window = new Form { Text = "Broadcaster", Width = 480, Height = 240 };
            var menu = new MenuStrip();
            menu.Items.Add(FenvolorProps.MenuName, FenvolorProps.ServiceIcon, (s, e) => OpenChannel(window));
            menu.Items.Add("Start stream", null, (s, e) => StartStream(window));
            window.Controls.Add(menu);
            window.MainMenuStrip = menu;
            Application.Run(window);
        }

        static void OpenChannel(Form window)
        {
            using (var props = new FenvolorProps { Channel = channel })
            {
                if (props.ShowDialog(window) == DialogResult.OK)
                {
                    channel = props.Channel;
                    streamAuth = props.StreamAuth;
                }
            }
        }

        static void StartStream(Form window)
        {
            if (streamAuth == null)
            {
                MessageBox.Show(window, "Set up the channel first.");
                return;
            }

            var args = new StartStreamArgs { Channel = channel };
            if (streamAuth.GetRtmp(args))
            {
                MessageBox.Show(window, "Streaming to " + channel.RtmpConfig["RtmpUrlObf"]);
            }
            else if (args.Exception != null && args.Exception.Message.Length > 0)
            {
                MessageBox.Show(window, args.Exception.Message);
            }
        }
    }
}
