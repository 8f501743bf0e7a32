namespace Fenvolor
{
    partial class FenvolorProps
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grpChannelCustom.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.grpVideoEncoding.SuspendLayout();
            this.grpAudioEncoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlBwTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).BeginInit();
            this.pnlNConfigure.SuspendLayout();
            this.pnlNExtra.SuspendLayout();
            this.pnlNBuffer.SuspendLayout();
            this.pnlNResolution.SuspendLayout();
            this.pnlNPreset.SuspendLayout();
            this.pnlNMaxKeyint.SuspendLayout();
            this.pnlNQuality.SuspendLayout();
            this.pnlStrictCBR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).BeginInit();
            this.flpStreamDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).BeginInit();
            this.pnlNFPS.SuspendLayout();
            this.grpNetworkConnection.SuspendLayout();
            this.flpMultitrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).BeginInit();
            this.SuspendLayout();
            // 
            // grpChannelCustom
            // 
            this.grpChannelCustom.Location = new System.Drawing.Point(71, 11);
            this.grpChannelCustom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpChannelCustom.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // cboFlashUserAgent2
            // 
            this.cboFlashUserAgent2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // lblIngest
            // 
            this.lblIngest.Location = new System.Drawing.Point(0, 0);
            this.lblIngest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIngest.Size = new System.Drawing.Size(0, 0);
            this.lblIngest.Visible = false;
            // 
            // cboIngest
            // 
            this.cboIngest.Location = new System.Drawing.Point(-89, 0);
            this.cboIngest.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboIngest.Size = new System.Drawing.Size(57, 21);
            this.cboIngest.Visible = false;
            // 
            // grpChannel
            // 
            this.grpChannel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.grpChannel.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.grpChannel.Size = new System.Drawing.Size(519, 92);
            // 
            // chkRecordStream
            // 
            this.chkRecordStream.Checked = true;
            this.chkRecordStream.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRecordStream.Location = new System.Drawing.Point(68, 296);
            this.chkRecordStream.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(518, 388);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnCancel.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(437, 388);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnOK.TabIndex = 10;
            // 
            // cboStreamChannel
            // 
            this.cboStreamChannel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.cboStreamChannel.Size = new System.Drawing.Size(349, 21);
            // 
            // grpVideoEncoding
            // 
            this.grpVideoEncoding.Location = new System.Drawing.Point(71, 106);
            this.grpVideoEncoding.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.grpVideoEncoding.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // grpAudioEncoding
            // 
            this.grpAudioEncoding.Location = new System.Drawing.Point(71, 192);
            this.grpAudioEncoding.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.grpAudioEncoding.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Fenvolor.Properties.Resources.Fenvolor_Vert;
            this.pictureBox1.Location = new System.Drawing.Point(2, 12);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBox1.Size = new System.Drawing.Size(64, 67);
            // 
            // lnkSignUpHere
            // 
            this.lnkSignUpHere.LinkArea = new System.Windows.Forms.LinkArea(0, 33);
            this.lnkSignUpHere.Location = new System.Drawing.Point(70, 366);
            this.lnkSignUpHere.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lnkSignUpHere.Size = new System.Drawing.Size(171, 13);
            this.lnkSignUpHere.Text = "No Fenvolor account? Sign up here.";
            // 
            // pnlBwTest
            // 
            this.pnlBwTest.Location = new System.Drawing.Point(423, 65);
            // 
            // txtnumBitrate
            // 
            this.txtnumBitrate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // cboMode
            // 
            this.cboMode.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // cboAudioCodec
            // 
            this.cboAudioCodec.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // cboAudioBitrate
            // 
            this.cboAudioBitrate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // cboAudioFormat
            // 
            this.cboAudioFormat.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // pnlMainBorder
            // 
            this.pnlMainBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMainBorder.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlMainBorder.Size = new System.Drawing.Size(525, 280);
            // 
            // numMaxBitrate
            // 
            this.numMaxBitrate.Margin = new System.Windows.Forms.Padding(5);
            // 
            // numMaxBitrate2
            // 
            this.numMaxBitrate2.Margin = new System.Windows.Forms.Padding(5);
            // 
            // flpStreamDelay
            // 
            this.flpStreamDelay.Location = new System.Drawing.Point(65, 338);
            this.flpStreamDelay.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // grpNetworkConnection
            // 
            this.grpNetworkConnection.Location = new System.Drawing.Point(71, 242);
            this.grpNetworkConnection.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.grpNetworkConnection.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // cboAdapter
            // 
            this.cboAdapter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // btnDeleteChannel
            // 
            this.btnDeleteChannel.Location = new System.Drawing.Point(70, 388);
            this.btnDeleteChannel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnDeleteChannel.TabIndex = 9;
            // 
            // FenvolorProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(611, 427);
            this.FetchChannelsOnUsernameInput = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FenvolorProps";
            this.RequiresLogin = true;
            this.SelectFlashUserAgent = false;
            this.SignUpLinkText = "No Fenvolor account? Sign up here.";
            this.Text = "Fenvolor Sports Network Properties";
            this.grpChannelCustom.ResumeLayout(false);
            this.grpChannelCustom.PerformLayout();
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.grpVideoEncoding.ResumeLayout(false);
            this.grpVideoEncoding.PerformLayout();
            this.grpAudioEncoding.ResumeLayout(false);
            this.grpAudioEncoding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlBwTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).EndInit();
            this.pnlNConfigure.ResumeLayout(false);
            this.pnlNExtra.ResumeLayout(false);
            this.pnlNExtra.PerformLayout();
            this.pnlNBuffer.ResumeLayout(false);
            this.pnlNBuffer.PerformLayout();
            this.pnlNResolution.ResumeLayout(false);
            this.pnlNResolution.PerformLayout();
            this.pnlNPreset.ResumeLayout(false);
            this.pnlNPreset.PerformLayout();
            this.pnlNMaxKeyint.ResumeLayout(false);
            this.pnlNMaxKeyint.PerformLayout();
            this.pnlNQuality.ResumeLayout(false);
            this.pnlNQuality.PerformLayout();
            this.pnlStrictCBR.ResumeLayout(false);
            this.pnlStrictCBR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).EndInit();
            this.flpStreamDelay.ResumeLayout(false);
            this.flpStreamDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).EndInit();
            this.pnlNFPS.ResumeLayout(false);
            this.pnlNFPS.PerformLayout();
            this.grpNetworkConnection.ResumeLayout(false);
            this.grpNetworkConnection.PerformLayout();
            this.flpMultitrack.ResumeLayout(false);
            this.flpMultitrack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
