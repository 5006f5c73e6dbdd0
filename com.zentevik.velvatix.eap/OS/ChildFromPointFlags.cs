namespace com.zentevik.velvatix.eap.OS
{
    /// <summary>
    /// These are Win32 ChildWindowFromPointEx flags. They are bits to be OR-ed together, with
    /// CWP_ALL meaning no filtering.
    /// </summary>
    public enum ChildFromPointFlags
    {
        CWP_ALL = 0x0000,
        CWP_SKIPINVISIBLE = 0x0001,  // skips invisble windows 
        CWP_SKIPDISABLED = 0x0002,  // skips disabled windows
        CWP_SKIPTRANSPARENT = 0x0004   // skips transparent windows
    }

}
