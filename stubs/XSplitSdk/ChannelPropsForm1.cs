// Stand-in for the host's SDK: the channel properties dialog a plug-in derives from, with the
// controls its designer code names and the dialog's own flow that calls the plug-in's overrides.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using SplitMediaLabs.Xsplit.AddinFramework;
using XSplit.ControlLibrary;

namespace SplitMediaLabs.StreamingSdk
{
    public abstract class ChannelPropsForm1 : Form
    {
        public GroupBox grpChannelCustom = new GroupBox(), grpChannel = new GroupBox(),
            grpVideoEncoding = new GroupBox(), grpAudioEncoding = new GroupBox(), grpNetworkConnection = new GroupBox();
        public ComboBox cboFlashUserAgent2 = new ComboBox(), cboIngest = new ComboBox(), cboStreamChannel = new ComboBox(),
            cboMode = new ComboBox(), cboAudioCodec = new ComboBox(), cboAudioBitrate = new ComboBox(),
            cboAudioFormat = new ComboBox(), cboAdapter = new ComboBox();
        public Label lblIngest = new Label();
        public CheckBox chkRecordStream = new CheckBox();
        public Button btnOK = new Button(), btnCancel = new Button(), btnDeleteChannel = new Button(),
            btnBwTest = new Button(), btnConfigure = new Button();
        public PictureBox pictureBox1 = new PictureBox(), pictureBox2 = new PictureBox(), pbMultitrack = new PictureBox();
        public LinkLabel lnkSignUpHere = new LinkLabel { AutoSize = true };
        public Panel pnlBwTest = new Panel(), pnlNConfigure = new Panel(), pnlNExtra = new Panel(), pnlNBuffer = new Panel(),
            pnlNResolution = new Panel(), pnlNPreset = new Panel(), pnlNMaxKeyint = new Panel(), pnlNQuality = new Panel(),
            pnlStrictCBR = new Panel(), pnlNFPS = new Panel(), pnlMainBorder = new Panel(), pnlLogin = new Panel();
        public NumericUpDown numMaxBitrate = new NumericUpDown(), numMaxBitrate2 = new NumericUpDown { Maximum = 100000, Value = 3000 },
            numStreamDelay = new NumericUpDown();
        public TextBox txtnumBitrate = new TextBox(), txtUsername = new TextBox(), txtPassword = new TextBox { PasswordChar = '*' };
        public FlowLayoutPanel flpStreamDelay = new FlowLayoutPanel { AutoSize = true }, flpMultitrack = new FlowLayoutPanel();

        protected string _serviceName;
        bool requiresLogin, selectFlashUserAgent;

        protected ChannelPropsForm1()
        {
            Place(this, pictureBox1, 2, 12, 64);
            Place(this, grpChannelCustom, 71, 11, 525).Height = 92;
            Place(grpChannelCustom, pnlBwTest, 423, 65, 95).Height = 23;
            Place(pnlBwTest, btnBwTest, 0, 0, 95, "Test bandwidth");
            Place(grpChannelCustom, grpChannel, 3, 0, 519, "Channel").Height = 92;
            Place(grpChannel, pnlLogin, 5, 15, 500).Height = 26;
            Place(pnlLogin, new Label { Text = "Username" }, 0, 3, 60);
            Place(pnlLogin, txtUsername, 65, 0, 150);
            Place(pnlLogin, new Label { Text = "Password" }, 230, 3, 60);
            Place(pnlLogin, txtPassword, 295, 0, 150);
            Place(grpChannel, cboStreamChannel, 70, 45, 349);
            Place(grpChannel, cboFlashUserAgent2, 430, 45, 80);
            Place(grpChannel, lblIngest, 0, 0, 0);
            Place(grpChannel, cboIngest, 0, 0, 0);
            Place(this, grpVideoEncoding, 71, 106, 525, "Video encoding").Height = 84;
            Place(grpVideoEncoding, new Label { Text = "Max bitrate" }, 10, 23, 70);
            Place(grpVideoEncoding, numMaxBitrate2, 85, 20, 80);
            Place(grpVideoEncoding, pnlNConfigure, 180, 18, 100).Height = 23;
            Place(pnlNConfigure, btnConfigure, 0, 0, 100, "Configure...");
            Place(this, grpAudioEncoding, 71, 192, 525, "Audio encoding").Height = 48;
            Place(grpAudioEncoding, cboAudioCodec, 10, 18, 120);
            Place(grpAudioEncoding, cboAudioBitrate, 140, 18, 120);
            Place(grpAudioEncoding, cboAudioFormat, 270, 18, 120);
            Place(this, grpNetworkConnection, 71, 242, 525, "Network connection").Height = 48;
            Place(grpNetworkConnection, cboAdapter, 10, 18, 250);
            Place(this, chkRecordStream, 68, 296, 200, "Record stream");
            Place(this, flpStreamDelay, 65, 338, 200);
            flpStreamDelay.Controls.AddRange(new Control[] { new Label { Text = "Stream delay" }, numStreamDelay });
            Place(this, lnkSignUpHere, 70, 366, 171);
            Place(this, btnDeleteChannel, 70, 388, 75, "Delete");
            Place(this, btnOK, 437, 388, 75, "OK");
            Place(this, btnCancel, 518, 388, 75, "Cancel");
            Place(this, pnlMainBorder, 71, 11, 525);
            // Parts of the host's dialog this stand-in has no use for: created, but take no room.
            foreach (var unused in new Control[] { numMaxBitrate, txtnumBitrate, cboMode, pnlNExtra, pnlNBuffer,
                pnlNResolution, pnlNPreset, pnlNMaxKeyint, pnlNQuality, pnlStrictCBR, pnlNFPS, pictureBox2, flpMultitrack })
            {
                Place(grpVideoEncoding, unused, 0, 0, 0).Height = 0;
            }
            flpMultitrack.Controls.Add(pbMultitrack);

            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            txtUsername.TextChanged += (s, e) => OnCredentialsTyped(FetchChannelsOnUsernameInput);
            txtPassword.TextChanged += (s, e) => OnCredentialsTyped(false);
            txtPassword.Leave += (s, e) => OnCredentialsTyped(true);
            lnkSignUpHere.LinkClicked += (s, e) => Process.Start(SignUpLinkUrl);
            btnOK.Click += (s, e) =>
            {
                if (OnBeforeValidate())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            btnBwTest.Click += (s, e) =>
            {
                if (OnBeforeTestBandwidth2())
                {
                    frmMessageBox.Show("Bandwidth test started.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            btnConfigure.Click += (s, e) =>
            {
                using (var vec = GetVideoEncodingConfigDialog())
                {
                    OnVideoEncodingConfigBeforeShowDialog(vec);
                    vec.ShowDialog(this);
                }
            };

            // The plug-in defers work with BeginInvoke from its own constructor, which needs the handle.
            CreateHandle();
        }

        static T Place<T>(Control parent, T control, int x, int y, int width, string text = null) where T : Control
        {
            control.SetBounds(x, y, width, control.Height);
            if (text != null)
            {
                control.Text = text;
            }

            parent.Controls.Add(control);
            return control;
        }

        protected bool IsDesignerHosted
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        public abstract Guid _serviceId { get; }

        public Guid ServiceId
        {
            get { return _serviceId; }
        }

        protected virtual bool UseKbitAudioRate
        {
            get { return false; }
        }

        public bool RequiresLogin
        {
            get { return requiresLogin; }
            set { requiresLogin = pnlLogin.Visible = value; }
        }

        public bool FetchChannelsOnUsernameInput { get; set; }

        public bool SelectFlashUserAgent
        {
            get { return selectFlashUserAgent; }
            set { selectFlashUserAgent = cboFlashUserAgent2.Visible = value; }
        }

        public string SignUpLinkText
        {
            get { return lnkSignUpHere.Text; }
            set { lnkSignUpHere.Text = value; }
        }

        public string SignUpLinkUrl { get; set; }

        public StreamAuth StreamAuth { get; set; }

        public ChannelSettings Channel { get; set; }

        public ChannelSettings ChannelDefaults2 { get; } = new ChannelSettings { Delay = 5, CodecCommands = "profile=main keyint=60" };

        protected int MaxBitrateToBufferSizeMultiplier
        {
            get { return 2; }
        }

        /// <summary>The key's text in the plug-in assembly's Properties.Resources.</summary>
        protected string GetLocalizedText(string key)
        {
            var type = GetType();
            return new ResourceManager(type.Namespace + ".Properties.Resources", type.Assembly).GetString(key);
        }

        /// <summary>True when a TCP connection to the API's host on port 443 opens in time.</summary>
        protected bool CheckPort443(bool showPromptIfClosed)
        {
            var open = false;
            using (var client = new TcpClient())
            {
                try
                {
                    open = client.BeginConnect(StreamAuth.ApiDomain, 443, null, null).AsyncWaitHandle.WaitOne(2000)
                        && client.Connected;
                }
                catch (SocketException)
                {
                }
            }

            if (!open && showPromptIfClosed)
            {
                frmMessageBox.Show("Port 443 to " + StreamAuth.ApiDomain + " is closed. Please open it in your firewall.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return open;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnBeforeFixChannelSettings(Channel != null);
            StreamAuth.Channel = Channel;
            cboAudioBitrate.Items.AddRange(UseKbitAudioRate
                ? new object[] { "96", "128", "160", "192" } : new object[] { "96000", "128000", "160000", "192000" });
        }

        void OnCredentialsTyped(bool fetch)
        {
            StreamAuth.Username = txtUsername.Text;
            StreamAuth.Password = txtPassword.Text;
            if (!fetch || txtUsername.Text.Length == 0 || txtPassword.Text.Length == 0)
            {
                return;
            }

            cboStreamChannel.Items.Clear();
            var channels = StreamAuth.GetChannels();
            if (channels != null)
            {
                foreach (var name in channels.Keys)
                {
                    cboStreamChannel.Items.Add(name);
                }
            }

            if (cboStreamChannel.Items.Count > 0)
            {
                cboStreamChannel.SelectedIndex = 0;
            }
        }

        protected virtual void OnBeforeFixChannelSettings(bool isEditing)
        {
        }

        protected virtual bool OnBeforeValidate()
        {
            if (StreamAuth.CheckRtmp())
            {
                return true;
            }

            frmMessageBox.Show("Sign-in failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        protected virtual bool OnBeforeTestBandwidth2()
        {
            return true;
        }

        protected virtual VideoEncodingConfig GetVideoEncodingConfigDialog()
        {
            return new VideoEncodingConfig();
        }

        protected virtual void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec)
        {
        }
    }
}
