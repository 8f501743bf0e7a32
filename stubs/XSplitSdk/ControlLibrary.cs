// Stand-in for the host's SDK: its video encoding dialog and its message box.
using System;
using System.Windows.Forms;

namespace XSplit.ControlLibrary
{
    public class VideoEncodingConfig : Form
    {
        public string d_param;
        public Action<bool> AfterInitFields;
        public ComboBox cboQuality = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public NumericUpDown numBuffer = new NumericUpDown { Maximum = 1000000 };
        public NumericUpDown numBuffer2 = new NumericUpDown { Maximum = 1000000 };
        public TextBox txtParam = new TextBox();
        public Button btnReset = new Button { Text = "Reset" };

        public VideoEncodingConfig()
        {
            Text = "Video encoding";
            ClientSize = new System.Drawing.Size(330, 80);
            cboQuality.Items.AddRange(new object[] { "Low", "Medium", "High", "Very High", "Best" });
            cboQuality.SetBounds(10, 10, 100, 21);
            txtParam.SetBounds(120, 10, 200, 21);
            numBuffer.SetBounds(10, 45, 100, 21);
            numBuffer2.SetBounds(120, 45, 100, 21);
            btnReset.SetBounds(245, 45, 75, 23);
            Controls.AddRange(new Control[] { cboQuality, txtParam, numBuffer, numBuffer2, btnReset });
            btnReset.Click += (s, e) => InitFields(true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFields(false);
        }

        void InitFields(bool reset)
        {
            txtParam.Text = d_param;
            if (cboQuality.Items.Count > 0)
            {
                cboQuality.SelectedIndex = 0;
            }

            if (AfterInitFields != null)
            {
                AfterInitFields(reset);
            }
        }
    }

    public static class frmMessageBox
    {
        /// <summary>False shows no modal box, so a test is not stopped by it.</summary>
        public static bool Modal = true;

        public static string LastText;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            LastText = text;
            return Modal ? MessageBox.Show(text, caption, buttons, icon) : DialogResult.OK;
        }
    }
}
