namespace com.zentevik.velvatix.eap
{
    partial class EAPMainForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteTag = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTimeSlots = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloneSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRenameSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu12Hour = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu24Hour = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.pnlContent = new System.Windows.Forms.FlowLayoutPanel();
            this.schedulePane = new com.zentevik.velvatix.eap.control.ui.SchedulePane();
            this.pnlSchedules = new System.Windows.Forms.Panel();
            this.clockWidget = new com.zentevik.velvatix.eap.clockctrl.ClockWidget();
            this.lstSchedules = new System.Windows.Forms.ListBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlSchedules.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuEdit, this.mnuSchedule, this.mnuView, this.mnuHelp });
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Text = "Import...";
            this.mnuImport.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Text = "Export to USB...";
            this.mnuExport.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E);
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuImport, this.mnuExport, this.mnuSeparator1, this.mnuExit });
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "File";
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C);
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCut
            // 
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Text = "Cut";
            this.mnuCut.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X);
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V);
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.Text = "Undo";
            this.mnuUndo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z);
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Text = "Select all";
            this.mnuSelectAll.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A);
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuDeleteMedia
            // 
            this.mnuDeleteMedia.Name = "mnuDeleteMedia";
            this.mnuDeleteMedia.Text = "Delete media";
            this.mnuDeleteMedia.Click += new System.EventHandler(this.mnuDeleteMedia_Click);
            // 
            // mnuDeleteTag
            // 
            this.mnuDeleteTag.Name = "mnuDeleteTag";
            this.mnuDeleteTag.Text = "Delete tag";
            this.mnuDeleteTag.Click += new System.EventHandler(this.mnuDeleteTag_Click);
            // 
            // mnuRotate
            // 
            this.mnuRotate.Name = "mnuRotate";
            this.mnuRotate.Text = "Rotate picture";
            this.mnuRotate.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R);
            this.mnuRotate.Click += new System.EventHandler(this.mnuRotate_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuCopy, this.mnuCut, this.mnuPaste, this.mnuDelete, this.mnuUndo, this.mnuSelectAll, this.mnuSeparator2, this.mnuDeleteMedia, this.mnuDeleteTag, this.mnuRotate });
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "Edit";
            // 
            // mnuTimeSlots
            // 
            this.mnuTimeSlots.Name = "mnuTimeSlots";
            this.mnuTimeSlots.Text = "Time slots...";
            this.mnuTimeSlots.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T);
            this.mnuTimeSlots.Click += new System.EventHandler(this.mnuTimeSlots_Click);
            // 
            // mnuNewSchedule
            // 
            this.mnuNewSchedule.Name = "mnuNewSchedule";
            this.mnuNewSchedule.Text = "New schedule...";
            this.mnuNewSchedule.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N);
            this.mnuNewSchedule.Click += new System.EventHandler(this.mnuNewSchedule_Click);
            // 
            // mnuCloneSchedule
            // 
            this.mnuCloneSchedule.Name = "mnuCloneSchedule";
            this.mnuCloneSchedule.Text = "Clone schedule";
            this.mnuCloneSchedule.Click += new System.EventHandler(this.mnuCloneSchedule_Click);
            // 
            // mnuRenameSchedule
            // 
            this.mnuRenameSchedule.Name = "mnuRenameSchedule";
            this.mnuRenameSchedule.Text = "Rename schedule...";
            this.mnuRenameSchedule.Click += new System.EventHandler(this.mnuRenameSchedule_Click);
            // 
            // mnuDeleteSchedule
            // 
            this.mnuDeleteSchedule.Name = "mnuDeleteSchedule";
            this.mnuDeleteSchedule.Text = "Delete schedule";
            this.mnuDeleteSchedule.Click += new System.EventHandler(this.mnuDeleteSchedule_Click);
            // 
            // mnuSchedule
            // 
            this.mnuSchedule.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuTimeSlots, this.mnuNewSchedule, this.mnuCloneSchedule, this.mnuRenameSchedule, this.mnuDeleteSchedule });
            this.mnuSchedule.Name = "mnuSchedule";
            this.mnuSchedule.Text = "Schedule";
            // 
            // mnu12Hour
            // 
            this.mnu12Hour.Name = "mnu12Hour";
            this.mnu12Hour.Text = "12-hour clock";
            this.mnu12Hour.Click += new System.EventHandler(this.mnu12Hour_Click);
            // 
            // mnu24Hour
            // 
            this.mnu24Hour.Name = "mnu24Hour";
            this.mnu24Hour.Text = "24-hour clock";
            this.mnu24Hour.Click += new System.EventHandler(this.mnu24Hour_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnu12Hour, this.mnu24Hour });
            this.mnuView.Name = "mnuView";
            this.mnuView.Text = "View";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAbout });
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "Help";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 24);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.pnlContent);
            this.splitMain.Panel2.Controls.Add(this.schedulePane);
            this.splitMain.Panel2.Controls.Add(this.pnlSchedules);
            this.splitMain.Size = new System.Drawing.Size(1024, 700);
            this.splitMain.SplitterDistance = 420;
            this.splitMain.TabIndex = 1;
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.TabIndex = 0;
            this.pnlContent.WrapContents = false;
            // 
            // schedulePane
            // 
            this.schedulePane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulePane.Name = "schedulePane";
            this.schedulePane.TabIndex = 1;
            this.schedulePane.OnPictureDropped += new com.zentevik.velvatix.eap.control.ui.DragDropEventHandler(this.schedulePane_OnPictureDropped);
            this.schedulePane.OnRepositioning += new System.EventHandler(this.schedulePane_OnRepositioning);
            this.schedulePane.OnSchMouseClick += new System.Windows.Forms.MouseEventHandler(this.schedulePane_OnSchMouseClick);
            this.schedulePane.OnSelectedIndexChange += new com.zentevik.velvatix.eap.control.ui.IndexChangeEventHandler(this.schedulePane_OnSelectedIndexChange);
            this.schedulePane.OnThumbnailMouseClick += new System.Windows.Forms.MouseEventHandler(this.schedulePane_OnSchMouseClick);
            this.schedulePane.OnCheckChanged += new System.EventHandler(this.schedulePane_OnCheckChanged);
            // 
            // pnlSchedules
            // 
            this.pnlSchedules.Controls.Add(this.clockWidget);
            this.pnlSchedules.Controls.Add(this.lstSchedules);
            this.pnlSchedules.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSchedules.Name = "pnlSchedules";
            this.pnlSchedules.Size = new System.Drawing.Size(200, 276);
            this.pnlSchedules.TabIndex = 0;
            // 
            // clockWidget
            // 
            this.clockWidget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clockWidget.Name = "clockWidget";
            this.clockWidget.TabIndex = 1;
            this.clockWidget.SlotClicked += new com.zentevik.velvatix.eap.clockctrl.SlotClickEventHandler(this.clockWidget_SlotClicked);
            // 
            // lstSchedules
            // 
            this.lstSchedules.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstSchedules.Name = "lstSchedules";
            this.lstSchedules.Size = new System.Drawing.Size(200, 80);
            this.lstSchedules.TabIndex = 0;
            this.lstSchedules.SelectedIndexChanged += new System.EventHandler(this.lstSchedules_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblStatus });
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            // 
            // EAPMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(239)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(1024, 746);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "EAPMainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Easy Advertiser Publisher";
            this.Load += new System.EventHandler(this.EAPMainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.pnlSchedules.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCut;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteMedia;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteTag;
        private System.Windows.Forms.ToolStripMenuItem mnuRotate;
        private System.Windows.Forms.ToolStripMenuItem mnuSchedule;
        private System.Windows.Forms.ToolStripMenuItem mnuTimeSlots;
        private System.Windows.Forms.ToolStripMenuItem mnuNewSchedule;
        private System.Windows.Forms.ToolStripMenuItem mnuCloneSchedule;
        private System.Windows.Forms.ToolStripMenuItem mnuRenameSchedule;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteSchedule;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnu12Hour;
        private System.Windows.Forms.ToolStripMenuItem mnu24Hour;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.FlowLayoutPanel pnlContent;
        private com.zentevik.velvatix.eap.control.ui.SchedulePane schedulePane;
        private System.Windows.Forms.Panel pnlSchedules;
        private com.zentevik.velvatix.eap.clockctrl.ClockWidget clockWidget;
        private System.Windows.Forms.ListBox lstSchedules;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
