namespace SyleNo
{
    partial class ChatItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyleNo.ChatItem));
            this.authorPanel = new DevExpress.XtraEditors.PanelControl();
            this.picCopy = new DevExpress.XtraEditors.PictureEdit();
            this.imgThumbsDown = new DevExpress.XtraEditors.PictureEdit();
            this.authorLabel = new DevExpress.XtraEditors.LabelControl();
            this.imgThumbsUp = new DevExpress.XtraEditors.PictureEdit();
            this.bodyPanel = new DevExpress.XtraEditors.PanelControl();
            this.bodyTextBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.authorPanel)).BeginInit();
            this.authorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgThumbsDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgThumbsUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bodyPanel)).BeginInit();
            this.bodyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // authorPanel
            // 
            this.authorPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.authorPanel.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.authorPanel.Appearance.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.authorPanel.Appearance.Options.UseBackColor = true;
            this.authorPanel.Appearance.Options.UseFont = true;
            this.authorPanel.Appearance.Options.UseForeColor = true;
            this.authorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.authorPanel.Controls.Add(this.picCopy);
            this.authorPanel.Controls.Add(this.imgThumbsDown);
            this.authorPanel.Controls.Add(this.authorLabel);
            this.authorPanel.Controls.Add(this.imgThumbsUp);
            this.authorPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.authorPanel.Location = new System.Drawing.Point(12, 37);
            this.authorPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.authorPanel.Name = "authorPanel";
            this.authorPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.authorPanel.Size = new System.Drawing.Size(683, 31);
            this.authorPanel.TabIndex = 0;
            // 
            // picCopy
            // 
            this.picCopy.EditValue = ((object)(resources.GetObject("picCopy.EditValue")));
            this.picCopy.Location = new System.Drawing.Point(450, 3);
            this.picCopy.Name = "picCopy";
            this.picCopy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picCopy.Properties.Appearance.Options.UseBackColor = true;
            this.picCopy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picCopy.Properties.ShowMenu = false;
            this.picCopy.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.picCopy.Size = new System.Drawing.Size(25, 25);
            this.picCopy.TabIndex = 4;
            this.picCopy.TabStop = true;
            this.picCopy.ToolTip = "Copy";
            this.picCopy.Click += new System.EventHandler(this.picCopy_Click);
            // 
            // imgThumbsDown
            // 
            this.imgThumbsDown.EditValue = ((object)(resources.GetObject("imgThumbsDown.EditValue")));
            this.imgThumbsDown.Location = new System.Drawing.Point(407, 3);
            this.imgThumbsDown.Name = "imgThumbsDown";
            this.imgThumbsDown.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgThumbsDown.Properties.Appearance.Options.UseBackColor = true;
            this.imgThumbsDown.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgThumbsDown.Properties.ShowMenu = false;
            this.imgThumbsDown.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.imgThumbsDown.Size = new System.Drawing.Size(25, 25);
            this.imgThumbsDown.TabIndex = 3;
            this.imgThumbsDown.TabStop = true;
            this.imgThumbsDown.ToolTip = "Bad Response";
            this.imgThumbsDown.Click += new System.EventHandler(this.imgThumbsDown_Click);
            // 
            // authorLabel
            // 
            this.authorLabel.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.authorLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.authorLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.authorLabel.Location = new System.Drawing.Point(0, 6);
            this.authorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size(114, 15);
            this.authorLabel.TabIndex = 0;
            this.authorLabel.Text = "System - 10/22/2020";
            // 
            // imgThumbsUp
            // 
            this.imgThumbsUp.EditValue = ((object)(resources.GetObject("imgThumbsUp.EditValue")));
            this.imgThumbsUp.Location = new System.Drawing.Point(367, 3);
            this.imgThumbsUp.Name = "imgThumbsUp";
            this.imgThumbsUp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgThumbsUp.Properties.Appearance.Options.UseBackColor = true;
            this.imgThumbsUp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgThumbsUp.Properties.ShowMenu = false;
            this.imgThumbsUp.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.imgThumbsUp.Size = new System.Drawing.Size(25, 25);
            this.imgThumbsUp.TabIndex = 2;
            this.imgThumbsUp.TabStop = true;
            this.imgThumbsUp.ToolTip = "Good Response";
            this.imgThumbsUp.Click += new System.EventHandler(this.imgThumbsUp_Click);
            // 
            // bodyPanel
            // 
            this.bodyPanel.Appearance.BackColor = System.Drawing.Color.NavajoWhite;
            this.bodyPanel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bodyPanel.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bodyPanel.Appearance.Options.UseBackColor = true;
            this.bodyPanel.Appearance.Options.UseFont = true;
            this.bodyPanel.Appearance.Options.UseForeColor = true;
            this.bodyPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bodyPanel.Controls.Add(this.bodyTextBox);
            this.bodyPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bodyPanel.Location = new System.Drawing.Point(12, 6);
            this.bodyPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bodyPanel.Name = "bodyPanel";
            this.bodyPanel.Padding = new System.Windows.Forms.Padding(2);
            this.bodyPanel.Size = new System.Drawing.Size(569, 31);
            this.bodyPanel.TabIndex = 1;
            // 
            // bodyTextBox
            // 
            this.bodyTextBox.BackColor = System.Drawing.Color.NavajoWhite;
            this.bodyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bodyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodyTextBox.Font = new System.Drawing.Font("Segoe UI Emoji", 11F);
            this.bodyTextBox.Location = new System.Drawing.Point(2, 2);
            this.bodyTextBox.Name = "bodyTextBox";
            this.bodyTextBox.ReadOnly = true;
            this.bodyTextBox.Size = new System.Drawing.Size(565, 27);
            this.bodyTextBox.TabIndex = 0;
            this.bodyTextBox.Text = "Hello there. This is a test for the longer word usage.";
            // 
            // ChatItem
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bodyPanel);
            this.Controls.Add(this.authorPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ChatItem";
            this.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.Size = new System.Drawing.Size(707, 74);
            ((System.ComponentModel.ISupportInitialize)(this.authorPanel)).EndInit();
            this.authorPanel.ResumeLayout(false);
            this.authorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgThumbsDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgThumbsUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bodyPanel)).EndInit();
            this.bodyPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.PanelControl authorPanel;
        private DevExpress.XtraEditors.LabelControl authorLabel;
        private DevExpress.XtraEditors.PanelControl bodyPanel;
        private System.Windows.Forms.RichTextBox bodyTextBox;
        private DevExpress.XtraEditors.PictureEdit picCopy;
        public DevExpress.XtraEditors.PictureEdit imgThumbsDown;
        public DevExpress.XtraEditors.PictureEdit imgThumbsUp;
    }
}
