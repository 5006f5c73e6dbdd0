namespace com.zentevik.velvatix.eap.clockctrl
{
    partial class TimeControl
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
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picBoxUpArrow = new System.Windows.Forms.PictureBox();
            this.picBoxDownArrow = new System.Windows.Forms.PictureBox();
            this.panelTimeControl = new System.Windows.Forms.Panel();
            this.txtBoxTime = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxUpArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDownArrow)).BeginInit();
            this.panelTimeControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxUpArrow
            // 
            this.picBoxUpArrow.AccessibleDescription = "Box";
            this.picBoxUpArrow.BackgroundImage = Icons.upArrow;
            this.picBoxUpArrow.InitialImage = null;
            this.picBoxUpArrow.Location = new System.Drawing.Point(25, 3);
            this.picBoxUpArrow.Name = "picBoxUpArrow";
            this.picBoxUpArrow.Size = new System.Drawing.Size(15, 10);
            this.picBoxUpArrow.TabIndex = 1;
            this.picBoxUpArrow.TabStop = false;
            this.picBoxUpArrow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxUpArrow_MouseMove);
            this.picBoxUpArrow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picBoxUpArrow_DoubleClick);
            this.picBoxUpArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBoxUpArrow_Click);
            this.picBoxUpArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxUpArrow_MouseDown);
            this.picBoxUpArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxUpArrow_MouseUp);
            // 
            // picBoxDownArrow
            // 
            this.picBoxDownArrow.BackgroundImage = Icons.downArrow;
            this.picBoxDownArrow.InitialImage = null;
            this.picBoxDownArrow.Location = new System.Drawing.Point(25, 12);
            this.picBoxDownArrow.Name = "picBoxDownArrow";
            this.picBoxDownArrow.Size = new System.Drawing.Size(15, 9);
            this.picBoxDownArrow.TabIndex = 2;
            this.picBoxDownArrow.TabStop = false;
            this.picBoxDownArrow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxDownArrow_MouseMove);
            this.picBoxDownArrow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picBoxDownArrow_DoubleClick);
            this.picBoxDownArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBoxDownArrow_Click);
            this.picBoxDownArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxDownArrow_MouseDown);
            this.picBoxDownArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxDownArrow_MouseUp);
            // 
            // panelTimeControl
            // 
            this.panelTimeControl.BackColor = System.Drawing.SystemColors.Window;
            this.panelTimeControl.Controls.Add(this.txtBoxTime);
            this.panelTimeControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTimeControl.ForeColor = System.Drawing.Color.Black;
            this.panelTimeControl.Location = new System.Drawing.Point(1, 1);
            this.panelTimeControl.Name = "panelTimeControl";
            this.panelTimeControl.Padding = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.panelTimeControl.Size = new System.Drawing.Size(24, 23);
            this.panelTimeControl.TabIndex = 3;
            // 
            // txtBoxTime
            // 
            this.txtBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBoxTime.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtBoxTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBoxTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxTime.Location = new System.Drawing.Point(2, 3);
            this.txtBoxTime.MaxLength = 2;
            this.txtBoxTime.Name = "txtBoxTime";
            this.txtBoxTime.Size = new System.Drawing.Size(20, 15);
            this.txtBoxTime.TabIndex = 5;
            this.txtBoxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoxTime.TextChanged += new System.EventHandler(this.txtBoxTime_TextChanged);
            this.txtBoxTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxTime_KeyDown);
            this.txtBoxTime.Leave += new System.EventHandler(this.txtBoxTime_Leave);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            // 
            // TimeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.panelTimeControl);
            this.Controls.Add(this.picBoxDownArrow);
            this.Controls.Add(this.picBoxUpArrow);
            this.Name = "TimeControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(43, 25);
            this.Load += new System.EventHandler(this.TimeControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxUpArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDownArrow)).EndInit();
            this.panelTimeControl.ResumeLayout(false);
            this.panelTimeControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxUpArrow;
        private System.Windows.Forms.PictureBox picBoxDownArrow;
        private System.Windows.Forms.Panel panelTimeControl;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.TextBox txtBoxTime;
    }
}
