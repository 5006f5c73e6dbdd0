using System.Drawing;
using System.IO;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.media
{
    /// <summary>
    /// The two kinds of tag the database stores: a folder of pictures and videos, or a deck.
    /// </summary>
    public enum EAPTagType
    {
        FOLDER,
        PPT
    }

    public enum EAPMediaType
    {
        IMAGE,
        VIDEO
    }

    public struct EAPTag
    {
        private int _tagID;
        private string _tagName;
        private EAPTagType _tagType;
        private int _imageCount;

        public EAPTag(int tagID, string tagName, EAPTagType tagType, int imageCount)
        {
            _tagID = tagID;
            _tagName = tagName;
            _tagType = tagType;
            _imageCount = imageCount;
        }

        public int TagID
        {
            get { return _tagID; }
            set { _tagID = value; }
        }

        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }

        public EAPTagType TagType
        {
            get { return _tagType; }
            set { _tagType = value; }
        }

        public int ImageCount
        {
            get { return _imageCount; }
            set { _imageCount = value; }
        }
    }

    /// <summary>
    /// A media row with its place in a slot. A struct: callers change copies and store them back.
    /// </summary>
    public struct EAPMedia
    {
        private int _mediaID;
        private EAPMediaType _mediaType;
        private string _title;
        private string _source;
        private int _position;
        private int _oldPosition;
        private int _slotID;

        public EAPMedia(int tagID, string tagName, EAPTagType tagType, int mediaID,
            EAPMediaType mediaType, string title, string source, int position)
        {
            _mediaID = mediaID;
            _mediaType = mediaType;
            _title = title;
            _source = source;
            _position = position;
            _oldPosition = position;
            _slotID = 0;
        }

        public int MediaID
        {
            get { return _mediaID; }
            set { _mediaID = value; }
        }

        public EAPMediaType MediaType
        {
            get { return _mediaType; }
            set { _mediaType = value; }
        }

        public string OriginalFileName
        {
            get { return _title; }
            set { _title = value; }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public int OldPosition
        {
            get { return _oldPosition; }
            set { _oldPosition = value; }
        }

        public int SlotID
        {
            get { return _slotID; }
            set { _slotID = value; }
        }

        /// <summary>
        /// The stored file as a path of this system: a source relative to the program data folder
        /// (".\Contents\X.JPG") is resolved under it; a video's source is its own path.
        /// </summary>
        public string ObscuredFilePath
        {
            get
            {
                if (_mediaType == EAPMediaType.VIDEO || _source == null)
                    return _source;
                string relative = _source.Replace('\\', Path.DirectorySeparatorChar);
                return Path.GetFullPath(Path.Combine(EAPString.getInstance().GetProgramDataPath(), relative));
            }
        }

        /// <summary>
        /// The "t" thumbnail written at import; a video gets a blank image of the tile size.
        /// </summary>
        public Image ThumbNailIcon
        {
            get { return LoadThumbnail("t"); }
        }

        /// <summary>
        /// The "f" thumbnail written at import; a video gets a blank image of the tile size.
        /// </summary>
        public Image FilmStripIcon
        {
            get { return LoadThumbnail("f"); }
        }

        private Image LoadThumbnail(string prefix)
        {
            if (_mediaType == EAPMediaType.VIDEO)
                return new Bitmap(EAPConstants.ThumbnailImageSize.Width, EAPConstants.ThumbnailImageSize.Height);
            string stored = ObscuredFilePath;
            string thumbnail = Path.Combine(Path.GetDirectoryName(stored), "Thumbnails", prefix + Path.GetFileName(stored));
            if (!File.Exists(thumbnail))
                return null;
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(thumbnail)));
        }
    }
}
