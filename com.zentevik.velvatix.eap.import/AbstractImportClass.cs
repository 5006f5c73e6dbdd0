using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using com.zentevik.velvatix.eap.EAPCommon;

using com.zentevik.velvatix.eap.filehash;
using com.zentevik.velvatix.eap.imageprocessing;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.import
{
    ///<remarks>Abstract Class that keep common properties and method</remarks>
    internal abstract class AbstractImportClass : IMediaImport
    {
        #region member variables and constants

        /// <summary>
        /// Folder name under the program data path where imported media are stored, and also the
        /// segment used in the relative path written to the database.
        /// </summary>
        private const string CONTENTFOLDERNAME = "Contents";

        private const string CONTENTFOLDERPATH = ".\\Contents";

        /// <summary>
        /// Keeps its leading backslash so it can be appended straight to the content folder path.
        /// CheckContentFolder strips the backslash when it creates the folder.
        /// </summary>
        private const string FOLDERNAME_THUMB = "\\Thumbnails";

        public Hash objHash = new Hash();

        public Process objImgProcess = new Process();

        /// <summary>
        /// Root for all stored media. The Contents and Thumbnails folders are created beneath it.
        /// </summary>
        private string OBSCURE_PARENT_DIRECTORY = EAPString.getInstance().GetProgramDataPath();

        ///<remarks> This variable stores the File Hash Name </remarks>
        private string _fileHashName;

        ///<remarks> This variable stores the Resized Image Temporary Path </remarks>
        private string _resizedFilePath;

        ///<remarks> This variable stores the Orignal Path of the File </remarks>
        private string _originalFilePath;

        ///<remarks> This variable stores the tag Name </remarks>
        private string _tagName;

        ///<remarks> This variable stores the Tag Type</remarks>
        private EAPTagType _tagType;

        ///<remarks> This variable stores the File name with Absolute Path to save in the HDD </remarks>
        private string _fileNameToSave;

        ///<remarks> This variable stores the file name only</remarks>
        private string _fileNameOnly;

        ///<remarks> This variable stores whether the tag added to db or not</remarks>
        private bool _isTagAdded;

        ///<remarks> This variable stores the TagID after adding the tag to db </remarks>
        private int _tagID;

        // this variable stores the folder where the media files will be stored
        private string _obscureFullDirectory;

        /// <summary>
        /// Only the presentation importer uses this handler, so it is left unset on the image
        /// importer.
        /// </summary>
        public ImportProgPPTEventHandler importProgPPTEventHandler;

        #region Utility Function

        private ImageCodecInfo _ici;

        private EncoderParameters _ep;

        #endregion

        #endregion

        #region Properties

        public int TagID
        {
            get
            {
                return this._tagID;
            }

            set
            {
                this._tagID = value;
            }
        }

        public string TagName
        {
            get
            {
                return _tagName;
            }

            set
            {
                _tagName = value;
                // ":\\" must be replaced before ":". Otherwise "C:\\" would become "C Drive\\"
                // instead of "C Drive". Assigning null throws here.
                _tagName = _tagName.Replace(":\\", " Drive");
                _tagName = _tagName.Replace(":", " Drive");
            }
        }

        public string FileNameToSave
        {
            get
            {
                return _fileNameToSave;
            }

            set
            {
                _fileNameToSave = value;
            }
        }

        public string FileHashName
        {
            get
            {
                return _fileHashName;
            }

            set
            {
                _fileHashName = value;
            }
        }

        public string ResizedFilePath
        {
            get
            {
                return _resizedFilePath;
            }

            set
            {
                _resizedFilePath = value;
            }
        }

        public string OriginalFilePath
        {
            get
            {
                return _originalFilePath;
            }

            set
            {
                _originalFilePath = value;
            }
        }

        public EAPTagType TagType
        {
            get
            {
                return _tagType;
            }

            set
            {
                _tagType = value;
            }
        }

        public string FileNameOnly
        {
            get
            {
                return this._fileNameOnly;
            }

            set
            {
                this._fileNameOnly = value;
            }
        }

        public bool IsTagAdded
        {
            get
            {
                return this._isTagAdded;
            }

            set
            {
                this._isTagAdded = value;
            }
        }

        private string ObscureFullDirectory
        {
            get
            {
                return this._obscureFullDirectory;
            }

            set
            {
                this._obscureFullDirectory = value;
            }
        }

        private ImageCodecInfo EAPImageCodecInfo
        {
            get
            {
                return this._ici;
            }
        }

        private EncoderParameters EAPEncoderParameters
        {
            get
            {
                return this._ep;
            }
        }

        #endregion
        #region Public Function


        /// <summary>
        /// Database callbacks supplied by Import. SaveMedia itself does not use them; the concrete
        /// ImportMedia methods call them.
        /// </summary>
        public delegate bool HandleGetTagFromDB(string tagName, EAPTagType tagType, ref int tagID, ref string finalTagName);

        public HandleGetTagFromDB getTagFromDB;

        public delegate bool HandleAddMediaToDB(int tagId, EAPMediaType mediaType, string fileName, string filePath);

        public HandleAddMediaToDB addMediaToDB;

        /// <summary>
        /// A return value greater than zero means an existing media record matches, and the caller
        /// treats the item as a duplicate.
        /// </summary>
        public delegate int HandleFindDuplicateMedia(string source, string title, int tagId);

        public HandleFindDuplicateMedia findDuplicateMedia;

        /// <summary>
        /// Arguments are the name shown, the current step, the total number of steps and the media
        /// type text.
        /// </summary>
        public delegate void ImportProgPPTEventHandler(string sFileName, int icurFileNo, int itotalFile, string filetype);

        #endregion

        ///<remarks>
        /// Contructor is called before InitMediaImport of the child class,
        /// So that the common property may required for AbstractImportClass  
        ///</remarks>

        public AbstractImportClass()
        {
            // Folders are created before the codec setup, so both already exist before any
            // derived-class code saves a file.
            CheckContentFolder();
            MaterializeEncCodec();
        }

        ///<remarks>This method is called after the initMeidaImport is called</remarks>

        public bool SaveMedia()
        {
            // Declared outside the try so the catch block can dispose whatever was created before
            // a failure.
            Image resizedImage = null;
            Graphics workingGraph = null;
         
            try
            {
                // The stored name is the upper-cased hash plus ".JPG". For example, hash "ab12"
                // gives "AB12.JPG".
                string storedFileName = this.FileHashName.ToUpper() + ".JPG";
                //CONTENTFOLDERPATH is used to display use in the mediawindow as well as database.
                this.FileNameToSave = CONTENTFOLDERPATH + "\\" + storedFileName;

                string sPhysPath = this.ObscureFullDirectory + "\\" + storedFileName;

                // A file with the same hash is already stored, so it is not written again. The
                // finally block still deletes the resized temporary file.
                if (File.Exists(sPhysPath))
                    return false;

                // Image.FromFile keeps the file locked until the image is disposed. The image must
                // be disposed before the finally block deletes it.
                resizedImage = Image.FromFile(ResizedFilePath);

                workingGraph = Graphics.FromImage(resizedImage);

                // The enhancement draws onto resizedImage through this Graphics object, so it must
                // run before SaveImage.
                this.objImgProcess.ImageEnhancement(ref workingGraph);

                SaveImage(sPhysPath, ref resizedImage);

                // Both objects are disposed here so the resized file is unlocked before the
                // finally block deletes it.
                if (resizedImage != null)
                {
                    resizedImage.Dispose();
                    workingGraph.Dispose();
                }

                // Thumbnails are made from the saved, enhanced file rather than from the resized
                // temporary file.
                PrepareThumbnails(storedFileName, sPhysPath, EAPEncoderParameters, EAPImageCodecInfo);
                return true;
            }
            catch (Exception ex)
            {
                // Each object is disposed only if it was created before the exception.
                if (resizedImage != null)
                    resizedImage.Dispose();

                if (workingGraph != null)
                    workingGraph.Dispose();

                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
                return false;
            }
            finally
            {
                // Runs on every path, including the early return, so the temporary resized file is
                // always consumed. This throws if ResizedFilePath is null.
                File.Delete(ResizedFilePath);
                ResizedFilePath = "";
            }
        }

        ///<remarks>Method to initialize encoder and Compression Codec</remarks>

        private void MaterializeEncCodec()
        {
            // These three parameters apply to every save that goes through SaveImage and to the
            // thumbnails. Quality 100 keeps the stored JPEG at full quality.
            this._ep = new EncoderParameters(3);
            this._ep.Param[0] = new EncoderParameter(Encoder.Compression, 0L);
            this._ep.Param[1] = new EncoderParameter(Encoder.Quality, 100L);
            this._ep.Param[2] = new EncoderParameter(Encoder.ColorDepth, 32L);
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            // If no JPEG encoder is found, _ici stays null and later saves that pass it will fail.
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

        #region Utility Function

        /// <summary>
        /// Used to check the content folder and thumbanils folder is available
        /// </summary>
        private void CheckContentFolder()
        {
            //Contents Folder
            this.ObscureFullDirectory = this.OBSCURE_PARENT_DIRECTORY + "\\" + CONTENTFOLDERNAME;
            DirectoryInfo objDI = new DirectoryInfo(this.ObscureFullDirectory);
            if (!objDI.Exists)
            {
                objDI = new DirectoryInfo(this.OBSCURE_PARENT_DIRECTORY);
                objDI.CreateSubdirectory(CONTENTFOLDERNAME);
            }

            // thumbnails directories
            DirectoryInfo objDI2 = new DirectoryInfo(this.ObscureFullDirectory + FOLDERNAME_THUMB);
            if (!objDI2.Exists)
            {
                objDI2 = new DirectoryInfo(this.ObscureFullDirectory);
                objDI2.CreateSubdirectory(FOLDERNAME_THUMB.Replace("\\", ""));
            }
        }

        /// <summary>
        /// This method is used to create a thumbnail with two different size ( one for Thumbnail view and anothe for full view ) with 
        /// important of saving the improved image
        /// </summary>
        /// <param name="fileName">File name with the absolute path to save</param>
        public void PrepareThumbnails(string fileName, string sPhysPath, EncoderParameters ep, ImageCodecInfo ici)
        {
            Image thumbnailImage = null;
            Image fullImage = null;
            string thumbNailPath = Path.Combine(this.OBSCURE_PARENT_DIRECTORY, CONTENTFOLDERNAME, FOLDERNAME_THUMB.Replace("\\", "")) + Path.DirectorySeparatorChar;

            this.objImgProcess.CreateEAPThumbNail(sPhysPath, ref thumbnailImage);
            this.objImgProcess.CreateEAPThumbNail(sPhysPath, ref fullImage);

            thumbnailImage.Save(thumbNailPath + "t" + fileName, ici, ep);
            fullImage.Save(thumbNailPath + "f" + fileName, ici, ep);

            thumbnailImage.Dispose();
            fullImage.Dispose();

        }

        /// <summary>
        /// Opens the file for exclusive read. Any IOException, including a missing file, is
        /// reported as in use. Other exception types are not caught.
        /// </summary>
        public bool IsFileUsedbyAnotherProcess(string filename)
        {
            FileStream stream = null;
            try
            {
                stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException ex)
            {
                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                // Leaves nothing held, so the caller can open the file right after a false result.
                stream = null;
            }
            return false;
        }

        // added for capacity usage
        // Saves the image by converting to Byte array
        private bool SaveImage(string path, ref Image img)
        {
            // The image is encoded into memory first, then written in a single call.
            // FileMode.Create overwrites any existing file at path.
            // The file is created only once the encoding has worked, so a failed one leaves none.
            MemoryStream memStream = new MemoryStream();
            img.Save(memStream, this.EAPImageCodecInfo, this.EAPEncoderParameters);
            FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);

            byte[] bytes = memStream.ToArray();
            
            stream.Write(bytes, 0, bytes.Length);
            memStream.Close();
            stream.Close();

            // Always true. A failure surfaces as an exception to the caller instead.
            return true;
        }

        #endregion

        #region IMediaImport Members

        /// <summary>
        /// Implementations add a path to listDuplicates both for real duplicates and for items that
        /// fail to register.
        /// </summary>
        public abstract bool ImportMedia(string filePath, ref ArrayList listDuplicates);
        protected abstract bool InitMediaImport(string filePath);
        #endregion
    }
}
