namespace com.zentevik.velvatix.eap.control.ui
{
    partial class ThumbPaneHeader
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTagName;
        private System.Windows.Forms.PictureBox picBoxIcon;
        private System.Windows.Forms.Label lblThumbCount;
        private System.Windows.Forms.ToolTip toolTip;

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
            this.lblTagName = new System.Windows.Forms.Label();
            this.picBoxIcon = new System.Windows.Forms.PictureBox();
            this.lblThumbCount = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTagName
            // 
            this.lblTagName.AutoEllipsis = true;
            this.lblTagName.AutoSize = true;
            this.lblTagName.BackColor = System.Drawing.Color.Transparent;
            this.lblTagName.Location = new System.Drawing.Point(28, 5);
            this.lblTagName.Name = "lblTagName";
            this.lblTagName.Size = new System.Drawing.Size(35, 13);
            this.lblTagName.TabIndex = 0;
            this.lblTagName.Text = "label1";
            this.lblTagName.DoubleClick += new System.EventHandler(this.lblTagName_DoubleClick);
            this.lblTagName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblTagName_MouseClick);
            this.lblTagName.MouseEnter += new System.EventHandler(this.lblTagName_MouseEnter);
            // 
            // picBoxIcon
            // 
            this.picBoxIcon.BackColor = System.Drawing.Color.Transparent;
            this.picBoxIcon.Image = global::com.zentevik.velvatix.eap.control.ui.Properties.Resources.folder_without_bg;
            this.picBoxIcon.InitialImage = global::com.zentevik.velvatix.eap.control.ui.Properties.Resources.folder_without_bg;
            this.picBoxIcon.Location = new System.Drawing.Point(8, 8);
            this.picBoxIcon.Name = "picBoxIcon";
            this.picBoxIcon.Size = new System.Drawing.Size(14, 11);
            this.picBoxIcon.TabIndex = 0;
            this.picBoxIcon.TabStop = false;
            this.picBoxIcon.DoubleClick += new System.EventHandler(this.picBoxIcon_DoubleClick);
            this.picBoxIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBoxIcon_MouseClick);
            this.picBoxIcon.MouseEnter += new System.EventHandler(this.picBoxIcon_MouseEnter);
            // 
            // lblThumbCount
            // 
            this.lblThumbCount.AutoSize = true;
            this.lblThumbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblThumbCount.ForeColor = System.Drawing.Color.Gray;
            this.lblThumbCount.Location = new System.Drawing.Point(69, 5);
            this.lblThumbCount.Name = "lblThumbCount";
            this.lblThumbCount.Size = new System.Drawing.Size(35, 13);
            this.lblThumbCount.TabIndex = 0;
            // 
            // ThumbPaneHeader
            // 
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picBoxIcon);
            this.Controls.Add(this.lblTagName);
            this.Controls.Add(this.lblThumbCount);
            this.Padding = new System.Windows.Forms.Padding(5);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
