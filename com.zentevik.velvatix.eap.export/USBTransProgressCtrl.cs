using System;
using System.Collections;
using System.IO;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.export
{
    public class USBTransProgressCtrl : System.Windows.Forms.Control
	{
        public delegate void RefreshProgressDelegate(string pCurrentfileName,
                                                     int pTotalNoOfFiles,
                                                     int pCurrentFileNo,
                                                     long pTotalSizeOfFiles,
                                                     long pCurrentFileSize);
        public delegate string GetNewFilePathDelegate(string pCurrentfileName);

        #region Private Members

        private const string _mediaFileTypes = "*.jpg, *.jpeg, *.mpg, *.mpeg, *.JPG";
        private const string _path = "snpcontents\\";
        private const string _scheduleFileName = "runme.snp";

        private volatile bool _toStop= false;
        private string _destDrive;
        private string _scheduleFile;
        private ArrayList _orphanFilesToTransfer;
        private ArrayList _orphanFilesToDelete;
        private volatile ArrayList _filesTransferred;
        private bool _isDiskFull = false;
        private ArrayList _filesToTransfer;        
        private string _transferToDrive;
        private string _generatedScheduleFile;
        private bool _bTransferring = false;
        private bool _deferTransfer = false;
        private Thread _transferThread;

        public RefreshProgressDelegate refreshProgressDelegate;
        private GetNewFilePathDelegate getNewFilePathDelegate;
        private EventHandler onActionCompleteEvtHandler;

        private EAPLangManager _lm;
        private EAPLanguage _sCurrentLanguage;
        #endregion

        #region Multilingual constants

        string MSSG_INSUFFICIENT_DISKSPACE = "";
        string TITLE_INSUFFICIENT_DISKSPACE = "";

        #endregion

        #region Constructor

        public USBTransProgressCtrl()
		{
            try
            {
                this._sCurrentLanguage = EAPLangManager.CurrentLanguage;

                onActionCompleteEvtHandler = new EventHandler(this.OnActionComplete);
                getNewFilePathDelegate = new GetNewFilePathDelegate(this.GetNewFilePath); 
            }
            catch(Exception e)
            {
                Logger.Instance.Log(e);
            }
		}

        #endregion

        #region Properties

        private System.Collections.ArrayList FilesToTransfer
        {
            get { return _filesToTransfer; }
            set { _filesToTransfer = value; }
        }
        
        private string TransferToDrive
        {
            get { return _transferToDrive; }
            set { _transferToDrive = value; }
        }

        private string GeneratedScheduleFile
        {
            get { return _generatedScheduleFile; }
            set { _generatedScheduleFile = value; }
        }
 
        public bool IsTransferring
        {
            get { return _bTransferring; }
        }

        public bool TransferStopRequested
        {
            get { return _toStop; }
        }

        public bool IsDiskFull
        {
            get { return _isDiskFull; }
        }
        #endregion

        #region Functions

        /// <summary>
        /// This will Copy the Given Given list of files to Destination Drive via a 
        /// Thread and return immediately.
        /// 1:If already a transferring is in progress CancelTransfer() will be 
        /// called to Abort old Tranfer.
        /// 2:IsTransferring is set to true once the transfer thread is started.
        /// </summary>
        /// <param name="pTransferToDrive"></param>
        /// <param name="pToCopyMedia"></param>
        /// <param name="pGenScheduleFile"></param>
        public void BeginTransfer(string pTransferToDrive, ArrayList pToCopyMedia, string pGenScheduleFile)
        {
            Boolean isAlreadyTransferring = true;

            try
            {
                isAlreadyTransferring = IsTransferring;
                if(isAlreadyTransferring == true) 
                {
                    this.CancelTransfer();
                }
                else
                {
                    // The stop flag is cleared before starting, so a cancel request left over from
                    // an earlier transfer does not end this one immediately. A transfer still
                    // running keeps its cancel.
                    _toStop = false;
                    _isDiskFull = false;
                }
                this.TransferToDrive = pTransferToDrive;
                this.FilesToTransfer = pToCopyMedia;
                this.GeneratedScheduleFile = pGenScheduleFile;

                // The old transfer stops and reverts first; this one starts once it has completed.
                if(IsTransferring == true)
                {
                    _deferTransfer = true;
                    return;
                }

                // BeginInvoke, used for progress and completion, needs a window handle. Without
                // one, the request is stored and restarted from OnHandleCreated.
                if(this.IsHandleCreated==true) // calling Invoke/BeginInvoke requires existence of the control handle
                {
                    this._transferThread = new Thread(new ThreadStart(this.ThreadProcedure));
                    _bTransferring = true;
                    _transferThread.Start();
                } 
                else
                {
                    _deferTransfer = true; // Must wait until handle exists
                }
            }
            catch(Exception e)
            {
                Logger.Instance.Log(e);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                // A handle that is only being recreated keeps the transfer going. Real destruction
                // cancels it, since BeginInvoke would fail without a handle.
                if(!this.RecreatingHandle) // Dont kill transfer if we are just re-creating the handle
                {
                    this.CancelTransfer();
                }
                base.OnHandleDestroyed(e);
            }
            catch(Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);

                if(_deferTransfer) // Some thread wants to start transferring before control created
                {
                    _deferTransfer = false;
                    // This reuses the stored arguments from the deferred BeginTransfer call.
                    this.BeginTransfer(_transferToDrive, _filesToTransfer, _generatedScheduleFile);
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        public event EventHandler TransferCompleted;

        private void OnActionComplete(object sender, EventArgs e)
        {
            try
            {
                // A transfer requested while the last one was running starts now.
                if(_deferTransfer && this.IsHandleCreated)
                {
                    _deferTransfer = false;
                    this.BeginTransfer(_transferToDrive, _filesToTransfer, _generatedScheduleFile);
                    return;
                }
                // If anyone registered with interest in this event, call them and tell them download completed
                if(this.TransferCompleted != null)
                {
                    TransferCompleted(sender, e);
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Cancels Ongoing Transfer.
        /// </summary>
        public void CancelTransfer()
        {
            // Cancelling only raises a flag. The worker checks it between files and reverts
            // itself.
            if(!_bTransferring) return;
            _toStop = true;
        }

        private void ThreadProcedure()
        {
            try
            {
                // The arguments are read once, so a later BeginTransfer that changes the
                // properties does not affect this run.
                ArrayList tmpMediaorder = this.FilesToTransfer; // Copy to local vars for thread safety
                string tmpTransferToDrive = this.TransferToDrive;
                string tmpGeneratedScheduleFile = this.GeneratedScheduleFile;

                this.copyToDrive(tmpTransferToDrive, 
                    (string[])tmpMediaorder.ToArray(typeof(System.String)), 
                    tmpGeneratedScheduleFile);
            }
            finally // Runs before Abort takes effect !
            {
                this._bTransferring = false;
                // Completion is raised through BeginInvoke, so TransferCompleted handlers run on
                // the UI thread. Once the handle is gone there is nobody to tell.
                try
                {
                    BeginInvoke(this.onActionCompleteEvtHandler, new object[]{this, EventArgs.Empty});
                }
                catch(InvalidOperationException ex)
                {
                    Logger.Instance.Log(ex);
                }
            }
        }

        /// <summary>
        /// This will copy files to the desired drive provided 
        /// the list of files to be copied and the schedule file.
        /// </summary>
        /// <param name="destDrive">Root of the drive to back up to.</param>
        /// <param name="toCopyMedia">List of files to back up.</param>
        /// <param name="scheduleFile">Full path of the schedule file.</param>
        /// <returns>Copy successful or not.</returns>
        public bool copyToDrive(string destDrive, string[] toCopyMedia, string scheduleFile)
        {
            try
            {
                //Check if the destination drive exists
                if(!Directory.Exists(destDrive))
                {
                    return false;
                }

                _destDrive = destDrive;
                _scheduleFile = scheduleFile;

                // destDrive is joined directly to "snpcontents\" and "runme.snp", so it must end
                // with a backslash, for example "E:\", which gives "E:\snpcontents\".
                string[] existFilenames;

                //Check if "snpcontents\" exists
                if(Directory.Exists(_destDrive + _path))
                {
                    //List the media files existing in the snpcontents folder.
                    existFilenames = _listMediaFiles();
                    //Find out the media files to be copied, that do not exist in the specified drive
                    _filterOrphans(existFilenames, toCopyMedia);
                }
                else
                {
                    if(!_createFolder())
                    {
                        return false;
                    }
                    // A newly created folder holds nothing, so every selected file is copied and
                    // nothing is deleted.
                    _orphanFilesToTransfer = new ArrayList();
                    foreach(string toCopyFile in toCopyMedia)
                    {
                        _orphanFilesToTransfer.Add(toCopyFile);
                    }
                    _orphanFilesToDelete = new ArrayList();
                }


                if(!_beginMediaTransfer())
                {
                    return false;
                }

                // The schedule is written only after all media copied successfully, and it
                // overwrites any older schedule.
                if(!_copyScheduleFile())
                {
                    return false;
                }

                // Unneeded media are deleted last, so a failed or cancelled copy leaves the old
                // files in place.
                if(!_deleteMediaNotRequired())
                {
                    return false;
                }
                return true;
            }
            catch(Exception exp)
            {
                Logger.Instance.Log(exp);
                return false;
            }
        }

        private bool _createFolder()
        {
            string folderFullname = _destDrive + _path;
            try
            {
                //Create the snpcontents folder
                Directory.CreateDirectory(folderFullname);
            }
            catch(Exception exp)
            {
                Logger.Instance.Log(exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the filenames of images under standard image folder
        /// </summary>
        /// <returns>Array of file names (without path)</returns>
        private string[] _listMediaFiles()
        {
            ArrayList fileList = new ArrayList();
            string[] arFname = null, files;
            string fileName = null;

            // Each pattern is trimmed after splitting because the list has spaces after its
            // commas.
            string[] splittedTypes = _mediaFileTypes.Split(',');

            try
            {
                foreach(string mediaType in splittedTypes)
                {
                    files = Directory.GetFiles(_destDrive + _path, mediaType.Trim());
                    foreach(string fname in files)
                    {
                        // This keeps only the text after the last backslash or slash, so "C:\media\a.jpg"
                        // becomes "a.jpg". A path with neither is returned unchanged.
                        fileName = System.Text.RegularExpressions.Regex.Replace(fname, @"^.+[\\/](.+)$", "$1",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        fileList.Add(fileName);
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Instance.Log(e);
                fileList.Clear();
                // Cascade error message
                throw new Exception();
            }
            // The sorted order is not relied on for lookups; _filterOrphans scans the whole list.
            fileList.Sort();
            arFname = (string[])fileList.ToArray(typeof(System.String));
            return arFname;
        }

        /// <summary>
        /// Filters the existing files which need not be copied out.
        /// </summary>
        /// <param name="existFilenames">Existing files (Only file names without path).</param>
        /// <param name="toCopyFiles">Files to be copied (Full path).</param>
        private void _filterOrphans(string[] existFilenames, string[] toCopyFiles)
        {
            try
            {
                _orphanFilesToTransfer = new ArrayList();
                string fname;
                bool existenceChkResult;
                // Find out the orphaned which need not be copied out
                foreach(string toCopyFile in toCopyFiles)
                {
                    existenceChkResult = false;
                    fname = System.Text.RegularExpressions.Regex.Replace(toCopyFile, @"^.+[\\/](.+)$", "$1", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    fname = ChkFileNameForVDO(fname);
                    foreach(string existFile in existFilenames)
                    {
                        // The name is lowercased for videos as it was when copied, so "CLIP.MPG"
                        // matches an existing "clip.mpg".
                        if(fname.CompareTo(existFile)==0)
                        {
                            existenceChkResult = true;
                            break;
                        }
                    }
                    // Copy the file only if it doesnt already exist
                    if(!existenceChkResult)
                    {
                        this._orphanFilesToTransfer.Add(toCopyFile);
                    }
                }

                _orphanFilesToDelete = new ArrayList();
                // Find out the orphaned which need not be there in the selected drive
                foreach(string existFile in existFilenames)
                {
                    existenceChkResult = false;   
                    foreach(string toCopyFile in toCopyFiles)
                    {
                        fname = System.Text.RegularExpressions.Regex.Replace(toCopyFile, @"^.+[\\/](.+)$", "$1", 
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        // The deletion check lowercases video names to match how they are stored
                        // on the drive. Without this, an uppercase source name would cause the
                        // stored lowercase copy to be deleted.
                        fname = ChkFileNameForVDO(fname);
                        // A video stored in upper case by an earlier transfer is the same file on
                        // the player's drive, so it is kept.
                        if(fname.CompareTo(ChkFileNameForVDO(existFile))==0)
                        {
                            existenceChkResult = true;
                            break;
                        }
                    }
                    if(!existenceChkResult)
                    {
                        // Any media file on the drive that is not in the current selection is
                        // removed after the copy, so the folder ends up mirroring the selection.
                        this._orphanFilesToDelete.Add(existFile);
                    }
                }
            }catch(Exception e)
            {
                // If filtering fails, the lists may be left null or partly filled, and the later
                // steps then fail and return false.
                Logger.Instance.Log(e);
            }
        }

        private bool _beginMediaTransfer()
        {
            _lm = EAPLangManager.Instance;
            _lm.setCulture(this._sCurrentLanguage);

            MSSG_INSUFFICIENT_DISKSPACE = _lm.getString("MSSG_INSUFFICIENT_DISKSPACE");
            TITLE_INSUFFICIENT_DISKSPACE = _lm.getString("TITLE_INSUFFICIENT_DISKSPACE");

            FileInfo fileInfo;
            DriveInfo driveInfo;

            long totalSize;
            string shortFilename;
            string actualFile = "";

            _filesTransferred = new ArrayList();
            ArrayList fileSizes = new ArrayList();
            Hashtable replacements = new Hashtable();

            try
            {
                fileInfo = new FileInfo(_scheduleFile);
                // Free space is read from the drive the destination lies on: its root on Windows,
                // the mounted file system on Mono.
                driveInfo = new DriveInfo(_destDrive);

                totalSize = fileInfo.Length;

                foreach(string filePath in _orphanFilesToTransfer)
                {
                    actualFile = filePath;
                    shortFilename = System.Text.RegularExpressions.Regex.Replace(filePath, @"^.+[\\/](.+)$", "$1", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    // Before the size check, missing videos are resolved first so their
                    // replacement sizes count toward totalSize.
                    if(!File.Exists(filePath))
                    {
                        if(shortFilename.ToUpper().EndsWith(".MPG") || 
                            shortFilename.ToUpper().EndsWith(".MPEG") ||
                            shortFilename.ToUpper().EndsWith(".MPEG2") ||
                            shortFilename.ToUpper().EndsWith(".MPG2"))
                        {
                            string newFilePath = "";
                            // The worker thread blocks here until the UI thread has shown the file
                            // dialog and returned a path. That is why BeginInvoke is paired with
                            // WaitOne and EndInvoke instead of opening the dialog from this
                            // thread.
                            IAsyncResult result = BeginInvoke(getNewFilePathDelegate, new object[]{filePath});
                            result.AsyncWaitHandle.WaitOne();
                            newFilePath = (string)EndInvoke(result);
                            // GetNewFilePath returns "-1" when the user confirms cancelling. Any
                            // other value is the path of the replacement file to copy.
                            if(newFilePath == "-1") // Cancel button pressed
                            {
                                this.CancelTransfer();
                                return false;
                            }
                            else
                            {
                                actualFile = newFilePath;
                                // The copy below takes the replacement without asking again.
                                replacements[filePath] = newFilePath;
                            }
                        }
                    }

                    // A missing image is skipped by the copy below, so it adds nothing here.
                    fileInfo = new FileInfo(actualFile);
                    if(fileInfo.Exists)
                    {
                        totalSize += fileInfo.Length;
                        fileSizes.Add(fileInfo.Length);
                    }
                }

                // totalSize counts the schedule file plus every file still to be copied, including
                // files skipped later because they already exist. For example, a 2 KB schedule
                // plus 300 MB and 500 MB videos needs at least 800 MB + 2 KB free.
                if(driveInfo.AvailableFreeSpace<totalSize)
                {
                    // Setting the stop flag here makes the copy loop never start, and IsDiskFull
                    // lets the caller tell this failure apart from a user cancel.
                    this._toStop = true;
                    this._isDiskFull = true;
                    System.Windows.Forms.MessageBox.Show(MSSG_INSUFFICIENT_DISKSPACE, TITLE_INSUFFICIENT_DISKSPACE, 
                                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    return false;
                }

                int i;

                BeginInvoke(refreshProgressDelegate, new object[]{"", 
                                                                     _orphanFilesToTransfer.Count, 
                                                                     0, 
                                                                     totalSize, 
                                                                     (long)0});

                // The stop flag is checked before each file, so a CancelTransfer call takes effect
                // only between copies. A file that is already being copied finishes first.
                for(i=0;i<_orphanFilesToTransfer.Count && !_toStop;i++)
                {
                    actualFile = (string)_orphanFilesToTransfer[i];
                    if(replacements.Contains(actualFile))
                        actualFile = (string)replacements[actualFile];
                    shortFilename = System.Text.RegularExpressions.Regex.Replace(actualFile, @"^.+[\\/](.+)$", "$1", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    // The file may have been already copied via some other process 
                    // (during this begin transfer session itself)
                    if(!File.Exists(_destDrive + _path + shortFilename)) 
                    {
                        // A size of -1 is passed while a file is starting, whereas the initial
                        // report passes 0.
                        BeginInvoke(refreshProgressDelegate, new object[]{shortFilename, 
                                                                          _orphanFilesToTransfer.Count, 
                                                                          i, 
                                                                          totalSize, 
                                                                          -1});

                        // Possibility that the file has been deleted, if so ask the user to select another file
                        if(!File.Exists(actualFile))
                        {
                            if(shortFilename.ToUpper().EndsWith(".MPG") || 
                                shortFilename.ToUpper().EndsWith(".MPEG") ||
                                shortFilename.ToUpper().EndsWith(".MPEG2") ||
                                shortFilename.ToUpper().EndsWith(".MPG2"))
                            {
                                string newFilePath = "";
                                IAsyncResult result = BeginInvoke(getNewFilePathDelegate, new object[]{actualFile});
                                result.AsyncWaitHandle.WaitOne();
                                newFilePath = (string)EndInvoke(result);
                                if(newFilePath == "-1") // Cancel button pressed
                                {
                                    this.CancelTransfer();
                                    // Files copied in this session are removed, so a cancelled
                                    // transfer leaves behind only the files that were on the drive
                                    // before it started.
                                    this._revertFileTransfer();                                
                                    return false;
                                }
                                else
                                    actualFile = newFilePath;
                            }
                        }

                        // A file that is still missing, such as an image (images are never
                        // re-prompted), is skipped without error. The transfer continues and
                        // reports success.
                        if(File.Exists(actualFile)) // We havent been diverted to the above IF...
                        {
                            // Video names are lowercased on the drive. This matches the lowercased
                            // names used in _filterOrphans when it decides what to delete.
                            shortFilename = ChkFileNameForVDO(shortFilename);

                            File.Copy(actualFile, _destDrive + _path + shortFilename);
                            // Only files written by this session are recorded, so a revert never
                            // deletes files that were already there.
                            _filesTransferred.Add(_destDrive + _path + shortFilename);
                        }
                    }
                    // After a stop, everything copied so far is undone rather than leaving a
                    // partial set.
                    if(_toStop)
                    {
                        _revertFileTransfer();
                        break;
                    }

                }
            }
            catch(Exception exp)
            {
                Logger.Instance.Log(exp);
                return false;
            }
            return true;
        }

        // 3.2.0 release - to force transfer VDOs to SNP as lowercase filenames (when user has uppercase fielnames)
        private string ChkFileNameForVDO(string fileName)
        {
            // Only the extension is examined, and the match ignores case. Other file types keep
            // their original case.
            FileInfo fileInfo = new FileInfo(fileName);

            switch(fileInfo.Extension.ToLower())
            {
                case ".mpg":
                case ".mpeg":
                case ".mpg2":
                case ".mpeg2":
                    return fileName.ToLower();

                default:
                    return fileName;
            }
        }

        private string GetNewFilePath(string oldFilePath)
        {
            string fileSelected = "";
            string finalName = "";            
            try
            {
                // Regex needs @ (for literal interpretation of \) !
                string shortFilename = System.Text.RegularExpressions.Regex.Replace(oldFilePath, @"^.+[\\/](.+)$", "$1", 
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                OpenFileDialog openFileDialog = new OpenFileDialog();

                openFileDialog.Multiselect = false;
                // The old file's folder is the starting folder, and the dialog is prefilled with
                // the expected file name.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(oldFilePath);
                openFileDialog.AddExtension = true;
                openFileDialog.Filter = "Media files | *.mpg;*.mpeg;*.mpeg2;*.mpg2";

                // Give the user an option to select the required file
                while(shortFilename!=fileSelected || !File.Exists(finalName))
                {
                    openFileDialog.FileName = shortFilename;

                    DialogResult eRes = openFileDialog.ShowDialog(this);

                    if(eRes == DialogResult.Cancel)
                    {
                        // Cancel transfer or try again ?
                        if(MessageBox.Show(_lm.getString("MSSGBOX_CANCEL_TRANSFER"), "", MessageBoxButtons.YesNo)!= DialogResult.Yes)
                        {
                            // Answering No to the cancel question reopens the dialog instead of
                            // aborting.
                            continue;
                        }
                        // Allow cancel
                        this.CancelTransfer();
                        openFileDialog.Dispose();
                        return "-1";
                    }

                    finalName = openFileDialog.FileNames[0];
                    fileSelected = System.Text.RegularExpressions.Regex.Replace(finalName, @"^.+[\\/](.+)$", "$1", 
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                openFileDialog.Dispose();
            }
            catch(Exception e)
            {
                Logger.Instance.Log(e);
            }
            return finalName;
        }

        private void _revertFileTransfer()
        {
            //Delete the existing files if the cancel button is pressed
            // We reach here synchronously, prior to and hence without respect to a CancelTransfer() call!
            try{
                foreach(string transferredFile in _filesTransferred)
                {
                    File.Delete(transferredFile);
                }
            }
            catch(Exception e)
            {
                Logger.Instance.Log(e);
            }

            // This handles the case where the worker was still running when the revert happened.
            if(_transferThread.IsAlive)
            {
                try
                {
                    _transferThread.Abort();
                }
                catch(Exception e)
                {
                    Logger.Instance.Log(e);
                }

                _transferThread.Join();
            }
            _transferThread = null;
            this._bTransferring = false;
        }

        private bool _copyScheduleFile()
        {
            string scheduleFileFullname = _destDrive + _scheduleFileName;
            try
            {
                // The schedule file always goes to the drive root, not the media folder, and
                // replaces any existing copy.
                File.Copy(_scheduleFile, scheduleFileFullname, true);
            }
            catch(Exception exp)
            {
                Logger.Instance.Log(exp);
                return false;
            }
            return true;
        }

        private bool _deleteMediaNotRequired()
        {
            try
            {
                foreach(string fileName in _orphanFilesToDelete)
                {
                    File.Delete(_destDrive + _path + fileName);
                }
            }
            catch(Exception exp)
            {
                Logger.Instance.Log(exp);
                return false;
            }
            return true;
        }

        #endregion
    }
}
