/*
 * Two sets of folder view codes. Each DefaultViewType member has the same value as its matching
 * FolderViewMode member, and Tiles shares 0x702E with Title, so casting between the enums keeps
 * the view.
 */
using System.Collections.Generic;

namespace com.zentevik.velvatix.eap.OS
{
    // DefaultViewType mappings
    public enum DefaultViewType
    {
        Icons = 0x7029, // large icons
        Details = 0x702C,
        Thumbnails = 0x702D,
        List = 0x702B,
        Tiles = 0x702E   // XP / Server 2003 
    }

    public enum FolderViewMode
    {
        Default = 0x7028,
        Icon = 0x7029,
        SmallIcon = 0x702A,
        List = 0x702B,
        Details = 0x702C,
        Thumbnails = 0x702D,
        Title = 0x702E,
        Thumbstrip = 0x702F

    }
}
