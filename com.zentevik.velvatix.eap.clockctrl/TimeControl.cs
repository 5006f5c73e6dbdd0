/*
 * Implements a small spin box for one part of a clock time (hour, minute or AM/PM), built from a
 * two-character text box and up/down arrow images. SubTime and TimeFormat choose the part and the
 * 12- or 24-hour rules, and should be set before Load, which locks or unlocks the AM/PM field and
 * hooks the repeat timer. A click on an arrow steps the value once. Holding an arrow starts the
 * timer, whose ticks step the value again every 200 ms until the button is released or the pointer
 * leaves the arrow. Every change to the text, whether typed or stepped, passes through
 * txtBoxTime_TextChanged, which resets out-of-range values and raises TimeChanged with the
 * resulting text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.clockctrl
{
    /// <summary>
    /// TimeControl class. Derives from UserControl
    /// Displays the up/down text box control for time Attributes
    /// </summary>
    public partial class TimeControl : UserControl
    {
        #region Member Variables

        /// <summary>
        /// Hour, Minute or AM_PM
        /// </summary>
        private string subTime;
        /// <summary>
        /// 12 Hour or 24 Hour
        /// </summary>
        private string timeFormat;
        /// <summary>
        /// Time Control Text Box
        /// </summary>
        private string text;
        /// <summary>
        /// Set while the up arrow's mouse button is held, and read by timer_Tick on each tick to
        /// step the value up; only the up arrow's MouseUp clears it.
        /// </summary>
        private bool up = false;
        /// <summary>
        /// Set while the down arrow's mouse button is held, and read by timer_Tick to step the
        /// value down; only the down arrow's MouseUp clears it.
        /// </summary>
        private bool down = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TimeControl()
        {
            // Builds the child controls. The timer's Tick handler is not attached here but later,
            // in TimeControl_Load.
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// Declaring Event for Time Control TimeChanged
        /// </summary>
        public event TimeChangeEventHandler TimeChanged;

        /// <summary>
        /// Method to raise an event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTimeChanged(TimeChangeEventArgs e)
        {
            /// if TimeChanged has any subscribers, then raise the event
            if (TimeChanged != null)
                TimeChanged(this, e);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets or sets the sub time (Hour, Minute or AM_PM)
        /// </summary>
        public string SubTime
        {
            get
            {
                return subTime;
            }
            set
            {
                // Compared with the TimeCtrlSubTime member names Hour, Minute and AM_PM each time
                // a handler runs. Load applies the AM/PM lock only once, so set this before the
                // control loads. Any other value leaves the arrows inert and skips the range
                // checks.
                subTime = value;
            }
        }
        /// <summary>
        ///  Gets or sets the time format (12hour or 24hour)
        /// </summary>
        public string TimeFormat
        {
            get
            {
                return timeFormat;
            }
            set
            {
                // Matched case-sensitively against "12hour" and "24hour". With any other string,
                // the hour arrows write 00 and the hour field gets no range check.
                timeFormat = value;
            }
        }
        /// <summary>
        ///  Gets or sets Readonly state of the controlls
        /// </summary>
        public bool Readonly
        {
            get
            {
                return txtBoxTime.ReadOnly;
            }
            set
            {
                // Only blocks typing. The arrow handlers test Enabled, not ReadOnly, and assign
                // Text directly, so the arrows still change a read-only value.
                txtBoxTime.ReadOnly = value;
            }
        }
        /// <summary>
        /// Disabling the text box also makes both arrows inert, because every arrow press and click
        /// handler first checks txtBoxTime.Enabled. The picture boxes themselves stay enabled.
        /// </summary>
        public bool Enable
        {
            get
            {
                return txtBoxTime.Enabled;
            }
            set
            {
                txtBoxTime.Enabled = value;
            }
        }
        /// <summary>
        ///  Gets or sets text( value) to the time text box
        /// </summary>
        public string TxtBoxText
        {
            set
            {
                // Only records the last value assigned here. The getter reads the text box
                // instead, and after validation the box can hold something else.
                text = value;
                // Assigning Text raises TextChanged, which validates the value and raises
                // TimeChanged. For example, setting "75" on a Minute control leaves "0" in the
                // box, and the getter returns "0".
                txtBoxTime.Text = value;
            }
            get
            {
                return txtBoxTime.Text;
            }
        }
        #endregion

        #region Custom Functions

        /// <summary>
        /// Event handler for TimeControl load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeControl_Load(object sender, EventArgs e)
        {
            // Replaces the Tahoma font set in InitializeComponent with the application's default
            // font.
            txtBoxTime.Font = EAPConstants.DefaultFont;
            txtBoxTime.TextAlign = HorizontalAlignment.Center;

            // On a 24-hour clock the AM/PM field is locked: it is made read-only and disabled, and
            // both arrows are disabled. Because the arrow handlers also test txtBoxTime.Enabled,
            // nothing can change the field afterwards.
            if (timeFormat == "24hour" && subTime == TimeCtrlSubTime.AM_PM.ToString())
            {
                txtBoxTime.ReadOnly = true;
                txtBoxTime.Enabled = false;

                picBoxUpArrow.Enabled = false;
                picBoxDownArrow.Enabled = false;
            }
            else if (timeFormat == "12hour" && subTime == TimeCtrlSubTime.AM_PM.ToString())
            {
                // A 12-hour AM/PM field is explicitly unlocked. Hour and Minute fields keep
                // whatever state the Readonly and Enable properties gave them.
                txtBoxTime.ReadOnly = false;
                txtBoxTime.Enabled = true;

                picBoxUpArrow.Enabled = true;
                picBoxDownArrow.Enabled = true;
            }
            // Because the Tick handler is attached here, holding an arrow repeats only after Load
            // has run.
            timer.Tick+=new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Timer event handler for Time Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void timer_Tick(object sender, EventArgs e)
        {
            // The up and down blocks below follow the same rules as UpArrow_Click and
            // DownArrow_Click, so any change to the stepping rules has to be made in all three
            // places.
            int val = 0;
            int curVal = 0;
            string newAmPm = "";
            string curAmPm = "";
            // Convert.ToInt32 throws on text that is not a number. The catch logs the error, this
            // tick leaves the value unchanged, and the timer keeps running until the button is
            // released.
            try
            {
                if (up)
                {
                    if (subTime == TimeCtrlSubTime.Hour.ToString() || subTime == TimeCtrlSubTime.Minute.ToString())
                    {
                        if (subTime == TimeCtrlSubTime.Hour.ToString())
                        {
                            if (timeFormat == "24hour")
                            {
                                // Hour 23 wraps to 0; every other hour goes up by one, so 09
                                // becomes 10.
                                curVal = Convert.ToInt32(txtBoxTime.Text);

                                if (curVal == 23)
                                {
                                    val = 0;
                                }
                                else
                                {
                                    val = Convert.ToInt32(txtBoxTime.Text) + 1;
                                }
                            }
                            if (timeFormat == "12hour")
                            {
                                // On a 12-hour clock, 12 wraps to 1, and the 0 left in a cleared
                                // field steps to 1.
                                curVal = Convert.ToInt32(txtBoxTime.Text);

                                if (curVal == 12)
                                {
                                    val = 1;
                                }
                                else
                                {
                                    val = Convert.ToInt32(txtBoxTime.Text) + 1;
                                }
                            }
                        }
                        if (subTime == TimeCtrlSubTime.Minute.ToString())
                        {
                            // Minutes wrap from 59 to 00.
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            if (curVal == 59)
                            {
                                val = 0;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) + 1;
                            }
                        }
                        // Pads single digits so the box shows two characters; for example, 7
                        // becomes "07". The assignment raises TextChanged, which validates the
                        // value again and raises TimeChanged.
                        if (val < 10)
                        {
                            txtBoxTime.Text = "0" + val.ToString();
                        }
                        else
                        {
                            txtBoxTime.Text = val.ToString();
                        }
                    }
                    // Up and down both toggle AM and PM, whatever the case of the typed text.
                    if (subTime == TimeCtrlSubTime.AM_PM.ToString())
                    {
                        // If the text is neither AM nor PM, newAmPm stays empty. Writing that
                        // empty string makes TextChanged replace it with AM.
                        curAmPm = txtBoxTime.Text.ToUpper();

                        if (curAmPm == TimeCtrlSubTime.AM.ToString())
                        {
                            newAmPm = TimeCtrlSubTime.PM.ToString();
                        }

                        // This test reads curAmPm, not newAmPm, so a value just switched from AM
                        // to PM is not switched back in the same step.
                        if (curAmPm == TimeCtrlSubTime.PM.ToString())
                        {
                            newAmPm = TimeCtrlSubTime.AM.ToString();
                        }

                        txtBoxTime.Text = newAmPm;
                    }
                }
                // This is not an else of the up block. Each flag is cleared only by its own
                // arrow's MouseUp, so if both were set, one tick would step up and then back down.
                if (down)
                {
                    if (subTime == TimeCtrlSubTime.Hour.ToString() || subTime == TimeCtrlSubTime.Minute.ToString())
                    {
                        if (subTime == TimeCtrlSubTime.Hour.ToString())
                        {
                            if (timeFormat == "24hour")
                            {
                                curVal = Convert.ToInt32(txtBoxTime.Text);

                                // Going down, hour 00 wraps to 23 on the 24-hour clock.
                                if (curVal == 0)
                                {
                                    val = 23;
                                }
                                else
                                {
                                    val = Convert.ToInt32(txtBoxTime.Text) - 1;
                                }
                            }
                            if (timeFormat == "12hour")
                            {
                                curVal = Convert.ToInt32(txtBoxTime.Text);

                                // Going down, 01 wraps to 12 on the 12-hour clock, and so
                                // does a cleared field's 0.
                                if (curVal <= 1)
                                {
                                    val = 12;
                                }
                                else
                                {
                                    val = Convert.ToInt32(txtBoxTime.Text) - 1;
                                }
                            }
                        }
                        if (subTime == TimeCtrlSubTime.Minute.ToString())
                        {
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            // Minutes wrap from 00 to 59.
                            if (curVal == 0)
                            {
                                val = 59;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) - 1;
                            }
                        }
                        if (val < 10)
                        {
                            txtBoxTime.Text = "0" + val.ToString();
                        }
                        else
                        {
                            txtBoxTime.Text = val.ToString();
                        }
                    }
                    if (subTime == TimeCtrlSubTime.AM_PM.ToString())
                    {
                        curAmPm = txtBoxTime.Text.ToUpper();

                        if (curAmPm == TimeCtrlSubTime.AM.ToString())
                        {
                            newAmPm = TimeCtrlSubTime.PM.ToString();
                        }

                        if (curAmPm == TimeCtrlSubTime.PM.ToString())
                        {
                            newAmPm = TimeCtrlSubTime.AM.ToString();
                        }

                        txtBoxTime.Text = newAmPm;
                    }
                }
                // Selects the whole value so the next typed digits replace it instead of being
                // appended; with MaxLength 2, appended digits would be refused.
                txtBoxTime.SelectAll();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }

        }
        /// <summary>
        /// Event handler for the mouse down on the up arrow picturebox of the Hour Attribute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxUpArrow_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Presses on a disabled field are ignored, so a locked AM/PM field, or a control
                // with Enable false, never starts the timer.
                if (txtBoxTime.Enabled)
                {
                    // Moves focus to the text box so keystrokes after the press edit this field.
                    txtBoxTime.Focus();
                    up = true;
                    // The first repeat comes one 200 ms interval after the press. The MouseClick
                    // handler adds one more step per click, so holding for about a second gives
                    // roughly five ticks plus that single step.
                    timer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Event for picture box up arrow mouseup
        /// </summary>
        private void picBoxUpArrow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                up = false;
                // Stops the repeat and clears only the up flag; a press held on the down arrow is
                // not affected.
                timer.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }

        }

        /// <summary>
        /// Event handler for the mouse down on the down arrow picturebox of the Hour Attribute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxDownArrow_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (txtBoxTime.Enabled)
                {
                    txtBoxTime.Focus();
                    down = true;
                    timer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Event for picture box down arrow mouseup
        /// </summary>
        private void picBoxDownArrow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                down = false;
                // Stops the repeat and clears only the down flag; a press held on the up arrow is
                // not affected.
                timer.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }

        }

        /// <summary>
        /// Event Handler for the TimeControl Value Change. 
        /// Checks the range of the value entered in the text box
        /// if its out of range, then defaults the value to 0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxTime_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every assignment to txtBoxTime.Text re-enters this handler, including the resets
                // written below. The reset values are themselves valid, so the nested call changes
                // nothing further.
                if (subTime != TimeCtrlSubTime.AM_PM.ToString())
                {

                    // A cleared hour or minute field gets "0", selected so the next digit replaces
                    // it. The nested TextChanged raises TimeChanged with "0", and this call then
                    // raises it again.
                    if (txtBoxTime.Text.Length < 1)
                    {
                        txtBoxTime.Text = "0";
                        txtBoxTime.Select(0, 1);
                    }

                    if (subTime == TimeCtrlSubTime.Minute.ToString())
                    {
                        // Digits-only input and MaxLength 2 allow 0 to 99, so a value such as 75
                        // minutes resets to 0. int.Parse throws on text that is not a whole
                        // number, and the catch then skips TimeChanged.
                        if (int.Parse(txtBoxTime.Text) > 59 || int.Parse(txtBoxTime.Text) < 0)
                        {
                            txtBoxTime.Text = "0";
                        }
                    }

                    // 0 passes this check although 0 is not an hour on the 12-hour clock;
                    // txtBoxTime_Leave turns it into 12 when focus moves away.
                    if (subTime == TimeCtrlSubTime.Hour.ToString() && timeFormat == "12hour")
                    {
                        if (int.Parse(txtBoxTime.Text) > 12 || int.Parse(txtBoxTime.Text) < 0)
                        {
                            txtBoxTime.Text = "0";
                        }
                    }

                    // Hours from 0 to 23 pass; 24 to 99 are reset to 0.
                    if (subTime == TimeCtrlSubTime.Hour.ToString() && timeFormat == "24hour")
                    {
                        if (int.Parse(txtBoxTime.Text) > 23 || int.Parse(txtBoxTime.Text) < 0)
                        {
                            txtBoxTime.Text = "0";
                        }
                    }
                }
                else
                {
                    // Case is ignored, so "am" is kept exactly as typed. Any other text, including
                    // a single letter typed while retyping, is replaced at once with AM.
                    if (txtBoxTime.Text.ToUpper() != TimeCtrlSubTime.AM.ToString() && txtBoxTime.Text.ToUpper() != TimeCtrlSubTime.PM.ToString())
                    {
                        txtBoxTime.Text = TimeCtrlSubTime.AM.ToString();
                    }
                }


                // Raised for each change that gets past validation. It carries the box's current
                // text, which may be unpadded, such as "7", or lower-case, such as "pm".
                OnTimeChanged(new TimeChangeEventArgs(txtBoxTime.Text));
            }
            catch (Exception ex)
            {
                // A parse failure is logged here, and no TimeChanged is raised for that text.
                Logger.Instance.Log(ex);
            }

        }

        /// <summary>
        /// Event Handler for the TimeControl KeyDown. 
        /// Suppresses the InValid numeric keys 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxTime_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // AM/PM fields accept every key and leave it to TextChanged to correct the text.
                // Hour and minute fields drop any key that numbersOnly rejects before it reaches
                // the box.
                if (subTime != TimeCtrlSubTime.AM_PM.ToString() && !numbersOnly(e))
                {
                    // Also suppresses the KeyPress event, so no character is inserted.
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Returns true for an unshifted digit key, from either the top row or the numeric keypad,
        /// or for any editing key that isUserFriendlyChar accepts.
        /// </summary>
        private bool numbersOnly(KeyEventArgs e)
        {
            int keyCode = e.KeyValue;

            // D0-D9 are the top-row digit keys and NumPad0-NumPad9 the numeric keypad digits. Any
            // other key is allowed only if it is an editing or navigation key.
            if ((keyCode < (int)Keys.D0 || keyCode > (int)Keys.D9) && (keyCode < (int)Keys.NumPad0 || keyCode > (int)Keys.NumPad9))
            {
                return isUserFriendlyChar(keyCode);
            }

            // Shift with a top-row digit types a symbol such as ! rather than a digit, so the key
            // is rejected.
            if (e.Shift)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// The range tests depend on consecutive Keys values. ControlKey through Capital also
        /// admits Menu and Pause, and End through Down covers End, Home and the four arrows.
        /// ShiftKey, PageUp, PageDown and all letter keys, including a letter pressed with Ctrl,
        /// fall outside both ranges and are suppressed.
        /// </summary>
        private bool isUserFriendlyChar(int val)
        {
            //Backspace, tab, enter, insert, delete
            if (val == (int)Keys.Back || val == (int)Keys.Tab || val == (int)Keys.Enter || val == (int)Keys.Insert || val == (int)Keys.Delete)
            {
                return true;
            }
            //Control, alt, pause, caps lock, end, home, arrows
            if ((val >= (int)Keys.ControlKey && val <= (int)Keys.Capital) || (val >= (int)Keys.End && val <= (int)Keys.Down))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Event Handler for the picture box up arrow data click
        /// Increments the value in the text box by 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxUpArrow_Click(object sender, MouseEventArgs e)
        {
            try
            {
                // One step per click, apart from the repeat timer. A click shorter than one 200 ms
                // interval produces only this step.
                UpArrow_Click();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Event Handler for the picture box down arrow data click
        /// Decrements the value in the text box by 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxDownArrow_Click(object sender, MouseEventArgs e)
        {
            try
            {
                // One step down per click, apart from the repeat timer. A quick click produces
                // only this step.
                DownArrow_Click();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }
        /// <summary>
        /// A fast second click raises MouseDoubleClick instead of a second MouseClick, so stepping
        /// here makes a double-click count as two steps, the same as two separate clicks.
        /// </summary>
        private void picBoxUpArrow_DoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                UpArrow_Click();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }
        /// <summary>
        /// Same as the up arrow: the second click of a double-click still produces its own step
        /// down.
        /// </summary>
        private void picBoxDownArrow_DoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                DownArrow_Click();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }
        }
        /// <summary>
        /// Performs a single upward step with the same wrap rules as the up block of timer_Tick.
        /// Exceptions are not caught here and go up to the click handler that called it.
        /// </summary>
        private void UpArrow_Click()
        {
            // Does nothing when the text box is disabled, which includes a locked AM/PM field.
            if (txtBoxTime.Enabled)
            {
                txtBoxTime.Focus();
                int val = 0;
                int curVal = 0;
                string newAmPm = "";
                string curAmPm = "";
                if (subTime == TimeCtrlSubTime.Hour.ToString() || subTime == TimeCtrlSubTime.Minute.ToString())
                {
                    if (subTime == TimeCtrlSubTime.Hour.ToString())
                    {
                        if (timeFormat == "24hour")
                        {
                            // Throws if the text is not a number; the calling click handler logs
                            // the error.
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            if (curVal == 23)
                            {
                                val = 0;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) + 1;
                            }
                        }
                        if (timeFormat == "12hour")
                        {
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            if (curVal == 12)
                            {
                                val = 1;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) + 1;
                            }
                        }
                    }
                    if (subTime == TimeCtrlSubTime.Minute.ToString())
                    {
                        curVal = Convert.ToInt32(txtBoxTime.Text);

                        if (curVal == 59)
                        {
                            val = 0;
                        }
                        else
                        {
                            val = Convert.ToInt32(txtBoxTime.Text) + 1;
                        }
                    }
                    // If SubTime is Hour but TimeFormat matches neither string, val is still 0
                    // here, and the box is set to 00.
                    if (val < 10)
                    {
                        txtBoxTime.Text = "0" + val.ToString();
                    }
                    else
                    {
                        txtBoxTime.Text = val.ToString();
                    }
                }
                if (subTime == TimeCtrlSubTime.AM_PM.ToString())
                {
                    curAmPm = txtBoxTime.Text.ToUpper();

                    if (curAmPm == TimeCtrlSubTime.AM.ToString())
                    {
                        newAmPm = TimeCtrlSubTime.PM.ToString();
                    }

                    if (curAmPm == TimeCtrlSubTime.PM.ToString())
                    {
                        newAmPm = TimeCtrlSubTime.AM.ToString();
                    }

                    txtBoxTime.Text = newAmPm;
                }
                // Leaves the new value selected so that typing replaces it.
                txtBoxTime.SelectAll();
            }
        }
        /// <summary>
        /// Mirror of UpArrow_Click for stepping down: on the 24-hour clock 00 goes to 23, on the
        /// 12-hour clock 01 or a typed 0 goes to 12, and minutes go from 00 to 59.
        /// </summary>
        private void DownArrow_Click()
        {
            if (txtBoxTime.Enabled)
            {
                txtBoxTime.Focus();
                int val = 0;
                string newAmPm = "";
                int curVal = 0;
                string curAmPm = "";
                if (subTime == TimeCtrlSubTime.Hour.ToString() || subTime == TimeCtrlSubTime.Minute.ToString())
                {
                    if (subTime == TimeCtrlSubTime.Hour.ToString())
                    {
                        if (timeFormat == "24hour")
                        {
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            if (curVal == 0)
                            {
                                val = 23;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) - 1;
                            }
                        }
                        if (timeFormat == "12hour")
                        {
                            curVal = Convert.ToInt32(txtBoxTime.Text);

                            // Without the less-than case, a 0 would step to -1 and be padded to
                            // "0-1", which then fails int.Parse in TextChanged.
                            if (curVal <= 1)
                            {
                                val = 12;
                            }
                            else
                            {
                                val = Convert.ToInt32(txtBoxTime.Text) - 1;
                            }
                        }
                    }
                    if (subTime == TimeCtrlSubTime.Minute.ToString())
                    {
                        curVal = Convert.ToInt32(txtBoxTime.Text);

                        if (curVal == 0)
                        {
                            val = 59;
                        }
                        else
                        {
                            val = Convert.ToInt32(txtBoxTime.Text) - 1;
                        }
                    }
                    if (val < 10)
                    {
                        txtBoxTime.Text = "0" + val.ToString();
                    }
                    else
                    {
                        txtBoxTime.Text = val.ToString();
                    }
                }
                if (subTime == TimeCtrlSubTime.AM_PM.ToString())
                {
                    curAmPm = txtBoxTime.Text.ToUpper();

                    if (curAmPm == TimeCtrlSubTime.AM.ToString())
                    {
                        newAmPm = TimeCtrlSubTime.PM.ToString();
                    }

                    if (curAmPm == TimeCtrlSubTime.PM.ToString())
                    {
                        newAmPm = TimeCtrlSubTime.AM.ToString();
                    }

                    txtBoxTime.Text = newAmPm;
                }
                // Leaves the new value selected so that typing replaces it.
                txtBoxTime.SelectAll();
            }
        }
        private void txtBoxTime_Leave(object sender, EventArgs e)
        {
            // On a 12-hour clock, hour 0 is shown as 12 once focus leaves. This covers a cleared
            // field's "0" and a typed "00". The assignment raises TextChanged and therefore
            // TimeChanged.
            if ((timeFormat == "12hour") && (subTime == TimeCtrlSubTime.Hour.ToString()))
            {
                if (txtBoxTime.Text == "0" || txtBoxTime.Text == "00")
                {
                    txtBoxTime.Text = "12";
                }
            }
        }

        private void picBoxUpArrow_MouseMove(object sender, MouseEventArgs e)
        {
            if (up)
            {
                // Dragging off the arrow while holding the button stops the repeat but leaves up
                // set. Moving back over the arrow does not restart the timer; only a new MouseDown
                // does. The test uses greater-than, so a point exactly at Width or Height still
                // counts as inside.
                if (e.X < 0 || e.X > picBoxUpArrow.Width || e.Y < 0 || e.Y > picBoxUpArrow.Height)
                {
                    timer.Enabled = false;
                }
            }
        }

        private void picBoxDownArrow_MouseMove(object sender, MouseEventArgs e)
        {
            if (down)
            {
                // Same rule for the down arrow: leaving its bounds stops the repeat, and only a
                // new press restarts it.
                if (e.X < 0 || e.X > picBoxDownArrow.Width || e.Y < 0 || e.Y > picBoxDownArrow.Height)
                {
                    timer.Enabled = false;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Class for the TimeChanged Event arguments
    /// </summary>
    public class TimeChangeEventArgs : EventArgs
    {
        #region Member Variables

        /// <summary>
        /// current value 
        /// </summary>
        private string curValue;

        #endregion

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="curValue"></param>
        public TimeChangeEventArgs(string curValue)
        {
            // Holds the text box's text at the moment the event was raised. A handler may
            // overwrite it through the setter, but the control never reads it back.
            this.curValue = curValue;
        }

        /// <summary>
        /// Current value
        /// </summary>
        public string CurrentValue
        {
            set
            {
                curValue = value;
            }
            get
            {
                return curValue;
            }
        }
    }
}
