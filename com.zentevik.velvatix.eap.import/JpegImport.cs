using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.IsolatedStorage;

using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.imageprocessing;
using com.zentevik.velvatix.eap.media;


namespace com.zentevik.velvatix.eap.import
{
    ///<remarks>Concrete implementation of the JPEG Import Class.</remarks>
    internal class JpegImport : AbstractImportClass
    {
        #region Utility Function

        /// <summary>
        /// These hide the base fields. Temporary saves in this class use the two-parameter set,
        /// while SaveMedia uses the base class's three-parameter set.
        /// </summary>
        private ImageCodecInfo _ici;

        private EncoderParameters _ep;

        #endregion

        public JpegImport()
            : base()
        {
            MaterializeEncCodec();
        }

        // Utility Functions
        /// <summary>
        /// Gets the IM_ImageCodecInfo wich is used to prepare the thumbnails
        /// </summary>
        private ImageCodecInfo EAPImageCodecInfo
        {
            get
            {
                return this._ici;
            }
        }

        /// <summary>
        /// Gets the EAPEncoderParameters which is necessary to Materialize the Jpg image properly.
        /// </summary>
        private EncoderParameters EAPEncoderParameters
        {
            get
            {
                return this._ep;
            }
        }
        #region IMediaImport Members

        /// <summary>
        /// This method is used to import the physical jpeg image and call the appropriate method to do the image enhancement, 
        /// while importing
        /// </summary>
        /// <param name="filePath">physical path to the jpeg 
        /// image file</param>
        /// <returns>True / False</returns>
        public override bool ImportMedia(string filePath, ref ArrayList listDuplicates)
        {
            string finalTagName = "";
            // Starts from the tag kept by this instance, so one importer reuses the same tag
            // across files instead of looking it up again.
            int tagId = this.TagID; // to avoid duplicate tag errors
            int duplicateMediaId = -1;

            this.TagType = EAPTagType.FOLDER;
            try
            {
                // A file that cannot be read or hashed is also reported in the duplicate list.
                if (!InitMediaImport(filePath))
                {
                    listDuplicates.Add(filePath);
                    return false;
                }

                // The result is ignored. The duplicate check below relies on FileNameToSave, which
                // SaveMedia sets even when the file already exists.
                SaveMedia();

                duplicateMediaId = findDuplicateMedia(this.FileNameToSave, "", 0);
                if (duplicateMediaId > 0)
                {
                    listDuplicates.Add(filePath);
                    return false;
                }

                if (!this.IsTagAdded)
                {
                    getTagFromDB(this.TagName, this.TagType, ref tagId, ref finalTagName);
                    // Written back so that Import can read the tag after the call.
                    TagID = tagId;
                    this.IsTagAdded = true;
                }

                if (!addMediaToDB(tagId, EAPMediaType.IMAGE, FileNameOnly, FileNameToSave))
                {
                    listDuplicates.Add(filePath);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
                return false;
            }
        }

        ///<remarks>Specific implementation of the JpegImport InitMediaImport </remarks>
        /// <param name="filePath">Absolute path with file name</param>
        /// <returns></returns>
        protected override bool InitMediaImport(string filePath)
        {
            Image img = null;
            try
            {
                string sFileHashName;
                //save the image temporarily before preresize
                Image tempResizedImage = null;
                string srcPath;
                string destPath;
                FileInfo fileInfo = new FileInfo(filePath);

                // Image.FromFile keeps filePath locked until img is disposed.
                img = Image.FromFile(filePath);
                img = ImageOrientation(img);
                srcPath = Path.GetTempFileName();
                // The corrected orientation is written to a temporary file and reloaded, so the
                // resize works from the upright pixels.
                img.Save(srcPath, this.EAPImageCodecInfo, this.EAPEncoderParameters);

                // ImportResize():Creates the DPI thumbnail with Interpolation mode is bicubic-quality
                img.Dispose();
                img = Image.FromFile(srcPath);

                this.objImgProcess.ImportResize(img, out tempResizedImage);

                // This file is not deleted here. SaveMedia uses it through ResizedFilePath and
                // deletes it afterwards.
                destPath = Path.GetTempFileName();

                // the quality of the image is decided by the last encoder param
                // we always need to save the image at maximum quality for optimal results from
                // hashing algorithm.
                tempResizedImage.Save(destPath, this.EAPImageCodecInfo, this.EAPEncoderParameters);

                // The hash is taken from the resized full-quality file. It becomes the stored
                // name, so identical resized images map to the same file.
                sFileHashName = this.objHash.SelectFileHashMethod(destPath);

                DirectoryInfo drInfo = fileInfo.Directory;

                // The tag name is the parent folder name. The TagName setter replaces drive
                // colons, for example "C:\\" becomes "C Drive".
                this.TagName = drInfo.Name;
                this.FileHashName = sFileHashName;
                this.OriginalFilePath = filePath;
                this.FileNameOnly = fileInfo.Name;

                this.ResizedFilePath = destPath;

                if (img != null)
                    img.Dispose();

                if (tempResizedImage != null)
                    tempResizedImage.Dispose();

                // Only the oriented copy is removed. destPath is still needed.
                File.Delete(srcPath);
                return true;
            }
            catch (Exception ex)
            {
                // The loaded picture is released, so its file is not left locked.
                if (img != null)
                    img.Dispose();
                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
                return false;
            }
        }

        #endregion
        ///<remarks>Method to initialize encoder and Compression Codec</remarks>

        private void MaterializeEncCodec()
        {
            // Compression 0 and quality 100. For hashing, the temporary images are saved at
            // maximum quality.
            this._ep = new EncoderParameters(2);
            this._ep.Param[0] = new EncoderParameter(Encoder.Compression, 0L);
            this._ep.Param[1] = new EncoderParameter(Encoder.Quality, 100L);
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo enc in encoders)
            {
                if (enc.MimeType == "image/jpeg")
                {
                    this._ici = enc;
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Applies the EXIF orientation tag, values 1 to 8. A missing tag or any other value leaves
        /// the image unchanged. On any exception the unmodified clone is returned.
        /// </summary>
        private Image ImageOrientation(Image image)
        {
            int orientationValue = 0;
            System.Drawing.Image originalImage = (System.Drawing.Image)image.Clone();
            try
            {
                PropertyItem[] propItems = image.PropertyItems;
                foreach (PropertyItem prop in propItems)
                {
                    // 0x112 is the EXIF Orientation tag. Only the first byte of its value is read,
                    // which holds the value 1 to 8 when the bytes are little-endian.
                    if (prop.Id == 0x112)
                    {
                        orientationValue = prop.Value[0];
                        break;
                    }
                }
                switch (orientationValue)
                {
                    case 1:
                        // rotate 0 degree
                        image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                        break;
                    case 2:
                        image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        break;
                    case 3:
                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case 4:
                        image.RotateFlip(RotateFlipType.Rotate180FlipX);
                        break;
                    case 5:
                        image.RotateFlip(RotateFlipType.Rotate90FlipX);
                        break;
                    case 6:
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    case 7:
                        image.RotateFlip(RotateFlipType.Rotate270FlipX);
                        break;
                    case 8:
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                    default:
                        image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                        break;
                }
                // Only one of the two is returned; the other is released.
                originalImage.Dispose();
                return image;
            }
            catch
            {
                image.Dispose();
                return originalImage;
            }
        }
    }
}
