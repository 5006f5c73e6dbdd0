/// <summary>
/// <b>File			: EAPMainForm.cs<br></br></b>
/// 
/// <b>Description	: The main window: the tags of the content area, the schedules with their
/// clock and slot pane, and the menus that join them to UILogic and CommandProcessor. </b>
/// 
/// </summary>

#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using com.zentevik.velvatix.eap.clockctrl;
using com.zentevik.velvatix.eap.control.ui;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.export;
using com.zentevik.velvatix.eap.filehash;
using com.zentevik.velvatix.eap.import;
using com.zentevik.velvatix.eap.media;

#endregion NameSpaces

namespace com.zentevik.velvatix.eap
{
    public partial class EAPMainForm : Form
    {
        #region Variables

        /// <summary>
        /// Set in SetUILanguage during Load; the menu handlers read texts through it, so they
        /// depend on Load having run.
        /// </summary>
        private EAPLangManager _lm;
        private UILogic _uiLogic;
        /// <summary>
        /// Either "24hour" or "12hour"; it goes to the clock and to each slot dialog.
        /// </summary>
        private string _hourFormat = "24hour";
        /// <summary>
        /// "" means no schedule is loaded; export, time slots, clone, rename and delete do nothing
        /// while it is empty.
        /// </summary>
        private string _scheduleName = "";
        /// <summary>
        /// 0 means no slot is selected; drops on the slot pane are ignored below 1.
        /// </summary>
        private int _slotID = 0;
        // The content area is the active area after a click on one of its tiles.
        private bool _contentActive = false;
        // The tag pane last clicked, for Delete tag.
        private ThumbnailPane _activeTagPane = null;
        // Set when a drag starts in the schedule pane: its drop reorders the slot.
        private bool _dragFromSlot = false;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Only builds the controls: UILogic.GetTag creates one as the owner of its dialogs.
        /// </summary>
        public EAPMainForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Loading

        private void EAPMainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The language comes first so the menu texts are set before anything else is
                // shown.
                SetUILanguage();
                _uiLogic = UILogic.Instance;
                // CommandProcessor calls back into the form through these two delegates, so they
                // are set before any command is processed.
                CommandProcessor.Instance.DeleteThumbnailsFromSlot = DeleteThumbnailsFromSlot;
                CommandProcessor.Instance.DisplaySlotMedia = DisplaySlotMedia;
                // The clock loads its empty sample data on its own Load, so it is created first.
                clockWidget.CreateControl();
                // The hour format is given only after the clock has been created, so its own Load
                // does not run later.
                clockWidget.DispHourFormat = _hourFormat;
                ReloadContent();
                // With _scheduleName still empty, this selects the first schedule if there is one.
                ReloadSchedules("");
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        private void SetUILanguage()
        {
            _lm = EAPLangManager.Instance;
            _lm.setCulture(EAPLangManager.CurrentLanguage);
            this.Text = _lm.getString("APP_NAME");
            foreach (ToolStripItem item in menuStrip.Items)
                SetMenuText(item);
        }

        private void SetMenuText(ToolStripItem item)
        {
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem == null)
                return;
            // The first three letters of the item name are dropped, so mnuImport reads the key
            // MAINFORM_MENUITM_IMPORT and mnu12Hour reads MAINFORM_MENUITM_12HOUR. Separators are
            // not ToolStripMenuItem and return at the check above.
            menuItem.Text = _lm.getString("MAINFORM_MENUITM_" + menuItem.Name.Substring(3).ToUpper());
            foreach (ToolStripItem subItem in menuItem.DropDownItems)
                SetMenuText(subItem);
        }

        #endregion Loading

        #region Content area

        /// <summary>
        /// One pane of thumbnails per tag, with its name and count in the header.
        /// </summary>
        private void ReloadContent()
        {
            pnlContent.SuspendLayout();
            // Old panes are taken off and disposed one at a time from index 0.
            while (pnlContent.Controls.Count > 0)
            {
                Control pane = pnlContent.Controls[0];
                pnlContent.Controls.RemoveAt(0);
                pane.Dispose();
            }
            // The last clicked pane has just been disposed, so Delete tag has nothing to act on
            // until a new pane is clicked.
            _activeTagPane = null;
            foreach (EAPTag tag in _uiLogic.FetchAllTags())
            {
                ThumbnailPane pane = new ThumbnailPane();
                pane.Width = pnlContent.ClientSize.Width - 25;
                // control.ui.AreaType is written out because the bare AreaType here is this
                // namespace's SLOT/SCHEDULE enum.
                pane.SetContentType(control.ui.AreaType.CONTENT, tag, ThumbDisplayType.THUMBNAIL);
                // The header's name, count and underline take the 35 pixels above the thumbnails.
                pane.Header.AutoSize = false;
                pane.Header.Height = 35;
                pane.RefreshMedia(_uiLogic.FetchAllMediaByTagID(tag.TagID));
                pane.OnThumbnailMouseClick += new MouseEventHandler(tagPane_OnThumbnailMouseClick);
                pane.OnThumbnailMouseDoubleClick += new MouseEventHandler(tagPane_OnThumbnailMouseDoubleClick);
                pane.OnDragDropStart += new EventHandler(tagPane_OnDragDropStart);
                pane.MouseClick += new MouseEventHandler(tagPane_MouseClick);
                pnlContent.Controls.Add(pane);
            }
            pnlContent.ResumeLayout();
        }

        private List<ThumbnailPane> TagPanes
        {
            // Every control is cast, which holds because ReloadContent adds only ThumbnailPane to
            // pnlContent. Each read builds a new list.
            get
            {
                List<ThumbnailPane> panes = new List<ThumbnailPane>();
                foreach (Control control in pnlContent.Controls)
                    panes.Add((ThumbnailPane)control);
                return panes;
            }
        }

        private ArrayList SelectedContentMedia
        {
            get
            {
                // Selections from all tag panes, concatenated in pane order.
                ArrayList selected = new ArrayList();
                foreach (ThumbnailPane pane in TagPanes)
                    selected.AddRange(pane.SelectedMedia);
                return selected;
            }
        }

        private void SetContentActive(bool contentActive)
        {
            _contentActive = contentActive;
            // Only one area is active at a time, so the schedule pane is told it is active exactly
            // when the content area is not.
            schedulePane.SetActiveArea(!contentActive);
        }

        private void tagPane_OnThumbnailMouseClick(object sender, MouseEventArgs e)
        {
            // A click on a tile does not change _activeTagPane; only a click on the pane itself or
            // a drag from it does.
            SetContentActive(true);
        }

        private void tagPane_MouseClick(object sender, MouseEventArgs e)
        {
            _activeTagPane = (ThumbnailPane)sender;
            SetContentActive(true);
        }

        private void tagPane_OnThumbnailMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The sender is the tile, passed through from the flow panel; its picture opens in the
            // schedule pane's large view.
            schedulePane.SetLrgViewPic(((Picture)sender).Media.ObscuredFilePath);
        }

        /// <summary>
        /// A drag from the content area is a copy; its drop on the slot pastes it.
        /// </summary>
        private void tagPane_OnDragDropStart(object sender, EventArgs e)
        {
            // Cleared so the coming drop on the slot pane takes the paste path rather than the
            // reorder path.
            _dragFromSlot = false;
            _activeTagPane = (ThumbnailPane)sender;
            // AreaType.SCHEDULE marks the content area as the source. The selection is cloned so
            // that later changes to it do not alter what was copied.
            CommandProcessor.Instance.ProcessAction(new EAPCommand(EAPCOMMANDS.EAP_COPY, AreaType.SCHEDULE,
                ((ThumbnailPane)sender).SelectedMedia.Clone(), 0, null));
        }

        #endregion Content area

        #region Schedule area

        private void ReloadSchedules(string scheduleToSelect)
        {
            // The list is rebuilt, and one schedule is chosen: the requested name, else the
            // current one, else the first. Example: schedules [A, B], request "C", current "B"
            // gives index 1.
            List<string> schedules = _uiLogic.FetchAllSchedule();
            lstSchedules.Items.Clear();
            foreach (string schedule in schedules)
                lstSchedules.Items.Add(schedule);
            int index = schedules.IndexOf(scheduleToSelect);
            if (index < 0)
                index = schedules.IndexOf(_scheduleName);
            if (index < 0 && schedules.Count > 0)
                index = 0;
            // Setting SelectedIndex after Items.Clear raises SelectedIndexChanged, which loads the
            // schedule; with no schedules, LoadSchedule("") empties the clock and the pane.
            if (index >= 0)
                lstSchedules.SelectedIndex = index;
            else
                LoadSchedule("");
        }

        private void lstSchedules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items.Clear also raises this event with nothing selected, and that case is skipped.
            if (lstSchedules.SelectedItem != null)
                LoadSchedule(lstSchedules.SelectedItem.ToString());
        }

        /// <summary>
        /// The schedule's slots on the clock and in the pane's slot list; the clock selects its
        /// first slot.
        /// </summary>
        private void LoadSchedule(string scheduleName)
        {
            _scheduleName = scheduleName;
            // Reset so that no slot of the previous schedule stays selected.
            _slotID = 0;
            clockWidget.InitSlotData(_uiLogic.FetchSlotsBySchedule(scheduleName));
            // Read from the clock after InitSlotData, so the pane lists the same slots the clock
            // now holds.
            schedulePane.PopulateSlotsCombo(clockWidget.WidgetSchedule.AllSlots);
            SelectSlot(_slotID);
            clockWidget.refreshSlotClock();
        }

        private void SelectSlot(int slotID)
        {
            // Set before DisplaySlotMedia, which refreshes only the slot equal to _slotID.
            _slotID = slotID;
            if (slotID > 0)
                clockWidget.SelectSlot(slotID);
            schedulePane.SetSelectedSlot(slotID);
            DisplaySlotMedia(slotID);
        }

        private void clockWidget_SlotClicked(object sender, SlotClickEventArgs e)
        {
            // A report of the slot already selected is ignored, so it is not reloaded.
            if (e.SlotId != _slotID)
                SelectSlot(e.SlotId);
        }

        private void schedulePane_OnSelectedIndexChange(object sender, IndexChangeArgs e)
        {
            ClockWidget.SlotPiece piece = e.SelectedItem as ClockWidget.SlotPiece;
            // Only a SlotPiece entry that is not the current slot changes the selection.
            if (piece != null && piece.Id != _slotID)
                SelectSlot(piece.Id);
        }

        private void schedulePane_OnSchMouseClick(object sender, MouseEventArgs e)
        {
            SetContentActive(false);
        }

        private void schedulePane_OnCheckChanged(object sender, EventArgs e)
        {
            // The slot's media are reloaded so the pane reflects the changed check.
            DisplaySlotMedia(_slotID);
        }

        private void schedulePane_OnRepositioning(object sender, EventArgs e)
        {
            // The drop handler reads this flag to tell a reorder from a paste and then clears it.
            _dragFromSlot = true;
        }

        /// <summary>
        /// A drop from the content area pastes at the drop position; a drop of tiles dragged in the
        /// slot moves them there.
        /// </summary>
        private void schedulePane_OnPictureDropped(object sender, DragDropEventArgs e)
        {
            // Without a selected slot, a drop has nowhere to go.
            if (_slotID < 1)
                return;
            if (_dragFromSlot)
            {
                _dragFromSlot = false;
                ArrayList moved = schedulePane.SelectedMedia;
                ArrayList slotMedia = new ArrayList();
                // Every media of the slot is sent with its old position as OldPosition. Only media
                // matching a moved one by position get the drop position, and all others get -1.
                // Example: slot 1-4, tile 3 dropped at 1: key 3 gets Position 1, and keys 1, 2 and
                // 4 get -1.
                foreach (KeyValuePair<int, EAPMedia> pair in schedulePane.MediaList)
                {
                    EAPMedia media = pair.Value;
                    media.SlotID = _slotID;
                    media.OldPosition = pair.Key;
                    media.Position = -1;
                    foreach (EAPMedia selected in moved)
                    {
                        if (selected.Position == pair.Key)
                            media.Position = e.Position;
                    }
                    slotMedia.Add(media);
                }
                _uiLogic.UpdateSlotMediaBatch(slotMedia);
            }
            else
            {
                // A drop from the content area sends the drop position as data with the slot and
                // its current media, for CommandProcessor to paste what the drag start copied.
                CommandProcessor.Instance.ProcessAction(new EAPCommand(EAPCOMMANDS.EAP_DRAGDROP, AreaType.SLOT,
                    e.Position, _slotID, schedulePane.MediaList));
            }
            // Both paths reload the slot so the pane shows the stored order.
            DisplaySlotMedia(_slotID);
        }

        /// <summary>
        /// CommandProcessor's delete: each media from the slot at its position, then the slot is
        /// numbered again and shown.
        /// </summary>
        private bool DeleteThumbnailsFromSlot(int slotID, ArrayList mediaList)
        {
            bool result = true;
            foreach (EAPMedia media in mediaList)
                result &= _uiLogic.DeleteSlotMedia(slotID, media.MediaID, media.Position);
            // Renumbering runs once, after all deletes, to close the gaps they leave.
            result &= _uiLogic.SequenceSlotMedia(slotID);
            DisplaySlotMedia(slotID);
            return result;
        }

        private void DisplaySlotMedia(int slotID)
        {
            // CommandProcessor may report any slot; only the slot on screen is reloaded.
            if (slotID == _slotID)
                schedulePane.RefreshMedia(_uiLogic.FetchAllMediasBySlotID(slotID));
        }

        #endregion Schedule area

        #region File menu

        private void mnuImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Filter = _lm.getString("MAINFORM_FILTER_MEDIA") + "|*.jpg;*.jpeg;*.mpg;*.mpeg;*.mpg2;*.mpeg2;*.ppt;*.pps";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            // NewImport wires the import to the database; progress goes to the status label.
            Import import = NewImport();
            import.importProgressEvtHandler += new Import.ImportProgressEventHandler(import_Progress);
            // Returns the files found as duplicates, shown below by name; all other files are
            // imported.
            ArrayList duplicates = import.SelectImportMethod(dialog.FileNames);
            // Cleared once the import has returned, removing the last progress text.
            lblStatus.Text = "";
            if (duplicates.Count > 0)
            {
                MessageBox.Show(this, _lm.getString("MAINFORM_MSG_DUPLICATES") + "\n\n"
                    + string.Join("\n", (string[])duplicates.ToArray(typeof(string))),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The content area is reloaded even when duplicates were reported, since the other
            // files were added.
            ReloadContent();
        }

        private Import NewImport()
        {
            Import import = new Import();
            import.getTagFromDB = _uiLogic.GetTag;
            import.addMediaToDB = _uiLogic.AddMedia;
            import.findDuplicateMedia = _uiLogic.FetchMediaBySource;
            return import;
        }

        /// <summary>
        /// The slide import reports from another thread.
        /// </summary>
        private void import_Progress(object sender, ImportProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke posts the call to the UI thread without blocking the import thread.
                BeginInvoke(new Import.ImportProgressEventHandler(import_Progress), sender, e);
                return;
            }
            // Example: file 2 of 5 named a.jpg shows the importing text followed by " a.jpg
            // (2/5)". A report with TotalFile 0 only repaints the strip.
            if (e.TotalFile > 0)
                lblStatus.Text = _lm.getString("MAINFORM_LBL_IMPORTING") + " " + Path.GetFileName(e.FileName)
                    + " (" + e.CurFileNo + "/" + e.TotalFile + ")";
            statusStrip.Refresh();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            if (_scheduleName == "")
                return;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            string drive = dialog.SelectedPath;
            // Example: "D:\ads" becomes "D:\ads\", while "E:\" is kept, so file names can be
            // appended directly.
            if (!drive.EndsWith(Path.DirectorySeparatorChar.ToString()))
                drive += Path.DirectorySeparatorChar;

            USBTransProgressForm progress = new USBTransProgressForm();
            progress.delegateFetchSlotsBySchedule = _uiLogic.FetchSlotsBySchedule;
            progress.delegateFetchMediaByMediaID = _uiLogic.FetchMediaByMediaID;
            progress.delegateFetchSlotMedia = _uiLogic.FetchSlotMedia;
            progress.msgOwner = this;
            // Shown without blocking; the form fetches slots and media itself through the
            // delegates set above.
            progress.Show(this);
            progress.BeginTransferToUSB(_scheduleName, drive);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion File menu

        #region Edit menu

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copy from the content area takes the selection of every tag pane; from the slot, it
            // takes a clone of the pane's selection.
            if (_contentActive)
                CommandProcessor.Instance.ProcessAction(new EAPCommand(EAPCOMMANDS.EAP_COPY, AreaType.SCHEDULE,
                    SelectedContentMedia, 0, null));
            else
                SendToSlot(EAPCOMMANDS.EAP_COPY, schedulePane.SelectedMedia.Clone());
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            // Cut works only on the slot; from the content area it does nothing.
            if (!_contentActive)
                SendToSlot(EAPCOMMANDS.EAP_CUT, schedulePane.SelectedMedia.Clone());
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            SendToSlot(EAPCOMMANDS.EAP_PASTE, null);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (_contentActive)
                return;
            // Delete hands the slot selection to CommandProcessor through SelectedSchThumbs rather
            // than as action data.
            CommandProcessor.Instance.SelectedSchThumbs = (ArrayList)schedulePane.SelectedMedia.Clone();
            SendToSlot(EAPCOMMANDS.EAP_DELETE, null);
        }

        private void mnuUndo_Click(object sender, EventArgs e)
        {
            SendToSlot(EAPCOMMANDS.EAP_UNDO, null);
        }

        /// <summary>
        /// A command from the selected slot.
        /// </summary>
        private void SendToSlot(EAPCOMMANDS command, object actionData)
        {
            // The current slot goes with every command, even when it is 0.
            CommandProcessor.Instance.ProcessAction(new EAPCommand(command, AreaType.SLOT, actionData, _slotID, null));
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            if (_contentActive)
            {
                foreach (ThumbnailPane pane in TagPanes)
                    pane.SelectAllPictures(true);
            }
            else
                schedulePane.SelectAllPictures(true);
        }

        private void mnuDeleteMedia_Click(object sender, EventArgs e)
        {
            ArrayList selected = SelectedContentMedia;
            // Works on the content selection whatever area is active, and only after a Yes.
            if (selected.Count == 0 || !Confirm("MAINFORM_CFM_DELETE_MEDIA"))
                return;
            foreach (EAPMedia media in selected)
                _uiLogic.DeleteMedia(media.MediaID);
            ReloadContent();
            // The current slot is reloaded too, since deleted media may have been placed in it.
            DisplaySlotMedia(_slotID);
        }

        private void mnuDeleteTag_Click(object sender, EventArgs e)
        {
            if (_activeTagPane == null || !Confirm("MAINFORM_CFM_DELETE_TAG"))
                return;
            _uiLogic.DeleteTag(_activeTagPane.PanelEAPTag.TagID);
            ReloadContent();
            DisplaySlotMedia(_slotID);
        }

        /// <summary>
        /// The selected picture a quarter turn clockwise, stored under the digest of the turned
        /// picture.
        /// </summary>
        private void mnuRotate_Click(object sender, EventArgs e)
        {
            ArrayList selected = SelectedContentMedia;
            // Only a single selected image can be turned; any other selection does nothing.
            if (selected.Count != 1 || ((EAPMedia)selected[0]).MediaType != EAPMediaType.IMAGE)
                return;
            EAPMedia media = (EAPMedia)selected[0];
            string rotatedPath = Path.GetTempFileName();
            // The bytes are read into memory first, so the image does not hold the media file
            // open.
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(media.ObscuredFilePath))))
            {
                image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                image.Save(rotatedPath, ImageFormat.Jpeg);
            }
            // The turned picture is hashed and passed on to Import, which returns the new source
            // stored for the same MediaID.
            string source = NewImport().ProcessRotatedImage(new Hash().SelectFileHashMethod(rotatedPath), rotatedPath);
            _uiLogic.UpdateMediaSource(media.MediaID, source);
            ReloadContent();
            DisplaySlotMedia(_slotID);
        }

        private bool Confirm(string key)
        {
            // True only on Yes.
            return MessageBox.Show(this, _lm.getString(key), this.Text, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion Edit menu

        #region Schedule menu

        /// <summary>
        /// The slot dialog for the schedule, opened on the last clicked time.
        /// </summary>
        private void ShowSlotDialog(string scheduleName)
        {
            NewSlotDialog(scheduleName).ShowDialog(this);
            // A new schedule that got no slot is not in the list, so the selection falls back to
            // the current schedule.
            ReloadSchedules(scheduleName);
        }

        /// <summary>
        /// The slot dialog for the schedule, joined to the database and the clock.
        /// </summary>
        private ClockCtrlMth2 NewSlotDialog(string scheduleName)
        {
            ClockCtrlMth2 dialog = new ClockCtrlMth2(_hourFormat);
            dialog.ScheduleName = scheduleName;
            // The last clicked time is used only when it has the four "HHmm" characters, e.g.
            // "0930"; otherwise the dialog opens at "0000".
            dialog.SelectedTime = clockWidget.LastClickedSlotTime.Length == 4 ? clockWidget.LastClickedSlotTime : "0000";
            dialog.beginTimeCallback = _uiLogic.CheckStartTime;
            dialog.endTimeCallback = _uiLogic.CheckEndTime;
            dialog.addTimeSlotCallback = _uiLogic.AddTimeslot;
            dialog.editTimeSlot = _uiLogic.EditTimeSlot;
            dialog.deleteTimeSlot = _uiLogic.DeleteTimeSlot;
            dialog.retrieveTimeSlotCallback = _uiLogic.FetchSlotsBySchedule;
            // Lets the dialog refresh the clock and schedule list while it is still open.
            dialog.handleClockRefresh = delegate { ReloadSchedules(scheduleName); };
            return dialog;
        }

        private void mnuTimeSlots_Click(object sender, EventArgs e)
        {
            if (_scheduleName != "")
                ShowSlotDialog(_scheduleName);
        }

        /// <summary>
        /// A schedule exists once it has a slot: the slot dialog opens on a free name.
        /// </summary>
        private void mnuNewSchedule_Click(object sender, EventArgs e)
        {
            string name;
            // The suggested name is used whatever the return value; the schedule is stored only
            // when the dialog adds a slot.
            _uiLogic.SuggestScheduleName(_lm.getString("MAINFORM_NEW_SCHEDULE"), out name);
            ShowSlotDialog(name);
        }

        private void mnuCloneSchedule_Click(object sender, EventArgs e)
        {
            string name;
            // When no name can be suggested, nothing is cloned.
            if (_scheduleName == "" || !_uiLogic.SuggestScheduleName(_scheduleName, out name))
                return;
            _uiLogic.CloneSchedule(_scheduleName, name);
            ReloadSchedules(name);
        }

        private void mnuRenameSchedule_Click(object sender, EventArgs e)
        {
            if (_scheduleName == "")
                return;
            string name = PromptName(_scheduleName);
            // A cancelled, empty or unchanged name does nothing.
            if (name == null || name == _scheduleName)
                return;
            // A name already in use is refused with a message instead of being merged.
            if (_uiLogic.FetchAllSchedule().Contains(name))
            {
                MessageBox.Show(this, _lm.getString("MAINFORM_MSG_SCHEDULE_IN_USE"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _uiLogic.RenameSchedule(_scheduleName, name);
            ReloadSchedules(name);
        }

        private void mnuDeleteSchedule_Click(object sender, EventArgs e)
        {
            if (_scheduleName == "" || !Confirm("MAINFORM_CFM_DELETE_SCHEDULE"))
                return;
            _uiLogic.DeleteSchedule(_scheduleName);
            // Cleared so ReloadSchedules falls back to the first schedule rather than the deleted
            // name.
            _scheduleName = "";
            ReloadSchedules("");
        }

        /// <summary>
        /// Asks for a schedule name; null when cancelled or empty.
        /// </summary>
        private string PromptName(string name)
        {
            // The using disposes the form with its box and button; closing the window gives
            // Cancel, and the method returns null.
            using (Form prompt = new Form())
            {
                TextBox text = new TextBox();
                Button ok = new Button();
                prompt.Text = _lm.getString("MAINFORM_MENUITM_RENAMESCHEDULE");
                prompt.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                prompt.StartPosition = FormStartPosition.CenterParent;
                prompt.ClientSize = new Size(280, 70);
                prompt.BackColor = EAPConstants.FormBackColor;
                text.SetBounds(12, 12, 256, 21);
                text.Text = name;
                ok.SetBounds(193, 40, 75, 23);
                ok.Text = _lm.getString("DLGBOX_BTN_SAVE");
                ok.DialogResult = DialogResult.OK;
                prompt.Controls.Add(text);
                prompt.Controls.Add(ok);
                // Enter confirms the name as if Save were clicked.
                prompt.AcceptButton = ok;
                if (prompt.ShowDialog(this) != DialogResult.OK || text.Text.Trim() == "")
                    return null;
                return text.Text.Trim();
            }
        }

        #endregion Schedule menu

        #region View and Help menus

        private void mnu12Hour_Click(object sender, EventArgs e)
        {
            SetHourFormat("12hour");
        }

        private void mnu24Hour_Click(object sender, EventArgs e)
        {
            SetHourFormat("24hour");
        }

        private void SetHourFormat(string hourFormat)
        {
            _hourFormat = hourFormat;
            clockWidget.DispHourFormat = hourFormat;
            // The current slot is remembered, the slot list is rebuilt from the clock, and the
            // slot is selected again so the pane and its media are reloaded.
            int slotID = _slotID;
            schedulePane.PopulateSlotsCombo(clockWidget.WidgetSchedule.AllSlots);
            _slotID = 0;
            SelectSlot(slotID);
            // Repaints the clock in the new format.
            clockWidget.Invalidate();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            new AboutEAP(Application.ProductVersion).ShowDialog(this);
        }

        #endregion View and Help menus
    }
}
