/*
 * Shows one Picture tile per media of a sorted list, passes the tiles' clicks and double clicks on
 * as the panel's own events, and runs a drag of the selected tiles. AddImagesToPanel wires each
 * tile. picture_MouseDown records where a press started, and picture_MouseMove starts the drag
 * once the mouse moves past the system drag size. On a panel with DropEnabled, OnDragEnter accepts
 * only ArrayList data as a copy, and OnDragDrop turns the drop point into a 1-based position
 * through GetDropPosition. SelectedPictures is rebuilt from the tiles' Selected flags on each
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.control.ui
{
    /// <summary>
    /// The panel of Picture tiles that ThumbnailPane and FilmstripPane host. A drag of the selected
    /// tiles starts from a tile; a panel with DropEnabled takes the drop and reports its position.
    /// </summary>
    public class ThumbnailFlowPanel : FlowLayoutPanel
    {
        private ThumbDisplayType _displayType;
        private bool _dropEnabled;
        private AreaType _forArea;
        /// <summary>
        /// Keys are positions, which AddImagesToPanel shows as tile labels outside the content
        /// area; the list is kept as passed, even when null.
        /// </summary>
        private SortedList<int, EAPMedia> _mediaList;
        /// <summary>
        /// One list is reused by every read of SelectedPictures, so a caller that keeps it sees it
        /// cleared and refilled by the next read.
        /// </summary>
        private ArrayList _selectedPictures = new ArrayList();
        /// <summary>
        /// Where the last press started, in the pressed tile's own coordinates; picture_MouseMove
        /// measures the drag distance from this point.
        /// </summary>
        private Point _dragStart = Point.Empty;

        public event MouseEventHandler OnThumbnailMouseClick;
        public event MouseEventHandler OnThumbnailMouseDoubleClick;
        public event EventHandler OnDragDropStart;
        public event DragDropEventHandler OnDragDropPerformed;

        public ThumbDisplayType DisplayType
        {
            get { return _displayType; }
            set { _displayType = value; }
        }

        public bool DropEnabled
        {
            get { return _dropEnabled; }
            set { _dropEnabled = value; }
        }

        public AreaType ForArea
        {
            get { return _forArea; }
            set { _forArea = value; }
        }

        public SortedList<int, EAPMedia> MediaList
        {
            get { return _mediaList; }
            set { _mediaList = value; }
        }

        /// <summary>
        /// The media of the selected tiles, in position order.
        /// </summary>
        public ArrayList SelectedPictures
        {
            get
            {
                // A null set through the setter is replaced here, before it is used.
                if (_selectedPictures == null)
                    _selectedPictures = new ArrayList();
                _selectedPictures.Clear();
                foreach (Control control in Controls)
                {
                    Picture picture = control as Picture;
                    if (picture != null && picture.Selected)
                        _selectedPictures.Add(picture.Media);
                }
                return _selectedPictures;
            }
            set { _selectedPictures = value; }
        }

        /// <summary>
        /// Adds a tile per media in key order; in the schedule areas each shows its position.
        /// </summary>
        public void AddImagesToPanel(SortedList<int, EAPMedia> mediaList)
        {
            // The list is stored before the null check. Tiles already on the panel are not removed
            // here, so a fresh set needs CleanUp first.
            _mediaList = mediaList;
            if (mediaList == null)
                return;
            // Layout is held off so the panel lays out once after all tiles are added, not after
            // each Add.
            SuspendLayout();
            foreach (KeyValuePair<int, EAPMedia> pair in mediaList)
            {
                Picture picture = new Picture(pair.Value, _forArea, _displayType);
                // AREA_TAG has the same value as CONTENT, so tag panes get no label; schedule and
                // filmstrip tiles show their key, e.g. "3".
                if (_forArea != AreaType.CONTENT)
                    picture.SetLabel(pair.Key.ToString());
                picture.MouseClick += new MouseEventHandler(picture_MouseClick);
                picture.MouseDoubleClick += new MouseEventHandler(picture_MouseDoubleClick);
                picture.MouseDown += new MouseEventHandler(picture_MouseDown);
                picture.MouseMove += new MouseEventHandler(picture_MouseMove);
                Controls.Add(picture);
            }
            ResumeLayout();
        }

        public void CleanUp()
        {
            // Each tile is taken off the panel before it is disposed; index 0 is used because each
            // removal shifts the rest down.
            while (Controls.Count > 0)
            {
                Control control = Controls[0];
                Controls.RemoveAt(0);
                control.Dispose();
            }
            _mediaList = null;
        }

        public void SelectAllPictures(bool select)
        {
            foreach (Control control in Controls)
            {
                Picture picture = control as Picture;
                if (picture != null)
                    picture.Selected = select;
            }
        }

        /// <summary>
        /// Unselects every tile when all are selected, else selects them all.
        /// </summary>
        public void SelectToggleAllPicture()
        {
            // Example: with 3 of 5 tiles selected, 3 < 5, so all are selected; with 5 of 5 the
            // test fails and all are unselected.
            SelectAllPictures(SelectedPictures.Count < Controls.Count);
        }

        /// <summary>
        /// Puts newMedia in place of media on the tile that shows it.
        /// </summary>
        public void ValidateMediaSelection(EAPMedia media, EAPMedia newMedia)
        {
            foreach (Control control in Controls)
            {
                Picture picture = control as Picture;
                // A tile matches on both MediaID and Position, so the same media placed twice is
                // told apart; only the first match is changed.
                if (picture != null && picture.Media.MediaID == media.MediaID && picture.Media.Position == media.Position)
                {
                    picture.Media = newMedia;
                    return;
                }
            }
        }

        /// <summary>
        /// The 1-based position of the tile a point of this panel falls before.
        /// </summary>
        public int GetDropPosition(Point point)
        {
            // Tiles are checked in panel order. Example: one row of 100-pixel tiles at x 0, 100
            // and 200, y 0 to 80. The point (150, 40) is not left of the first two midpoints, 50
            // and 150, but it is left of 250, so 3 is returned.
            for (int i = 0; i < Controls.Count; i++)
            {
                Rectangle bounds = Controls[i].Bounds;
                if (point.Y < bounds.Top || (point.Y < bounds.Bottom && point.X < bounds.Left + bounds.Width / 2))
                    return i + 1;
            }
            // A point past every tile gives the position after the last one.
            return Controls.Count + 1;
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            // Without DropEnabled, or with data other than an ArrayList, the effect is None and
            // the drop is refused.
            drgevent.Effect = _dropEnabled && drgevent.Data.GetDataPresent(typeof(ArrayList))
                ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            // drgevent.X and Y are screen coordinates; PointToClient converts them to this panel's
            // space, which the tile Bounds use.
            if (_dropEnabled && OnDragDropPerformed != null)
                OnDragDropPerformed(this, new DragDropEventArgs(GetDropPosition(PointToClient(new Point(drgevent.X, drgevent.Y)))));
        }

        private void picture_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnThumbnailMouseClick != null)
                OnThumbnailMouseClick(sender, e);
        }

        private void picture_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (OnThumbnailMouseDoubleClick != null)
                OnThumbnailMouseDoubleClick(sender, e);
        }

        private void picture_MouseDown(object sender, MouseEventArgs e)
        {
            _dragStart = e.Location;
        }

        /// <summary>
        /// Moving the mouse past the drag size with the left button down drags the selected tiles.
        /// </summary>
        private void picture_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a move with the left button held down can start a drag.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            Size dragSize = SystemInformation.DragSize;
            // A move that stays inside the drag size on both axes is still treated as a click.
            if (Math.Abs(e.X - _dragStart.X) < dragSize.Width && Math.Abs(e.Y - _dragStart.Y) < dragSize.Height)
                return;
            // The list is cloned because the drag data must not be the shared list that the next
            // read of SelectedPictures clears.
            ArrayList selected = (ArrayList)SelectedPictures.Clone();
            if (selected.Count == 0)
                return;
            if (OnDragDropStart != null)
                OnDragDropStart(this, EventArgs.Empty);
            // The format name is the ArrayList type name that OnDragEnter checks for; DoDragDrop
            // returns only when the drag ends.
            DoDragDrop(new DataObject(typeof(ArrayList).FullName, selected), DragDropEffects.Copy | DragDropEffects.Move);
        }
    }
}
