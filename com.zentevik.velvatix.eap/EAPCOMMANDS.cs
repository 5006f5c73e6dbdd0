/*
 * Edit commands numbered from 0 in declaration order, EAP_CUT through EAP_DRAGDROP, with EMPTY
 * last at 7.
 */
namespace com.zentevik.velvatix.eap
{
    public enum EAPCOMMANDS
    {
        EAP_CUT,
        EAP_COPY,
        EAP_PASTE,
        EAP_DELETE,
        EAP_SELECTALL,
        EAP_UNDO,
        EAP_DRAGDROP,
        EMPTY,
    }
}
