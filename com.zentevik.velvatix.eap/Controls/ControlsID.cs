/*
 * Named numeric IDs for the controls of a file open dialog; 1 and 2 are the standard Win32 IDOK
 * and IDCANCEL values.
 */
namespace com.zentevik.velvatix.eap.Controls
{
    public enum ControlsID
    {
        ButtonOpen = 1,
        ButtonCancel = 2,
        ButtonHelp = 1038,
        GroupFolder = 1088,
        LabelFileType = 1089,
        LabelFileName = 1090,
        LabelLookIn = 1091,
        DefaultView = 1121,
        LeftToolBar = 1184,
        ComboFileName = 1148,
        ComboFileType = 1136,
        ComboFolder = 1137,
        CheckBoxReadOnly = 1040
    }
}
