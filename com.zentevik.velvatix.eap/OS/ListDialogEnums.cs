/*
 * Message numbers for a common file dialog. The CDM_ values are sent to the dialog and count up
 * from 0x0400 + 100 = 1124. The CDN_ values are notifications from it and count down.
 */
namespace com.zentevik.velvatix.eap.OS
{
    public enum DialogChangeProperties
    {
        CDM_FIRST = (0x0400 + 100),

        CDM_GETSPEC = (CDM_FIRST + 0x0000),
        CDM_GETFILEPATH = (CDM_FIRST + 0x0001),
        CDM_GETFOLDERPATH = (CDM_FIRST + 0x0002),
        CDM_GETFOLDERIDLIST = (CDM_FIRST + 0x0003),
        CDM_SETCONTROLTEXT = (CDM_FIRST + 0x0004),
        CDM_HIDECONTROL = (CDM_FIRST + 0x0005),
        CDM_SETDEFEXT = (CDM_FIRST + 0x0006)
    }

    /// <summary>
    /// This enum uses long because 0xFFFFFFFF - 600 = 4294966695 is above int.MaxValue; a code held
    /// as a signed 32-bit int shows as -601 and must be read as unsigned to match.
    /// </summary>
    public enum DialogChangeStatus : long 
    {
        //Messages to parent dialog that an event occurred
        CDN_FIRST =             (0xFFFFFFFF - 600),
        CDN_INITDONE =          (CDN_FIRST - 0x0000),
        CDN_SELCHANGE =         (CDN_FIRST - 0x0001),
        CDN_FOLDERCHANGE =      (CDN_FIRST - 0x0002),
        CDN_SHAREVIOLATION =    (CDN_FIRST - 0x0003),
        CDN_HELP =              (CDN_FIRST - 0x0004),
        CDN_FILEOK =            (CDN_FIRST - 0x0005),
        CDN_TYPECHANGE =        (CDN_FIRST - 0x0006)
    }
}
