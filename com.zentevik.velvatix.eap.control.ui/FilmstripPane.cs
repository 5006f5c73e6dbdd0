using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.EAPCommon;
using System.Collections.Generic;
using System.Threading;

namespace com.zentevik.velvatix.eap.control.ui
{
    public partial class FilmstripPane : UserControl
    {
        private imageprocessing.Process process = new com.zentevik.velvatix.eap.imageprocessing.Process();
        #region Private data members

        private string _sLargePicPath;
        private string _lrgViewImage;
        #endregion
        #region Properties
        public string LargePicPath
        {
            get { return _sLargePicPath; }
            set { _sLargePicPath = value; }
        }
        #endregion
        #region Events

        /// <summary>
        /// Event handled when the drag drop in start in any of the thumb nail
        /// </summary>
        public event DragDropEventHandler OnDragDropPicture;
        /// <summary>
        /// Event handled when the drag drop in start.(This information has to flow to the app
        /// the app will then use the add panel to find which area is focused and then take the 
        /// location accordingly..
        /// </summary>
        public event EventHandler OnDragDropStart;
        public event MouseEventHandler OnFilmStripMouseClick;

        #endregion

        #region Properties
        /// <summary>
        /// Getter for all the selected media in the panel
        /// </summary>
        public System.Collections.ArrayList SelectedMedia
        {
            get
            {
                return thumbFlowPanel.SelectedPictures;
            }
        }

        /// <summary>
        /// Get the collection of thumbnail pictures
        /// </summary>
        public System.Windows.Forms.Control.ControlCollection MediaPictureList
        {
            get { return this.thumbFlowPanel.Controls; }
        }

        /// <summary>
        /// Getter for the Media list
        /// </summary>
        public SortedList<int, EAPMedia> MediaList
        {
            get { return this.thumbFlowPanel.MediaList; }
        }

        /// <summary>
        /// Getter for the meda list
        /// </summary>
        public ArrayList MediaArrayList
        {
            get
            {
                ArrayList arr = new ArrayList();
                // A new list is built on every read, in ascending key order. It is empty when
                // MediaList is null.
                if (this.thumbFlowPanel.MediaList != null)
                {
                    foreach (EAPMedia media in this.thumbFlowPanel.MediaList.Values)
                    {
                        arr.Add(media);
                    }
                }
                return arr;
            }
        }


        public string LrgViewImage
        {
            get { return _lrgViewImage; }
            set { _lrgViewImage = value; }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Constructor initializes the component and sets the scroll step of the thumbnail panel.
        /// </summary>
        public FilmstripPane()
        {   
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Each arrow-button scroll step moves the thumbnail column by 90 pixels.
            thumbFlowPanel.VerticalScroll.SmallChange = 90;
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Refresh the media
        /// </summary>
        /// <param name="pLstAllMedia"></param>
        public void RefreshMedia(SortedList<int, EAPMedia> pLstAllMedia)
        {
            Point pntScrollPosition = thumbFlowPanel.AutoScrollPosition;
            // AutoScrollPosition reads back negative offsets but is set with positive ones. The Y
            // value is flipped here so the later restore keeps the same spot.
            pntScrollPosition.Y = Math.Abs(pntScrollPosition.Y);
            thumbFlowPanel.CleanUp();
            thumbFlowPanel.MediaList = pLstAllMedia;
            thumbFlowPanel.AddImagesToPanel(pLstAllMedia);
            // Restore the scroll offset after the thumbnails are rebuilt, so a refresh does not
            // jump back to the top.
            thumbFlowPanel.AutoScrollPosition = pntScrollPosition;
            // A null or empty list hides both the preview panel and its picture box.
            if (pLstAllMedia != null && pLstAllMedia.Count > 0)
            {
                filmStripPanel.Visible = true;
                filmStrpLrgPicBox.Visible = true;
                // SortedList's indexer looks up by key, not by position. The list must hold key 1,
                // or this throws KeyNotFoundException.
                LargePicPath = pLstAllMedia[1].ObscuredFilePath;
                RefreshLargePic();
            }
            else
            {
                filmStripPanel.Visible = false;
                filmStrpLrgPicBox.Visible = false;
            }

        }

        /// <summary>
        /// Select all pictures in this section
        /// </summary>
        /// <param name="bAllPictures"></param>
        public void SelectAllPictures(bool bAllPictures)
        {
            thumbFlowPanel.SelectAllPictures(bAllPictures);
        }

        /// <summary>
        /// Method to run a worker thread to load the large image in the 
        /// film strip
        /// </summary>
        /// <param name="oFilePath"></param>
        private void ThRun_setLargeViewPic(Object oFilePath)
        {
            // A null path clears the preview.
            if (oFilePath == null)
            {
                ShowLargeViewPic(null);
                return;
            }
            string filePath = oFilePath.ToString();
            if (filePath != null)
            {
                // The extension check ignores case. These video files clear the preview instead of
                // being rendered.
                if (filePath.ToLower().EndsWith(".mpg") ||
                    filePath.ToLower().EndsWith(".mpeg") ||
                    filePath.ToLower().EndsWith(".mpeg2") ||
                    filePath.ToLower().EndsWith(".mpg2"))
                {
                    ShowLargeViewPic(null);
                }
                else
                {
                    // Each worker fills a picture of its own.
                    Image lrgViewImage = null;
                    process.CreateEAPFilmStrip(filePath,
                        filmStrpLrgPicBox.Width, filmStrpLrgPicBox.Height, ref lrgViewImage);
                    ShowLargeViewPic(lrgViewImage);
                }
            }
            this.LrgViewImage = filePath;
        }        

        /// <summary>
        /// The picture box is set on the thread that owns it; the worker hands the picture over.
        /// </summary>
        private void ShowLargeViewPic(Image image)
        {
            if (filmStrpLrgPicBox.InvokeRequired)
                filmStrpLrgPicBox.BeginInvoke(new Action<Image>(ShowLargeViewPic), image);
            else
                filmStrpLrgPicBox.BackgroundImage = image;
        }


              #endregion

        #region Events

        /// <summary>
        /// Event handled when the drag drop in start in any of the thumb nail
        /// thsi method will pass the event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbFlowPanel_OnDragDropPerformed(object sender, DragDropEventArgs e)
        {
            if (OnDragDropPicture != null)
                OnDragDropPicture(this, e);
        }

        /// <summary>
        /// This event will be propogated to the application to take action when 
        /// a drag and drop operation starts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbFlowPanel_OnDragDropStart(object sender, EventArgs e)
        {
            if (this.OnDragDropStart != null)
            {
                this.OnDragDropStart(this, e);
            }
        }

        /// <summary>
        /// When a pic is selected in the thumb panel, load it into the big pic
        /// view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbFlowPanel_OnThumbnailMouseClick(object sender, MouseEventArgs e)
        {
             // The sender must be a Picture, or this cast throws.
             LargePicPath = ((Picture)sender).Media.ObscuredFilePath;
             RefreshLargePic();
             if (this.OnFilmStripMouseClick != null)
                 this.OnFilmStripMouseClick(sender, e);
             // Focus returns to the thumbnail panel after the listeners run, even if a listener
             // moved it elsewhere.
             thumbFlowPanel.Focus();
        }

     
        #endregion

        private void thumbFlowPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.OnFilmStripMouseClick != null)
                this.OnFilmStripMouseClick(sender, e);
            thumbFlowPanel.Focus();
        }

        /// <summary>
        /// adjust the 16:9 aspect ratio filmstrip in the middle when the window size changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilmstripPane_Resize(object sender, EventArgs e)
        {
            // Suspend layout so the size and position changes below are applied in one layout
            // pass.
            this.pnlBackGround.SuspendLayout();
            int nWidth, nHeight;
            // Fit 16:9 to the background height first, and fall back to its width if that is too
            // wide. With 627x170 the size is 302x170 (170*16/9 = 302 after integer division), Left
            // is 313-151 = 162 and Top is 0. With 300x170 the width is capped to 300, the height
            // becomes 168 and Top becomes 85-84 = 1.
            nWidth = this.pnlBackGround.Height * 16 / 9;
            nHeight = this.pnlBackGround.Height;
            if(nWidth> this.pnlBackGround.Width)
            {
                nWidth = this.pnlBackGround.Width;
                nHeight = nWidth * 9 / 16;
            }

            filmStripPanel.Width = nWidth;
            filmStripPanel.Height = nHeight;

            this.filmStripPanel.Left = this.pnlBackGround.Width / 2 - this.filmStripPanel.Width / 2;
            this.filmStripPanel.Top = this.pnlBackGround.Height / 2 - this.filmStripPanel.Height / 2;

            // The preview is regenerated because CreateEAPFilmStrip is given the picture box's
            // current size.
            this.RefreshLargePic();
            this.pnlBackGround.ResumeLayout();
        }

        /// <summary>
        /// Call for wrapper function to load the large pic in the film strip
        /// </summary>
        public void RefreshLargePic()
        {
            try
            {
                // Each call starts a new thread. The catch only covers creating and starting the
                // thread, not exceptions raised inside ThRun_setLargeViewPic.
                System.Threading.Thread th = new System.Threading.Thread(
                                    new System.Threading.ParameterizedThreadStart(
                                    ThRun_setLargeViewPic));
                th.Start(LargePicPath);
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e);
            }
        }

        /// <summary>
        /// Mark area as active to draw input focus is it has input focus
        /// </summary>
        public void SetActiveArea(bool bActive)
        {
            if (bActive)
            {
                this.BackColor = EAPConstants.SchedulePnlSelected;
                // The thumbnail panel has its own BackColor set in the designer, so it is
                // recoloured with the pane.
                thumbFlowPanel.BackColor = EAPConstants.SchedulePnlSelected;
            }
            else
            {
                this.BackColor = EAPConstants.PnlNormal;
                thumbFlowPanel.BackColor = EAPConstants.PnlNormal;
            }
        }
        /// <summary>
        /// Clicks on the background and on the preview report this pane as the sender. Clicks from
        /// the thumbnail panel pass the original sender through.
        /// </summary>
        private void pnlBackGround_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.OnFilmStripMouseClick != null)
                this.OnFilmStripMouseClick(this, e);
        }

        private void filmStrpLrgPicBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.OnFilmStripMouseClick != null)
                this.OnFilmStripMouseClick(this, e);
        }      
    }
}
