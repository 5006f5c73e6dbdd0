/*
 * A user control that wraps a ThumbnailFlowPanel of media thumbnails and, for tags, places a
 * ThumbPaneHeader above them. SetContentType configures the flow panel for one of two modes. The
 * screen-tag mode is drop-enabled, scrolling and docked to fill. The tag mode sits 35 pixels down
 * and is anchored. The three-argument overload also passes a tag to setPanelEAPTag, which creates,
 * updates or removes the header. Events from the flow panel and the header are re-raised as the
 * pane's own, with clicks also routed through OnMouseClick. RefreshMedia rebuilds the thumbnails,
 * and single-picture removal is posted to the UI thread with BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.control.ui.Properties;

namespace com.zentevik.velvatix.eap.control.ui
{
    public partial class ThumbnailPane : UserControl
    {
        internal ThumbPaneHeader pnlHeader;
        private EAPTag _eapTag;
        public event System.EventHandler OnHeaderDoubleClick;
        public event MouseEventHandler OnThumbnailMouseDoubleClick;
        public event MouseEventHandler OnThumbnailMouseClick;
        public event DragDropEventHandler OnDragDropPicture;
        public event EventHandler OnDragDropStart;

        public EAPTag PanelEAPTag
        {
            get { return _eapTag; }
        }

        public ArrayList SelectedMedia
        {
            // Returns the flow panel's own ArrayList object, so changes through it affect the
            // panel's selection.
            get { return flpMain.SelectedPictures; }
        }

        public void ValidateMediaSelection(EAPMedia media, EAPMedia newEAPMedia)
        {
            flpMain.ValidateMediaSelection(media, newEAPMedia);
        }

        public ControlCollection MediaPictureList
        {
            get { return this.flpMain.Controls; }
        }

        public SortedList<int, EAPMedia> MediaList
        {
            get { return flpMain.MediaList; }
        }

        /// <summary>
        /// Builds a new ArrayList on every get, in the SortedList's key order. MediaList must be
        /// set, since it is null after InitializeComponent.
        /// </summary>
        public ArrayList MediaArrayList
        {
            get
            {
                ArrayList arrList = new ArrayList();
                foreach (EAPMedia media in flpMain.MediaList.Values)
                {
                    arrList.Add(media);
                }
                return arrList;
            }
        }
        public Point ScrollPosition
        {
            // The WinForms getter reports offsets as negatives, while the setter takes positives.
            // RefreshMedia handles this conversion.
            get { return flpMain.AutoScrollPosition; }
            set { flpMain.AutoScrollPosition = value; }
        }


        private delegate void RemovePictureDelegate(ThumbnailFlowPanel flp, Picture pic);
        /// <summary>
        /// Bound to RemovePictureFromPanelAsync so that RemovePictureFromPanel can marshal through
        /// BeginInvoke.
        /// </summary>
        private RemovePictureDelegate removePictureDelegate;

        public ThumbnailPane()
        {
            InitializeComponent();
            removePictureDelegate = new RemovePictureDelegate(RemovePictureFromPanelAsync);
            flpMain.MouseClick += new MouseEventHandler(flpMain_MouseClick);
            flpMain.OnThumbnailMouseClick += new MouseEventHandler(flpMain_OnThumbnailMouseClick);
            // Each small vertical scroll step moves 85 pixels.
            flpMain.VerticalScroll.SmallChange = 85;

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }


        public void SetContentType(AreaType pContentType, ThumbDisplayType pThumbDisplayType)
        {

            flpMain.DisplayType = pThumbDisplayType;
            this.flpMain.Margin = new System.Windows.Forms.Padding(0);

            // The screen-tag branch keeps the designer's fill docking. The tag branch undocks the
            // panel so it can be placed below the header.
            if (pContentType == AreaType.AREA_SCREEN_TAG)
            {
                flpMain.ForArea = AreaType.AREA_SCREEN_TAG;
                flpMain.DropEnabled = true;
                flpMain.AutoScroll = true;
                flpMain.Location = new Point(0, 0);
                flpMain.Padding = EAPConstants.Pad4SchArea;
                flpMain.Size = Size;

                // Each call in this branch adds another subscription to OnDragDropPerformed.
                flpMain.OnDragDropPerformed += new DragDropEventHandler(flpMain_OnDragDropPerformed);
            }
            else
            {
                flpMain.ForArea = AreaType.AREA_TAG;
                flpMain.DropEnabled = false;
                flpMain.Padding = EAPConstants.Pad4TagPanel;
                flpMain.Size = base.Size;
                // Leaves 35 pixels above the thumbnails for the header. flpMain_Resize uses the
                // same offset. The designer docks flpMain to fill, which would override it.
                flpMain.Dock = DockStyle.None;
                flpMain.Location = new Point(0, 35);
                flpMain.AutoSize = true;
                flpMain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
        }

        public void SetContentType(AreaType pContentType, EAPTag pEAPTag, ThumbDisplayType pThumbDisplayType)
        {
            SetContentType(pContentType, pThumbDisplayType);

            // The tag is applied only in the tag area. The screen-tag area never gets a header.
            if (pContentType == AreaType.AREA_TAG)
            {
                setPanelEAPTag(pEAPTag);
            }
        }


        public void setPanelEAPTag(EAPTag pEAPTag)
        {
            _eapTag = pEAPTag;

            // A TagID above zero shows a header. Zero or negative removes any existing header.
            if (pEAPTag.TagID > 0)
            {
                // The header is created once and reused for later tags, so its Name keeps the ID
                // of the first tag.
                if (pnlHeader == null)
                {
                    pnlHeader = new ThumbPaneHeader();
                    pnlHeader.BackColor = Color.Transparent;
                    pnlHeader.Dock = DockStyle.Top;
                    pnlHeader.Name = "pnlHeader" + pEAPTag.TagID;
                    pnlHeader.Height = 20;
                    pnlHeader.TabIndex = 1;
                    pnlHeader.Padding = new System.Windows.Forms.Padding(0, 8, 0, -12);

                    this.Controls.Add(pnlHeader);

                    pnlHeader.OnHeaderDoubleClick += new
                                             System.EventHandler(this.pnlHeader_OnHeaderDoubleClick);
                    pnlHeader.OnHeaderMouseClick += new
                               System.Windows.Forms.MouseEventHandler(this.pnlHeader_OnHeaderMouseClick);
                }
                // Goes through the header's delegate into SetHeader, which refreshes the icon, the
                // name and the count.
                pnlHeader.updateTagDelegate(pEAPTag);
            }
            else
            {
                if (pnlHeader != null)
                {
                    // Dropping the reference also stops flpMain_Resize from offsetting the flow
                    // panel.
                    Controls.Remove(pnlHeader);
                    pnlHeader = null;
                }
            }
        }

        public void SetLanguage()
        {

            // Requires a header, that is, a tag with TagID above zero set earlier.
            pnlHeader.SetFileCount();
        }

        private void pnlHeader_OnHeaderMouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void flpMain_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
            // Focus moves to the flow panel only in the screen-tag area.
            if (flpMain.ForArea == AreaType.AREA_SCREEN_TAG)
                flpMain.Focus();
        }

        private void flpMain_OnThumbnailMouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
            if (OnThumbnailMouseClick != null)
                OnThumbnailMouseClick(sender, e);
            if (flpMain.ForArea == AreaType.AREA_SCREEN_TAG)
                flpMain.Focus();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        private void flpMain_OnDragDropPerformed(object sender, DragDropEventArgs e)
        {
            // Re-raised with the pane as sender, and the pane then takes focus.
            if (OnDragDropPicture != null)
                OnDragDropPicture(this, e);
            this.Focus();
        }

        private void pnlHeader_OnHeaderDoubleClick(object sender, EventArgs e)
        {
            // The selection is toggled before subscribers are notified, so they see the new
            // selection.
            flpMain.SelectToggleAllPicture();
            if (OnHeaderDoubleClick != null)
                OnHeaderDoubleClick(this, EventArgs.Empty);
        }

        public void RefreshMedia(List<EAPMedia> pLstAllMedia)
        {
            // Keys run from 1 in list order, so three items get the keys 1, 2 and 3. This overload
            // does not call CleanUp first.
            SortedList<int, EAPMedia> slstEAPMedia = new SortedList<int, EAPMedia>();
            int iID = 0;
            foreach (EAPMedia media in pLstAllMedia)
            {
                iID++;
                slstEAPMedia.Add(iID, media);
            }
            this.flpMain.AddImagesToPanel(slstEAPMedia);
        }

        public void RefreshMedia(SortedList<int, EAPMedia> pLstAllMedia)
        {
            // CleanUp and re-adding reset the scroll position, so it is saved first. A panel
            // scrolled 200 pixels down reads Y=-200, which is stored as 200 for the setter.
            Point ptScrollPos = this.flpMain.AutoScrollPosition;
            ptScrollPos.Y = Math.Abs(ptScrollPos.Y);
            flpMain.CleanUp();
            flpMain.AddImagesToPanel(pLstAllMedia);
            
            this.flpMain.AutoScrollPosition = ptScrollPos;
        }

        public void RemovePictureFromPanel(Picture pPicture)
        {
            // Posts the removal to the control's UI thread and returns without waiting.
            this.BeginInvoke(this.removePictureDelegate, this.flpMain, pPicture);
        }

        private void RemovePictureFromPanelAsync(ThumbnailFlowPanel flp, Picture pPicture)
        {
            flp.Controls.Remove(pPicture);
        }
        public void SelectAllPictures(bool bAllPictures)
        {
            flpMain.SelectAllPictures(bAllPictures);
        }
        private void flpMain_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
            

        }

        private void flpMain_DragDropStart(object sender, EventArgs e)
        {

            if (OnDragDropStart != null)
                OnDragDropStart(this, e);
            this.Focus();
        }

        public ThumbPaneHeader Header
        {
            get
            {
                return pnlHeader;
            }
        }

        /// <summary>
        /// Only while a header exists: keeps the flow panel 35 pixels down and sizes the pane to
        /// the flow panel plus 30 in height. A 800x120 flow panel gives a 800x150 pane.
        /// </summary>
        private void flpMain_Resize(object sender, EventArgs e)
        {
            if (pnlHeader != null)
            {
                flpMain.Location = new Point(0, 35);
                Size size = flpMain.Size;
                size.Height += 30;
                base.Size = size;
            }
        }

        private void flpMain_OnThumbnailMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Keeps the original sender, unlike the other forwarded events, which pass the pane.
            if (OnThumbnailMouseDoubleClick != null)
                OnThumbnailMouseDoubleClick(sender, e);
        }
    }
}
