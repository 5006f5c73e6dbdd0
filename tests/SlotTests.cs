/*
 * Builds slot texts as two formatted times of day joined by " ~ ", then checks how SlotFunctions
 * reads them back, sorts them and finds their ids. It also checks how ClockWidget, its pieces and
 * the slot dialog's time fields show them. The assembly attribute below turns off parallel test
 * runs, so tests run one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using com.zentevik.velvatix.eap.clockctrl;
using com.zentevik.velvatix.eap.EAPCommon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// Slot texts as EmbedDBIO.FetchSlotsBySchedule writes them, read back by SlotFunctions and
    /// shown by the clock.
    /// </summary>
    public class SlotTests
    {
        /// <summary>
        /// Only the time of day matters, so the date is fixed. The end may come before the begin,
        /// for a slot that crosses midnight.
        /// </summary>
        internal static string SlotText(int beginHour, int beginMinute, int endHour, int endMinute)
        {
            TimeFunctions tf = TimeFunctions.getInstance();
            return tf.getFormattedDateTime(new DateTime(2000, 1, 1, beginHour, beginMinute, 0)) + " ~ "
                + tf.getFormattedDateTime(new DateTime(2000, 1, 1, endHour, endMinute, 0));
        }

        [Fact]
        public void SlotTextReadsBackAsBeginEndAndRanges()
        {
            SlotFunctions sf = SlotFunctions.getInstance();
            string slot = SlotText(13, 5, 15, 30);
            // Index 0 reads the begin time and index 1 the end time. The same text gives "13:05 -
            // 15:30" in 24-hour form and "01:05 PM - 03:30 PM" in 12-hour form.
            Assert.Equal("13:05", sf.getSlotTime24h(slot, 0));
            Assert.Equal(new TimeSpan(15, 30, 0), sf.getSlotTime(slot, 1).TimeOfDay);
            Assert.Equal("13:05 - 15:30", sf.getSlotTimeRange(slot, "24hour"));
            Assert.Equal("01:05 PM - 03:30 PM", sf.getSlotTimeRange(slot, "12hour"));
        }

        [Fact]
        public void SlotsSortByBeginAndFindTheirId()
        {
            Hashtable slots = new Hashtable();
            slots.Add(7, SlotText(18, 0, 20, 0));
            slots.Add(3, SlotText(6, 0, 9, 0));
            slots.Add(5, SlotText(10, 0, 12, 0));
            // Keys are added as 7, 3, 5 but sort by begin time 06:00, 10:00, 18:00, giving the
            // texts of keys 3, 5, 7.
            ArrayList sorted = SlotFunctions.getInstance().getSlotsSorted(slots);
            Assert.Equal(new object[] { slots[3], slots[5], slots[7] }, sorted.ToArray());
            // The id is found by matching the slot text back to its key.
            Assert.Equal(5, SlotFunctions.getInstance().getSlotId(SlotText(10, 0, 12, 0), slots));
        }

        [Fact]
        public void ClockShowsSlotsInOrderAndSwitchesHourFormat()
        {
            Hashtable slots = new Hashtable();
            // Slot 2 runs from 22:00 over midnight to 02:00.
            slots.Add(2, SlotText(22, 0, 2, 0));
            slots.Add(1, SlotText(8, 0, 10, 0));
            ClockWidget clock = new ClockWidget();
            int clicked = 0;
            clock.SlotClicked += delegate(object sender, SlotClickEventArgs e) { clicked = e.SlotId; };
            clock.CreateControl();
            clock.InitSlotData(slots);

            // Pieces come out in begin order. StartTime has no colon ("0800"), while ToString
            // shows the range.
            List<ClockWidget.SlotPiece> pieces = new List<ClockWidget.SlotPiece>(clock.WidgetSchedule.AllSlots.Keys);
            Assert.Equal(2, pieces.Count);
            Assert.Equal("0800", pieces[0].StartTime);
            Assert.Equal("08:00 - 10:00", pieces[0].ToString());
            // Loading the slots alone has already raised SlotClicked with a nonzero id.
            Assert.NotEqual(0, clicked);

            clock.DispHourFormat = "12hour";
            // Changing the format also changes how existing pieces print.
            Assert.Equal("10:00 PM - 02:00 AM", pieces[1].ToString());
            // 01:30 falls inside the overnight slot, so slot 2 is chosen.
            Assert.Equal(2, clock.SelectSlot("0130"));

            // Here the 12-hour format is set before the control and its data exist; the test only
            // requires that nothing throws.
            ClockWidget clock12 = new ClockWidget();
            clock12.DispHourFormat = "12hour";
            clock12.CreateControl();
            clock12.InitSlotData(slots);
            clock12.refreshSlotClock();
        }

        [Fact]
        public void SlotDialogTimeFieldsResetOutOfRangeAndToggleAmPm()
        {
            ClockCtrlMth2 dialog = new ClockCtrlMth2("12hour");
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            TimeControl minute = (TimeControl)typeof(ClockCtrlMth2).GetField("tcStartMin", flags).GetValue(dialog);
            TimeControl amPm = (TimeControl)typeof(ClockCtrlMth2).GetField("tcStartAmPm", flags).GetValue(dialog);
            TimeControl hour = (TimeControl)typeof(ClockCtrlMth2).GetField("tcStartHr", flags).GetValue(dialog);
            minute.TxtBoxText = "75";
            // A minute of 75 is out of range, so the field resets to 0.
            Assert.Equal("0", minute.TxtBoxText);
            hour.TxtBoxText = "";
            typeof(TimeControl).GetMethod("DownArrow_Click", flags).Invoke(hour, null);
            // Down arrow on an empty hour field gives 12.
            Assert.Equal("12", hour.TxtBoxText);
            typeof(TimeControl).GetMethod("UpArrow_Click", flags).Invoke(amPm, null);
            Assert.Equal("PM", amPm.TxtBoxText);
        }

        [Fact]
        public void PieceRulesOverlapAndMidnight()
        {
            ClockWidget.SlotPiece night = new ClockWidget.SlotPiece(1, "22:00", "02:00", "", "");
            // From 22:00 to 02:00 is 120 + 120 = 240 minutes. 01:00 lies inside, and the end time
            // 02:00 is excluded.
            Assert.Equal(240, night.getTimeDiffInMin());
            Assert.True(night.containsTime("0100"));
            Assert.False(night.containsTime("0200"));

            ClockWidget.SlotClock clock = new ClockWidget.SlotClock(1440);
            Assert.True(clock.insertPiece(new ClockWidget.SlotPiece(1, "08:00", "10:00", "", "")));
            // 09:00–11:00 overlaps 08:00–10:00, so it is rejected. 10:00–11:00 only touches the
            // earlier end, so it is accepted, leaving two slots.
            Assert.False(clock.insertPiece(new ClockWidget.SlotPiece(2, "09:00", "11:00", "", "")));
            Assert.True(clock.insertPiece(new ClockWidget.SlotPiece(3, "10:00", "11:00", "", "")));
            Assert.Equal(2, clock.SlotCount);
        }
    }
}
