using System;

namespace com.zentevik.velvatix.eap.clockctrl
{
    /// <summary>
    /// Delegate for SlotClick Event
    /// </summary>
    public delegate void SlotClickEventHandler(object sender, SlotClickEventArgs e);
    /// <summary>
    /// Delegate for TimeChanged Event
    /// </summary>
    public delegate void TimeChangeEventHandler(object sender, TimeChangeEventArgs e);

}
