/*
 * Shows the pictures of one schedule slot in one of two views, a thumbnail grid or a filmstrip,
 * under a toolbar that has a slot picker, an item count and two radio buttons for picking the
 * view. The last media list passed in is kept in _sMediaList. RefreshMedia reloads only the pane
 * on display, and the other pane reloads from that list when its view is picked. Selection, list
 * and picture members forward to whichever pane btnFilmstrip.Checked names, and the panes' drag
 * and click events are raised again as this control's own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.clockctrl;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.control.ui
{
	/// <summary>
	/// Hosts a slot picker, a thumbnail grid and a filmstrip, and raises the panes' drag, click and
	/// selection events as its own. Only one pane is shown, and the view-dependent members follow
	/// btnFilmstrip.Checked.
	/// </summary>
	public class SchedulePane : UserControl
	{
		/// <summary>
		/// Holds the last list given to RefreshMedia or the MediaList setter. It drives the header
		/// count and is what a pane reloads from when its view is picked. It stays null until one
		/// of those is called.
		/// </summary>
		private SortedList<int, EAPMedia> _sMediaList = null;
		private EAPLangManager _lm;
		private EAPLanguage _sCurrentLanguage = null;
		private bool _bActive;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlSlotViewToolBarBG;
		private System.Windows.Forms.Panel pnlSlotViewToolBar;
		private System.Windows.Forms.Label lblSelSlotFileCount;
		private System.Windows.Forms.RadioButton btnThumbnail;
		private System.Windows.Forms.ComboBox cboSelSlotName;
		private System.Windows.Forms.Label lblFilmstrip;
		private System.Windows.Forms.Label lblThumbNails;
		private System.Windows.Forms.RadioButton btnFilmstrip;
		private ThumbnailPane thumbnailPane;
		private FilmstripPane filmstripPane;

		/// <summary>
		/// The drag events are raised again with this control as sender, while the mouse events
		/// pass on the pane's own sender.
		/// </summary>
		public event DragDropEventHandler OnPictureDropped;
		public event EventHandler OnRepositioning;
		public event MouseEventHandler OnSchMouseClick;
		public event IndexChangeEventHandler OnSelectedIndexChange;
		public event MouseEventHandler OnThumbnailMouseClick;
		public event EventHandler OnCheckChanged;

		public ArrayList SelectedMedia
		{
			get 
			{
				if (btnFilmstrip.Checked)
					return this.filmstripPane.SelectedMedia;
				else
					return this.thumbnailPane.SelectedMedia;
			}
		}

		public Control.ControlCollection MediaPictureList
		{
			get
			{
				if (btnFilmstrip.Checked)
					return filmstripPane.MediaPictureList;
				else
					return thumbnailPane.MediaPictureList;
			}
		}

		
		/// <summary>
		/// The getter reads the shown pane's list, but the setter only stores the list used for the
		/// item count and the next view switch. Neither pane is reloaded until RefreshMedia or a
		/// view switch.
		/// </summary>
		public SortedList<int, EAPMedia> MediaList
		{
			get
			{
				if (btnFilmstrip.Checked)
					return filmstripPane.MediaList;
				else
					return thumbnailPane.MediaList;
			}

			set { _sMediaList = value; }
		}

		public ArrayList MediaArrayList
		{
			get
			{
				if (btnFilmstrip.Checked)
					return filmstripPane.MediaArrayList;
				else
					return thumbnailPane.MediaArrayList;
			}
		}

		/// <summary>
		/// Always targets the filmstrip, whichever view is shown.
		/// </summary>
		public string LrgViewImage
		{
			get { return filmstripPane.LrgViewImage; }
			set { filmstripPane.LrgViewImage = value; }
		}

		/// <summary>
		/// Always targets the thumbnail grid, whichever view is shown.
		/// </summary>
		public Point ScrollPosition
		{
			get { return thumbnailPane.ScrollPosition; }
			set { thumbnailPane.ScrollPosition = value; }
		}

		public SchedulePane()
		{
			InitializeComponent();
			// _lm must be set before SetUILanguage, which calls setCulture and getString on it.
			// InitializeComponent runs first because SetSchAreaHeader writes to its labels.
			_lm = EAPLangManager.Instance;
			SetUILanguage();

			// The grid is set to schedule content here. The filmstrip gets no such call.
			thumbnailPane.SetContentType(AreaType.Schedule, ThumbDisplayType.THUMBNAIL);
		}

		public void SetUILanguage()
		{
			// The culture is set before SetSchAreaHeader, so the header texts are fetched after
			// the switch. Calling this again after a language change relabels the toolbar.
			_sCurrentLanguage = EAPLangManager.CurrentLanguage;
			_lm.setCulture(_sCurrentLanguage);
			SetSchAreaHeader();
		}

		/// <summary>
		/// Only the shown pane is reloaded. The hidden one reloads from _sMediaList when its view
		/// is picked.
		/// </summary>
		public void RefreshMedia(SortedList<int, EAPMedia> pLstAllMedia)
		{
			// Stored before the reload so the hidden pane picks up this same list on a view
			// switch, and so the header count matches it.
			this._sMediaList = pLstAllMedia;
			if (btnThumbnail.Checked)
				thumbnailPane.RefreshMedia(_sMediaList);
			else
				filmstripPane.RefreshMedia(_sMediaList);
			// Clears the shown pane's selection after the reload, so old picks do not carry over
			// to the new list.
			SelectedMedia.Clear();
			SetSchAreaHeader();
		}

		public void SetSchAreaHeader()
		{
			lblSelSlotFileCount.Text = "";
			lblThumbNails.Text = "";
			lblFilmstrip.Text = "";

			// An empty or null list leaves the count blank. With 3 entries the label reads " (3 "
			// plus the localized ITEMS text plus ")".
			if ((_sMediaList != null) && (_sMediaList.Count > 0))
				lblSelSlotFileCount.Text = " (" + _sMediaList.Count + " " + _lm.getString("ITEMS") + ")";
			
			lblThumbNails.Text = _lm.getString("MAINFORM_LBL_THUMBNAILS");
			lblFilmstrip.Text = _lm.getString("MAINFORM_LBL_FILMSTRIP");
		}

		public void PopulateSlotsCombo(SortedList<ClockWidget.SlotPiece, int> allSlots)
		{
			Console.WriteLine("~PopulateSlotsCombo");
			// Clearing also drops any empty placeholder that SetSelectedSlot added. Items keep the
			// sort order of the list's keys.
			cboSelSlotName.Items.Clear();
			cboSelSlotName.BeginUpdate();
			ClockWidget.SlotPiece slotPiece;

			// Only the keys go into the picker, and the int values are not read. Each item is the
			// SlotPiece itself, which SetSelectedSlot later casts back and matches by Id.
			foreach (KeyValuePair<ClockWidget.SlotPiece, int> pair in allSlots)
			{
				slotPiece = pair.Key;
				cboSelSlotName.Items.Add(slotPiece);
			}
			
			cboSelSlotName.EndUpdate();
		}

		/// <summary>
		/// A slotID of zero or below shows a blank entry instead of a slot.
		/// </summary>
		public void SetSelectedSlot(int slotID)
		{
			if (slotID > 0)
			{
				// The blanks must be gone before the loop below, because it casts every item to
				// SlotPiece.
				try
				{
					// To remove empty slot, however often it was added.
					while (cboSelSlotName.Items.Contains(""))
						cboSelSlotName.Items.Remove("");
				}
				catch (Exception) { }

				// If no slot has this Id, the current selection is kept.
				if (cboSelSlotName.Items.Count > 0)
				{
					// With items whose Ids are 4 and 7, SetSelectedSlot(7) matches at i = 1 and
					// selects it, which raises the picker's SelectedIndexChanged.
					for (int i=0; i<cboSelSlotName.Items.Count; i++)
					{
						ClockWidget.SlotPiece slotPiece = (ClockWidget.SlotPiece)cboSelSlotName.Items[i];
						if (slotPiece.Id == slotID)
						{
							cboSelSlotName.SelectedIndex = i;
							break;
						}
					}
				}
			}
			else
			{
				// To display empty slot name.
				cboSelSlotName.Items.Add("");
				// Selecting the blank entry raises SelectedIndexChanged, and its args carry "".
				cboSelSlotName.SelectedIndex = cboSelSlotName.Items.Count - 1;
			}
		}

		public void SetActiveArea(bool bActive)
		{
			// Stored so that a view switch can reapply the highlight to the newly shown pane.
			_bActive = bActive;
			// In filmstrip view the highlight is left to the filmstrip and the grid's colour is
			// not touched.
			if(btnFilmstrip.Checked)
			{
				filmstripPane.SetActiveArea(bActive);
				return;
			}
			if (bActive)
			{
				thumbnailPane.Focus();
				thumbnailPane.BackColor = EAPConstants.SchedulePnlSelected;
				
			}
			else
				thumbnailPane.BackColor = EAPConstants.PnlNormal;
		}

		private void btnThumbnail_CheckedChanged(object sender, EventArgs e)
		{
			if(btnThumbnail.Checked)
			{
				// Both radio buttons raise CheckedChanged on a switch. Each branch sets both
				// icons, so either handler leaves them consistent.
				btnThumbnail.BackgroundImage = Icons.thumbnails_view_active;
				btnFilmstrip.BackgroundImage = Icons.filmstrip_view_inactive;
			}
			else
			{
				btnThumbnail.BackgroundImage = Icons.thumbnails_view_inactive;
				btnFilmstrip.BackgroundImage = Icons.filmstrip_view_active;
			}

			// Visibility is set whatever Checked says, so on a switch the handler that runs last
			// decides which pane is shown. Only the handler of the newly checked button reloads
			// its pane.
			filmstripPane.Visible = false;
			thumbnailPane.Visible = true;
			if (btnThumbnail.Checked)
				thumbnailPane.RefreshMedia(_sMediaList);
			SetActiveArea(_bActive);
			thumbnailPane.Focus();
			// Both handlers raise OnCheckChanged, so one view switch can reach subscribers twice,
			// once with each button as sender.
			OnCheckChanged(sender, e);
		}

		private void btnFilmstrip_CheckedChanged(object sender, EventArgs e)
		{
			if(btnFilmstrip.Checked)
			{
				btnFilmstrip.BackgroundImage = Icons.filmstrip_view_active;
				btnThumbnail.BackgroundImage = Icons.thumbnails_view_inactive;
			}
			else
			{
				btnFilmstrip.BackgroundImage = Icons.filmstrip_view_inactive;
				btnThumbnail.BackgroundImage = Icons.thumbnails_view_active;
			}

			filmstripPane.Visible = true;
			thumbnailPane.Visible = false;
			if (btnFilmstrip.Checked)
				filmstripPane.RefreshMedia(_sMediaList);
			SetActiveArea(_bActive);
			filmstripPane.Focus();
			OnCheckChanged(sender, e);
		}

		public void SelectAllPictures(bool bAllPictures)
		{
			if (btnFilmstrip.Checked)
				filmstripPane.SelectAllPictures(bAllPictures);
			else
				thumbnailPane.SelectAllPictures(bAllPictures);
		}

		/// <summary>
		/// The path is set before RefreshLargePic so the redraw uses the new file. Like
		/// LrgViewImage, this targets the filmstrip even while the grid is shown.
		/// </summary>
		public void SetLrgViewPic(string filePath)
		{
			filmstripPane.LargePicPath = filePath;
			filmstripPane.RefreshLargePic();
		}

		private void thumbnailPane_OnDragDropPicture(object sender, DragDropEventArgs e)
		{
			OnPictureDropped(this, e);
		}

		private void thumbnailPane_OnDragDropStart(object sender, EventArgs e)
		{
			OnRepositioning(this, e);
		}

		private void filmstripPane_OnDragDropPicture(object sender, DragDropEventArgs e)
		{
			OnPictureDropped(this, e);
		}

		private void filmstripPane_OnDragDropStart(object sender, EventArgs e)
		{
			OnRepositioning(this, e);
		}

		private void filmstripPane_MouseClick(object sender, MouseEventArgs e)
		{
			OnSchMouseClick(sender, e);
			filmstripPane.Focus();
		}
		
		private void cboSelSlotName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem may be a SlotPiece, the blank string, or null.
			OnSelectedIndexChange(this, new IndexChangeArgs(this.cboSelSlotName.SelectedItem));
			// Focus goes back to the shown pane after subscribers run, so keyboard input returns
			// to the pictures instead of staying in the picker.
			if (btnFilmstrip.Checked)
				filmstripPane.Focus();
			else
				thumbnailPane.Focus();
		}

		private void filmstripPane_OnFilmStripMouseClick(object sender, MouseEventArgs e)
		{
			// A filmstrip click raises both the schedule click and the thumbnail click.
			OnSchMouseClick(sender, e);
			OnThumbnailMouseClick(sender, e);
		}

		/// <summary>
		/// The grid's plain MouseClick raises only the schedule click. Clicks on a thumbnail itself
		/// arrive through OnThumbnailMouseClick below.
		/// </summary>
		private void thumbnailPane_MouseClick(object sender, MouseEventArgs e)
		{
			OnSchMouseClick(sender, e);
		}

		private void thumbnailPane_OnThumbnailMouseClick(object sender, MouseEventArgs e)
		{
			OnThumbnailMouseClick(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnThumbnail.Checked is set before its CheckedChanged handler is attached, so start-up
		/// shows the grid without running the switch handler or raising OnCheckChanged. The
		/// filmstrip starts hidden to match.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSlotViewToolBarBG = new System.Windows.Forms.Panel();
			this.pnlSlotViewToolBar = new System.Windows.Forms.Panel();
			this.lblSelSlotFileCount = new System.Windows.Forms.Label();
			this.btnThumbnail = new System.Windows.Forms.RadioButton();
			this.cboSelSlotName = new System.Windows.Forms.ComboBox();
			this.lblFilmstrip = new System.Windows.Forms.Label();
			this.lblThumbNails = new System.Windows.Forms.Label();
			this.btnFilmstrip = new System.Windows.Forms.RadioButton();
			this.filmstripPane = new FilmstripPane();
			this.thumbnailPane = new ThumbnailPane();
			this.pnlSlotViewToolBarBG.SuspendLayout();
			this.pnlSlotViewToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSlotViewToolBarBG
			// 
			this.pnlSlotViewToolBarBG.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlSlotViewToolBarBG.BackColor = System.Drawing.Color.FromArgb(161, 161, 161);
			this.pnlSlotViewToolBarBG.Controls.Add(this.pnlSlotViewToolBar);
			this.pnlSlotViewToolBarBG.Location = new System.Drawing.Point(0, 0);
			this.pnlSlotViewToolBarBG.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
			this.pnlSlotViewToolBarBG.MinimumSize = new System.Drawing.Size(4, 30);
			this.pnlSlotViewToolBarBG.Name = "pnlSlotViewToolBarBG";
			this.pnlSlotViewToolBarBG.Padding = new System.Windows.Forms.Padding(1);
			this.pnlSlotViewToolBarBG.Size = new System.Drawing.Size(827, 41);
			this.pnlSlotViewToolBarBG.TabIndex = 1;
			// 
			// pnlSlotViewToolBar
			// 
			this.pnlSlotViewToolBar.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.pnlSlotViewToolBar.Controls.Add(this.lblSelSlotFileCount);
			this.pnlSlotViewToolBar.Controls.Add(this.btnThumbnail);
			this.pnlSlotViewToolBar.Controls.Add(this.cboSelSlotName);
			this.pnlSlotViewToolBar.Controls.Add(this.lblFilmstrip);
			this.pnlSlotViewToolBar.Controls.Add(this.lblThumbNails);
			this.pnlSlotViewToolBar.Controls.Add(this.btnFilmstrip);
			this.pnlSlotViewToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSlotViewToolBar.Location = new System.Drawing.Point(1, 1);
			this.pnlSlotViewToolBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
			this.pnlSlotViewToolBar.MinimumSize = new System.Drawing.Size(4, 30);
			this.pnlSlotViewToolBar.Name = "pnlSlotViewToolBar";
			this.pnlSlotViewToolBar.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
			this.pnlSlotViewToolBar.Size = new System.Drawing.Size(825, 39);
			this.pnlSlotViewToolBar.TabIndex = 2;
			// 
			// lblSelSlotFileCount
			// 
			this.lblSelSlotFileCount.AutoSize = true;
			this.lblSelSlotFileCount.BackColor = System.Drawing.Color.Transparent;
			this.lblSelSlotFileCount.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelSlotFileCount.ForeColor = System.Drawing.Color.Gray;
			this.lblSelSlotFileCount.Location = new System.Drawing.Point(149, 14);
			this.lblSelSlotFileCount.Name = "lblSelSlotFileCount";
			this.lblSelSlotFileCount.Size = new System.Drawing.Size(41, 15);
			this.lblSelSlotFileCount.TabIndex = 7;
			this.lblSelSlotFileCount.Text = "label1";
			// 
			// btnThumbnail
			// 
			this.btnThumbnail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnThumbnail.Appearance = System.Windows.Forms.Appearance.Button;
			this.btnThumbnail.BackColor = System.Drawing.Color.Transparent;
			this.btnThumbnail.BackgroundImage = Icons.thumbnails_view_active;
			this.btnThumbnail.Checked = true;
			this.btnThumbnail.FlatAppearance.BorderSize = 0;
			this.btnThumbnail.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnThumbnail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnThumbnail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnThumbnail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnThumbnail.ImageKey = "(none)";
			this.btnThumbnail.Location = new System.Drawing.Point(568, 6);
			this.btnThumbnail.Name = "btnThumbnail";
			this.btnThumbnail.Size = new System.Drawing.Size(28, 28);
			this.btnThumbnail.TabIndex = 6;
			this.btnThumbnail.TabStop = true;
			this.btnThumbnail.UseVisualStyleBackColor = false;
			this.btnThumbnail.CheckedChanged += new System.EventHandler(this.btnThumbnail_CheckedChanged);
			// 
			// cboSelSlotName
			// 
			this.cboSelSlotName.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.cboSelSlotName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelSlotName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboSelSlotName.Location = new System.Drawing.Point(11, 10);
			this.cboSelSlotName.MaxDropDownItems = 12;
			this.cboSelSlotName.Name = "cboSelSlotName";
			this.cboSelSlotName.Size = new System.Drawing.Size(131, 22);
			this.cboSelSlotName.TabIndex = 5;
			this.cboSelSlotName.SelectedIndexChanged += new System.EventHandler(this.cboSelSlotName_SelectedIndexChanged);
			// 
			// lblFilmstrip
			// 
			this.lblFilmstrip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblFilmstrip.AutoSize = true;
			this.lblFilmstrip.Location = new System.Drawing.Point(725, 14);
			this.lblFilmstrip.Name = "lblFilmstrip";
			this.lblFilmstrip.Size = new System.Drawing.Size(44, 13);
			this.lblFilmstrip.TabIndex = 4;
			this.lblFilmstrip.Text = "Filmstrip";
			// 
			// lblThumbNails
			// 
			this.lblThumbNails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblThumbNails.AutoSize = true;
			this.lblThumbNails.Location = new System.Drawing.Point(602, 14);
			this.lblThumbNails.Name = "lblThumbNails";
			this.lblThumbNails.Size = new System.Drawing.Size(61, 13);
			this.lblThumbNails.TabIndex = 3;
			this.lblThumbNails.Text = "Thumbnails";
			// 
			// btnFilmstrip
			// 
			this.btnFilmstrip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnFilmstrip.Appearance = System.Windows.Forms.Appearance.Button;
			this.btnFilmstrip.BackColor = System.Drawing.Color.Transparent;
			this.btnFilmstrip.BackgroundImage = Icons.filmstrip_view_inactive;
			this.btnFilmstrip.FlatAppearance.BorderSize = 0;
			this.btnFilmstrip.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnFilmstrip.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnFilmstrip.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnFilmstrip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFilmstrip.ImageKey = "(none)";
			this.btnFilmstrip.Location = new System.Drawing.Point(691, 6);
			this.btnFilmstrip.Name = "btnFilmstrip";
			this.btnFilmstrip.Size = new System.Drawing.Size(28, 28);
			this.btnFilmstrip.TabIndex = 2;
			this.btnFilmstrip.UseVisualStyleBackColor = false;
			this.btnFilmstrip.CheckedChanged += new System.EventHandler(this.btnFilmstrip_CheckedChanged);
			// 
			// filmstripPane
			// 
			this.filmstripPane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.filmstripPane.BackColor = System.Drawing.Color.FromArgb(225, 238, 238);
			this.filmstripPane.LargePicPath = null;
			this.filmstripPane.Location = new System.Drawing.Point(0, 42);
			this.filmstripPane.LrgViewImage = null;
			this.filmstripPane.Name = "filmstripPane";
			this.filmstripPane.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.filmstripPane.Size = new System.Drawing.Size(827, 177);
			this.filmstripPane.TabIndex = 5;
			this.filmstripPane.Visible = false;
			this.filmstripPane.OnDragDropStart += new System.EventHandler(this.filmstripPane_OnDragDropStart);
			this.filmstripPane.OnDragDropPicture += new DragDropEventHandler(this.filmstripPane_OnDragDropPicture);
			this.filmstripPane.OnFilmStripMouseClick += new System.Windows.Forms.MouseEventHandler(this.filmstripPane_OnFilmStripMouseClick);
			// 
			// thumbnailPane
			// 
			this.thumbnailPane.AllowDrop = true;
			this.thumbnailPane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.thumbnailPane.AutoScroll = true;
			this.thumbnailPane.AutoSize = true;
			this.thumbnailPane.BackColor = System.Drawing.Color.FromArgb(225, 238, 238);
			this.thumbnailPane.Location = new System.Drawing.Point(0, 41);
			this.thumbnailPane.Margin = new System.Windows.Forms.Padding(0);
			this.thumbnailPane.Name = "thumbnailPane";
			this.thumbnailPane.Size = new System.Drawing.Size(826, 176);
			this.thumbnailPane.TabIndex = 4;
			this.thumbnailPane.OnDragDropStart += new System.EventHandler(this.thumbnailPane_OnDragDropStart);
			this.thumbnailPane.OnDragDropPicture += new DragDropEventHandler(this.thumbnailPane_OnDragDropPicture);
			this.thumbnailPane.OnThumbnailMouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbnailPane_OnThumbnailMouseClick);
			this.thumbnailPane.MouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbnailPane_MouseClick);
			// 
			// SchedulePane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.filmstripPane);
			this.Controls.Add(this.thumbnailPane);
			this.Controls.Add(this.pnlSlotViewToolBarBG);
			this.Name = "SchedulePane";
			this.Size = new System.Drawing.Size(827, 217);
			this.pnlSlotViewToolBarBG.ResumeLayout(false);
			this.pnlSlotViewToolBar.ResumeLayout(false);
			this.pnlSlotViewToolBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}

	/// <summary>
	/// Carries the picker's selected item as a plain object.
	/// </summary>
	public class IndexChangeArgs : EventArgs
	{
		/// <summary>
		/// Set by the constructor and replaceable through SelectedItem. Every subscriber of one
		/// raise gets this same object, so a handler can change what later handlers see.
		/// </summary>
		private object _selectedItem;

		public IndexChangeArgs(object selectedItem)
		{
			_selectedItem = selectedItem;
		}

		public object SelectedItem
		{
			get { return _selectedItem; }
			set { _selectedItem = value; }
		}
	}
}
