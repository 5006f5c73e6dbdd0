/*
 * The Win32 IMN_ codes 1 through 14, carried in the wParam of WM_IME_NOTIFY; casting a received
 * wParam to this enum names the input-method change.
 */
namespace com.zentevik.velvatix.eap.OS
{
    public enum ImeNotify
    {
        IMN_CLOSESTATUSWINDOW = 0x0001,
        IMN_OPENSTATUSWINDOW = 0x0002,
        IMN_CHANGECANDIDATE = 0x0003,
        IMN_CLOSECANDIDATE = 0x0004,
        IMN_OPENCANDIDATE = 0x0005,
        IMN_SETCONVERSIONMODE = 0x0006,
        IMN_SETSENTENCEMODE = 0x0007,
        IMN_SETOPENSTATUS = 0x0008,
        IMN_SETCANDIDATEPOS = 0x0009,
        IMN_SETCOMPOSITIONFONT = 0x000a,
        IMN_SETCOMPOSITIONWINDOW = 0x000b,
        IMN_SETSTATUSWINDOWPOS = 0x000c,
        IMN_GUIDELINE = 0x000d,
        IMN_PRIVATE = 0x000e
    }
}
