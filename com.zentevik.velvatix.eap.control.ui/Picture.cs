/*
 * Shows an EAPMedia as a thumbnail whose background image is its filmstrip or thumbnail icon, and
 * lets the user toggle its selection with single left clicks. ForArea chooses the back colors and
 * padding for the content area or the other area, and Selected switches between that area's normal
 * and selected colors. OnPaint reads the current back color to draw either a thin silver border or
 * a thicker highlight. Mouse down selects an unselected picture, while a press on an already
 * selected one is recorded in SelectionPreState so that mouse up clears it.
 */
using System.Drawing;
using com.zentevik.velvatix.eap.EAPCommon;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.control.ui
{
    public enum SelectionPreState
    {
        NORMAL,
        SELECTED
    }
    public enum ThumbDisplayType
    {
        THUMBNAIL,
        FILMSTRIP
    }
    public class Picture : PictureBox
    {      
        private bool _selected;
        private EAPMedia _media;
        private AreaType _forArea;
        /// <summary>
        /// Records whether the picture was already selected when the current left press began;
        /// OnMouseUp deselects only in the SELECTED case.
        /// </summary>
        private SelectionPreState _SelectionPreState;
        private ThumbDisplayType _displayType;

        public ThumbDisplayType DisplayType
        {
            get { return this._displayType; }
            set { this._displayType = value; }
        }

        public SelectionPreState SelectionPreState
        {
            get { return this._SelectionPreState; }
            set { this._SelectionPreState = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                this._selected = value; 
                // Change the back color when the picture is selected.
                if (value)
                {
                    // The colors depend on ForArea, so ForArea must be set before Selected for the
                    // correct colors to be used.
                    if(ForArea == AreaType.CONTENT)
                        this.BackColor = EAPConstants.ConThumbBackColorSel;
                    else
                        this.BackColor = EAPConstants.SchThumbBackColorSel;
                }
                else
                {
                    if(ForArea == AreaType.CONTENT)
                        this.BackColor = EAPConstants.ConThumbBackColorNor;
                    else
                        this.BackColor = EAPConstants.SchThumbBackColorNor;
                }
            }
        }

        public EAPMedia Media {
            get { return this._media; }
            set 
            {
                this._media = value;
                // The icon is chosen from DisplayType at assignment time, so a later DisplayType
                // change does not refresh the image; a null media throws here.
                if (DisplayType == ThumbDisplayType.FILMSTRIP)
                    this.BackgroundImage = this._media.FilmStripIcon;
                else
                    this.BackgroundImage = this._media.ThumbNailIcon;
            }
        }

        public AreaType ForArea
        {
            get { return this._forArea; }
            set 
            {
                this._forArea = value;
                // Only CONTENT gets the tag-panel padding; other areas keep whatever padding they
                // already had.
                if (value == AreaType.CONTENT)
                {
                    this.BackColor = EAPConstants.ConThumbBackColorNor;
                    this.Padding = EAPConstants.Pad4TagPanel;
                }
                else
                    this.BackColor = EAPConstants.SchThumbBackColorNor;
            }
        }

        Font font = EAPConstants.DefaultFont;

        // Constructor for regular picture.
        public Picture(EAPMedia eapMedia, AreaType pPictureForArea, ThumbDisplayType pDisplayType)
        {
            // ForArea and DisplayType are set before Media so that the Media setter picks the icon
            // for pDisplayType.
            ForArea = pPictureForArea;
            DisplayType = pDisplayType;
            Media = eapMedia;
            this.Size = EAPConstants.ThumSize;
            this.BackgroundImageLayout = ImageLayout.Center;
            // The content area uses one margin for both display types; other areas pick a
            // filmstrip or a thumbnail margin.
            if (pPictureForArea == AreaType.CONTENT)
                this.Margin = EAPConstants.ContentThumbMargin;
            else if (pDisplayType == ThumbDisplayType.FILMSTRIP)
                this.Margin = EAPConstants.SchFilmStripMargin;
            else
                this.Margin = EAPConstants.SchThumbMargin;
            // This replaces the Pad4TagPanel padding set through ForArea, so every picture ends up
            // with ThumbPadding.
            this.Padding = EAPConstants.ThumbPadding;

            if (eapMedia.MediaType == EAPMediaType.VIDEO)
            {
                // The name label is created and added as a child control once, then only its text
                // and position are updated.
                if (lblVideoName == null)
                {
                    lblVideoName = new Label();
                    lblVideoName.AutoSize = false;
                    lblVideoName.AutoEllipsis = true;
                    lblVideoName.BackColor = Color.White;
                    lblVideoName.ForeColor = Color.Black;                    
                    lblVideoName.Font = font;
                    lblVideoName.TextAlign = ContentAlignment.BottomCenter;
                    lblVideoName.Width = 130;
                    // The height fits one line of the file name in this font; the width is fixed
                    // at 130, and AutoEllipsis shortens longer names.
                    lblVideoName.Height = TextRenderer.MeasureText(eapMedia.OriginalFileName, font).Height;
                    lblVideoName.Enabled = false;
                    Controls.Add(lblVideoName);
                }
                lblVideoName.Text = eapMedia.OriginalFileName;
                // Centers the label horizontally, 2 pixels above the bottom edge, using the Size
                // set earlier; a 140-pixel-wide picture gives x = 70 - 65 = 5.
                lblVideoName.Location = new Point(this.Width/2 - lblVideoName.Width /2, this.Height - lblVideoName.Height - 2);
            }
        }        

        Label lblPos;
        Label lblVideoName;

        /// <summary>
        /// Creates the position label on the first call and reuses it afterwards; x is Width minus
        /// 9 pixels per character, so "12" on a 140-pixel picture lands at x = 122.
        /// </summary>
        public void SetLabel(string pictureLabel)
        {
            // Show position of the picture.
            if (lblPos == null)
            {
                lblPos = new Label();
                lblPos.BackColor = Color.Silver;
                lblPos.AutoSize = true;
                lblPos.ForeColor = Color.Black;
                lblPos.TextAlign = ContentAlignment.BottomRight;
                lblPos.Enabled = false;
                Controls.Add(lblPos);
            }
            lblPos.Text = pictureLabel;
            // Set label's location
            lblPos.Location = new Point(this.Width - lblPos.Text.Length * 9, 10);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The selected look is inferred from BackColor rather than Selected, so any color
            // other than the two normal colors gets the highlighted border.
            if (this.BackColor == EAPConstants.ConThumbBackColorNor || this.BackColor == EAPConstants.SchThumbBackColorNor)
            {
                using (Pen pen = new Pen(Color.Silver, 2))
                    e.Graphics.DrawRectangle(pen,
                    new Rectangle(new Point(0, 0), EAPConstants.ThumbSize4Border));
            }
            else
            {
                using (Pen pen = new Pen(Color.SlateBlue, 4))
                    e.Graphics.DrawRectangle(pen,
                    new Rectangle(new Point(0, 0), EAPConstants.ThumbSize4Border));
                // Draws a 1-pixel inner line inset by 2 pixels, with a fixed 127 by 72 size.
                using (Pen pen = new Pen(Color.WhiteSmoke, 1))
                    e.Graphics.DrawRectangle(pen, new Rectangle(new Point(2, 2), new Size(127, 72)));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Reacts only to single left clicks on a picture that has an image; double clicks are
            // ignored.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && e.Clicks == 1 && this.BackgroundImage != null)
            {
                if (!Selected)
                {
                    Selected = true;
                    SelectionPreState = SelectionPreState.NORMAL;
                }
                else
                {
                    // Deselection of an already selected picture is deferred to mouse up.
                    SelectionPreState = SelectionPreState.SELECTED;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A press that has just selected the picture leaves NORMAL, so its own release does
            // not deselect it.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && e.Clicks == 1 && Selected && SelectionPreState == SelectionPreState.SELECTED)
            {
                Selected = false;
            }
        }
    }
}
