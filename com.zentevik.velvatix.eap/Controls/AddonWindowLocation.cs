/*
 * Enumerates three placement options for an add-on window: None, Right or Bottom.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using com.zentevik.velvatix.eap;
using com.zentevik.velvatix.eap.OS;

namespace com.zentevik.velvatix.eap.Controls
{
    public enum AddonWindowLocation
    {
        None,
        Right,
        Bottom
    }
}
