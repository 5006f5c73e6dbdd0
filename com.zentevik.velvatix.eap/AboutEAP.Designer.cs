namespace com.zentevik.velvatix.eap
{
    partial class AboutEAP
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
            this.components = new System.ComponentModel.Container();
            this.rTxtVersion = new System.Windows.Forms.RichTextBox();
            this.pnlDevCredits = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.timerCredits = new System.Windows.Forms.Timer(this.components);
            this.pnlCreditScrl = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // rTxtVersion
            // 
            this.rTxtVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.rTxtVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rTxtVersion.Location = new System.Drawing.Point(12, 23);
            this.rTxtVersion.Name = "rTxtVersion";
            this.rTxtVersion.ReadOnly = true;
            this.rTxtVersion.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rTxtVersion.ShortcutsEnabled = false;
            this.rTxtVersion.Size = new System.Drawing.Size(298, 51);
            this.rTxtVersion.TabIndex = 0;
            this.rTxtVersion.Text = "";
            // 
            // pnlDevCredits
            // 
            this.pnlDevCredits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.pnlDevCredits.ForeColor = System.Drawing.Color.DimGray;
            this.pnlDevCredits.Location = new System.Drawing.Point(12, 80);
            this.pnlDevCredits.Name = "pnlDevCredits";
            this.pnlDevCredits.Size = new System.Drawing.Size(298, 76);
            this.pnlDevCredits.TabIndex = 1;
            this.pnlDevCredits.Text = "Credits:\n\nDeveloper 1: Ash Sample\nDeveloper 2: Quill Demo\nDeveloper 3: Fern Example";
            this.pnlDevCredits.Visible = false;
            this.pnlDevCredits.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutEAP_OnPaint);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(255, 213);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // timerCredits
            // 
            this.timerCredits.Tick += new System.EventHandler(this.timerCredits_Tick);
            // 
            // pnlCreditScrl
            // 
            this.pnlCreditScrl.Location = new System.Drawing.Point(12, 162);
            this.pnlCreditScrl.Name = "pnlCreditScrl";
            this.pnlCreditScrl.Size = new System.Drawing.Size(298, 45);
            this.pnlCreditScrl.TabIndex = 4;
            this.pnlCreditScrl.Visible = false;
            // 
            // AboutEAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(322, 242);
            this.Controls.Add(this.pnlCreditScrl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlDevCredits);
            this.Controls.Add(this.rTxtVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutEAP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AboutEAP_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutEAP_OnPaint);
            this.DoubleClick += new System.EventHandler(this.AboutEAP_DoubleClick);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rTxtVersion;
        private System.Windows.Forms.Panel pnlDevCredits;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Timer timerCredits;
        private System.Windows.Forms.Panel pnlCreditScrl;
    }
}
