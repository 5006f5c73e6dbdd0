namespace com.zentevik.velvatix.eap.clockctrl
{
    partial class ClockCtrlMth2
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClockCtrlMth2));
            this.grpBoxStartTime = new System.Windows.Forms.GroupBox();
            this.lblStartAmPm = new System.Windows.Forms.Label();
            this.lblStartMM = new System.Windows.Forms.Label();
            this.lblStartHH = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBoxEndTime = new System.Windows.Forms.GroupBox();
            this.lblEndAmPm = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblEndMM = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEndHH = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lstVTimeSlots = new System.Windows.Forms.ListView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.lblExample = new System.Windows.Forms.Label();
            this.panelBG = new System.Windows.Forms.Panel();
            this.tcEndAmPm = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.tcEndHr = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.tcEndMin = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.tcStartAmPm = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.tcStartMin = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.tcStartHr = new com.zentevik.velvatix.eap.clockctrl.TimeControl();
            this.grpBoxStartTime.SuspendLayout();
            this.grpBoxEndTime.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.panel.SuspendLayout();
            this.panelBG.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxStartTime
            // 
            this.grpBoxStartTime.Controls.Add(this.lblStartAmPm);
            this.grpBoxStartTime.Controls.Add(this.lblStartMM);
            this.grpBoxStartTime.Controls.Add(this.lblStartHH);
            this.grpBoxStartTime.Controls.Add(this.label2);
            this.grpBoxStartTime.Controls.Add(this.label1);
            this.grpBoxStartTime.Controls.Add(this.tcStartAmPm);
            this.grpBoxStartTime.Controls.Add(this.tcStartMin);
            this.grpBoxStartTime.Controls.Add(this.tcStartHr);
            this.grpBoxStartTime.Location = new System.Drawing.Point(188, 52);
            this.grpBoxStartTime.Name = "grpBoxStartTime";
            this.grpBoxStartTime.Size = new System.Drawing.Size(177, 70);
            this.grpBoxStartTime.TabIndex = 1;
            this.grpBoxStartTime.TabStop = false;
            this.grpBoxStartTime.Text = "Start Time";
            // 
            // lblStartAmPm
            // 
            this.lblStartAmPm.AutoSize = true;
            this.lblStartAmPm.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStartAmPm.Location = new System.Drawing.Point(112, 22);
            this.lblStartAmPm.Name = "lblStartAmPm";
            this.lblStartAmPm.Size = new System.Drawing.Size(40, 13);
            this.lblStartAmPm.TabIndex = 8;
            this.lblStartAmPm.Text = "AM/PM";
            // 
            // lblStartMM
            // 
            this.lblStartMM.AutoSize = true;
            this.lblStartMM.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStartMM.Location = new System.Drawing.Point(65, 22);
            this.lblStartMM.Name = "lblStartMM";
            this.lblStartMM.Size = new System.Drawing.Size(23, 13);
            this.lblStartMM.TabIndex = 7;
            this.lblStartMM.Text = "MM";
            // 
            // lblStartHH
            // 
            this.lblStartHH.AutoSize = true;
            this.lblStartHH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStartHH.Location = new System.Drawing.Point(14, 22);
            this.lblStartHH.Name = "lblStartHH";
            this.lblStartHH.Size = new System.Drawing.Size(21, 13);
            this.lblStartHH.TabIndex = 6;
            this.lblStartHH.Text = "HH";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(105, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = ":";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = ":";
            // 
            // grpBoxEndTime
            // 
            this.grpBoxEndTime.Controls.Add(this.lblEndAmPm);
            this.grpBoxEndTime.Controls.Add(this.label4);
            this.grpBoxEndTime.Controls.Add(this.lblEndMM);
            this.grpBoxEndTime.Controls.Add(this.label3);
            this.grpBoxEndTime.Controls.Add(this.lblEndHH);
            this.grpBoxEndTime.Controls.Add(this.tcEndAmPm);
            this.grpBoxEndTime.Controls.Add(this.tcEndHr);
            this.grpBoxEndTime.Controls.Add(this.tcEndMin);
            this.grpBoxEndTime.Location = new System.Drawing.Point(388, 52);
            this.grpBoxEndTime.Name = "grpBoxEndTime";
            this.grpBoxEndTime.Size = new System.Drawing.Size(177, 70);
            this.grpBoxEndTime.TabIndex = 2;
            this.grpBoxEndTime.TabStop = false;
            this.grpBoxEndTime.Text = "End Time";
            // 
            // lblEndAmPm
            // 
            this.lblEndAmPm.AutoSize = true;
            this.lblEndAmPm.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblEndAmPm.Location = new System.Drawing.Point(112, 22);
            this.lblEndAmPm.Name = "lblEndAmPm";
            this.lblEndAmPm.Size = new System.Drawing.Size(40, 13);
            this.lblEndAmPm.TabIndex = 11;
            this.lblEndAmPm.Text = "AM/PM";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = ":";
            // 
            // lblEndMM
            // 
            this.lblEndMM.AutoSize = true;
            this.lblEndMM.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblEndMM.Location = new System.Drawing.Point(65, 22);
            this.lblEndMM.Name = "lblEndMM";
            this.lblEndMM.Size = new System.Drawing.Size(23, 13);
            this.lblEndMM.TabIndex = 10;
            this.lblEndMM.Text = "MM";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(53, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = ":";
            // 
            // lblEndHH
            // 
            this.lblEndHH.AutoSize = true;
            this.lblEndHH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblEndHH.Location = new System.Drawing.Point(14, 22);
            this.lblEndHH.Name = "lblEndHH";
            this.lblEndHH.Size = new System.Drawing.Size(21, 13);
            this.lblEndHH.TabIndex = 9;
            this.lblEndHH.Text = "HH";
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblHeading.ForeColor = System.Drawing.Color.Black;
            this.lblHeading.Location = new System.Drawing.Point(186, 20);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(120, 18);
            this.lblHeading.TabIndex = 3;
            this.lblHeading.Text = "Time-Slot information:";
            // 
            // lstVTimeSlots
            // 
            this.lstVTimeSlots.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.lstVTimeSlots.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstVTimeSlots.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstVTimeSlots.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstVTimeSlots.ForeColor = System.Drawing.Color.Black;
            this.lstVTimeSlots.FullRowSelect = true;
            this.lstVTimeSlots.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVTimeSlots.HideSelection = false;
            this.lstVTimeSlots.Location = new System.Drawing.Point(0, 0);
            this.lstVTimeSlots.MultiSelect = false;
            this.lstVTimeSlots.Name = "lstVTimeSlots";
            this.lstVTimeSlots.Size = new System.Drawing.Size(168, 223);
            this.lstVTimeSlots.SmallImageList = this.imgList;
            this.lstVTimeSlots.TabIndex = 10;
            this.lstVTimeSlots.UseCompatibleStateImageBehavior = false;
            this.lstVTimeSlots.View = System.Windows.Forms.View.Details;
            this.lstVTimeSlots.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstVTimeSlots_ItemSelectionChanged);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.imgList.Images.SetKeyName(0, "blue_bg.jpg");
            this.imgList.Images.SetKeyName(1, "white_bg.jpg");
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btnAdd);
            this.flpButtons.Controls.Add(this.btnDelete);
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Location = new System.Drawing.Point(188, 141);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(377, 28);
            this.flpButtons.TabIndex = 7;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(73, 22);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(82, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(73, 22);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(161, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 22);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(251)))), ((int)(((byte)(186)))));
            this.panel.Controls.Add(this.lblExample);
            this.panel.Location = new System.Drawing.Point(1, 1);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(373, 21);
            this.panel.TabIndex = 8;
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.BackColor = System.Drawing.Color.Transparent;
            this.lblExample.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExample.ForeColor = System.Drawing.Color.DimGray;
            this.lblExample.Location = new System.Drawing.Point(13, 3);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(0, 13);
            this.lblExample.TabIndex = 0;
            // 
            // panelBG
            // 
            this.panelBG.BackColor = System.Drawing.Color.LightGray;
            this.panelBG.Controls.Add(this.panel);
            this.panelBG.Location = new System.Drawing.Point(190, 175);
            this.panelBG.Name = "panelBG";
            this.panelBG.Size = new System.Drawing.Size(375, 23);
            this.panelBG.TabIndex = 9;
            // 
            // tcEndAmPm
            // 
            this.tcEndAmPm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcEndAmPm.Enable = true;
            this.tcEndAmPm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcEndAmPm.Location = new System.Drawing.Point(115, 37);
            this.tcEndAmPm.Name = "tcEndAmPm";
            this.tcEndAmPm.Padding = new System.Windows.Forms.Padding(1);
            this.tcEndAmPm.Readonly = false;
            this.tcEndAmPm.Size = new System.Drawing.Size(40, 24);
            this.tcEndAmPm.SubTime = "AM_PM";
            this.tcEndAmPm.TabIndex = 6;
            this.tcEndAmPm.TimeFormat = null;
            this.tcEndAmPm.TxtBoxText = "AM";
            this.tcEndAmPm.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcEndAmPm_TimeChanged);
            // 
            // tcEndHr
            // 
            this.tcEndHr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcEndHr.Enable = true;
            this.tcEndHr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcEndHr.Location = new System.Drawing.Point(13, 37);
            this.tcEndHr.Name = "tcEndHr";
            this.tcEndHr.Padding = new System.Windows.Forms.Padding(1);
            this.tcEndHr.Readonly = false;
            this.tcEndHr.Size = new System.Drawing.Size(40, 24);
            this.tcEndHr.SubTime = "Hour";
            this.tcEndHr.TabIndex = 4;
            this.tcEndHr.TimeFormat = null;
            this.tcEndHr.TxtBoxText = "";
            this.tcEndHr.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcEndHr_TimeChanged);
            // 
            // tcEndMin
            // 
            this.tcEndMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcEndMin.Enable = true;
            this.tcEndMin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcEndMin.Location = new System.Drawing.Point(64, 37);
            this.tcEndMin.Name = "tcEndMin";
            this.tcEndMin.Padding = new System.Windows.Forms.Padding(1);
            this.tcEndMin.Readonly = false;
            this.tcEndMin.Size = new System.Drawing.Size(40, 24);
            this.tcEndMin.SubTime = "Minute";
            this.tcEndMin.TabIndex = 5;
            this.tcEndMin.TimeFormat = null;
            this.tcEndMin.TxtBoxText = "00";
            this.tcEndMin.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcEndMin_TimeChanged);
            // 
            // tcStartAmPm
            // 
            this.tcStartAmPm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcStartAmPm.Enable = true;
            this.tcStartAmPm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcStartAmPm.Location = new System.Drawing.Point(115, 37);
            this.tcStartAmPm.Name = "tcStartAmPm";
            this.tcStartAmPm.Padding = new System.Windows.Forms.Padding(1);
            this.tcStartAmPm.Readonly = false;
            this.tcStartAmPm.Size = new System.Drawing.Size(40, 24);
            this.tcStartAmPm.SubTime = "AM_PM";
            this.tcStartAmPm.TabIndex = 3;
            this.tcStartAmPm.TimeFormat = null;
            this.tcStartAmPm.TxtBoxText = "AM";
            this.tcStartAmPm.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcStartAmPm_TimeChanged);
            // 
            // tcStartMin
            // 
            this.tcStartMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcStartMin.Enable = true;
            this.tcStartMin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcStartMin.Location = new System.Drawing.Point(64, 37);
            this.tcStartMin.Name = "tcStartMin";
            this.tcStartMin.Padding = new System.Windows.Forms.Padding(1);
            this.tcStartMin.Readonly = false;
            this.tcStartMin.Size = new System.Drawing.Size(40, 24);
            this.tcStartMin.SubTime = "Minute";
            this.tcStartMin.TabIndex = 2;
            this.tcStartMin.TimeFormat = null;
            this.tcStartMin.TxtBoxText = "00";
            this.tcStartMin.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcStartMin_TimeChanged);
            // 
            // tcStartHr
            // 
            this.tcStartHr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tcStartHr.Enable = true;
            this.tcStartHr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcStartHr.Location = new System.Drawing.Point(13, 37);
            this.tcStartHr.Name = "tcStartHr";
            this.tcStartHr.Padding = new System.Windows.Forms.Padding(1);
            this.tcStartHr.Readonly = false;
            this.tcStartHr.Size = new System.Drawing.Size(40, 24);
            this.tcStartHr.SubTime = "Hour";
            this.tcStartHr.TabIndex = 1;
            this.tcStartHr.TimeFormat = null;
            this.tcStartHr.TxtBoxText = "";
            this.tcStartHr.TimeChanged += new com.zentevik.velvatix.eap.clockctrl.TimeChangeEventHandler(this.tcStartHr_TimeChanged);
            // 
            // ClockCtrlMth2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(591, 223);
            this.Controls.Add(this.panelBG);
            this.Controls.Add(this.flpButtons);
            this.Controls.Add(this.lstVTimeSlots);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.grpBoxEndTime);
            this.Controls.Add(this.grpBoxStartTime);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(597, 247);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(597, 247);
            this.Name = "ClockCtrlMth2";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Time-Slot";
            this.Load += new System.EventHandler(this.ClockCtrlForm_Load);
            this.grpBoxStartTime.ResumeLayout(false);
            this.grpBoxStartTime.PerformLayout();
            this.grpBoxEndTime.ResumeLayout(false);
            this.grpBoxEndTime.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.panelBG.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox grpBoxStartTime;
        private System.Windows.Forms.GroupBox grpBoxEndTime;
        private TimeControl tcStartAmPm;
        private TimeControl tcStartMin;
        private TimeControl tcStartHr;
        private TimeControl tcEndAmPm;
        private TimeControl tcEndHr;
        private TimeControl tcEndMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStartMM;
        private System.Windows.Forms.Label lblStartHH;
        private System.Windows.Forms.Label lblStartAmPm;
        private System.Windows.Forms.Label lblEndAmPm;
        private System.Windows.Forms.Label lblEndMM;
        private System.Windows.Forms.Label lblEndHH;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.ListView lstVTimeSlots;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.Panel panelBG;

    }
}
