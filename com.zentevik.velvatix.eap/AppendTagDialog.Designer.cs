namespace com.zentevik.velvatix.eap
{
    partial class AppendTagDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppendTagDialog));
            this.lblMssg = new System.Windows.Forms.Label();
            this.cboxTag = new System.Windows.Forms.ComboBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.picBoxIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMssg
            // 
            this.lblMssg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMssg.Location = new System.Drawing.Point(94, 43);
            this.lblMssg.Name = "lblMssg";
            this.lblMssg.Size = new System.Drawing.Size(243, 16);
            this.lblMssg.TabIndex = 0;
            this.lblMssg.Text = "Do you wish to append the following tag?";
            // 
            // cboxTag
            // 
            this.cboxTag.BackColor = System.Drawing.Color.White;
            this.cboxTag.FormattingEnabled = true;
            this.cboxTag.Location = new System.Drawing.Point(97, 81);
            this.cboxTag.Name = "cboxTag";
            this.cboxTag.Size = new System.Drawing.Size(231, 21);
            this.cboxTag.TabIndex = 1;
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(239)))));
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYes.Location = new System.Drawing.Point(171, 124);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(45, 22);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = false;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(239)))));
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNo.Location = new System.Drawing.Point(233, 124);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(95, 22);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "No, create new";
            this.btnNo.UseVisualStyleBackColor = false;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // picBoxIcon
            // 
            this.picBoxIcon.Image = Icons.QuestionIcon;
            this.picBoxIcon.InitialImage = null;
            this.picBoxIcon.Location = new System.Drawing.Point(24, 28);
            this.picBoxIcon.Name = "picBoxIcon";
            this.picBoxIcon.Size = new System.Drawing.Size(51, 47);
            this.picBoxIcon.TabIndex = 4;
            this.picBoxIcon.TabStop = false;
            // 
            // AppendTagDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(364, 178);
            this.ControlBox = false;
            this.Controls.Add(this.picBoxIcon);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.cboxTag);
            this.Controls.Add(this.lblMssg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(370, 200);
            this.MinimumSize = new System.Drawing.Size(370, 200);
            this.Name = "AppendTagDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Append";
            this.Load += new System.EventHandler(this.AppendTagDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMssg;
        private System.Windows.Forms.ComboBox cboxTag;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.PictureBox picBoxIcon;
    }
}
