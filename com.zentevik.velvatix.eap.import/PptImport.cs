/*
 * Turns a PowerPoint file into image media. InitMediaImport opens the deck with Aspose.Slides and
 * adjusts bullet fonts, text quality, placeholders and picture brightness. It then writes the deck
 * to a temporary file, reopens it, and renders each slide that has no audio or video to a
 * temporary image keyed by that image's content hash. ImportMedia walks those images and stores
 * each one through the base SaveMedia. It checks each stored image for duplicates, looks up one
 * PPT tag named after the file, and registers each slide under that tag. Progress goes through
 * importProgPPTEventHandler in three phases, on a scale of three times the slide count.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;

using System.IO;

using com.zentevik.velvatix.eap.EAPCommon;

using com.zentevik.velvatix.eap.imageprocessing;
using com.zentevik.velvatix.eap.media;

using Aspose.Slides;

namespace com.zentevik.velvatix.eap.import
{
    internal class PptImport : AbstractImportClass
    {
        /// <summary>
        /// The base constructor makes sure the Contents and Thumbnails folders exist under the
        /// program data path and sets up the JPEG encoder before any import.
        /// </summary>
        public PptImport()

            : base()
        {
        }

        /// <summary>
        /// Maps each rendered slide's hash name to the temporary image file holding it.
        /// InitMediaImport rebuilds it on every call and ImportMedia reads it, so the two must run
        /// in that order on the same instance.
        /// </summary>
        private Dictionary<string, string> imageList;

        private const string SLIDENAME = "Slide";

        public override bool ImportMedia(string filePath, ref ArrayList listDuplicates)
        {
            this.TagType = EAPTagType.PPT;
            // This must be set before InitMediaImport runs, because that method opens the
            // presentation from OriginalFilePath, not from its own parameter.
            this.OriginalFilePath = filePath;

            string slideName = "";

            int slideId = 0;

            // tagId stays 0 until the first non-duplicate slide fetches the tag, so the duplicate
            // checks before that run with 0. isTagAdded is local, so each presentation looks up
            // its tag afresh.
            int tagId = 0;
            bool isTagAdded = false;

            string finalTagName = "";

            int duplicateMediaId = -1;
            Logger.Instance.Info("Start importing PPT : " + filePath);
            try
            {
                // A presentation that cannot be opened or rendered is reported in the duplicate
                // list, as a picture that cannot be read is.
                if (!this.InitMediaImport(filePath))
                {
                    listDuplicates.Add(filePath);
                    return false;
                }

                // Only slides rendered in InitMediaImport are here. Slides with audio or video,
                // and repeats of an earlier hash, are absent, so the count can be below the slide
                // count. A deck with no kept slides registers nothing yet returns true.
                Dictionary<string, string>.KeyCollection keys = this.imageList.Keys;

                foreach (string key in keys)
                {
                    slideId++;
                    // Slides are numbered by their count among the kept images as enumerated, not
                    // by their position in the deck.
                    slideName = SLIDENAME + slideId.ToString();
                    // This last phase reports 2n+1 to 3n of 3n for n kept images; with 4 images it
                    // sends 9, 10, 11 and 12 of 12. BeginInvoke runs the handler asynchronously,
                    // so reports may arrive out of order. A null handler throws here, and the
                    // catch below then ends the import.
                    importProgPPTEventHandler.BeginInvoke(slideName, ((keys.Count * 2) + slideId), keys.Count * 3, EAPTagType.PPT.ToString(), null, null);
                    this.FileHashName = key;
                    this.ResizedFilePath = this.imageList[key];
                    // SaveMedia sets FileNameToSave to the Contents path of this hash before
                    // checking whether that file exists, and it always deletes the temporary
                    // image. Its result is not checked, so an already stored hash still reaches
                    // the duplicate check below.
                    this.SaveMedia();

                    duplicateMediaId = findDuplicateMedia(this.FileNameToSave, slideName, tagId);
                    if (duplicateMediaId > 0)
                    {
                        // A duplicate is listed as the presentation path joined with the slide
                        // name, so callers can tell which slide was skipped.
                        listDuplicates.Add(filePath + "\\" + slideName);
                        continue;
                    }

                    if (!isTagAdded)
                    {

                        // The tag is looked up by the extension-less file name set in
                        // InitMediaImport. Its return value is ignored and the flag is set either
                        // way.
                        getTagFromDB(this.TagName, this.TagType, ref tagId, ref finalTagName);

                        isTagAdded = true;
                    }

                    if (!addMediaToDB(tagId, EAPMediaType.IMAGE, slideName, this.FileNameToSave))
                    {
                        // A failed registration is listed under the presentation path itself, so
                        // that path can appear once per failing slide.
                        listDuplicates.Add(filePath);
                    }


                    System.Windows.Forms.Application.DoEvents();
                }
                Logger.Instance.Info("Finish importing PPT : " + filePath);
                return true;
            }
            catch (Exception ex)
            {
                // An exception stops the remaining slides; slides already registered stay
                // registered.
                Logger.Instance.Log(ex);
                return false;
            }
        }

        private static void MyEndIntimationMethod(IAsyncResult Result)
        {
            Console.WriteLine("Asynchronous call on Add method finished.");
        }

        protected override bool InitMediaImport(string filePath)
        {

            imageList = new Dictionary<string, string>();

            FileInfo fileInfo = new FileInfo(filePath);

            // The TagName setter also replaces ":" with " Drive"; the extension is cut after that.
            TagName = fileInfo.Name;
            // Only the trailing extension is removed.
            TagName = TagName.Substring(0, TagName.Length - fileInfo.Extension.Length);

            this.FileNameOnly = fileInfo.Name;

            string temporaryFile = string.Empty;

            string filePathToOpen = "";
            string fileHashName = "";

            int slideWidth;
            int slideHeight;
            bool hasMedias;

            Slide slide = null;
            System.Drawing.Image slideImage = null;

            bool IsListed = false;

            char myBulletChar;
            int myBulletIndex = 0;
            Int16 myBulletHeight;
            Color myBulletColor;
            int placeholderHeight = 0;
            int placeholderWidth = 0;
            int placeholderX = 0;
            int placeholderY = 0;

            // This first report is 1 of 100, made before the slide count is known. It runs outside
            // the try, so a null handler throws out of this method to the catch in ImportMedia.
            this.importProgPPTEventHandler.BeginInvoke(filePath, 1, 100, EAPTagType.PPT.ToString(), null, null);
            try
            {
                // setting license for aspose to work without evelation period check
                License aspLicense = new License();
                System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                string[] resourceNames = a.GetManifestResourceNames();
                
                // Each embedded resource whose name ends with the license file name is applied, by
                // resource name.
                foreach (string s in resourceNames)
                {
                    if (s.EndsWith("Aspose.Slides.lic"))
                    {
                        aspLicense.SetLicense(s);
                    }
                }

                Logger.Instance.Info("trying to initiate Presentation : " + this.OriginalFilePath);
                // The filePath parameter is used only for the tag name and for progress reports.
                Presentation ppt = new Presentation(this.OriginalFilePath);
                Logger.Instance.Info("initiated... ");
                // The 'FontFamily.Families' static property returns the 'FontFamily' objects that the Windows system can dispaly the font.
                FontFamily[] ffs = System.Drawing.FontFamily.Families;
                // This is the presentation's font table; bullets and portions refer to its entries
                // by index.
                Aspose.Slides.Fonts fonts = ppt.Fonts;

                // In the first phase, slide positions are 1-based and progress is i of three times
                // the slide count; with 5 slides this sends 1 to 5 of 15.
                for (int i = 1; i <= ppt.Slides.LastSlidePosition; i++)
                {
                    importProgPPTEventHandler.BeginInvoke(filePath, i, ppt.Slides.LastSlidePosition * 3, EAPTagType.PPT.ToString(), null, null);
                    Slide oSlide = ppt.GetSlideByPosition(i);

                    // Check and handle readable fonts
                    foreach (Shape shape in oSlide.Shapes)
                    {
                        if (shape is Aspose.Slides.Rectangle)
                        {
                            // A rectangle's own position and size are copied onto its placeholder
                            // when it has one.
                            placeholderHeight = shape.Height;
                            placeholderWidth = shape.Width;
                            placeholderX = shape.X;
                            placeholderY = shape.Y;
                            // A Shape could be a place holder.
                            if (shape.Placeholder != null)
                            {
                                shape.Placeholder.Height = placeholderHeight;
                                shape.Placeholder.Width = placeholderWidth;
                                shape.Placeholder.X = placeholderX;
                                shape.Placeholder.Y = placeholderY;
                            }

                            if (shape.TextFrame != null)
                            {
                                // We travel all the paragraphs in the text frame.
                                foreach (Paragraph paragraph in shape.TextFrame.Paragraphs)
                                {

                                    bool hasBullet = paragraph.HasBullet;
                                    if (hasBullet)
                                    {
                                        // List items that have visible bullets
                                        paragraph.HasBullet = true;
                                        // A symbol bullet whose font is not among the installed
                                        // families gets that font entry renamed to WingDings.
                                        // Because the entry is shared by index, every portion
                                        // using that font changes with it. The bullet height,
                                        // colour and character are read and written back
                                        // unchanged.
                                        if (paragraph.BulletType == BulletType.Symbol)
                                        {
                                            myBulletChar = paragraph.BulletCharacter;
                                            myBulletIndex = paragraph.BulletFontIndex;
                                            IsListed = false;
                                            foreach (FontFamily fsd in ffs)
                                            {
                                                if (fonts[myBulletIndex].FontName == fsd.Name)
                                                {
                                                    IsListed = true;
                                                    break;
                                                }
                                            }
                                            if (!IsListed)
                                                fonts[myBulletIndex].FontName = "WingDings";

                                            myBulletHeight = paragraph.BulletHeight;
                                            myBulletColor = paragraph.BulletColor;

                                            paragraph.BulletColor = myBulletColor;
                                            paragraph.BulletHeight = myBulletHeight;

                                            paragraph.BulletCharacter = myBulletChar;
                                        }
                                    }
                                    if (paragraph.Portions != null)
                                    {
                                        foreach (Portion portion in paragraph.Portions)
                                        {
                                            // Each portion's font entry is set to antialiased
                                            // quality; an entry shared by several portions is
                                            // simply set again.
                                            int fontIndex = portion.FontIndex;
                                            Aspose.Slides.FontEntity font = ppt.Fonts[fontIndex];
                                            font.Quality = FontQuality.Antialiased;
                                        }
                                    }
                                }
                            }
                        }
                        else if (shape is PictureFrame)
                        {
                            PictureFrame Pframe = (PictureFrame)shape;

                            // Every picture frame gets brightness 100.
                            Pframe.Brightness = 100;
                        }
                    }
                    // Text-holder placeholders get the same bullet font check. Here, height and
                    // colour are written back only when the font was replaced, and the character
                    // is not touched.
                    for (int j = 0; j < oSlide.Placeholders.Count; j++)
                    {
                        TextHolder th = oSlide.Placeholders[j] as TextHolder;
                        if (th != null)
                        {
                            foreach (Paragraph paragraph in th.Paragraphs)
                            {
                                if (paragraph.HasBullet && paragraph.BulletType == BulletType.Symbol)
                                {
                                    myBulletIndex = paragraph.BulletFontIndex;
                                    IsListed = false;
                                    foreach (FontFamily fsd in ffs)
                                    {
                                        if (fonts[myBulletIndex].FontName == fsd.Name)
                                        {
                                            IsListed = true;
                                            break;
                                        }
                                    }
                                    if (!IsListed)
                                    {
                                        fonts[myBulletIndex].FontName = "WingDings";
                                        myBulletHeight = paragraph.BulletHeight;
                                        myBulletColor = paragraph.BulletColor;

                                        paragraph.BulletColor = myBulletColor;
                                        paragraph.BulletHeight = myBulletHeight;
                                    }
                                }
                                if (paragraph.Portions != null)
                                {
                                    foreach (Portion portion in paragraph.Portions)
                                    {
                                        int fontIndex = portion.FontIndex;
                                        Aspose.Slides.FontEntity font = ppt.Fonts[fontIndex];
                                        font.Quality = FontQuality.Antialiased;
                                    }
                                }
                            }
                        }
                    }
                }

                // The adjusted deck is written to a temporary file and reopened, so the slides
                // rendered below come from the saved copy with those changes.
                temporaryFile = Path.GetTempFileName();
                ppt.Write(temporaryFile);
                Presentation pres = new Aspose.Slides.Presentation(temporaryFile);
                // Slide size is read once and used for every slide's render.
                slideWidth = pres.SlideSize.Width;
                slideHeight = pres.SlideSize.Height;
                slide = null;
                for (int i = 1; i <= pres.Slides.LastSlidePosition; i++)
                {
                    // The second phase reports n+i of 3n; with 5 slides it sends 6 to 10 of 15.
                    importProgPPTEventHandler.BeginInvoke(filePath, pres.Slides.LastSlidePosition + i, pres.Slides.LastSlidePosition * 3, EAPTagType.PPT.ToString(), null, null);
                    // This object represents a Slide and All slide docuement properties.
                    slide = pres.GetSlideByPosition(i);
                    // The previous temporary file, the written presentation the first time, is no
                    // longer needed.
                    File.Delete(temporaryFile);
                    // A new empty temporary file replaces the deleted one on each slide, and the
                    // finally block removes the last.
                    temporaryFile = Path.GetTempFileName();


                    hasMedias = false;

                    foreach (Shape shape in slide.Shapes)
                    {
                        // A slide with any audio or video frame is neither rendered nor imported.
                        if (shape is AudioFrame || shape is VideoFrame)
                        {
                            hasMedias = true;
                            break;
                        }
                    }

                    if (!hasMedias)
                    {
                        ImageCodecInfo[] encoders;

                        encoders = ImageCodecInfo.GetImageEncoders();
                        foreach (ImageCodecInfo enc in encoders)
                        {
                            if (enc.MimeType == "image/jpeg")
                            {
                                break;
                            }
                        }

                        // The slide is rendered at the deck's slide size, saved to its own
                        // temporary file, and released before hashing.
                        this.objImgProcess.ImportResize(slide, slideWidth, slideHeight, out slideImage);
                        filePathToOpen = Path.GetTempFileName();
                        slideImage.Save(filePathToOpen);
                        slideImage.Dispose();

                        // The hash of the rendered file becomes the key, and SaveMedia later names
                        // the stored JPEG after it, so identical renders map to one stored image.
                        fileHashName = this.objHash.SelectFileHashMethod(filePathToOpen);
                        try
                        {
                            // A repeated hash makes Add throw. The exception is logged, and that
                            // slide's temporary file is deleted.
                            imageList.Add(fileHashName, filePathToOpen);
                        }
                        catch(Exception ex)
                        {
                            Logger.Instance.Log(ex);
                            File.Delete(filePathToOpen);
                        }
                    }
                }
                // This returns true even when no slide was kept, leaving imageList empty.
                return true;
            }
            catch (Exception ex)
            {
                // On failure the method returns false, and ImportMedia lists the presentation path
                // as a duplicate.
                Logger.Instance.Log(ex);
                return false;
            }
            finally
            {
                // The loop deletes each earlier temporary file, so this deletes the last one.
                if (File.Exists(temporaryFile))
                {
                    File.Delete(temporaryFile);
                }
            }
        }
    }
}
