/*
 * Builds the service's channel properties form on ChannelPropsForm1 and installs FenvolorAuth as
 * its StreamAuth. Setup runs in the constructor and again in OnLoad, with the API timeout and
 * sign-up URL deferred through BeginInvoke. Before the video encoding dialog opens, its quality
 * list is trimmed to the qualities FenvolorAuth cached from the channel lookup. The dialog is kept
 * in custVec so the reset callback can refill its buffer fields. FenvolorAuth calls back into the
 * form through the internal ShowError and CheckPort443Int helpers.
 */
using System;
using Fenvolor.Properties;
using SplitMediaLabs.Xsplit.AddinFramework;
using XSplit.ControlLibrary;
using VideoEncodingConfig = XSplit.ControlLibrary.VideoEncodingConfig;
using System.Collections;
using System.Windows.Forms;

namespace Fenvolor
{
    using SplitMediaLabs.StreamingSdk;

    public partial class FenvolorProps : ChannelPropsForm1
    {
        #region plugin constants
        
        public static string ServiceName = "Fenvolor";
        public static string MenuName = "Fenvolor Sports Network";
        public static System.Drawing.Bitmap ServiceIcon = Resources.Fenvolor_16x16;
        #endregion

        /// <summary>
        /// Created in the constructor; its AllowedQualities feed RemoveDisallowedQualities.
        /// </summary>
        FenvolorAuth OAuth;
        /// <summary>
        /// Set in OnVideoEncodingConfigBeforeShowDialog and read by OnAfterInitFields, so it holds
        /// the dialog most recently opened.
        /// </summary>
        VideoEncodingConfig custVec;

        public override Guid _serviceId
        {
            // A new Guid is parsed on each read, but its value is always the same constant.
            get { return new Guid("4da163f1-d0fd-48a5-bc3b-1232f8b6a073"); }
        }

        protected override bool UseKbitAudioRate
        {
            get { return true; }
        }

        /// <summary>
        /// binding name friendly to designer
        /// </summary>
        public string mServiceName { get { return ServiceName; } }
        
        /// <summary>
        /// binding id friendly to designer
        /// </summary>
        public Guid mServiceId { get { return this.ServiceId; } }
        
        public FenvolorProps()
        {
            // used to build entries
            this.InitializeComponent();

            // In the designer the constructor stops after layout, so no auth object is made and no
            // API defaults are queued.
            if (base.IsDesignerHosted)
            {
                return;
            }

            // default delay is 5
            // must be before server selection causing eventchanged
            DisableStreamDelay(true);

            // allow designer to load
            Refresh();

            _serviceName = ServiceName;
            // Queued through BeginInvoke rather than run inline, so the timeout is set after
            // construction finishes.
            BeginInvoke((Action)(SetPluginDefaults));

            OAuth = new FenvolorAuth(this);

            if (!DesignMode)
            {
                // Outside design mode the auth object becomes the form's StreamAuth.
                this.StreamAuth = OAuth;
            }
        }

        private void SetPluginDefaults()
        {
            Api.Timeout = 6000;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (base.IsDesignerHosted)
            {
                return;
            }

            // default delay is 5
            // must be before server selection causing eventchanged
            DisableStreamDelay(true);

            // allow designer to load
            Refresh();

            // allow the initial settings to finish first
            if (string.IsNullOrEmpty(this.SignUpLinkUrl))
            {
                BeginInvoke((Action)(() =>
                    this.SignUpLinkUrl = Api.RegisterUrl));
            }
        }

        #region helper methods

        protected override VideoEncodingConfig GetVideoEncodingConfigDialog()
        {
            VideoEncodingConfig vec = base.GetVideoEncodingConfigDialog();
            // The dialog's codec command line is replaced by the one from ChannelDefaults2,
            // whatever the base dialog started with.
            OverrideDefaultValues(vec);
            return vec;
        }

        private void OverrideDefaultValues(VideoEncodingConfig vec)
        {
            // modify defaults
            vec.d_param = this.ChannelDefaults2.CodecCommands;
        }

        protected override void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec)
        {
            // The trim runs before the callback is wired. custVec is assigned last, so
            // OnAfterInitFields finds this dialog.
            RemoveDisallowedQualities(vec);

            vec.AfterInitFields = OnAfterInitFields;
            custVec = vec;
        }

        private void RemoveDisallowedQualities(VideoEncodingConfig vec)
        {
            var allowedQualities = OAuth.AllowedQualities;
            // Works on a copy of the items. The loop walks a second copy from ToArray, so removing
            // from arr mid-loop is allowed.
            var arr = new ArrayList(vec.cboQuality.Items);

            // Filters only when the allowed list is non-empty; 2 allowed of 5 offered leaves at most
            // those 2.
            if (allowedQualities != null && allowedQualities.Count > 0)
            {
                foreach (string q in arr.ToArray())
                {
                    if (!allowedQualities.Contains(q))
                    {
                        arr.Remove(q);
                    }
                }

                // If no offered quality is allowed, for example 0 of 5 survive, the combo box
                // keeps its full original list instead of being emptied.
                if (arr.Count > 0)
                {
                    vec.cboQuality.Items.Clear();
                    vec.cboQuality.Items.AddRange(arr.ToArray());
                }
            }
        }

        protected override void OnBeforeFixChannelSettings(bool isEditing)
        {
            base.OnBeforeFixChannelSettings(isEditing);

            // A new channel is cloned from the defaults. When editing a pre-installed channel, its
            // values are overwritten from the defaults; other edited channels stay as they are.
            if (this.Channel == null)
            {
                this.Channel = this.ChannelDefaults2.Clone();
            }
            else if (isEditing)
            {
                if (this.Channel.IsPreInstalled)
                {
                    this.Channel.CopyFrom2(this.ChannelDefaults2);
                }
            }
        }

        private void DisableStreamDelay(bool isEditing)
        {
            // The flag only decides whether the delay panel is hidden. The channel's delay is
            // zeroed whenever a channel exists, and both callers pass true.
            if (isEditing)
            {
                this.flpStreamDelay.Visible = false;
            }

            if (this.Channel != null)
            {
                this.Channel.Delay = 0;
            }
        }

        internal string GetLocalizedText(StringKey key)
        {
            // Looks up the text by the key's string value.
            return base.GetLocalizedText(key.Value);
        }

        internal void ShowError(StringKey key)
        {
            frmMessageBox.Show(GetLocalizedText(key), this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        internal void ShowError(string message)
        {
            frmMessageBox.Show(message, this.Text, 
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        internal bool CheckPort443Int(bool showPromptIfClosed)
        {
            // Wraps the base class's port check so FenvolorAuth can reach it through this internal
            // method.
            return base.CheckPort443(showPromptIfClosed);
        }

        #endregion

        #region event methods

        protected override bool OnBeforeValidate()
        {
            // A failed port check returns false without running the base validation.
            return CheckPort443Int(true) ? base.OnBeforeValidate() : false;
        }

        protected override bool OnBeforeTestBandwidth2()
        {
            // The same guard applies to the bandwidth test.
            return CheckPort443Int(true) ? base.OnBeforeTestBandwidth2() : false;
        }

        private void OnAfterInitFields(bool reset)
        {
            if (reset)
            {
                // Both buffer fields get the max bitrate times the multiplier; with 3000 and a
                // multiplier of 2, each becomes 6000. This relies on custVec having been set in
                // OnVideoEncodingConfigBeforeShowDialog.
                custVec.numBuffer.Value = custVec.numBuffer2.Value
                    = this.numMaxBitrate2.Value * base.MaxBitrateToBufferSizeMultiplier;
            }
        }

        #endregion

        #region cleanup

        protected override void Dispose(bool disposing)
        {
            // The image is released even when disposing is false, before the base class disposes
            // the rest.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null; // prevent MainForm from disposing
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
