namespace com.zentevik.velvatix.eap
{
    partial class EnterTagNameDialog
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
            this.lblMssg = new System.Windows.Forms.Label();
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblAppend = new System.Windows.Forms.Label();
            this.cboxTag = new System.Windows.Forms.ComboBox();
            this.btnAppend = new System.Windows.Forms.Button();
            this.picBoxIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMssg
            // 
            this.lblMssg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMssg.Location = new System.Drawing.Point(94, 20);
            this.lblMssg.Name = "lblMssg";
            this.lblMssg.Size = new System.Drawing.Size(243, 16);
            this.lblMssg.TabIndex = 0;
            this.lblMssg.Text = "Enter a name for the new tag:";
            // 
            // txtTagName
            // 
            this.txtTagName.Location = new System.Drawing.Point(97, 42);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.Size = new System.Drawing.Size(150, 21);
            this.txtTagName.TabIndex = 1;
            // 
            // btnCreate
            // 
            this.btnCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(239)))));
            this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreate.Location = new System.Drawing.Point(253, 41);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 22);
            this.btnCreate.TabIndex = 2;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblAppend
            // 
            this.lblAppend.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppend.Location = new System.Drawing.Point(94, 80);
            this.lblAppend.Name = "lblAppend";
            this.lblAppend.Size = new System.Drawing.Size(243, 16);
            this.lblAppend.TabIndex = 3;
            this.lblAppend.Text = "Or append to this tag:";
            // 
            // cboxTag
            // 
            this.cboxTag.BackColor = System.Drawing.Color.White;
            this.cboxTag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxTag.Location = new System.Drawing.Point(97, 102);
            this.cboxTag.Name = "cboxTag";
            this.cboxTag.Size = new System.Drawing.Size(150, 21);
            this.cboxTag.TabIndex = 4;
            // 
            // btnAppend
            // 
            this.btnAppend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(239)))));
            this.btnAppend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAppend.Location = new System.Drawing.Point(253, 101);
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Size = new System.Drawing.Size(75, 22);
            this.btnAppend.TabIndex = 5;
            this.btnAppend.Text = "Append";
            this.btnAppend.UseVisualStyleBackColor = false;
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // picBoxIcon
            // 
            this.picBoxIcon.Image = Icons.QuestionIcon;
            this.picBoxIcon.Location = new System.Drawing.Point(24, 28);
            this.picBoxIcon.Name = "picBoxIcon";
            this.picBoxIcon.Size = new System.Drawing.Size(51, 47);
            this.picBoxIcon.TabIndex = 6;
            this.picBoxIcon.TabStop = false;
            // 
            // EnterTagNameDialog
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(364, 150);
            this.ControlBox = false;
            this.Controls.Add(this.picBoxIcon);
            this.Controls.Add(this.btnAppend);
            this.Controls.Add(this.cboxTag);
            this.Controls.Add(this.lblAppend);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.txtTagName);
            this.Controls.Add(this.lblMssg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EnterTagNameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New tag";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMssg;
        private System.Windows.Forms.TextBox txtTagName;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblAppend;
        private System.Windows.Forms.ComboBox cboxTag;
        private System.Windows.Forms.Button btnAppend;
        private System.Windows.Forms.PictureBox picBoxIcon;
    }
}
