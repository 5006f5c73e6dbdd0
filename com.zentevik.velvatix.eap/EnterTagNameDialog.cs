/// <summary>
/// <b>File			: EnterTagNameDialog.cs<br></br></b>
/// 
/// <b>Description	: This form asks for a new tag name, or a tag to append to. </b>
/// 
/// </summary>

#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.zentevik.velvatix.eap.EAPCommon;

#endregion NameSpaces

namespace com.zentevik.velvatix.eap
{
    public partial class EnterTagNameDialog : Form
    {
        #region Variables

        //This is to bind the childform with parent form at runtime.
        public delegate int HandleTagDuplication(string tagName);
        public HandleTagDuplication tagDuplication = null;

        // Set after ShowDialog: a new name was entered, or a tag of the list was chosen.
        public bool isNewTagName = false;
        public string newTagName = "";
        public string toAppendTagName = "";

        private EAPLangManager _lm;
        #endregion Variables

        #region Constructor

        public EnterTagNameDialog(string suggestedTagName, Dictionary<int, string> tagList)
        {
            try
            {
                InitializeComponent();
                SetUILanguage();
                this.BackColor = EAPConstants.FormBackColor;

                txtTagName.Text = suggestedTagName;
                foreach (string tagName in tagList.Values)
                {
                    cboxTag.Items.Add(tagName);
                }
                if (cboxTag.Items.Count > 0)
                    cboxTag.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        #endregion Constructor

        #region New Methods

        private void SetUILanguage()
        {
            _lm = EAPLangManager.Instance;
            _lm.setCulture(EAPLangManager.CurrentLanguage);
            this.Text = _lm.getString("TITLE_NEW_TAG");
            this.lblMssg.Text = _lm.getString("DLGBOX_ENTER_TAG_NAME");
            this.lblAppend.Text = _lm.getString("DLGBOX_SELECT_TAG_NAME");
            this.btnCreate.Text = _lm.getString("BTN_CREATE_NEW_TAG");
            this.btnAppend.Text = _lm.getString("BTN_APPEND");
        }
        #endregion New Methods

        #region Controls Events

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // A name already in use is not taken; the dialog stays open.
            string tagName = txtTagName.Text.Trim();
            if (tagName.Length == 0 || tagDuplication(tagName) > 0)
            {
                MessageBox.Show(this, _lm.getString("MSSG_TAG_NAME_IN_USE"), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            isNewTagName = true;
            newTagName = tagName;
            this.Close();
        }

        private void btnAppend_Click(object sender, EventArgs e)
        {
            isNewTagName = false;
            toAppendTagName = cboxTag.Text;
            this.Close();
        }
        #endregion Controls Events
    }
}
