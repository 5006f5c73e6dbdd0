/*
 * Declares the contract for one media import: tag identity and type, file naming and path
 * properties, a tag-added flag, and a save call returning a boolean.
 */
using com.zentevik.velvatix.eap.media;
namespace com.zentevik.velvatix.eap.import
{
    interface IMediaImport
    {
        bool SaveMedia();

        int TagID { get; set; }
        string TagName { get; set; }
        EAPTagType TagType { get; set; }

        string FileHashName { get; set; }

        string ResizedFilePath { get; set; }

        string OriginalFilePath { get; set; }

        string FileNameToSave { get; set; }

        string FileNameOnly { get; set; }

        bool IsTagAdded { get; set; }
    }
}
