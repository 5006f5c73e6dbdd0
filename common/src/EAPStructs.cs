namespace com.zentevik.velvatix.eap.eapstructs
{
    /// <summary>
    /// The index SlotFunctions takes for a slot's begin and end.
    /// </summary>
    public enum SlotType
    {
        Beginning = 0,
        Ending = 1
    }
}
