using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.filehash;
using com.zentevik.velvatix.eap.imageprocessing;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.import
{
    /// <summary>
    /// Description of Import.
    /// </summary>
    public class Import
    {
        #region Member Variables和常量

        //related to the language
        private EAPLangManager _lm;

        private EAPLanguage _sCurrentLanguage;

        /// <summary>
        /// Stays empty until SetLanguage runs, so the error box may show no text.
        /// </summary>
        private String FAIL_IMPORT = "";

        public delegate bool HandleGetTagFromDB(string tagName, EAPTagType tagType, ref int tagID, ref string finalTagName);

        public HandleGetTagFromDB getTagFromDB;

        public delegate bool HandleAddMediaToDB(int tagId, EAPMediaType mediaType, string fileName, string filePath);

        public HandleAddMediaToDB addMediaToDB;

        public delegate int HandleFindDuplicateMedia(string source, string title, int tagId);

        public HandleFindDuplicateMedia findDuplicateMedia;

        /// <summary>
        /// Not checked in SelectImportMethod, so it may be left null.
        /// </summary>
        public delegate bool HandleCheckCompatibility(string filePath);
        public HandleCheckCompatibility checkCompatibility;

        public delegate void ImportProgressEventHandler(object sender, ImportProgressEventArgs e);
        #endregion

        private ImportProgressEventHandler importProgressEventHandler;

        /// <summary>
        /// This event is used to capture the importing progress. 
        /// It will be fired every time whenver a jpg file or ppt file is imported.
        /// </summary>
        public event ImportProgressEventHandler importProgressEvtHandler
        {
            add
            {
                importProgressEventHandler += value;
            }
            remove
            {
                importProgressEventHandler -= value;
            }
        }

        // Method to Read the String from the resource and set the culture binding based on the language
        private void SetLanguage()
        {
            _lm = EAPLangManager.Instance;
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            _lm.setCulture(_sCurrentLanguage);
            FAIL_IMPORT = _lm.getString("FAIL_IMPORT");
        }

        #region Public Functions
        /// <summary>
        /// This methond is to Select the appropriate Media physical file and call the concrete class to proceed
        /// </summary>
        /// <param name="filePaths">Absolute physical path with file name</param>
        /// <returns>List of duplicate files</returns>
        public ArrayList SelectImportMethod(string[] filePaths)
        {
            ArrayList alDupFileList = new ArrayList();
            ArrayList alInCompatibleFileList = new ArrayList();
            //if import method not found then return false
            if (getTagFromDB == null || addMediaToDB == null || findDuplicateMedia == null)
            {
                MessageBox.Show(FAIL_IMPORT, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return alDupFileList;
            }

            // image
            AbstractImportClass importJpeg = new JpegImport();
            // .Invoke turns the outer delegate into a method group, because the nested delegate
            // types of the two classes differ and cannot be assigned directly.
            importJpeg.getTagFromDB = getTagFromDB.Invoke;
            importJpeg.addMediaToDB = addMediaToDB.Invoke;
            importJpeg.findDuplicateMedia = findDuplicateMedia.Invoke;

            // ppt
            AbstractImportClass importPpt = new PptImport();
            importPpt.getTagFromDB = getTagFromDB.Invoke;
            importPpt.addMediaToDB = addMediaToDB.Invoke;
            importPpt.findDuplicateMedia = findDuplicateMedia.Invoke;
            // Progress from the presentation importer is passed on through the same
            // importProgressEvtHandler event.
            importPpt.importProgPPTEventHandler = OnImportProgressPPT;

            // tagId and isTagAdded are shared by all videos in one call, so a tag is looked up at
            // most once per call.
            int tagId = 0;
            bool isTagAdded = false;
            int duplicateMediaId = -1;
            int iFileCount = 0;
            string tagName = "";
            string finalTagName = "";
            FileInfo objFInfo = null;
            DirectoryInfo objDirInfo = null;
            // The folder whose tag tagId holds; a video from another folder looks up its own.
            string tagFolder = "";
            // Only paths that exist are imported, so only they are counted in the total.
            int iTotalFiles = 0;
            foreach (string objFilePath in filePaths)
            {
                if (objFilePath != "" && File.Exists(objFilePath))
                    iTotalFiles++;
            }
            #region For each file

            foreach (string objFilePath in filePaths)
            {
                // Skipped paths are counted neither here nor in the total, so progress ends at the
                // total.
                if (objFilePath == "")
                    continue;
                if (!File.Exists(objFilePath))
                    continue;
                
                iFileCount++;
                OnImportProgress(new ImportProgressEventArgs(objFilePath, iFileCount, iTotalFiles));

                objFInfo = new FileInfo(objFilePath);
                objDirInfo = objFInfo.Directory;

                // The extension is lower-cased, so ".MPG" matches as well.
                switch (objFInfo.Extension.ToLower())
                {
                    #region mpeg
                    case ".mpg":
                    case ".mpeg":
                    case ".mpg2":
                    case ".mpeg2":
                        // The tag name comes from the parent folder name, with drive colons
                        // replaced as in AbstractImportClass.TagName.
                        tagName = objDirInfo.Name;
                        tagName = tagName.Replace(":\\", " Drive");
                        tagName = tagName.Replace(":", " Drive");
                        // Before any tag has been resolved, tagId is 0.
                        duplicateMediaId = this.findDuplicateMedia(objFilePath, objFInfo.Name, tagId);
                        if (duplicateMediaId > 0)
                        {
                            alDupFileList.Add(objFilePath);
                            Application.DoEvents();
                            continue;
                        }
                        // Only video files leave the switch. Every other case continues, so only
                        // videos reach the tag and registration steps below.
                        break;
                    #endregion

                    #region jpg
                    case ".jpeg":
                    case ".jpg":

                        importJpeg.ImportMedia(objFilePath, ref alDupFileList);

                        // Getting the updated properties rather than using it local vairables 
                        // As the local copy will be updated only inside the function,
                        // Outside the function it still remains unchanged 
                        isTagAdded = importJpeg.IsTagAdded;
                        // The JPEG importer's tag state is copied here, so a video that follows
                        // images from the same folder reuses that tag instead of looking it up
                        // again.
                        tagId = importJpeg.TagID;
                        tagFolder = objDirInfo.FullName;

                        Application.DoEvents();
                        continue;
                    #endregion

                    #region ppt
                    case ".ppt":
                    case ".pps":
                        importPpt.ImportMedia(objFilePath, ref alDupFileList);
                        Application.DoEvents();
                        continue;
                    #endregion

                    default:
                        Application.DoEvents();
                        continue;
                }
                // Once set, a tag is kept for later videos from the same folder; a video from
                // another folder gets the tag of its own.
                if (!isTagAdded || tagFolder != objDirInfo.FullName)
                {
                    isTagAdded = getTagFromDB.Invoke(tagName, EAPTagType.FOLDER, ref tagId, ref finalTagName);
                    tagFolder = objDirInfo.FullName;
                }
                // A failed registration, or a tag that could not be had, is reported in the
                // duplicate list.
                if (!isTagAdded || !addMediaToDB.Invoke(tagId, EAPMediaType.VIDEO, objFInfo.Name, objFilePath))
                {
                    alDupFileList.Add(objFilePath);
                }
                Application.DoEvents();
            }

            #endregion

            // Final event carrying the result lists. The incompatible list is always empty here.
            OnImportProgress(new ImportProgressEventArgs(alDupFileList, alInCompatibleFileList));

            return alDupFileList;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Subscriber exceptions are logged and swallowed so that import continues.
        /// </summary>
        protected virtual void OnImportProgress(ImportProgressEventArgs e)
        {
            try
            {
                if (importProgressEventHandler != null)
                    importProgressEventHandler(this, e);
            }
            catch (Exception ex)
            {
                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// will be using this in the import ppt
        /// </summary>
        protected void OnImportProgressPPT(string sFileName, int icurFileNo, int itotalFile, string filetype)
        {
            try
            {
                OnImportProgress(new ImportProgressEventArgs(sFileName, icurFileNo, itotalFile, filetype));
            }
            catch (Exception ex)
            {
                com.zentevik.velvatix.eap.EAPCommon.Logger.Instance.Log(ex);
            }
        }

        #endregion
        
        /// <summary>
        /// Saves an already resized file under the given hash and deletes that file. The relative
        /// path is returned even when SaveMedia returns false.
        /// </summary>
        public string ProcessRotatedImage(string fileHashName, string resizedFilePath)
        {
            JpegImport importJpeg = new JpegImport();
            importJpeg.getTagFromDB = getTagFromDB.Invoke;
            importJpeg.addMediaToDB = addMediaToDB.Invoke;
            importJpeg.findDuplicateMedia = findDuplicateMedia.Invoke;
            importJpeg.FileHashName = fileHashName; 
            importJpeg.ResizedFilePath = resizedFilePath;
            importJpeg.SaveMedia();
            return importJpeg.FileNameToSave;
        }
    }

    /// <summary>
    /// The file constructors leave both lists null. The list constructor leaves the file fields
    /// empty and the counters 0.
    /// </summary>
    public class ImportProgressEventArgs : EventArgs
    {
        private readonly string fileName = "";
        private readonly string fileType = "";
        private readonly int totalFile;
        private readonly ArrayList dupFileList;
        private readonly ArrayList inCompatibleFileList;
        private readonly int curFileNo;

        #region Properties
        public string FileType
        {
            get
            {
                return fileType;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public int TotalFile
        {
            get
            {
                return totalFile;
            }
        }

        public int CurFileNo
        {
            get
            {
                return curFileNo;
            }
        }

        public ArrayList DupFileList
        {
            get
            {
                return dupFileList;
            }
        }

        public ArrayList InCompatibleFileList
        {
            get
            {
                return inCompatibleFileList;
            }
        }
        #endregion

        public ImportProgressEventArgs(string sFileName, int icurFileNo, int itotalFile)
        {
            this.fileName = sFileName;
            this.curFileNo = icurFileNo;
            this.totalFile = itotalFile;
        }

        public ImportProgressEventArgs(string sFileName, int icurFileNo, int itotalFile, string filetype)
        {
            this.fileName = sFileName;
            this.curFileNo = icurFileNo;
            this.totalFile = itotalFile;
            this.fileType = filetype;
        }

        public ImportProgressEventArgs(ArrayList alDupFileList, ArrayList pInCompatibleFileList)
        {

            dupFileList = alDupFileList;
            inCompatibleFileList = pInCompatibleFileList;

        }
    }
}
