/*
 * Runs a fixed-size dialog in which the user lists, adds, edits and deletes the time slots of one
 * named schedule; every storage step goes through the public delegate fields, which the owner must
 * assign before the form loads. On Load the localized texts are read, then refreshDialog fetches
 * the slot table, fills the list ordered by 24-hour range text, and loads the six time fields with
 * the slot containing SelectedTime or a free gap near it. EditMode holds the ID of the slot being
 * edited, with 0 meaning a new slot, and decides whether Add calls the add or the edit callback.
 * Each time-field change reruns a validation that calls those callbacks with a final argument of
 * 0, while Add passes 1. After an add, edit, delete or cancel the dialog returns to add mode and
 * fills the fields with the first free whole-hour window.
 */
namespace com.zentevik.velvatix.eap.clockctrl
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using com.zentevik.velvatix.eap.EAPCommon;
    using com.zentevik.velvatix.eap.eapstructs;
    using System.Collections.Generic;

    using ScheduleDBAction = System.Collections.Hashtable;

    public partial class ClockCtrlMth2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Time format to use, '12hour' or '24hour'
        /// </summary>
        private string _timeFormat = "";
        /// <summary>
        /// Start time as "HHmm" text, for example "0930". verifySlotExists reads the first two
        /// characters as the hour and the next two as the minute, so it must hold at least four
        /// digits before the form loads.
        /// </summary>
        private string _selectedTime = "";
        private string _scheduleName = "";

        string sqlStatement = string.Empty;

        /// <summary>
        /// Localized texts, empty until SetUILanguage runs during Load; the EditMode setter and the
        /// message boxes read them.
        /// </summary>
        string SAVE = "";
        string ADD = "";
        string ADD_SLOT = "";
        string EDIT_SLOT = "";
        string LIST_SLOTS = "";
        string SUCCESS_ADD_SLOT = "";
        string SUCCESS_UPDATE_SLOT = "";
        string OVERLAP_SLOT = "";
        string START_END_SAME = "";
        string FAIL_ADD_SLOT = "";
        string FAIL_UPDATE_SLOT = "";
        string FAIL_DELETE_SLOT = "";
        string CFM_DELETE_SLOT = "";

        /// <summary>
        /// strExample is the normal hint text of the info bar and strWarning the text shown there
        /// when validation fails; both get four leading spaces as padding inside the bar.
        /// </summary>
        string strExample = "", strWarning = "";
        /// <summary>
        /// The edit and add delegates return an int that btnAdd_Click reads as: above 0 success;
        /// for add, 0 overlap and -1 failure; for edit, -1 overlap and anything else failure. The
        /// validations count any negative result as invalid.
        /// </summary>
        public delegate int HandleEditTimeSlot(int slotID, string startTime, string endTime, int boolToUpdate);

        public delegate int HandleAddTimeSlot(string scheduleName, string startTime, string endTime, int add);

        public delegate int HandleBeginTimeChange(string scheduleName, string startTime);

        public delegate int HandleEndTimeChange(string scheduleName, string endTime);

        public delegate Hashtable HandleRetrieveTimeSlot(string scheduleName);

        public delegate bool HandleDeleteTimeSlot(int slotID);

        public delegate void HandleClockRefresh();

        /// <summary>
        /// These must be assigned before the form is shown, because Load calls
        /// retrieveTimeSlotCallback and beginTimeCallback; the others are called from Add, Delete,
        /// the validations and after each successful change.
        /// </summary>
        public HandleBeginTimeChange beginTimeCallback;
        public HandleEndTimeChange endTimeCallback;
        public HandleAddTimeSlot addTimeSlotCallback;
        public HandleRetrieveTimeSlot retrieveTimeSlotCallback;
        public HandleEditTimeSlot editTimeSlot;
        public HandleDeleteTimeSlot deleteTimeSlot;
        public HandleClockRefresh handleClockRefresh;

        /// <summary>
        /// Maps slot ID to the slot string that SlotFunctions parses; verifySlotExists casts each
        /// key straight to int. It is refetched by refreshDialog, by populateListView when null,
        /// and by every CheckDeleteCriteria call.
        /// </summary>
        private Hashtable _hashTableAllSlots;
        /// <summary>
        /// The list item currently painted as selected, kept so the next selection or
        /// RestoreDialogState can paint it back to normal.
        /// </summary>
        private ListViewItem prevItem;
        /// <summary>
        /// The only list column; initUIControls creates it and SetUILanguage sets its text, so it
        /// must exist before Load.
        /// </summary>
        ColumnHeader ch;
        /// <summary>
        /// ID of the slot being edited, or 0 when the fields describe a new slot.
        /// </summary>
        private int _editMode;
        private EAPLangManager _lm;
        private EAPLanguage _sCurrentLanguage;


        /// <summary>
        /// constructor to setup the Clock GUI
        /// </summary>
        /// <param name="timeFormat">time format 12hour or 24hour</param>
        public ClockCtrlMth2(string timeFormat)
        {
            // This runs before the controls exist, so the setter's push to the time fields is
            // skipped by the null check in setTimeFormatToComponents and done again after
            // InitializeComponent.
            this.Timeformat = timeFormat;
            InitializeComponent();
            // Creates the list column that SetUILanguage later labels, so it has to run before
            // Load.
            initUIControls();
            setTimeFormatToComponents();
        }

        /// <summary>
        /// Only the exact text "12hour" selects 12-hour handling; every other value takes the
        /// 24-hour paths in this class. The setter updates the fields only when the value really
        /// changes.
        /// </summary>
        public string Timeformat
        {
            get { return _timeFormat; }
            set
            {
                if (_timeFormat != value)
                {
                    _timeFormat = value;
                    setTimeFormatToComponents();
                }
            }
        }

        /// <summary>
        /// Set by the owner before showing the form and by list selection, which writes the chosen
        /// slot's start as "HHmm".
        /// </summary>
        public string SelectedTime
        {
            get { return _selectedTime; }
            set { _selectedTime = value; }
        }


        /// <summary>
        /// Schedule name to be printed on Clock Ctrl GUI.
        /// for the insertion of timeslot under which schedule name
        /// </summary>
        public string ScheduleName
        {
            // refreshDialog fetches slots here only for a name longer than one character;
            // populateListView and CheckDeleteCriteria pass it to the retrieve callback without
            // that check.
            get { return _scheduleName; }
            set { _scheduleName = value; }
        }

        /// <summary>
        /// Any value above 0 turns Add into Save and shows Delete and Cancel; 0 or less restores
        /// the add layout. The captions come from SetUILanguage, so setting this before Load shows
        /// empty texts.
        /// </summary>
        private int EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                if (_editMode > 0)
                {

                    this.btnAdd.Text = this.SAVE;
                    this.btnAdd.Enabled = true;
                    this.btnDelete.Visible = true;
                    this.btnCancel.Visible = true;
                    this.Text = this.EDIT_SLOT;
                }
                else
                {

                    this.btnAdd.Text = this.ADD;
                    this.btnAdd.Enabled = true;
                    this.btnDelete.Visible = false;
                    this.btnCancel.Visible = false;
                    this.Text = this.ADD_SLOT;
                }
            }
        }

        /// <summary>
        /// The language manager must be set before SetUILanguage, and the texts must be loaded
        /// before refreshDialog sets EditMode. Any exception, such as an unassigned callback or a
        /// malformed SelectedTime, is logged and the form stays open.
        /// </summary>
        private void ClockCtrlForm_Load(object sender, EventArgs e)
        {
            try
            {
                _lm = EAPLangManager.Instance;

                SetUILanguage();

                refreshDialog();
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }
        }

        private void SetUILanguage()
        {
            // The culture is set on the manager before any getString call so every lookup below
            // uses the current language.
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            _lm.setCulture(_sCurrentLanguage);

            this.SAVE = _lm.getString("DLGBOX_BTN_SAVE");
            this.ADD = _lm.getString("DLGBOX_BTN_ADD");
            this.ADD_SLOT = _lm.getString("DLGBOX_TITLE_ADDSLOT");
            this.EDIT_SLOT = _lm.getString("DLGBOX_TITLE_EDITSLOT");
            this.LIST_SLOTS = _lm.getString("LIST_SLOTS");
            this.SUCCESS_ADD_SLOT = _lm.getString("SUCCESS_ADD_SLOT");
            this.SUCCESS_UPDATE_SLOT = _lm.getString("SUCCESS_UPDATE_SLOT");
            this.OVERLAP_SLOT = _lm.getString("OVERLAP_SLOT");
            this.START_END_SAME = _lm.getString("START_END_SAME");
            this.FAIL_ADD_SLOT = _lm.getString("FAIL_ADD_SLOT");
            this.FAIL_UPDATE_SLOT = _lm.getString("FAIL_UPDATE_SLOT");
            this.FAIL_DELETE_SLOT = _lm.getString("FAIL_DELETE_SLOT");
            this.CFM_DELETE_SLOT = _lm.getString("CFM_DELETE_SLOT");
            // Padded with four spaces to line up with the warnings that the validations build.
            this.strExample = "    " + _lm.getString("EXAMPLE");


            this.lblHeading.Text = _lm.getString("DLGBOX_LBL_TIMESLOTINFO");
            this.grpBoxStartTime.Text = _lm.getString("DLGBOX_LBL_STARTTIME");
            this.grpBoxEndTime.Text = _lm.getString("DLGBOX_LBL_ENDTIME");
            this.btnDelete.Text = _lm.getString("DLGBOX_BTN_DELETE");
            this.btnCancel.Text = _lm.getString("DLGBOX_BTN_CANCEL");
            this.lblExample.Text = strExample;
            this.ch.Text = LIST_SLOTS;
        }

        /// <summary>
        /// Reloads everything: slot table, add mode, list, time fields and Delete state, in that
        /// order. Add, Edit and Delete call it after a successful change.
        /// </summary>
        private void refreshDialog()
        {
            _hashTableAllSlots = null;

            if (ScheduleName != null && (ScheduleName.Length > 1))
            {
                _hashTableAllSlots = this.retrieveTimeSlotCallback(ScheduleName);
            }

            // Add mode is set first so verifySlotExists can switch to edit mode when SelectedTime
            // falls inside an existing slot.
            EditMode = 0;

           
           populateListView();
           
            verifySlotExists();
            CheckDeleteCriteria();
        }

        private void setTimeFormatToComponents()
        {
            // The constructor's Timeformat setter runs before InitializeComponent, when the fields
            // are still null; this check skips that early call.
            if (tcStartHr != null)
            {
                this.tcStartHr.TimeFormat = this.Timeformat;
                this.tcStartMin.TimeFormat = this.Timeformat;
                this.tcStartAmPm.TimeFormat = this.Timeformat;

                this.tcEndHr.TimeFormat = this.Timeformat;
                this.tcEndMin.TimeFormat = this.Timeformat;
                this.tcEndAmPm.TimeFormat = this.Timeformat;
            }
        }
      
        /// <summary>
        /// Clears and refills the list. Slots are sorted as strings by their 24-hour range text,
        /// then for each sorted range every slot ID is scanned for a matching range. The item text
        /// follows Timeformat, the item Name holds the slot ID and the Tag holds the raw slot
        /// string.
        /// </summary>
        private void populateListView()
        {
            string displaytext="";

            string slotRange;
            Dictionary<int, string> dictDisplay = new Dictionary<int, string>();
            List<string> sortedRanges = new List<string>();

            this.lstVTimeSlots.Items.Clear();

            if (_hashTableAllSlots == null)
            {
                _hashTableAllSlots = this.retrieveTimeSlotCallback(ScheduleName);
            }

            if (_hashTableAllSlots != null)
            {

                foreach (DictionaryEntry st in _hashTableAllSlots)
                {
                    dictDisplay.Add(Convert.ToInt32(st.Key), SlotFunctions.getInstance().getSlotTimeRange24h(st.Value.ToString()));
                    sortedRanges.Add(SlotFunctions.getInstance().getSlotTimeRange24h(st.Value.ToString()));
                }
                // Strings are compared character by character, so this order matches clock order
                // only when the range text starts with fixed-width digits.
                sortedRanges.Sort();

                foreach (string range in sortedRanges)
                {
                    // The two branches differ only in the display text; Name and Tag are the same,
                    // so selection behaves alike in both formats.
                    if (Timeformat == "12hour")
                    {
                        foreach (int slotID in dictDisplay.Keys)
                        {
                            dictDisplay.TryGetValue(slotID, out slotRange);
                            if (slotRange == range)
                            {
                                displaytext = SlotFunctions.getInstance().getSlotTimeRange12h(_hashTableAllSlots[slotID].ToString());
                                ListViewItem itmStartTime = new ListViewItem(displaytext);
                                itmStartTime.Name = slotID.ToString();
                                itmStartTime.Tag = _hashTableAllSlots[slotID].ToString();
                                this.lstVTimeSlots.Items.Add(itmStartTime);
                            }
                        }
                    }
                    else
                    {
                        foreach (int slotID in dictDisplay.Keys)
                        {
                            dictDisplay.TryGetValue(slotID, out slotRange);
                            if (slotRange == range)
                            {
                                displaytext = SlotFunctions.getInstance().getSlotTimeRange24h(_hashTableAllSlots[slotID].ToString());
                                ListViewItem itmStartTime = new ListViewItem(displaytext);
                                itmStartTime.Name = slotID.ToString();
                                itmStartTime.Tag = _hashTableAllSlots[slotID].ToString();
                                this.lstVTimeSlots.Items.Add(itmStartTime);
                            }
                        }
                    }
                }              

            }
        }

        /// <summary>
        /// The column is the list width minus the vertical scroll bar width, so one column fills
        /// the row without forcing a horizontal scroll bar; for example, 168 minus a 17-pixel bar
        /// gives 151.
        /// </summary>
        public void initUIControls()
        {
            this.BackColor = EAPConstants.FormBackColor;
            ch = new ColumnHeader();
            ch.Width = this.lstVTimeSlots.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
          
            this.lstVTimeSlots.Columns.Add(ch);

         
        }

        /// <summary>
        /// Writes a begin and end time into the six fields. In 12-hour mode the hour comes from
        /// getHour12HF and the AM/PM field is set and enabled; in 24-hour mode the "HH" format
        /// gives the hour and the AM/PM fields are left alone. Minutes are padded to two digits, so
        /// 5 becomes "05".
        /// </summary>
        private void setSlotTime(DateTime beginTime, DateTime endTime)
        {
            if (Timeformat == "12hour")
            {
                tcStartHr.TxtBoxText = TimeFunctions.getInstance().getHour12HF(beginTime);
                tcStartMin.TxtBoxText =
                    EAPString.getInstance().prefixZeros(beginTime.Minute.ToString(), 2);
                tcStartAmPm.Enable = true;
                tcStartAmPm.TxtBoxText = TimeFunctions.getInstance().getAMPMFromDateTime(beginTime);

                tcEndHr.TxtBoxText = TimeFunctions.getInstance().getHour12HF(endTime);
                tcEndMin.TxtBoxText = EAPString.getInstance().prefixZeros(endTime.Minute.ToString(), 2);
                tcEndAmPm.Enable = true;
                tcEndAmPm.TxtBoxText =
                    TimeFunctions.getInstance().getAMPMFromDateTime(endTime);
            }
            else
            {
                tcStartHr.TxtBoxText = EAPString.getInstance().prefixZeros(beginTime.ToString("HH"), 2);
                tcStartMin.TxtBoxText =
                    EAPString.getInstance().prefixZeros(beginTime.Minute.ToString(), 2);

                tcEndHr.TxtBoxText = EAPString.getInstance().prefixZeros(endTime.ToString("HH"), 2);
                tcEndMin.TxtBoxText =
                    EAPString.getInstance().prefixZeros(endTime.Minute.ToString(), 2);
            }
        }
      
        /// <summary>
        /// Selects the slot that contains SelectedTime, or proposes a free gap when none does. For
        /// example, "2130" parses to 21:30 today and is sent to beginTimeCallback as "21:30". A
        /// matching slot sets EditMode to its ID and fills the fields with its times.
        /// </summary>
        private void verifySlotExists()
        {
            String beginTime = SelectedTime;
            DateTime tmSlotBegin;
            DateTime tmSlotEnd;
            DateTime tmTarget = DateTime.Parse(beginTime.Substring(0, 2) + ":" + beginTime.Substring(2, 2) + ":00");
            string strFindSlot = "";
            int resp = this.beginTimeCallback(ScheduleName, tmTarget.ToString("HH:mm"));
            bool bFoundExistingSlot = false;
            if (_hashTableAllSlots != null)
            {
                foreach (DictionaryEntry slot in _hashTableAllSlots)
                {
                    strFindSlot = slot.Value.ToString();
                    tmSlotBegin = SlotFunctions.getInstance().getSlotTime(strFindSlot, (int)SlotType.Beginning);
                    tmSlotEnd = SlotFunctions.getInstance().getSlotTime(strFindSlot, (int)SlotType.Ending);

                    // A slot whose begin is not before its end crosses midnight, so its end moves
                    // to the next day; 22:00 to 02:00 becomes a four-hour span, and equal begin
                    // and end become a full day.
                    if (tmSlotBegin >= tmSlotEnd)
                    {
                        tmSlotEnd = tmSlotEnd.AddDays(1);
                    }

                    // The interval is half-open: a target equal to a slot's end does not match it.
                    // A target after midnight is also tried on the next day, where a slot running
                    // past midnight ends. The cast below unboxes the key, so table keys must be
                    // boxed ints.
                    if ((tmTarget >= tmSlotBegin && tmTarget < tmSlotEnd) ||
                        (tmTarget.AddDays(1) >= tmSlotBegin && tmTarget.AddDays(1) < tmSlotEnd))
                    {
                        //ScheduleID/SlotID found
                        EditMode = (int)slot.Key;
                        setSlotTime(tmSlotBegin, tmSlotEnd);
                        bFoundExistingSlot = true;
                        break;
                    }
                }
            }
            
            // The gap search runs only when the callback returns less than 1 and no slot contains
            // the target; otherwise the fields keep what they held.
            if (resp <1 && !bFoundExistingSlot)
            {
                

                findAndSetBlankSlot(tmTarget);                
            }
        }

        /// <summary>
        /// Tries one-hour windows from midnight in one-hour steps and stops at the first window
        /// that touches no slot, writing it to the fields. For example, with one slot from 00:00 to
        /// 01:30 the windows 00-01 and 01-02 are busy and 02:00 to 03:00 is chosen. With no slot
        /// table the fields are left unchanged.
        /// </summary>
        private void findAndSetBlankSlot()
        {
            DateTime tmSlotBegin, tmSlotEnd;
            string dbSlot = "";			
            bool bUseHr = true;
            // The parsed times fall on today's date, the same day DateTime.Parse gives every other
            // time in this class.
            DateTime tmStart = DateTime.Parse("12:00:00 AM");
            DateTime tmStop = DateTime.Parse("11:59:59 PM");
            if (_hashTableAllSlots != null)
            {
                ArrayList sortedDbSlot = SlotFunctions.getInstance().getSlotsSorted(_hashTableAllSlots);

                while (bUseHr)
                {
                    bUseHr = false;                  
                    tmStop = tmStart.AddHours(1);

                    for (int i = 0; i < sortedDbSlot.Count; i++)
                    {
                        dbSlot = sortedDbSlot[i].ToString();
                        tmSlotBegin = SlotFunctions.getInstance().getSlotTime(dbSlot, (int)SlotType.Beginning);
                        tmSlotEnd = SlotFunctions.getInstance().getSlotTime(dbSlot, (int)SlotType.Ending);

                        // A window is busy if it covers a slot, starts inside one, or ends inside
                        // one. Touching edges are allowed: a window starting at 01:30 is free of a
                        // slot ending at 01:30.
                        if ((tmStart <= tmSlotBegin && tmStop >= tmSlotEnd) 
                            || (tmStart >= tmSlotBegin && tmStart < tmSlotEnd) 
                            || (tmStop > tmSlotBegin && tmStop <= tmSlotEnd))
                        {
                            bUseHr = true;
                            break;
                        }
                    }

                    if (!bUseHr)
                    {
                        setSlotTime(tmStart, tmStop);
                    }

                    tmStart = tmStart.AddHours(1);
                    
                }
            }
            
        }

        /// <summary>
        /// Proposes a gap around tmTarget. With slots 10:00-11:00 and 14:00-15:00, a target of
        /// 12:00 gives 11:00-14:00. A target of 08:00 gives 08:00-10:00 through the second pass. A
        /// target of 16:00 gives one hour from the last end, 15:00-16:00. With no slots, or no
        /// table, the result runs from the target to 23:59:59.
        /// </summary>
        private void findAndSetBlankSlot(System.DateTime tmTarget)
        {
            DateTime tmSlotBegin, tmSlotEnd;
            DateTime tmStart = DateTime.Parse("12:00:00 AM");
            DateTime tmStop = DateTime.Parse("11:59:59 PM");
            string dbSlot = "";
            bool blTimeSlotFound = false, blIncrementStartPosition = false;
            bool flag = false;
            while (true)
            {
                  if (_hashTableAllSlots != null)
                {
                    ArrayList sortedDbSlot = SlotFunctions.getInstance().getSlotsSorted(_hashTableAllSlots);
                    for (int i = 0; i < sortedDbSlot.Count; i++)
                    {
                        dbSlot = sortedDbSlot[i].ToString();
                        tmSlotBegin = SlotFunctions.getInstance().getSlotTime(dbSlot, (int)SlotType.Beginning);
                        tmSlotEnd = SlotFunctions.getInstance().getSlotTime(dbSlot, (int)SlotType.Ending);

                        // Second pass: tmStart now holds the original target, and the first slot
                        // beginning at or after it becomes the end of the gap.
                        if (flag)
                        {
                            if (tmStart <= tmSlotBegin)
                            {
                                tmStop = tmSlotBegin;
                                break;
                            }
                        }

                        else
                        {
                            // A slot starting after the target bounds the gap. The gap is written
                            // at once only if an earlier slot already set the start; otherwise the
                            // loop keeps going and tmStop ends at the last such slot's begin,
                            // which the second pass replaces.
                            if (tmTarget <= tmSlotBegin)
                            {
                                EditMode = 0;
                                tmStop = tmSlotBegin;
                                if (blIncrementStartPosition)
                                {
                                    setSlotTime(tmStart, tmStop);
                                    blTimeSlotFound = true;
                                    break;
                                }
                            }
                            else if (tmTarget >= tmSlotEnd)
                            {
                                // Each slot ending at or before the target moves the gap start to
                                // that end, so the start settles on the latest end before the
                                // target.
                                tmStart = tmSlotEnd;

                                blIncrementStartPosition = true;

                            }
                        }
                    }

                }              
                

                if (blTimeSlotFound)
                {
                    return;
                }
                else if (blIncrementStartPosition)
                {
                    EditMode = 0;
                    // No slot begins after the target, so the proposal is one hour from the last
                    // end, capped at 23:59:59; a slot ending at 23:30 gives 23:30 to 23:59:59.
                    tmStop = tmStart.AddHours(1);
                    if (tmStop > DateTime.Parse("11:59:59 PM"))
                    {
                        tmStop = DateTime.Parse("11:59:59 PM");
                    }
                    setSlotTime(tmStart, tmStop);
                    break;
                }
                else if (!blIncrementStartPosition && !flag)
                {
                    // No slot ended before the target, so the gap starts at the target and the
                    // loop runs once more with flag set to find its end.
                    tmStart = tmTarget;
                    tmTarget = tmStop;
                    flag = true;
                }
                else
                {
                    break;
                } 
            }
            setSlotTime(tmStart, tmStop);
        }

        /// <summary>
        /// Refetches the table on every call so the Delete state reflects the latest add or delete.
        /// Delete is disabled only when the schedule has exactly one slot; an empty table enables
        /// it, and a null table leaves the button as it was.
        /// </summary>
        private void CheckDeleteCriteria()
        {
            _hashTableAllSlots = null;
            
            if (_hashTableAllSlots == null)
            {
                _hashTableAllSlots = this.retrieveTimeSlotCallback(ScheduleName);
            }

            if (_hashTableAllSlots != null)
            {
                if (_hashTableAllSlots.Count == 1)
                {
                    btnDelete.Enabled = false;
                    btnDelete.ForeColor = EAPConstants.DisabledBtnForeColor;
                }
                else
                {
                    btnDelete.Enabled = true;
                    btnDelete.ForeColor = EAPConstants.EnabledBtnForeColor;
                }
            }
            
        }

        /// <summary>
        /// Reads the fields as 24-hour "HH:mm" and sends them to the edit callback when EditMode
        /// holds a slot ID, or to the add callback otherwise, both with a final argument of 1. A
        /// success reloads the dialog and asks the owner to refresh its clock.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            String tStartHr, tStartMin, tStartAmPm, tEndHr, tEndMin, tEndAmPm,
            	sStart, sEnd;
           
            tStartHr = this.tcStartHr.TxtBoxText;
            tStartMin = this.tcStartMin.TxtBoxText;
            tStartAmPm = this.tcStartAmPm.TxtBoxText;

            tEndHr = this.tcEndHr.TxtBoxText;
            tEndMin = this.tcEndMin.TxtBoxText;
            tEndAmPm = this.tcEndAmPm.TxtBoxText;

            sStart = getStartTime();
            sEnd = getEndTime();
            // Both values are "HH:mm" text from getStartTime and getEndTime, so equal text means
            // equal minutes. Unreadable fields give "", which the slot checks refuse.
            if (sStart == sEnd)
            {
                MessageBox.Show(this, this.START_END_SAME, this.ADD_SLOT, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Reenables the end fields so the user can change the end time after the error.
                setEnableEndTime(true);
                return;
            }
            if (EditMode > 0)
            {
                //Edit Mode

                int rValue = editTimeSlot(EditMode, sStart, sEnd, 1);
                if (rValue > 0)
                {
                    MessageBox.Show(
                            this.SUCCESS_UPDATE_SLOT,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1);
                    refreshDialog();
                    handleClockRefresh();


                }
                else if (rValue == -1)
                    MessageBox.Show(this, this.OVERLAP_SLOT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(this, this.FAIL_UPDATE_SLOT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                EditMode = 0;
            }
            else
            {
                //New slot
                int rValue = addTimeSlotCallback(ScheduleName, sStart, sEnd, 1);
                if (rValue > 0)
                {
                    MessageBox.Show(this, this.SUCCESS_ADD_SLOT, this.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    refreshDialog();
                    handleClockRefresh();
                }
                // Only 0 and -1 get a message here; other values below 1 close silently and just
                // reset the fields below.
                if (rValue == 0)
                {
                    MessageBox.Show(this, this.OVERLAP_SLOT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);

                }
                if (rValue == -1) //fail
                {
                    MessageBox.Show(this, this.FAIL_ADD_SLOT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }
            }
            // Whatever the result, the dialog returns to add mode and, when a slot table is
            // loaded, the fields are overwritten with the first free whole-hour window.
            EditMode = 0;
            findAndSetBlankSlot();
        }

        /// <summary>
        /// Drops the list highlight and edit mode, offers the first free hour and reenables the end
        /// fields; errors are logged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.RestoreDialogState();
                this.findAndSetBlankSlot();
                setEnableEndTime(true);
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }
        }

        /// <summary>
        /// Returns the start as 24-hour "HH:mm"; for example, "9", "05", "PM" gives "21:05". An
        /// empty hour is written back as "00" before parsing. Fields that cannot be read give "".
        /// </summary>
        private String getStartTime()
        {
            String retValue;
            DateTime d = DateTime.Now;

            try
            {
                if (tcStartHr.TxtBoxText.Length < 1)
                {
                    tcStartHr.TxtBoxText = "00";
                }
                if (Timeformat == "12hour")
                {
                    d = DateTime.Parse(
                        tcStartHr.TxtBoxText + ":" +
                        tcStartMin.TxtBoxText + ":00 " +
                        tcStartAmPm.TxtBoxText);
                }
                else
                {
                    d = DateTime.Parse(
                        tcStartHr.TxtBoxText + ":" +
                        tcStartMin.TxtBoxText);
                }
                retValue = d.ToString("HH:mm");
                return retValue;
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }

            // On a parse failure no time is returned, so the checks and the add refuse unreadable
            // input.
            return "";
        }

        /// <summary>
        /// Mirrors getStartTime for the end fields, writing "00" back into an empty end hour and
        /// returning "" when the fields cannot be parsed.
        /// </summary>
        private String getEndTime()
        {
            String retValue;
            DateTime d = DateTime.Now;
            try
            {
                if (tcEndHr.TxtBoxText.Length < 1)
                {
                    tcEndHr.TxtBoxText = "00";
                }
                if (Timeformat == "12hour")
                {
                    d = DateTime.Parse(
                        tcEndHr.TxtBoxText + ":" +
                        tcEndMin.TxtBoxText + ":00 " +
                        tcEndAmPm.TxtBoxText);
                }
                else
                {
                    d = DateTime.Parse(
                        tcEndHr.TxtBoxText + ":" +
                        tcEndMin.TxtBoxText);
                }
                retValue = d.ToString("HH:mm");
                return retValue;
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }

            return "";
        }

        /// <summary>
        /// Runs on every start-field change. Equal start and end text, a start already inside a
        /// different slot per beginTimeCallback, or a negative result from the add or edit callback
        /// called with a final argument of 0 each disable Add. Any failure other than equal times
        /// shows the overlap warning.
        /// </summary>
        private void PerformStartTimeValidation()
        {
            bool isValid = true;
            int result = -1;
            string sStart, sEnd;

            sStart = getStartTime();
            sEnd = getEndTime();
            if (sStart == sEnd)
            {
                this.strWarning = "    " + this.START_END_SAME;
                setEnableEndTime(true);
                isValid = false;
                this.btnAdd.Enabled = isValid;
                this.SetDialogState(isValid);
                return;
            }
            int existingSlot = this.beginTimeCallback(ScheduleName, sStart);
            // A slot found at the start time is allowed only when it is the slot being edited, so
            // moving a slot within its own span passes.
            if (existingSlot > 0 && EditMode != existingSlot)
            {
                isValid = false;
            }
            if (EditMode == 0)
            {
                result = addTimeSlotCallback(ScheduleName, sStart, sEnd, 0);
            }
            else
            {
                result = editTimeSlot(EditMode, sStart, sEnd, 0);
            }
            if (result < 0)
            {
                isValid = false;
            }
            if (!isValid)
            {
                this.strWarning = "    " + this.OVERLAP_SLOT;
            }
            this.SetDialogState(isValid);
        }

        /// <summary>
        /// Same checks as PerformStartTimeValidation, except that the end time is checked with
        /// endTimeCallback.
        /// </summary>
        private void PerformEndTimeValidation()
        {
            bool isValid = true;
            int result = -1;
            string sStart, sEnd;
            sStart = getStartTime();
            sEnd = getEndTime();
            if (sStart == sEnd)
            {
                this.strWarning = "    " + this.START_END_SAME;
                setEnableEndTime(true);
                isValid = false;
                this.SetDialogState(isValid);
                return;
            }
            int existingSlot = this.endTimeCallback(ScheduleName, sEnd);
            if (existingSlot > 0 && EditMode != existingSlot)
            {
                isValid = false;
            }
            if (EditMode == 0)
            {
                result = addTimeSlotCallback(ScheduleName, sStart, sEnd, 0);
            }
            else
            {
                result = editTimeSlot(EditMode, sStart, sEnd, 0);
            }

            if (result < 0)
            {
                isValid = false;
            }
            if (!isValid)
            {
                this.strWarning = "    " + this.OVERLAP_SLOT;
            }
            this.SetDialogState(isValid);
        }

     
        /// <summary>
        /// Turns Add on or off and switches the info bar between the example text in normal colors
        /// and strWarning in warning colors, so strWarning must be set before calling with false.
        /// </summary>
        private void SetDialogState(bool valid)
        {
            this.btnAdd.Enabled = valid;
            if (!valid)
            {
                this.btnAdd.ForeColor = EAPConstants.DisabledBtnForeColor;
                lblExample.Text = strWarning;
                panel.BackColor = EAPConstants.ExampleLblWarningBackColor;
                lblExample.ForeColor = EAPConstants.ExampleLblWarningForeColor;
            }
            else
            {
                this.btnAdd.ForeColor = EAPConstants.EnabledBtnForeColor;
                lblExample.Text = strExample;
                panel.BackColor = EAPConstants.ExampleLblNormalBackColor;
                lblExample.ForeColor = EAPConstants.ExampleLblNormalForeColor;
            }
        }

        /// <summary>
        /// Enable and Readonly are always set as opposites; the AM/PM field changes only in 12-hour
        /// mode.
        /// </summary>
        private void setEnableEndTime(bool bEnable)
        {
            this.tcEndHr.Enable = bEnable;
            this.tcEndHr.Readonly = !bEnable;
            this.tcEndMin.Enable = bEnable;
            this.tcEndMin.Readonly = !bEnable;
            if (Timeformat == "12hour")
            {
                this.tcEndAmPm.Enable = bEnable;
                this.tcEndAmPm.Readonly = !bEnable;
            }
        }

        private void setEnableStartTime(bool bEnable)
        {
            this.tcStartHr.Enable = true;
            this.tcStartHr.Readonly = false;
            this.tcStartMin.Enable = true;
            this.tcStartMin.Readonly = false;
            if (Timeformat == "12hour")
            {
                this.tcStartAmPm.Enable = true;
                this.tcStartAmPm.Readonly = false;
            }
        }

        /// <summary>
        /// Each start field reruns the start validation and each end field the end validation, so
        /// the Add state follows the latest edit.
        /// </summary>
        private void tcStartAmPm_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformStartTimeValidation();
        }

        private void tcStartHr_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformStartTimeValidation();
        }

        private void tcStartMin_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformStartTimeValidation();
        }

        private void tcEndHr_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformEndTimeValidation();
        }

        private void tcEndMin_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformEndTimeValidation();
        }

        private void tcEndAmPm_TimeChanged(object sender, TimeChangeEventArgs e)
        {
            this.PerformEndTimeValidation();
        }

        /// <summary>
        /// Paints the clicked item with the selected color and image 1 instead of the list's own
        /// selection, after painting the previous item back to normal with image 0. It then loads
        /// that slot for editing through SelectedTime; errors are logged.
        /// </summary>
        private void lstVTimeSlots_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (this.prevItem != null)
                {
                    this.prevItem.BackColor = EAPConstants.ListViewItemNormal;
                    this.prevItem.ImageIndex = 0;
                }
                e.Item.Focused = false;
                e.Item.Selected = false;
                e.Item.EnsureVisible();
                e.Item.BackColor = EAPConstants.ListViewItemSelected;
                e.Item.ImageIndex = 1;
                e.Item.Focused = true;
                this.prevItem = e.Item;

                System.Console.WriteLine("Select Slot ID {0}: {1} [Tag={2}]", e.Item.Name, e.Item.Text, e.Item.Tag);

                // The slot's own begin lies inside its half-open interval, so verifySlotExists
                // finds this slot, sets EditMode to its ID and fills the fields.
                SelectedTime = SlotFunctions.getInstance().getSlotTime(e.Item.Tag.ToString(), (int)SlotType.Beginning).ToString("HHmm");
                this.verifySlotExists();
                this.CheckDeleteCriteria();
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }
        }

        /// <summary>
        /// Deletes only in edit mode and after a Yes answer; a true result from the callback
        /// reloads the dialog and the owner's clock, false shows an error. In every case the dialog
        /// then returns to add mode with the first free hour.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            bool confirmed = false;
            try
            {
                if (EditMode > 0)
                {
                    DialogResult res = MessageBox.Show(CFM_DELETE_SLOT, this.Text, MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Question);
                    confirmed = res == DialogResult.Yes;
                    if (confirmed)
                    {
                        if (this.deleteTimeSlot(EditMode))
                        {                           
                            refreshDialog();
                            handleClockRefresh();
                        }
                        else
                        {
                            MessageBox.Show(this.FAIL_DELETE_SLOT, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                EditMode = 0;
                findAndSetBlankSlot();
            }
            catch (Exception excl)
            {
                Logger.Instance.Log(excl);
            }
        }

        /// <summary>
        /// Paints the highlighted item back to normal and leaves edit mode; prevItem still refers
        /// to that item afterwards.
        /// </summary>
        private void RestoreDialogState()
        {
            if (this.prevItem != null)
            {
                this.prevItem.BackColor = EAPConstants.ListViewItemNormal;
                this.prevItem.ImageIndex = 0;
            }
            EditMode = 0;
        }


    }
}
