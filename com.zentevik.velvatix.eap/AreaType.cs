namespace com.zentevik.velvatix.eap
{
    /// <summary>
    /// Where a command comes from: a slot of the schedule pane, or the content area.
    /// </summary>
    public enum AreaType
    {
        SLOT,
        SCHEDULE
    }
}
