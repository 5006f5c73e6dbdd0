/*
 * Shows the progress of copying a schedule's files to a drive and lets the user stop the copy.
 * BeginTransferToUSB passes the three fetch delegates to an XMLGenerator, which returns the file
 * list and playlist name. Those go to the embedded USBTransProgressCtrl, which does the copy,
 * reports each file through refreshProgress and raises TransferCompleted at the end. The Cancel
 * button and a user close both ask for confirmation and call CancelTransfer. Completion hides the
 * form and reports success or cancellation using the control's flags.
 */
#region using directives

using com.zentevik.velvatix.eap.EAPCommon;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace com.zentevik.velvatix.eap.export
{
    public class USBTransProgressForm : Form
    {
        /// <summary>
        /// The localized message fields below start empty and stay empty until SetUILanguage fills
        /// them from the language manager.
        /// </summary>
        private EAPLanguage _sCurrentLanguage;
        private EAPLangManager _lm = null;

        private string FAIL_TRANSFER = "";
        private string CFM_CANCEL_TRANSFER = "";
        private string TRANSFERRING = "";
        private string CANCELLING = "";
        private string TRANSFER_CANCEL = "";
        private string TRANSFER_COMPLETED = "";

        /// <summary>
        /// Owner window for the result and failure message boxes; the cancel confirmations do not
        /// use it.
        /// </summary>
        public IWin32Window msgOwner = null;

        /// <summary>
        /// These are copied onto the XMLGenerator, but only delegateFetchSlotsBySchedule is checked
        /// for null before use.
        /// </summary>
        public XMLGenerator.DelegateFetchSlotsBySchedule delegateFetchSlotsBySchedule = null;
        public XMLGenerator.DelegateFetchMediaByMediaID delegateFetchMediaByMediaID = null;
        public XMLGenerator.DelegateFetchSlotMedia delegateFetchSlotMedia = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.ProgressBar progBarTransfer;
        private System.Windows.Forms.Button btnCancel;
        private USBTransProgressCtrl USBTransCtrl;
        private System.Windows.Forms.Panel pnlIncompatibleFiles;
        private System.Windows.Forms.Label lblIncompatibleFiles;
        private System.Windows.Forms.ListBox listIncompatibleFiles;

        public USBTransProgressForm()
        {
            // Exceptions during setup are logged and swallowed, so a failure here can leave the
            // form without translated text or without the progress callback.
            try
            {
                InitializeComponent();

                //Set all GUI text based on language settings
                SetUILanguage();

                // Without this hookup the control's progress reports would not reach the label and
                // bar.
                USBTransCtrl.refreshProgressDelegate = new USBTransProgressCtrl.RefreshProgressDelegate(refreshProgress);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Set Culture Info for this Form
        /// </summary>
        public void SetUILanguage()
        {
            _lm = EAPLangManager.Instance;
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            _lm.setCulture(_sCurrentLanguage);
            FAIL_TRANSFER = _lm.getString("FAIL_TRANSFER");
            CFM_CANCEL_TRANSFER = _lm.getString("CFM_CANCEL_TRANSFER");
            TRANSFERRING = _lm.getString("TRANSFERRING");
            CANCELLING = _lm.getString("CANCELLING");
            TRANSFER_CANCEL = _lm.getString("TRANSFER_CANCEL");
            TRANSFER_COMPLETED = _lm.getString("TRANSFER_COMPLETED");

            //Set Form's Text    
            this.Text = _lm.getString("TITLE_TRANSFER_PROGRESS");

            //Set Cancel btn text
            btnCancel.Text = _lm.getString("DLGBOX_BTN_CANCEL");
        }

        /// <summary>
        /// Returns true as soon as the control has been started, not when copying ends; the end
        /// arrives through TransferCompleted. It returns false if generation yields no list or
        /// anything throws.
        /// </summary>
        public bool BeginTransferToUSB(string sScheduleName, string driveLetter)
        {
            string sPlaylistFileName = "";
            // This check sits outside the try, so the exception reaches the caller instead of
            // being logged.
            if (delegateFetchSlotsBySchedule == null)
            {
                throw new Exception("DEV ERR: USBTransProgressForm.BeginTransferToUSB :\n" +
                                    "All necessary Delegates are not Set!!");
            }
					  
            try
            {
                XMLGenerator generator = new XMLGenerator();
                generator.delegateFetchSlotsBySchedule = delegateFetchSlotsBySchedule;
                generator.delegateFetchMediaByMediaID = delegateFetchMediaByMediaID;
                generator.delegateFetchSlotMedia = delegateFetchSlotMedia;
                // Generate fills sPlaylistFileName through the out parameter; a null return is
                // treated as a failed generation.
                System.Collections.ArrayList aFileNames = generator.Generate(sScheduleName, out sPlaylistFileName);

                lblFileName.Text = "";
                // The bar is reset to 0..100 here, and the first progress report then replaces
                // Maximum with the file count.
                progBarTransfer.Minimum = 0;
                progBarTransfer.Maximum = 100;
                progBarTransfer.Value = 0;

                if (aFileNames == null)
                {
                    MessageBox.Show(msgOwner,
                                    FAIL_TRANSFER);
                    return false;
                }
                
                lblFileName.Text = TRANSFERRING;

                USBTransCtrl.BeginTransfer(driveLetter,
                                            aFileNames,
                                            sPlaylistFileName);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Updates Progress of File Transfer
        /// </summary>
        private void refreshProgress(string pCurrentfileName, int pTotalNoOfFiles, int pCurrentFileNo,
                                    Int64 pTotalSizeOfFiles, Int64 pCurrentFileSize)
        {
            // The bar counts files, not bytes, and the two size arguments are ignored. For file 3
            // of 10, Maximum becomes 10 and Value 3, so the bar shows 30%. Maximum is set before
            // Value so that a file number above the old maximum is not rejected by the
            // ProgressBar.
            lblFileName.Text = pCurrentfileName;
            progBarTransfer.Maximum = pTotalNoOfFiles;
            progBarTransfer.Value = pCurrentFileNo;
            progBarTransfer.Minimum = 0;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(CFM_CANCEL_TRANSFER, "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
				// Cancelling does not finish at once; the label keeps this text until the control
				// raises TransferCompleted.
				lblFileName.Text = CANCELLING;
                USBTransCtrl.CancelTransfer();    
            }        
            }
            catch (Exception ex)
            {
				Logger.Instance.Log(ex);
            }
        }

        private void USBTransCtrl_TransferCompleted(object sender, EventArgs e)
        {
            try
            {
            // The form is hidden rather than closed, because the closing handler refuses user
            // closes.
            this.Hide();
            if (USBTransCtrl.TransferStopRequested)
            {
                // A stop caused by a full disk shows no cancellation message here.
                if (!USBTransCtrl.IsDiskFull)
                {
                    MessageBox.Show(msgOwner,
                                    TRANSFER_CANCEL, "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    
                }
            }
            else
            {
                MessageBox.Show(msgOwner,
                                TRANSFER_COMPLETED, "",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            }
            catch (Exception ex)
            {
				Logger.Instance.Log(ex);
            }
        }

        private void USBTransProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Every user close is refused with e.Cancel whatever the answer; a Yes only starts
                // cancellation. Closes for other reasons pass through untouched.
                if (e.CloseReason == CloseReason.UserClosing)
            {
                if (MessageBox.Show(CFM_CANCEL_TRANSFER, "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
					lblFileName.Text = CANCELLING;
                    USBTransCtrl.CancelTransfer();
                }
                e.Cancel = true;
            }   
            }
            catch (Exception ex)
            {
				Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress control is only 23 by 19 pixels. The incompatible-files panel starts at
        /// y=172, below the 151-pixel client height, so it is off-screen unless the form is
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBTransProgressForm));
            this.lblFileName = new System.Windows.Forms.Label();
            this.progBarTransfer = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlIncompatibleFiles = new System.Windows.Forms.Panel();
            this.lblIncompatibleFiles = new System.Windows.Forms.Label();
            this.listIncompatibleFiles = new System.Windows.Forms.ListBox();
            this.USBTransCtrl = new USBTransProgressCtrl();
            this.pnlIncompatibleFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.Location = new System.Drawing.Point(14, 36);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(397, 29);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "file";
            // 
            // progBarTransfer
            // 
            this.progBarTransfer.Location = new System.Drawing.Point(17, 80);
            this.progBarTransfer.Name = "progBarTransfer";
            this.progBarTransfer.Size = new System.Drawing.Size(393, 16);
            this.progBarTransfer.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progBarTransfer.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(324, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlIncompatibleFiles
            // 
            this.pnlIncompatibleFiles.Controls.Add(this.lblIncompatibleFiles);
            this.pnlIncompatibleFiles.Controls.Add(this.listIncompatibleFiles);
            this.pnlIncompatibleFiles.Location = new System.Drawing.Point(-2, 172);
            this.pnlIncompatibleFiles.Name = "pnlIncompatibleFiles";
            this.pnlIncompatibleFiles.Size = new System.Drawing.Size(436, 100);
            this.pnlIncompatibleFiles.TabIndex = 4;
            // 
            // lblIncompatibleFiles
            // 
            this.lblIncompatibleFiles.AutoSize = true;
            this.lblIncompatibleFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncompatibleFiles.ForeColor = System.Drawing.Color.Blue;
            this.lblIncompatibleFiles.Location = new System.Drawing.Point(3, 4);
            this.lblIncompatibleFiles.Name = "lblIncompatibleFiles";
            this.lblIncompatibleFiles.Size = new System.Drawing.Size(113, 13);
            this.lblIncompatibleFiles.TabIndex = 1;
            this.lblIncompatibleFiles.Text = "Incompatible Files:";
            // 
            // listIncompatibleFiles
            // 
            this.listIncompatibleFiles.FormattingEnabled = true;
            this.listIncompatibleFiles.HorizontalScrollbar = true;
            this.listIncompatibleFiles.Location = new System.Drawing.Point(3, 20);
            this.listIncompatibleFiles.Name = "listIncompatibleFiles";
            this.listIncompatibleFiles.Size = new System.Drawing.Size(433, 82);
            this.listIncompatibleFiles.TabIndex = 0;
            // 
            // USBTransCtrl
            // 
            this.USBTransCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.USBTransCtrl.Location = new System.Drawing.Point(-2, 4);
            this.USBTransCtrl.Name = "USBTransCtrl";
            this.USBTransCtrl.Size = new System.Drawing.Size(23, 19);
            this.USBTransCtrl.TabIndex = 3;
            this.USBTransCtrl.TransferCompleted += new System.EventHandler(this.USBTransCtrl_TransferCompleted);
            // 
            // USBTransProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(433, 151);
            this.ControlBox = false;
            this.Controls.Add(this.pnlIncompatibleFiles);
            this.Controls.Add(this.USBTransCtrl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progBarTransfer);
            this.Controls.Add(this.lblFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBTransProgressForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USBTransProgressForm_FormClosing);
            this.pnlIncompatibleFiles.ResumeLayout(false);
            this.pnlIncompatibleFiles.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
