/*
 * Shared look of the controls: paired normal and selected colours for panels, content tiles,
 * schedule tiles and list items, colours for buttons, example labels and the clock widget, two
 * Tahoma fonts and a line pen, and the sizes and paddings of the tiles. The tile geometry is
 * linked: the 128 x 72 thumbnail plus ThumbPadding of 2 on each side gives the 132 x 76 tile.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    /// <summary>
    /// Colours, fonts and sizes the controls share. A tile holds a 128 x 72 thumbnail.
    /// </summary>
    public static class EAPConstants
    {
        public static readonly Color FormBackColor = Color.FromArgb(226, 239, 247);
        public static readonly Color PnlNormal = Color.FromArgb(225, 238, 238);
        public static readonly Color SchedulePnlSelected = Color.FromArgb(204, 221, 238);

        /// <summary>
        /// Content tiles and schedule tiles each have their own normal and selected shade, so both
        /// kinds can be told apart when they are selected.
        /// </summary>
        public static readonly Color ConThumbBackColorNor = Color.FromArgb(244, 244, 244);
        public static readonly Color ConThumbBackColorSel = Color.FromArgb(197, 216, 240);
        public static readonly Color SchThumbBackColorNor = Color.FromArgb(238, 238, 238);
        public static readonly Color SchThumbBackColorSel = Color.FromArgb(184, 207, 233);

        public static readonly Color ListViewItemNormal = Color.White;
        public static readonly Color ListViewItemSelected = Color.FromArgb(226, 239, 247);
        public static readonly Color EnabledBtnForeColor = Color.Black;
        public static readonly Color DisabledBtnForeColor = Color.Gray;
        public static readonly Color ExampleLblNormalBackColor = Color.FromArgb(226, 239, 247);
        public static readonly Color ExampleLblNormalForeColor = Color.DimGray;
        public static readonly Color ExampleLblWarningBackColor = Color.FromArgb(255, 235, 235);
        public static readonly Color ExampleLblWarningForeColor = Color.DarkRed;

        public static readonly Color ClockWidgetCircleColor = Color.FromArgb(64, 64, 64);
        public static readonly Color ClockWidgetGradientA = Color.FromArgb(204, 214, 221);
        public static readonly Color ClockWidgetGradientB = Color.FromArgb(245, 250, 255);
        /// <summary>
        /// The four-argument FromArgb takes alpha first, so the normal pie is drawn at 150 of 255
        /// opacity and the selected pie at 200.
        /// </summary>
        public static readonly Color ClockWidgetPieNor = Color.FromArgb(150, 120, 160, 210);
        public static readonly Color ClockWidgetPieSel = Color.FromArgb(200, 255, 140, 0);

        /// <summary>
        /// These fonts and this pen are single shared instances, so a caller that disposes one
        /// breaks every later drawing that uses it.
        /// </summary>
        public static readonly Font DefaultFont = new Font("Tahoma", 8.25F);
        public static readonly Font ClockWidgetFont = new Font("Tahoma", 7F);
        public static readonly Pen PenLine = new Pen(Color.FromArgb(204, 214, 221), 1);

        public static readonly Size ThumbnailImageSize = new Size(128, 72);
        /// <summary>
        /// 128 + 2 + 2 = 132 and 72 + 2 + 2 = 76, so a change to ThumbnailImageSize or ThumbPadding
        /// must be carried into this size.
        /// </summary>
        public static readonly Size ThumSize = new Size(132, 76);
        /// <summary>
        /// One pixel less than the tile on each axis: GDI+ draws a one-pixel rectangle over width +
        /// 1 by height + 1 pixels, so a border of 131 x 75 covers the whole 132 x 76 tile.
        /// </summary>
        public static readonly Size ThumbSize4Border = new Size(131, 75);

        public static readonly Padding ThumbPadding = new Padding(2);
        /// <summary>
        /// Padding arguments run left, top, right, bottom, so the tag panel gets 10 on the left and
        /// 5 below.
        /// </summary>
        public static readonly Padding Pad4TagPanel = new Padding(10, 0, 0, 5);
        public static readonly Padding Pad4SchArea = new Padding(5);
        public static readonly Padding Pad4Ppt = new Padding(10, 6, 3, 0);
        public static readonly Padding Pad4Folder = new Padding(10, 8, 3, 0);
        public static readonly Padding ContentThumbMargin = new Padding(5);
        public static readonly Padding SchThumbMargin = new Padding(5);
        public static readonly Padding SchFilmStripMargin = new Padding(5, 3, 5, 3);
    }
}
