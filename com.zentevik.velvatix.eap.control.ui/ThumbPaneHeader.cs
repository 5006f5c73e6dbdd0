/*
 * A header strip above one tag's group of thumbnails. It shows an icon chosen by the tag type, the
 * tag name and a localized file count, and draws an underline beneath them. Clicks and
 * double-clicks on the icon, the name label or the strip itself are raised again as
 * OnHeaderMouseClick and OnHeaderDoubleClick. The owning pane sets the tag through
 * updateTagDelegate, which runs SetHeader and stores the tag. SetFileCount reads that stored tag,
 * so it should only be called after a tag has been set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.control.ui.Properties;

namespace com.zentevik.velvatix.eap.control.ui
{
    public partial class ThumbPaneHeader : FlowLayoutPanel
    {
        /// <summary>
        /// Y of the line drawn under the header.
        /// </summary>
        private const int UNDERLINE_Y = 28;
        /// <summary>
        /// Raised with EventArgs.Empty when the icon or the name label is double-clicked.
        /// RaiseDoubleClickEvt invokes it without a null check, so a subscriber is expected before
        /// any user input.
        /// </summary>
        public event EventHandler OnHeaderDoubleClick;
        public event MouseEventHandler OnHeaderMouseClick;

        /// <summary>
        /// Both language fields are reloaded on every SetFileCount call, not cached across calls.
        /// </summary>
        private EAPLangManager _lm;
        private EAPLanguage _sCurrentLanguage;
        private EAPTag _eapTag;
        /// <summary>
        /// Bound to the private SetHeader in the constructor, so outside code can set the tag only
        /// through this delegate.
        /// </summary>
        public UpdateTagDelegate updateTagDelegate;

        public delegate void UpdateTagDelegate(EAPTag eapTag);

        public ThumbPaneHeader()
        {
            InitializeComponent();
            updateTagDelegate = new UpdateTagDelegate(SetHeader);
        }

        /// <summary>
        /// Sets the current EAPTag object along with its images count.
        /// </summary>
        /// <param name="eapTag">The tag to display.</param>
        private void SetHeader(EAPTag eapTag)
        {
            // Kept so that SetFileCount can read ImageCount again later, for example after a
            // language change.
            _eapTag = eapTag;
            picBoxIcon.Tag = TagIdentifier.IDENTIFIER_ICON;
            lblThumbCount.Tag = TagIdentifier.IDENTIFIER_THUMB_COUNT;
            // PPT tags get a 16x16 presentation icon. Every other type gets the 14x11 folder icon,
            // matching the designer defaults, so switching back restores the original look.
            if (eapTag.TagType == EAPTagType.PPT)
            {
                picBoxIcon.Size = new System.Drawing.Size(16, 16);
                picBoxIcon.Image = Resources.ppt_without_bg;
                picBoxIcon.Margin = EAPConstants.Pad4Ppt;
            }
            else
            {
                picBoxIcon.Size = new System.Drawing.Size(14, 11);
                picBoxIcon.Image = Resources.folder_without_bg;
                picBoxIcon.Margin = EAPConstants.Pad4Folder;
            }
            lblTagName.Text = eapTag.TagName;
            SetFileCount();
        }

        public void SetFileCount()
        {
            // The culture is applied before the lookup so the text follows the current language.
            // With ImageCount 12 the label reads "(12 " + the FILES string + ")".
            _lm = EAPLangManager.Instance;
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            _lm.setCulture(_sCurrentLanguage);
            lblThumbCount.Text = "(" + _eapTag.ImageCount.ToString() + " "
                           + _lm.getString("FILES") + ")";
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The underline is drawn before base.OnPaint, from x=10 to Width-25 at y=28. At Width
            // 300 the line ends at x=275.
            e.Graphics.DrawLine(EAPConstants.PenLine, new Point(10, UNDERLINE_Y),
                                     new Point(this.Width - 25, UNDERLINE_Y));
            base.OnPaint(e);
        }

        private void picBoxIcon_MouseClick(object sender, MouseEventArgs e)
        {
            RaiseMouseClickEvt(e);
        }

        private void lblTagName_MouseClick(object sender, MouseEventArgs e)
        {
            RaiseMouseClickEvt(e);
        }

        private void RaiseMouseClickEvt(MouseEventArgs e)
        {
            OnHeaderMouseClick(this, e);
        }

        private void lblTagName_DoubleClick(object sender, EventArgs e)
        {
            RaiseDoubleClickEvt();
        }

        private void picBoxIcon_DoubleClick(object sender, EventArgs e)
        {
            RaiseDoubleClickEvt();
        }

        private void RaiseDoubleClickEvt()
        {
            OnHeaderDoubleClick(this, EventArgs.Empty);
        }

        private void picBoxIcon_MouseEnter(object sender, EventArgs e)
        {
            showToolTip(sender, false);
        }

        private void lblTagName_MouseEnter(object sender, EventArgs e)
        {
            showToolTip(sender, false);
        }

        private void showToolTip(object sender, bool bHideNow)
        {
            // The tooltip is always anchored to the name label for 2000 ms, whichever child raised
            // MouseEnter.
            toolTip.Show(EAPLangManager.Instance.getString("TOOLTIP_SELECT_UNSELECT_MEDIA"), lblTagName, 2000);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Clicks on the strip's own area are forwarded as well, so all three surfaces raise
            // OnHeaderMouseClick.
            OnHeaderMouseClick(this, e);
            
        }        
    }
}
