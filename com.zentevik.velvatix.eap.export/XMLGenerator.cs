/*
 * Builds an XML playlist for one schedule, writes it to a temporary file and returns the local
 * media file paths it names. Generate calls the three public delegates to get the schedule's
 * slots, each slot's media IDs and each media record, so the caller must assign them first. It
 * writes a fixed snp/head/body frame, then one seq per slot that has media, holding one img or
 * video element per media item. Any exception is logged and null is returned, and the writer is
 * closed in either case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Drawing;

using com.zentevik.velvatix.eap.eapstructs;
using com.zentevik.velvatix.eap.imageprocessing;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.export {
    public class XMLGenerator {

        private const string TGN_SNP = "snp";
        private const string TGN_HEAD = "head";
        private const string TGN_BODY = "body";
        private const string TGN_SEQ = "seq";
        private const string TGN_IMG = "img";
        private const string TGN_VIDEO = "video";
        private const string TGNA_REPEATCOUNT = "repeatCount";
        private const string TGNA_NAME = "name";
        private const string TGNA_TITLE = "title";
        private const string TGNA_SRC = "src";
        private const string TGNA_BEGIN = "begin";
        private const string TGNA_END = "end";
        /// <summary>
        /// Prefix for every src attribute; only the file name of the local path is appended to it.
        /// </summary>
        private const string _path = @"/usb/snpcontents/";

        /// <summary>
        /// Created anew on each Generate call and used only to convert files whose path ends in
        /// "JPG".
        /// </summary>
        private com.zentevik.velvatix.eap.imageprocessing.Process imageProcess;
        public DelegateFetchSlotsBySchedule delegateFetchSlotsBySchedule;
        public DelegateFetchMediaByMediaID delegateFetchMediaByMediaID;
        public DelegateFetchSlotMedia delegateFetchSlotMedia;

        /// <summary>
        /// The returned table's values are passed to SlotFunctions as slot text, and its Count is
        /// used to detect a schedule with a single slot.
        /// </summary>
        public delegate System.Collections.Hashtable DelegateFetchSlotsBySchedule(string scheduleName);
        public delegate com.zentevik.velvatix.eap.media.EAPMedia DelegateFetchMediaByMediaID(int mediaID);
        /// <summary>
        /// Keys are cast to int and set the playback order inside the slot; values are converted to
        /// media IDs.
        /// </summary>
        public delegate System.Collections.Hashtable DelegateFetchSlotMedia(int slotID);


        public System.Collections.ArrayList Generate(string sSchedulename, out string xmlScheduleFile) {
            imageProcess = new com.zentevik.velvatix.eap.imageprocessing.Process();
            string filePath = "";
            // GetTempFileName creates the file, so the caller gets a real path even when Generate
            // returns null.
            xmlScheduleFile = System.IO.Path.GetTempFileName();
            XmlTextWriter xmlWriter = new XmlTextWriter(xmlScheduleFile, null);
            bool isLongRunning = false;
            ArrayList ret = new ArrayList();
            Hashtable slotMedia = null;
            EAPMedia media;
            SortedList<int, EAPMedia> sortedMedia = new SortedList<int, EAPMedia>();
            string tagname = "";
            string src = "";
            try {

                xmlWriter.Namespaces = false;
                // Attribute values are written in single quotes.
                xmlWriter.QuoteChar = '\'';

                xmlWriter.WriteStartDocument();

                //snp
                xmlWriter.WriteStartElement("", TGN_SNP, "");
                //head
                xmlWriter.WriteStartElement("", TGN_HEAD, "");
                // The single space keeps head from being written as an empty self-closing element.
                xmlWriter.WriteString(" ");
                xmlWriter.WriteEndElement();
                //body
                xmlWriter.WriteStartElement("", TGN_BODY, "");
                // The outer seq is named after the schedule and is closed after the slot loop,
                // just before body and snp.
                xmlWriter.WriteStartElement("", TGN_SEQ, "");
                xmlWriter.WriteAttributeString(TGNA_NAME, sSchedulename);
                
                Hashtable slotList = delegateFetchSlotsBySchedule(sSchedulename);

                // check for 24h scheduling
                //
                if (slotList.Count == 1)
                {
                    foreach (DictionaryEntry entry in slotList)
                    {
                        DateTime begintime = SlotFunctions.getInstance().getSlotTime(entry.Value.ToString(),(int)SlotType.Beginning);
                        DateTime endtime = SlotFunctions.getInstance().getSlotTime(entry.Value.ToString(),(int)SlotType.Ending);

                        if (begintime.ToString("HHmm") ==  "0000" && endtime.ToString("HHmm") == "2359")
                        {
                            isLongRunning = true;
                        }
                        // The loop only reads the single entry, so it stops after the first one.
                        break;
                    }
                }
                
                ArrayList list = SlotFunctions.getInstance().getSlotsSorted(slotList);

                for (int i = 0; i < list.Count; i++)
                {                    
                    // The sorted list holds slot strings, so the slot ID is looked up again in
                    // slotList.
                    int slotid = SlotFunctions.getInstance().getSlotId(list[i].ToString(), slotList);
                    slotMedia = delegateFetchSlotMedia(slotid);

                    // A slot with no media writes no seq element at all.
                    if (slotMedia.Count > 0)
                    {                                                
                        xmlWriter.WriteStartElement("", TGN_SEQ, "");

                        if (isLongRunning)
                        {                                   
                            // For the all-day case the slot repeats without end instead of being
                            // bound to wall-clock times.
                            xmlWriter.WriteAttributeString(TGNA_REPEATCOUNT, "indefinite");
                        }
                        else
                        {
                            xmlWriter.WriteAttributeString(TGNA_BEGIN, "wallclock(" + SlotFunctions.getInstance().getSlotTime24h((string)list[i], (int)SlotType.Beginning) + ")");
                            xmlWriter.WriteAttributeString(TGNA_END, "wallclock(" + SlotFunctions.getInstance().getSlotTime24h((string)list[i],(int)SlotType.Ending) + ")");
                        }


                        foreach (DictionaryEntry slotEntry in slotMedia)
                        {
                            int mediaID = Convert.ToInt32(slotEntry.Value);
                            media = delegateFetchMediaByMediaID(mediaID);
                            // Keys order the output, because SortedList enumerates by key. A
                            // repeated key within one slot makes Add throw, which ends the whole
                            // run in the catch block.
                            sortedMedia.Add((int)slotEntry.Key, media);                            
                        }

                        foreach (KeyValuePair<int, EAPMedia> pair in sortedMedia) {                            
                            media = pair.Value;
                            if (media.MediaType == EAPMediaType.IMAGE) {
                                tagname = TGN_IMG;
                            } else {
                                tagname = TGN_VIDEO;
                            }
                            xmlWriter.WriteStartElement("", tagname, "");
                            xmlWriter.WriteAttributeString(TGNA_TITLE, media.OriginalFileName);
                            // The suffix test is case-sensitive. A converted image contributes the
                            // new path from ToNetXJpegImage, not the original path.
                            if (media.ObscuredFilePath.EndsWith("JPG")) {
                                imageProcess.ToNetXJpegImage(Image.FromFile(media.ObscuredFilePath), out filePath);
                            } else {
                                filePath = media.ObscuredFilePath;
                            }
                            // Keeps only the part after the last backslash or slash, e.g. C:\media\a.mp4
                            // becomes /usb/snpcontents/a.mp4. A path without either is kept
                            // whole.
                            src = _path + System.Text.RegularExpressions.Regex.Replace(filePath, @"^.+[\\/](.+)$", "$1", RegexOptions.IgnoreCase);

                            // The returned list holds the local paths, converted ones included, in
                            // the same order as the elements in the XML.
                            ret.Add(filePath);
                            
                            // Only video sources are lowercased; image sources keep their case.
                            if (media.MediaType == EAPMediaType.VIDEO) {
                                //lower case for non capital sensitive devices
                                src = src.ToLower();
                            }
                            xmlWriter.WriteAttributeString(TGNA_SRC, src);
                            xmlWriter.WriteEndElement();
                        }

                        // The same SortedList is reused for every slot, so it is emptied here to
                        // keep items from one slot out of the next.
                        sortedMedia.Clear();
                        xmlWriter.WriteEndElement();
                    }
                }

                xmlWriter.WriteEndElement();                //seq
                xmlWriter.WriteEndElement();                //body
                xmlWriter.WriteEndElement();                //snp

                // Buffered output is pushed to the file before the finally block closes the
                // writer.
                xmlWriter.Flush();                

            } catch (Exception e) {
                Logger.Instance.Log(e);
                // On failure the temporary file may still hold partial XML, and its name has
                // already been returned through xmlScheduleFile.
                return null;
            }
            finally {
                xmlWriter.Close();
            }

            return ret;


        }

    }


}
