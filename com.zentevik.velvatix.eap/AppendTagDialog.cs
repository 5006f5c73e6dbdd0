/// <summary>
/// <b>File			: AppendTagDialog.cs<br></br></b>
/// 
/// <b>Description	: This form displays all the appendable tags. </b>
/// 
/// </summary>

#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.media;

#endregion NameSpaces

namespace com.zentevik.velvatix.eap
{
    #region Variables and Properties
    public partial class AppendTagDialog : Form
    {
        #region Variables

        // This is to bind the childform with parent form at runtime.
        public delegate bool HandleSuggestedTagName(string tagName, out string suggestedTagName);
        /// <summary>
        /// Caller-supplied delegates that link this dialog to its parent form at runtime.
        /// </summary>
        public HandleSuggestedTagName suggestedTagNameCallback = null;

        //This is to bind the childform with parent form at runtime.
        public delegate int HandleTagDuplication(string tagName);
        public HandleTagDuplication tagDuplication = null;

        //Holds all the items in the Append tag combokbox.
        private List<string> cBoxItems = new List<string>();

        //Dictionary to hold list of tags.
        private Dictionary<int, string> tagList = null;

        /// <summary>
        /// Holds the user's choice: btnYes fills in the name and its matching ID, and btnNo sets
        /// the ID to -1.
        /// </summary>
        private EAPTag _selectedTag = new EAPTag();
        public bool isNewTagName = false;
        private EAPLanguage _sCurrentLanguage;
        private EAPLangManager _lm;

        //Holds the previous suggested tag name.
        private string prevTagName = "";
        #endregion Variables

        #region Properties

        public EAPTag SelectedTag
        {
            get { return _selectedTag; }
        }
        #endregion Properties

        #endregion Variables and Properties

        #region Constructor

        /// <summary>
        /// The dictionary values are copied into cBoxItems here and only added to the combo box in
        /// Load. Any exception, such as a null list, is logged and the dialog still opens, leaving
        /// the combo box empty.
        /// </summary>
        public AppendTagDialog(Dictionary<int, string> list, string prevSuggestedTagName)
        {
            try
            {
                InitializeComponent();
                SetUILanguage();
                this.BackColor = EAPConstants.FormBackColor;

                tagList = list;
                Dictionary<int, string>.ValueCollection values = tagList.Values;
                foreach (string str in values)
                {
                    this.cBoxItems.Add(str);
                }

                prevTagName = prevSuggestedTagName;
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
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            _lm.setCulture(_sCurrentLanguage);
            this.Text = _lm.getString("TITLE_APPEND");
            this.lblMssg.Text = _lm.getString("DLGBOX_SELECT_TAG_NAME");
            this.btnYes.Text = _lm.getString("DLGBOX_BTN_YES");
            this.btnNo.Text = _lm.getString("BTN_CREATE_NEW");
        }
        #endregion New Methods

        #region Controls Events

        private void AppendTagDialog_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (String str in cBoxItems)
                {
                    cboxTag.Items.Add(str);
                }
                
                // Preselects the first tag. If the list is empty, Items[0] throws, and the catch
                // logs it and leaves the text blank.
                cboxTag.Text = cboxTag.Items[0].ToString();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                // The text is read as typed or selected, so it may be a name that is not in
                // tagList.
                _selectedTag.TagName = cboxTag.Text;

                String tagName;

                // Searches by value for the tag's ID. If two IDs share the name, the last one
                // found wins. If nothing matches, TagID keeps its earlier value.
                foreach (int id in tagList.Keys)
                {
                    tagList.TryGetValue(id, out tagName);
                    if (tagName == _selectedTag.TagName)
                    {
                        _selectedTag.TagID = id;
                    }
                }

                this.Close();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // -1 tells the caller that the user chose to create a new tag rather than append to an
            // existing one.
            _selectedTag.TagID = -1;
            this.Close();
        }
        #endregion Controls Events

        #region EAPTag Class functions.

        public void CheckTagDuplication(string tagName, ref int dupTagID)
        {
            try
            {
                // If no tagDuplication delegate was set, the call throws. The exception is logged
                // and dupTagID keeps the value it came in with.
                dupTagID = tagDuplication(tagName);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }
        #endregion EAPTag Class functions.
    }
}
