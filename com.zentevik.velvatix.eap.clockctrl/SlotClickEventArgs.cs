using System;

namespace com.zentevik.velvatix.eap.clockctrl
{
    /// <summary>
    /// The slot a click on the clock fell in (0 for none), the clicked time as "HHmm", and the
    /// mouse or plain event args of the click.
    /// </summary>
    public class SlotClickEventArgs : EventArgs
    {
        private readonly int _slotId;
        private readonly string _slotTime;
        private readonly EventArgs _eventArgs;

        public SlotClickEventArgs(int slotId, string slotTime, EventArgs eventArgs)
        {
            _slotId = slotId;
            _slotTime = slotTime;
            _eventArgs = eventArgs;
        }

        public int SlotId
        {
            get { return _slotId; }
        }

        public string SlotTime
        {
            get { return _slotTime; }
        }

        public EventArgs EventArgs
        {
            get { return _eventArgs; }
        }
    }

    /// <summary>
    /// The part of a time a TimeControl edits, and the two AM/PM texts.
    /// </summary>
    public enum TimeCtrlSubTime
    {
        Hour,
        Minute,
        AM_PM,
        AM,
        PM
    }
}
