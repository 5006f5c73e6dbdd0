using System.Drawing;

namespace com.zentevik.velvatix.eap.control.ui.Properties
{
    /// <summary>
    /// The tag header icons: blank placeholder art of each icon's size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap folder_without_bg { get { return new Bitmap(14, 11); } }
        internal static Bitmap ppt_without_bg { get { return new Bitmap(16, 16); } }
    }
}
