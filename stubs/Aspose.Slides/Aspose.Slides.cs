// Stand-in for Aspose.Slides, a paid library that no registry serves here. It holds only the
// members PptImport and Process call. A presentation is turned into a PDF by LibreOffice
// (soffice --headless --convert-to pdf) and each page into a picture by pdftoppm; shapes,
// placeholders and fonts are not modelled, so those collections are empty.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Aspose.Slides
{
    /// <summary>
    /// No licence can be set: SetLicense always refuses.
    /// </summary>
    public class License
    {
        public void SetLicense(string licenseName)
        {
            throw new InvalidOperationException("No licence is accepted: " + licenseName);
        }
    }

    public class Presentation
    {
        private readonly string _sourcePath;
        private readonly SlideCollection _slides = new SlideCollection();
        private readonly Fonts _fonts = new Fonts();
        private Size _slideSize;

        /// <summary>
        /// Renders every slide of the deck at 96 dots per inch.
        /// </summary>
        public Presentation(string path)
        {
            _sourcePath = path;
            string work = Path.Combine(Path.GetTempPath(), "slides-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string extension = Path.GetExtension(path).ToLowerInvariant() == ".pps" ? ".pps" : ".ppt";
            string deck = Path.Combine(work, "deck" + extension);
            File.Copy(path, deck);
            // The exit code of soffice is not read, so a failed conversion shows up only through
            // the pdf check below.
            Run("soffice", "--headless -env:UserInstallation=file://" + work + "/profile --convert-to pdf --outdir \"" + work + "\" \"" + deck + "\"");
            string pdf = Path.Combine(work, "deck.pdf");
            if (!File.Exists(pdf))
                throw new IOException("The presentation could not be read: " + path);
            Run("pdftoppm", "-r 96 -png \"" + pdf + "\" \"" + Path.Combine(work, "slide") + "\"");
            List<string> pages = new List<string>(Directory.GetFiles(work, "slide*.png"));
            pages.Sort(StringComparer.Ordinal);
            foreach (string page in pages)
                _slides.Add(new Slide(page));
            if (pages.Count > 0)
            {
                using (Image first = Image.FromFile(pages[0]))
                    _slideSize = first.Size;
            }
        }

        public SlideCollection Slides
        {
            get { return _slides; }
        }

        public Fonts Fonts
        {
            get { return _fonts; }
        }

        public Size SlideSize
        {
            get { return _slideSize; }
        }

        /// <summary>
        /// 1-based, as the slide positions.
        /// </summary>
        public Slide GetSlideByPosition(int position)
        {
            return _slides[position - 1];
        }

        /// <summary>
        /// The stub copies the source file unchanged, so edits made through this object are lost,
        /// whereas Aspose saves the presentation as it is held in memory.
        /// </summary>
        public void Write(string path)
        {
            File.Copy(_sourcePath, path, true);
        }

        private static void Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
        }
    }

    public class SlideCollection : List<Slide>
    {
        public int LastSlidePosition
        {
            get { return Count; }
        }
    }

    public class Slide
    {
        private readonly string _imagePath;
        private readonly List<Shape> _shapes = new List<Shape>();
        private readonly List<Placeholder> _placeholders = new List<Placeholder>();

        public Slide(string imagePath)
        {
            _imagePath = imagePath;
        }

        public List<Shape> Shapes
        {
            get { return _shapes; }
        }

        public List<Placeholder> Placeholders
        {
            get { return _placeholders; }
        }

        /// <summary>
        /// The rendered slide.
        /// </summary>
        public Image GetThumbnail()
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(_imagePath)));
        }
    }

    public class Fonts
    {
        private readonly List<FontEntity> _fonts = new List<FontEntity>();

        public FontEntity this[int index]
        {
            get { return _fonts[index]; }
        }
    }

    public enum FontQuality
    {
        Default,
        Antialiased
    }

    public class FontEntity
    {
        public string FontName { get; set; }
        public FontQuality Quality { get; set; }
    }

    public class Shape
    {
        public int Height { get; set; }
        public int Width { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public Placeholder Placeholder { get; set; }
        public TextFrame TextFrame { get; set; }
    }

    public class Rectangle : Shape
    {
    }

    public class PictureFrame : Shape
    {
        public byte Brightness { get; set; }
    }

    public class AudioFrame : Shape
    {
    }

    public class VideoFrame : Shape
    {
    }

    public class Placeholder
    {
        public int Height { get; set; }
        public int Width { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class TextHolder : Placeholder
    {
        public List<Paragraph> Paragraphs { get; set; }
    }

    public class TextFrame
    {
        public List<Paragraph> Paragraphs { get; set; }
    }

    public enum BulletType
    {
        None,
        Symbol
    }

    public class Paragraph
    {
        public bool HasBullet { get; set; }
        public BulletType BulletType { get; set; }
        public char BulletCharacter { get; set; }
        public int BulletFontIndex { get; set; }
        public short BulletHeight { get; set; }
        public Color BulletColor { get; set; }
        public List<Portion> Portions { get; set; }
    }

    public class Portion
    {
        public string Text { get; set; }
        public int FontIndex { get; set; }
    }
}
