/*
 * Singleton facade between the UI and the embedded database layer. The constructor fetches the
 * EmbedDBIO object once, and nearly every public method forwards to it, prints a console line when
 * the call reports failure, and returns the result or a container the DB layer filled by ref. If
 * obtaining the DB layer threw, the field stays null, IsDBOpen is false and each forwarding call
 * would throw NullReferenceException. GetTag loops modal tag dialogs until a tag is chosen or
 * created, and the nested comparers order media by natural file name and by slot position.
 */
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.db.io;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.zentevik.velvatix.eap
{
    public sealed class UILogic
    {
        /// <summary>
        /// Lock object for Instance; it is static so every caller shares the same lock.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Marked volatile so the reference written inside the lock is seen by the read that
        /// follows the lock block.
        /// </summary>
        private static volatile UILogic instance;
        /// <summary>
        /// Obtained once in the constructor and never replaced; it stays null when
        /// EmbedDBIO.getInstance threw.
        /// </summary>
        private EmbedDBIO objDBIO;

        /// <summary>
        /// Exceptions from getInstance are logged, not rethrown, so the failure does not escape
        /// construction and the singleton may hold no DB layer.
        /// </summary>
        private UILogic ()
        {
            try
            {
                objDBIO = EmbedDBIO.getInstance();
            }
            catch (Exception exException)
            {
                Logger.Instance.Log(exException);
            }
        }
        public static UILogic Instance
        {
            get
            {
                // The lock is taken on every read, not only on first creation, so two threads can
                // never both see null and build two instances.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new UILogic() ;

                        System.Console.WriteLine( "Created a new UILogic instance" );
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Reports only whether the DB layer object was obtained; no query is run to check the
        /// database itself.
        /// </summary>
        public bool IsDBOpen
        {
            get
            {
                if (objDBIO == null)
                {
                    return false;
                }
                return true;
            }
        }

        //fetch all tags available in the DB
        public List<EAPTag> FetchAllTags()
        {
            // The list is returned whether or not the fetch succeeded. A failure shows only on the
            // console, and the caller gets whatever the DB layer left in the list.
            List<EAPTag> arTags = new List<EAPTag> ();
            //fetch tags from db
            if (!objDBIO.FetchAllTags(ref arTags))
                System.Console.WriteLine("Unable to FetchAllTags()"); 
            
            return arTags;
        }

        // fetch all medias
        public List<EAPMedia> FetchAllMedia()
        {
            List<EAPMedia> arMedia = new List<EAPMedia>();
            //fetch media from db
            if (!objDBIO.FetchAllMedia(ref arMedia))
                System.Console.WriteLine("Unable to FetchAllMedia()");

            return arMedia;
        }

        // fetch single media
        public EAPMedia FetchMediaByMediaID(int mediaID)
        {
            // If the fetch fails, the default EAPMedia value is returned as is, so callers must
            // treat that default as "no result".
            EAPMedia eapMedia = default(EAPMedia);
            //fetch media from db
            if (!objDBIO.FetchMediaByMediaID(mediaID, ref eapMedia))
                System.Console.WriteLine("Unable to FetchMediaByMediaID()");

            return eapMedia;
        }

        //fetch all slot medias 
        public SortedList<int, EAPMedia> FetchAllMediasBySlotID(int slotID)
        {
            // Only the values of the slot's ID table are used. Hashtable enumeration order is
            // unspecified, so IDs enter the string in no set order.
            Hashtable orderMediaIDs = FetchSlotMedia(slotID);
            String mediaIDs = "";
            SortedList<int, EAPMedia> eapSortList = new SortedList<int, EAPMedia>();
            int count = 0;
            if (orderMediaIDs.Count > 0)
            {
                foreach (DictionaryEntry dic in orderMediaIDs)
                {
                    // A '|' goes in before every 501st ID, splitting the string into groups of at
                    // most 500, and every ID is followed by a comma. Values 7, 9, 4 give "7,9,4,";
                    // 501 values give 500 IDs, then "|", then the last ID and its comma.
                    if (count >= 500)
                    {
                        mediaIDs = mediaIDs + "|";
                        count = 0;
                    }
                    count++;
                    mediaIDs = mediaIDs + dic.Value + ",";
                }
            }
            else
            {
                // A slot with no media returns the empty list without calling
                // FetchMediaByMediaIDRange.
                return eapSortList;
            }
            //fetch media from db
            if (!objDBIO.FetchMediaByMediaIDRange(mediaIDs, slotID, ref eapSortList))
                System.Console.WriteLine("Unable to FetchAllMediasBySlotID()");

            orderMediaIDs = null;
            // Forces a full, blocking garbage collection on every call that reaches this point.
            GC.Collect();
            return eapSortList;
        }

        // get mediaID for slot operation
        public int FetchMediaBySource(String source, String title, int tagID)
        {
            return objDBIO.FetchMediaBySource(source, title, tagID);
        }

        //fetch all schedules available in the DB
        public List<string> FetchAllSchedule()
        {
            return objDBIO.FetchAllSchedule();
        }

        //fetch the slots of the selected schedule
        public Hashtable FetchSlotsBySchedule(string scheduleName)
        {
            // Same pattern as above: the table comes back even when the fetch fails, and the
            // failure is only printed.
            Hashtable objHashSlot = new Hashtable();
            if (!objDBIO.FetchSlotsBySchedule(scheduleName, ref objHashSlot))
                System.Console.WriteLine("Unable to PopulateSchedule()");

            return objHashSlot;
        }

        /// <summary>
        /// The DB layer writes the start and end times back through the ref strings; nothing is
        /// logged here on failure.
        /// </summary>
        public Boolean FetchSlotByTime(int slotID, ref string startTime, ref string endTime)
        {
            return objDBIO.FetchSlotByTime(slotID, ref startTime, ref endTime);

        }

        //fetch the medias of the selected slot
        public Hashtable FetchSlotMedia(int slotID)
        {
            Hashtable objSlotMedia = new Hashtable();
            if (!objDBIO.FetchSlotMedia(slotID, ref objSlotMedia))
                System.Console.WriteLine("Unable to FetchSlotMedia()");

            return objSlotMedia;
        }

        /// <summary>
        /// Only a negative result is logged as an error; zero and positive values are passed on for
        /// the caller to interpret.
        /// </summary>
        public int CheckStartTime(string scheduleName, string startTime)
        {
            int iRetVal = objDBIO.CheckBeginTimeValidity(scheduleName, startTime);

            if (iRetVal < 0)
                System.Console.WriteLine("Unable to CheckStartTime()");

            return iRetVal;
        }

        public int CheckEndTime(string scheduleName, string endTime)
        {
            int iRetVal = objDBIO.CheckEndTimeValidity(scheduleName, endTime);

            if (iRetVal < 0)
                System.Console.WriteLine("Unable to CheckEndTime()");

            return iRetVal;
        }

        /// <summary>
        /// boolToAdd is passed through as an int. As in CheckStartTime, only negative results are
        /// logged.
        /// </summary>
        public int AddTimeslot(string scheduleName, string startTime, string endTime, int boolToAdd)
        {
            int iRetVal = objDBIO.CheckInsertTimeSlot(scheduleName, startTime, endTime, boolToAdd);

            if (iRetVal < 0)
                System.Console.WriteLine("Unable to AddTimeslot()");

            return iRetVal;
        }

        /// <summary>
        /// Unlike AddTimeslot, a zero result is also logged as a failure here; the raw value is
        /// returned either way.
        /// </summary>
        public int EditTimeSlot(int slotID, string startTime, string endTime, int boolToUpdate)
        {
            int iRetVal = objDBIO.CheckUpdateTimeSlot(slotID, startTime, endTime, boolToUpdate);

            if (iRetVal <= 0)
                System.Console.WriteLine("Unable to EditTimeSlot()");

            return iRetVal;
        }

        /// <summary>
        /// The forwarding methods from here on share one pattern: call the DB layer, print on
        /// false, return the bool.
        /// </summary>
        public Boolean CloneSchedule(string scheduleName, string clonedScheduleName)
        {
            bool bRetVal = objDBIO.CloneSchedule(scheduleName, clonedScheduleName);

            if (!bRetVal)
                System.Console.WriteLine("Unable to CloneSchedule()");

            return bRetVal;
        }

        public Boolean RenameSchedule(string scheduleName, string newName)
        {
            bool bRetVal = objDBIO.RenameSchedule(scheduleName, newName);

            if (!bRetVal)
                System.Console.WriteLine("Unable to RenameSchedule()");

            return bRetVal;
        }
    
        public Boolean DeleteTimeSlot(int slotID)
        {
            bool bRetVal = objDBIO.DeleteTimeSlot(slotID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to DeleteTimeSlot()");

            return bRetVal;
        }

        public Boolean DeleteSchedule(string scheduleName)
        {
            bool bRetVal = objDBIO.DeleteSchedule(scheduleName);

            if (!bRetVal)
                System.Console.WriteLine("Unable to DeleteScedule()");

            return bRetVal;
        }

        /// <summary>
        /// Resolves a tag name to a tag ID and asks the user only when the name is already taken.
        /// On success, tagID and finalTagName hold either an existing tag picked in the dialogs or
        /// one newly inserted with tagType's enum name as its type; any exception yields false.
        /// </summary>
        public bool GetTag(string tagName, EAPTagType tagType, ref int tagID, ref string finalTagName)
        {
            try
            {

                int duplicateTagID = objDBIO.CheckTagDuplication(tagName);

                // A new main form that is never shown; it serves only as the owner of the modal
                // dialogs and is disposed on the success path.
                EAPMainForm mainWindow = new EAPMainForm();

                // A positive ID from CheckTagDuplication means the name exists; zero or negative
                // takes the else branch and inserts the name directly.
                if (duplicateTagID > 0)
                {
                    // The existing tag with that name comes first in this map, followed by all the
                    // others.
                    Dictionary<int, string> tagList = DisplayTagToAppend(duplicateTagID);
                    EAPTag chosenTag;

                    // An append-dialog result with TagID -1 opens the create dialog. The loop
                    // repeats both dialogs until the result is not -1: either 0 for a new name or
                    // the ID of an existing tag.
                    do
                    {
                        chosenTag = RunTagAppendProcess(tagList, mainWindow);

                        if (chosenTag.TagID == -1)
                        {
                            chosenTag = RunTagCreateProcess(tagList, chosenTag, mainWindow);
                        }

                     } while (chosenTag.TagID == -1);


                    tagID = chosenTag.TagID;
                    finalTagName = chosenTag.TagName;

                    // TagID 0 marks a name entered as new, so only then is it inserted. AddTag
                    // writes the new ID into tagID, and its bool result is not checked.
                    if (tagID == 0)
                        AddTag(finalTagName, tagType.ToString(), ref tagID);

                }
                else
                {
                    // No clash: the name is inserted exactly as given and used as the final name.
                    AddTag(tagName, tagType.ToString(), ref tagID);
                    finalTagName = tagName;
                }
                mainWindow.Dispose();
                
                return true;
            }
            catch (Exception exp)
            {
                // Logged and turned into false; tagID and finalTagName keep whatever they held
                // when the exception was thrown.
                Logger.Instance.Log(exp);
                return false;
            }
        }

        /// <summary>
        /// An utility method to execute the tag append dialog.
        /// Helps other methods to cleanly execute this process
        /// </summary>
        /// <param name="tagList">List of all tags</param>
        /// <param name="dlgOwner"></param>
        /// <returns></returns>
        private EAPTag RunTagAppendProcess(Dictionary<int, string> tagList, IWin32Window dlgOwner)
        {
            var tagDlg = new AppendTagDialog(tagList,"");
            tagDlg.StartPosition = FormStartPosition.CenterParent;
            // While the dialog is open, it can test names against the database through
            // CheckTagDuplication.
            tagDlg.tagDuplication +=
                new AppendTagDialog.HandleTagDuplication(CheckTagDuplication);
            // Blocks until the dialog closes; the DialogResult is ignored and only SelectedTag is
            // used.
            tagDlg.ShowDialog(dlgOwner);
            tagDlg.Dispose();

            return tagDlg.SelectedTag;
        }

        /// <summary>
        /// An utility method to execute the tag create dialog.
        /// Helps other methods to cleanly execute this process
        /// </summary>
        /// <param name="tagList">List of all tags</param>
        /// <param name="eapTag">A tag instance</param>
        /// <param name="dlgOwner"></param>
        /// <returns></returns>
        private EAPTag RunTagCreateProcess(Dictionary<int, string> tagList, EAPTag eapTag, IWin32Window dlgOwner)
        {
            try
            {
                string suggestedTagName = "";
                string attemptedTagName = "";
                // Only a tag with no name takes a suggestion base from the map's first enumerated
                // value. When the tag already has a name, attemptedTagName stays empty and
                // SuggestTagName receives that empty string.
                if (eapTag.TagName == null || eapTag.TagName.Length < 1)
                {
                    var tagValues = tagList.Values;
                      foreach (var tag in tagValues)
                      {
                          attemptedTagName = tag;
                          break;
                      }
                }


                //Fetch all tag IDs
                var allTagNames = tagList.Keys;
                // The bool result is not used; only whether the suggestion is empty picks the
                // branch below.
                SuggestTagName(attemptedTagName, out suggestedTagName);

                // Both branches run the same dialog steps and differ only in the starting name:
                // the suggestion here, or the tag's own name in the else branch.
                if (suggestedTagName != "") //check empty
                {
                    // Run the new tag dialog
                    var newTagDialog = new EnterTagNameDialog(suggestedTagName, tagList);
                    newTagDialog.tagDuplication += new EnterTagNameDialog.HandleTagDuplication(CheckTagDuplication);
                    newTagDialog.ShowDialog(dlgOwner);
                    newTagDialog.Dispose();

                    //check if the "newTagName" name is selected or
                    //the "toAppendTagName" has been selected
                    if (newTagDialog.isNewTagName)
                    {
                        //user has entered a new tag name
                        eapTag.TagName = newTagDialog.newTagName;
                        // TagID 0 tells GetTag to insert newTagName as a new tag.
                        eapTag.TagID = 0;

                        return eapTag;
                    }


                    //if we are here its because the user has clicked 
                    //the "already existing tag name"
                    //this is now the selected tag name

                    eapTag.TagName = newTagDialog.toAppendTagName;

                    // Finds the ID of the chosen existing name by scanning every entry. If two IDs
                    // share the name, the last one scanned wins; with no match, TagID stays -1 and
                    // GetTag starts its loop again.
                    foreach (var tagID in allTagNames)
                    {
                        string tagName;
                        tagList.TryGetValue(tagID, out tagName);
                        if (tagName == eapTag.TagName)
                            eapTag.TagID = tagID;
                    }
                }
                else
                {
                    // Seeded with eapTag.TagName, which may be null or empty on this path.
                    var newTagDialog = new EnterTagNameDialog(eapTag.TagName, tagList);
                    newTagDialog.tagDuplication += new EnterTagNameDialog.HandleTagDuplication(CheckTagDuplication);
                    newTagDialog.ShowDialog(dlgOwner);
                    newTagDialog.Dispose();

                    //check if the "newTagName" name is selected or
                    //the "toAppendTagName" has been selected
                    if (newTagDialog.isNewTagName)
                    {
                        //user has entered a new tag name
                        eapTag.TagName = newTagDialog.newTagName;
                        eapTag.TagID = 0;

                        return eapTag;
                    }


                    //if we are here its because the user has clicked 
                    //the "already existing tag name"
                    //this is now the selected tag name

                    eapTag.TagName = newTagDialog.toAppendTagName;

                    foreach (var tagID in allTagNames)
                    {
                        string tagName;
                        tagList.TryGetValue(tagID, out tagName);
                        if (tagName == eapTag.TagName)
                            eapTag.TagID = tagID;
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Instance.Log(exp);
                // GetTag then returns false instead of asking again.
                throw;
            }

            // Reached only when an existing name was chosen; the new-name paths return earlier
            // with TagID 0.
            return eapTag;
        }

        /// <summary>
        /// Builds an ID-to-name map of all tags, adding the tag matching tagID first; if no tag has
        /// that ID, the map simply holds all tags. The FetchAllTags result is not checked. Two tags
        /// with the same ID would make Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<int, string> DisplayTagToAppend(int tagID)
        {
            List<EAPTag> eapList = new List<EAPTag>();
            Dictionary<int, string> taglist = new Dictionary<int, string>();

            objDBIO.FetchAllTags(ref eapList);

            foreach (EAPTag eapTag in eapList)
            {
                if (eapTag.TagID == tagID)
                {
                    taglist.Add(eapTag.TagID, eapTag.TagName);
                    // Stops after the first match; the second loop adds every tag except that ID.
                    break;
                }
            }

            foreach (EAPTag eapTag in eapList)
            {
                if (eapTag.TagID != tagID)
                {
                    taglist.Add(eapTag.TagID, eapTag.TagName);
                }
            }

            return taglist;
        }

        /// <summary>
        /// Also handed to both dialogs as their duplication callback. Negative values are logged,
        /// and every value is returned unchanged.
        /// </summary>
        public int CheckTagDuplication(string tagName)
        {
            int ret = objDBIO.CheckTagDuplication(tagName);

            if (ret < 0)
                System.Console.WriteLine("Unable to CheckTagDuplication()");

            return ret;
        }

        /// <summary>
        /// As an out argument, suggestedTagName is always assigned by the DB layer. An empty
        /// suggestion is how RunTagCreateProcess detects that there is none.
        /// </summary>
        public Boolean SuggestTagName(string tagName, out string suggestedTagName)
        {
            bool bRetVal = objDBIO.SuggestedTagName(tagName, out suggestedTagName);

            if (!bRetVal)
                System.Console.WriteLine("Unable to SuggestTagName()");

            return bRetVal;
        }

        public Boolean SuggestScheduleName(string schedule, out string suggestedSchName)
        {
            bool bRetVal = objDBIO.SuggestedScheduleName(schedule, out suggestedSchName);

            if (!bRetVal)
                System.Console.WriteLine("Unable to SuggestScheduleName()");

            return bRetVal;
        }

        /// <summary>
        /// tagID is set to -1 first, so it still reads -1 after the call unless InsertTag writes an
        /// ID.
        /// </summary>
        public Boolean AddTag(string tagName, string tagType, ref int tagID)
        {
            tagID = -1;
            bool bRetVal = objDBIO.InsertTag(tagName, tagType, ref tagID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to AddTag()");

            return bRetVal;
        }


        /// <summary>
        /// The new media ID lands in a local and is dropped; callers learn only success or failure.
        /// </summary>
        public Boolean AddMedia(int tagID, EAPMediaType mediaType, String mediaFileName, 
            String mediaFilePath)
        {
            int iMediaID = -1;
            bool bRetVal = objDBIO.InsertMedia(tagID, mediaType, mediaFileName, mediaFilePath,
                ref iMediaID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to AddMedia()");

            return bRetVal;
        }

        public bool AddSlotMedia(int slotID, int mediaID, int position)
        {
            bool bRetVal = objDBIO.InsertSlotMedia(slotID, mediaID, position);

            if (!bRetVal)
                System.Console.WriteLine("Unable to AddSlotMedia()");

            return bRetVal;
        }

        public Boolean DeleteMedia(int mediaID)
        {
            bool bRetVal = objDBIO.DeleteMedia(mediaID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to DeleteMedia()");

            return bRetVal;
        }

        public Boolean DeleteTag(int tagID)
        {
            bool bRetVal = objDBIO.DeleteTag(tagID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to DeleteTag()");

            return bRetVal;
        }

        public Boolean DeleteSlotMedia(int slotID, int mediaID, int position)
        {
            bool bRetVal = objDBIO.DeleteSlotMedia(slotID, mediaID, position);

            if (!bRetVal)
                System.Console.WriteLine("Unable to DeleteSlotMedia()");

            return bRetVal;
        }

        public Boolean SequenceSlotMedia(int slotID)
        {
            bool bRetVal = objDBIO.SequenceSlotMedia(slotID);

            if (!bRetVal)
                System.Console.WriteLine("Unable to SequenceSlotMedia()");

            return bRetVal;
        }

        public Boolean EditSlotMedia(int slotID, int mediaID, int oldPos, int newPos)
        {
            bool bRetVal = objDBIO.UpdateSlotMedia(slotID, mediaID, oldPos, newPos);

            if (!bRetVal)
                System.Console.WriteLine("Unable to EditSlotMedia()");

            return bRetVal;
        }

        /// <summary>
        /// The list is sorted before the failure check, so a failed fetch still gets sorted.
        /// NaturalOrderComparer orders by OriginalFileName, putting "clip2" before "clip10". A null
        /// OriginalFileName makes the comparer throw, which List.Sort reports as
        /// InvalidOperationException.
        /// </summary>
        public List<EAPMedia> FetchAllMediaByTagID(int iTagId)
        {
            List<EAPMedia> eapMediaList = new List<EAPMedia>();
            bool bRetVal = objDBIO.FetchAllMediaByTagId(iTagId, ref eapMediaList);

            //Sorting according filename to natural order.
            eapMediaList.Sort(new NaturalOrderComparer());

            if (!bRetVal)
                System.Console.WriteLine("Unable to FetchAllMediaByTagID()");

            return eapMediaList;
        }


        // update the source path of a media
        public bool UpdateMediaSource(int mediaID, String filePath)
        {
            bool bRetVal = objDBIO.UpdateMediaSource(mediaID, filePath);
            if (!bRetVal)
                System.Console.WriteLine("Unable UpdateMediaSource FetchAllMediaByTagID()");

            return bRetVal;
        }

        // increase order position
        public bool IncreaseSlotMediaPos(int slotID, int orderPos)
        {
            // These last forwarding methods print nothing on failure and return the DB layer's
            // result unchanged.
            return objDBIO.IncreaseSlotMediaPos(slotID, orderPos);
        }

        // reposition media
        public bool RepositionMedia(int slotID, int newOrderPos, ArrayList alOldPositions)
        {
            return objDBIO.RepositionMedia(slotID, newOrderPos, alOldPositions);
        }

        // count the medias of a slot
        public int getSlotMediaCount(int slotID)
        {
            return objDBIO.getSlotMediaCount(slotID);
        }

        // Sorting filename to Natural Order Sequence.
        internal class NaturalOrderComparer : IComparer<EAPMedia>
        {

            /// <summary>
            /// Case-insensitive natural comparison of OriginalFileName. Digit runs compare by
            /// numeric value, and characters at or below a space, plus leading zeros, are skipped
            /// before each step. Skipped characters are never compared, so "a b" equals "ab" and
            /// "a007" equals "a7".
            /// </summary>
            public int Compare(EAPMedia oa, EAPMedia ob)
            {
                int ia = 0, ib = 0;
                int nza = 0, nzb = 0;
                char ca, cb;
                int result;
                string aa = oa.OriginalFileName;
                string ab = ob.OriginalFileName;
                // ToLower uses the current culture, so the resulting order can depend on the
                // machine's locale.
                aa = aa.ToLower();
                ab = ab.ToLower();

                if (aa == ab)
                    return 0;
                // The scan stops when either name runs out; the name with more left sorts later.
                while (ia < aa.Length && ib < ab.Length)
                {
                    // The zero counters restart on every pass, so nza and nzb count only the zeros
                    // skipped just before the current character.
                    nza = 0; nzb = 0;

                    ca = aa[ia];
                    cb = ab[ib];
                    // skip over leading spaces or zeros
                    while (isWhitespaceChar(ca) || ca == '0')
                    {
                        // A skipped space resets the count, so only zeros after the last skipped
                        // space are counted.
                        if (ca == '0')
                            nza++;
                        else
                            nza = 0;
                        // At the end of the name, the skip stops on the last character, which may
                        // itself be a zero or a space.
                        if (ia + 1 >= aa.Length)
                            break;
                        ca = aa[++ia];
                    }

                    while (isWhitespaceChar(cb) || cb == '0')
                    {
                        if (cb == '0')
                            nzb++;
                        else
                            nzb = 0;
                        if (ib + 1 >= ab.Length)
                            break;
                        cb = ab[++ib];
                    }

                    // Both sides start a number, so compareRight decides by digit-run length
                    // first, then by the first differing digit. For "clip2" vs "clip10", the scan
                    // reaches '2' and '1'; compareRight sees run lengths 1 and 2 and returns -1,
                    // even though 2 > 1.
                    if (isDigitChar(ca) && isDigitChar(cb))
                    {
                        if ((result = compareRight(aa.Substring(ia), ab.Substring(ib))) != 0)
                            return result;
                    }
                    // Both sides can still be on a zero only when a skip reached the end of a
                    // name. Then the side with fewer zeros sorts first: "a0" vs "a00" gives 1 - 2
                    // = -1.
                    if (ca == '0' && cb == '0')
                        return nza - nzb;
                    if (ca < cb)
                        return -1;
                    else if (ca > cb)
                        return +1;
                    ++ia;
                    ++ib;
                }
                // For example, "ab" vs "abc" ends with ia = ib = 2, giving (2 - 2) - (3 - 2) = -1.
                return (aa.Length - ia) - (ab.Length - ib);
            }

            /// <summary>
            /// Any char at or below ' ', meaning space and control characters, counts as
            /// whitespace; other Unicode spaces do not.
            /// </summary>
            private Boolean isWhitespaceChar(char a)
            {
                if (a <= ' ')
                    return true;
                return false;
            }

            /// <summary>
            /// Accepts only ASCII '0' to '9', unlike char.IsDigit, which also accepts other Unicode
            /// decimal digits.
            /// </summary>
            private Boolean isDigitChar(char a)
            {
                switch (a)
                {
                    case '0':
                        return true;
                    case '1':
                        return true;
                    case '2':
                        return true;
                    case '3':
                        return true;
                    case '4':
                        return true;
                    case '5':
                        return true;
                    case '6':
                        return true;
                    case '7':
                        return true;
                    case '8':
                        return true;
                    case '9':
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Called only when both strings start with a digit, so a[0] and b[0] exist. Positions
            /// past either end read as '\0', which ends that number.
            /// </summary>
            private int compareRight(String a, String b)
            {
                int bias = 0;
                int ia = 0;
                int ib = 0;


                char ca = a[0];
                char cb = b[0];

                // The longest run of digits wins.  That aside, the greatest
                // value wins, but we can't know that it will until we've scanned
                // both numbers to know that they have the same magnitude, so we
                // remember it in BIAS.
                for (; ; ia++, ib++)
                {
                    if (ia < a.Length)
                        ca = a[ia];
                    else
                        ca = '\0';
                    if (ib < b.Length)
                        cb = b[ib];
                    else
                        cb = '\0';
                    // Both numbers ended together with equal length, so bias decides: the first
                    // differing digit, or 0 if all digits matched.
                    if (!isDigitChar(ca) && !isDigitChar(cb))
                        return bias;
                    // One number ended first, so the shorter digit run sorts first regardless of
                    // bias.
                    if (!isDigitChar(ca))
                        return -1;
                    else if (!isDigitChar(cb))
                        return +1;
                    // Only the first differing digit sets bias; later differences leave it
                    // unchanged.
                    if (ca < cb)
                    {
                        if (bias == 0)
                            bias = -1;
                    }
                    else if (ca > cb)
                    {
                        if (bias == 0)
                            bias = +1;
                    }
                    else if (ca == '\0' && cb == '\0')
                        return bias;
                }
            }
        }

        /// <summary>
        /// Renumbers a slot's media after some items moved, then writes the changes in one batch.
        /// Items with Position -1 keep their order by OldPosition. The others form a block, ordered
        /// by Position, inserted before the first kept item whose OldPosition is at least the
        /// block's smallest Position, or appended if there is none. Everything is then numbered
        /// from 1. Example: old positions 1 to 5, with item 2 given Position 4, gives 1, 3, moved,
        /// 4, 5, so old 3 becomes 2 and the moved item becomes 3.
        /// </summary>
        public bool UpdateSlotMediaBatch(ArrayList alIdent)
        {
            // alIdent is the caller's list and is rewritten in place, ending up with every item in
            // its new order.
            ArrayList alCopyIdent = (ArrayList)alIdent.Clone();
            // Both lists start identical, and each index is removed from exactly one of them:
            // alIdent keeps the Position -1 items and the copy keeps the rest. Walking backwards
            // means no removal shifts an index still to be visited.
            for (int i = alCopyIdent.Count - 1; i > -1; i--)
            {
                EAPMedia emIdent = (EAPMedia)alCopyIdent[i];
                if (emIdent.Position == -1)
                    alCopyIdent.RemoveAt(i);
                else
                    alIdent.RemoveAt(i);
            }
            // ArrayList.Sort is not stable, so items with equal positions may end up in either
            // order.
            alCopyIdent.Sort(new ThumbComparerNew());

            alIdent.Sort(new ThumbComparerOld());
            bool bCopyToGlobal = false;
            // 2nd: move
            for (int i = 0; i < alIdent.Count; i++)
            {
                EAPMedia emIdent = (EAPMedia)alIdent[i];
                // The copy is sorted by Position, so the first j checked has the smallest
                // Position. If that test fails, larger ones fail too, so only j = 0 can match.
                for (int j = 0; j < alCopyIdent.Count; j++)
                {
                    EAPMedia emCopyIdent = (EAPMedia)alCopyIdent[j];
                    if (emIdent.OldPosition >= emCopyIdent.Position)
                    {
                        // update global in copy
                        alIdent.InsertRange(i, alCopyIdent);
                        // The whole block goes in at i, before the current kept item; the outer
                        // loop then stops because the list has just changed.
                        bCopyToGlobal = true;
                        break;
                    }
                }
                if (bCopyToGlobal)
                    break;
            }

            // No kept item lies at or after the block's target, or there are no kept items, so the
            // block goes at the end.
            if (!bCopyToGlobal)
                alIdent.AddRange(alCopyIdent);

            for (int i = 0; i < alIdent.Count; i++)
            {
                EAPMedia emIdent = (EAPMedia)alIdent[i];
                // Assigning back into the list stores the change even if EAPMedia is a value type,
                // where the cast yields a copy.
                emIdent.Position = i + 1;
                alIdent[i] = emIdent;
                System.Console.WriteLine("->New: {0}, Old : {1}", emIdent.Position, emIdent.OldPosition);
            }

            // fill the arraylist cmd
            string cmdQuery = "";
            // Statements are collected as strings and run together by the DB layer. When nothing
            // changed the list is empty, but it is still passed on.
            ArrayList alUpdateReposition = new ArrayList();
            for (int i = 0; i < alIdent.Count; i++)
            {
                EAPMedia emIdent = (EAPMedia)alIdent[i];
                // Only items whose number changed get a statement; each one targets the row by
                // slot, media and old position.
                if (emIdent.Position != emIdent.OldPosition)
                {
                    // create query
                    cmdQuery = "UPDATE SLOTMEDIA SET ORDERPOSITION=" + emIdent.Position;
                    cmdQuery += " WHERE SLOTID=" + emIdent.SlotID;
                    cmdQuery += " AND MEDIAID=" + emIdent.MediaID;
                    cmdQuery += " AND ORDERPOSITION=" + emIdent.OldPosition;

                    alUpdateReposition.Add(cmdQuery);
                }
                System.Console.WriteLine("New: {0}, Old : {1}", emIdent.Position, emIdent.OldPosition);
            }

            // update batch thru DB
            bool bRetVal = objDBIO.UpdateSlotMediaBatch(alUpdateReposition);
            if (!bRetVal)
                System.Console.WriteLine("Unable to UpdateSlotMediaBatch()");

            return bRetVal;
        }

        //Thumbnail situations
        private class ThumbComparerNew : IComparer
        {
            /// <summary>
            /// Orders the moved block by its new Position.
            /// </summary>
            public int Compare(object obj1, object obj2)
            {
                EAPMedia emIND1 = (EAPMedia)obj1;
                EAPMedia emIND2 = (EAPMedia)obj2;
                return emIND1.Position.CompareTo(emIND2.Position);
            }
        }

        //Thumbnail situations
        private class ThumbComparerOld : IComparer
        {
            /// <summary>
            /// Orders the items that keep their place by OldPosition.
            /// </summary>
            public int Compare(object obj1, object obj2)
            {
                EAPMedia emIND1 = (EAPMedia)obj1;
                EAPMedia emIND2 = (EAPMedia)obj2;
                return emIND1.OldPosition.CompareTo(emIND2.OldPosition);
            }
        }
    }
}
