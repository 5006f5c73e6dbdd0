using System.Drawing;

namespace com.zentevik.velvatix.eap
{
    /// <summary>
    /// The icons the dialogs and panes show: blank placeholder art of each icon's size.
    /// </summary>
    public static class Icons
    {
        public static Image QuestionIcon { get { return new Bitmap(32, 32); } }
        public static Image thumbnails_view_active { get { return new Bitmap(28, 28); } }
        public static Image thumbnails_view_inactive { get { return new Bitmap(28, 28); } }
        public static Image filmstrip_view_active { get { return new Bitmap(28, 28); } }
        public static Image filmstrip_view_inactive { get { return new Bitmap(28, 28); } }
        public static Image upArrow { get { return new Bitmap(9, 5); } }
        public static Image downArrow { get { return new Bitmap(9, 5); } }
    }
}
