namespace com.zentevik.velvatix.eap.control.ui
{
    /// <summary>
    /// The area a pane of thumbnails stands in. AREA_TAG and Schedule are other names of CONTENT
    /// and AREA_SCREEN_TAG.
    /// </summary>
    public enum AreaType
    {
        CONTENT,
        AREA_SCREEN_TAG,
        FILMSTRIP,
        AREA_TAG = CONTENT,
        Schedule = AREA_SCREEN_TAG
    }

    /// <summary>
    /// Marks the controls of a tag pane's header.
    /// </summary>
    public enum TagIdentifier
    {
        IDENTIFIER_ICON,
        IDENTIFIER_THUMB_COUNT
    }

    /// <summary>
    /// The 1-based position in the pane where the pictures were dropped.
    /// </summary>
    public class DragDropEventArgs : System.EventArgs
    {
        private readonly int _position;

        public DragDropEventArgs(int position)
        {
            _position = position;
        }

        public int Position
        {
            get { return _position; }
        }
    }
}
