/*
 * Declares the handler signatures for index-change and drag-drop events, each taking the sender
 * and its own event-argument type.
 */
using System.Windows.Forms;
using com.zentevik.velvatix.eap;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.control.ui;
using com.zentevik.velvatix.eap.media;

namespace com.zentevik.velvatix.eap.control.ui
{
    public delegate void IndexChangeEventHandler(object sender, IndexChangeArgs e);
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);    
}
