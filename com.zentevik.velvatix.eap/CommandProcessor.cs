using System;
using System.Collections;
using System.Collections.Generic;
using com.zentevik.velvatix.eap.media;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap
{
    public sealed class CommandProcessor
    {

        /// <summary>
        /// volatile, together with the second null check under the lock, makes sure only one
        /// instance is created and other threads see it fully constructed.
        /// </summary>
        private static volatile CommandProcessor instance = null;
        private static readonly object syncRoot = new object();

        public delegate bool DeleteThumbnailsFromSlotDelegate(int slotId, ArrayList mediaList);
        public DeleteThumbnailsFromSlotDelegate DeleteThumbnailsFromSlot;

        public delegate void DisplaySlotMediaDelegate(int slotID);
        public DisplaySlotMediaDelegate DisplaySlotMedia;
        
        private string processCommand = null;
        private UILogic objUILogic;

        /// <summary>
        /// List for command chaining.
        /// </summary>
        private ArrayList _alComChain;


        /// <summary>
        /// ArrayList to Store the EAPMedia information 
        /// EAPMedia consists of MediaId, MediaName,SlotId,SlideId,Position Information.
        /// </summary>
        private ArrayList _alSelSchThumbs;
        private ArrayList _alSelContThumbs;




        /// <summary>
        /// Constructor
        /// </summary>
        public CommandProcessor()
        {

            // Initialize collections
            _alComChain = new ArrayList();
            _alSelContThumbs = new ArrayList();
            _alSelSchThumbs = new ArrayList();
            // The UILogic singleton is captured once here; every slot edit in this class goes
            // through it.
            objUILogic = UILogic.Instance;
        }

        #region Singleton Implementation

        public static CommandProcessor Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new CommandProcessor();
                            System.Console.WriteLine("Created a new CommandProcessor instance");
                        }
                    }
                }
                return instance;
            }
        }
        #endregion
        

        /// <summary>
        /// Public Property
        /// A Set Property to ref the _alSelSchThumbs.
        /// </summary>
        public ArrayList SelectedSchThumbs
        {
            get 
            {
                return _alSelSchThumbs;
            }
            set 
            {
                _alSelSchThumbs = value;
            }
        }


        /// <summary>
        /// Public Property to ref the _alSelContThumbs.
        /// </summary>
        public ArrayList SelectedContThumbs
        {
            get 
            {
                return _alSelContThumbs;
            }
            set 
            {
                _alSelContThumbs = value;
            }
        }


        /// <summary>
        /// Public Property to ref the _alComChain.
        /// </summary>
        public ArrayList CommandList
        {
            get
            {
                return _alComChain;
            }
            set
            {
                _alComChain = value;
            }
        }


        /// <summary>
        /// Only commands from the slot area are chained. Any command, whatever its source, is still
        /// added to the history below.
        /// </summary>
        public void ProcessAction(EAPCommand curCommand)
        {
            try
            {
                if (curCommand.CmdSource == AreaType.SLOT)
                {
                    if (this.CommandList.Count > 0)
                    {
                        // Get the last processed command.
                        EAPCommand prevCommand = (EAPCommand)this.CommandList[CommandList.Count - 1];

                        // Sample Copy/Paste Command Chanining.
                        if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_COPY && curCommand.EAPCmd == EAPCOMMANDS.EAP_PASTE)
                        {
                            // Handle Copy/Paste Action
                            HandleCopyPaste(ref curCommand, ref prevCommand, objUILogic.getSlotMediaCount(curCommand.SlotID));
                        }

                        // A previous cut, whose ActionData holds the media to move.
                        if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_CUT && curCommand.EAPCmd == EAPCOMMANDS.EAP_PASTE)
                        {
                            // Handle Cut/Paste Action
                            HandleSchCutPaste(ref curCommand, ref prevCommand, objUILogic.getSlotMediaCount(curCommand.SlotID));
                        }

                        if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_COPY && curCommand.EAPCmd == EAPCOMMANDS.EAP_DRAGDROP)
                        {
                            // Handle Drag/Drop Action
                            HandleDragDrop(ref curCommand, ref prevCommand);
                        }

                        if (curCommand.EAPCmd == EAPCOMMANDS.EAP_DELETE && curCommand.CmdSource == AreaType.SLOT)
                        {
                            // Keeping a copy of deleted media
                            ArrayList deletedMedia = this.SelectedSchThumbs;
                            // Clone is shallow: it copies the list, not the EAPMedia items. It is
                            // taken before the delete handler receives deletedMedia, so
                            // ActionData keeps its own list of what was removed for a later undo.
                            ArrayList deletedMediaCopy = (ArrayList)deletedMedia.Clone();

                            this.DeleteThumbnailsFromSlot.Invoke(curCommand.SlotID, deletedMedia);
                            curCommand.ActionData = deletedMediaCopy;
                        }

                        if (curCommand.EAPCmd == EAPCOMMANDS.EAP_UNDO)
                        {
                            // With one entry in the history there is no earlier command, so a
                            // blank EAPCommand stands in for the command before it.
                            if (CommandList.Count > 1)
                            {
                                // Get the command prior to the previous command.
                                EAPCommand prevPrevCommand = (EAPCommand)this.CommandList[CommandList.Count - 2];
                                HandleUndo(ref curCommand, ref prevCommand, prevPrevCommand);
                            }
                            else
                            {
                                EAPCommand blankCommand = new EAPCommand();
                                HandleUndo(ref curCommand, ref prevCommand, blankCommand);
                            }
                        }

                    }

                }

                // This branch only runs when the history is empty; a slot delete with history
                // present is handled inside the block above, so each delete is processed once.
                if (CommandList.Count == 0 &&
                    curCommand.EAPCmd == EAPCOMMANDS.EAP_DELETE && curCommand.CmdSource == AreaType.SLOT)
                {

                    ArrayList deletedMedia = this.SelectedSchThumbs;
                    ArrayList deletedMediaCopy = (ArrayList)deletedMedia.Clone();

                    this.DeleteThumbnailsFromSlot.Invoke(curCommand.SlotID, deletedMedia);
                    curCommand.ActionData = deletedMediaCopy;
                }
                // Add the newly processed command in to the command list.
                CommandList.Add(curCommand);

                // Limit the maximum commands to 2.
                if (CommandList.Count > 2)
                {
                    // History is capped at two entries: undo needs only the last command and the
                    // one before it, so the oldest is dropped once a third is added.
                    CommandList.RemoveAt(0);
                }

                processCommand = curCommand.EAPCmd.ToString();
            }
            catch (Exception ex)
            {
                // Log the exceptio
                Logger.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Sample Code for handling Undo Copy/Paste to Media Area.
        /// </summary>
        private void HandleUndo(ref EAPCommand curCommand, ref EAPCommand prevCommand, EAPCommand prevPrevCommand)
        {

            if (prevCommand.CmdSource == AreaType.SLOT)
            {
                if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_DELETE)
                {
                    // Get the previous action arguments.
                    ArrayList mediaList = (ArrayList)prevCommand.ActionData;
                    SortedList<int, EAPMedia> slotMedia = new SortedList<int, EAPMedia>();

                    // Sort the media missing from the slot in ascending order of position
                    for (int i = 0; i < mediaList.Count; i++)
                    {
                        EAPMedia media = (EAPMedia)mediaList[i];
                        // The positions act as keys. A duplicate position makes SortedList.Add
                        // throw, which ProcessAction catches, so nothing is restored.
                        slotMedia.Add(media.Position, media);
                    }

                    // Values come back in ascending position order, so lower positions are
                    // reinserted first. Each later position then counts against a slot that
                    // already holds the earlier ones. They go back to the slot they were deleted
                    // from, whichever slot is selected now.
                    foreach (EAPMedia media in slotMedia.Values)
                    {
                        // step 1. Create space
                        this.objUILogic.IncreaseSlotMediaPos(prevCommand.SlotID, media.Position);
                        // Step 2. Add media in the space
                        this.objUILogic.AddSlotMedia(prevCommand.SlotID, media.MediaID, media.Position);
                    }

                    this.DisplaySlotMedia(curCommand.SlotID);

                }
                else if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_PASTE)
                {
                    ArrayList sortedMedia = new ArrayList();
                    ArrayList mediaToDelete = (ArrayList)((ArrayList)prevCommand.ActionData).Clone();

                    for (int i = 0; i < mediaToDelete.Count; i++)
                    {
                        EAPMedia media = (EAPMedia)mediaToDelete[i];
                        sortedMedia.Add(media);
                        // Indicate that media is added to slot and needs to be deleted
                        media.OldPosition = -1;
                        mediaToDelete[i] = media;
                    }



                    this.DeleteThumbnailsFromSlot(prevCommand.SlotID, mediaToDelete);

                    // Only a paste that followed a cut (EAP_CUT) puts the media back in their
                    // source slot. A copy's source was never changed.
                    if (prevPrevCommand.EAPCmd == EAPCOMMANDS.EAP_CUT)
                    {
                        // Handles CTRL + X
                        // Add the images to source slot at their previous position, lowest first,
                        // so each insert counts against a slot that holds the earlier ones.
                        SortedList<int, EAPMedia> byOldPosition = new SortedList<int, EAPMedia>();
                        foreach (EAPMedia media in sortedMedia)
                            byOldPosition.Add(media.OldPosition, media);
                        for (int i = 0; i < byOldPosition.Count; i++)
                        {
                            EAPMedia media = byOldPosition.Values[i];
                            // A cut is undone by putting each item back in the source slot at the
                            // position it had before the paste. AddThumbnailsToSlot stored that
                            // position in OldPosition.
                            bool result = objUILogic.IncreaseSlotMediaPos(prevPrevCommand.SlotID, media.OldPosition);

                            if (!result)
                            {
                                Logger.Instance.Log("Failed in objUILogic.IncreaseSlotMediaPos");
                            }

                            objUILogic.AddSlotMedia(prevPrevCommand.SlotID, media.MediaID, media.OldPosition);
                        }

                        // After adding, [re]sequence the position of the images
                        objUILogic.SequenceSlotMedia(prevPrevCommand.SlotID);
                    }

                    // The display is refreshed only when the current slot was the paste target or
                    // the cut source.
                    if (prevCommand.SlotID == curCommand.SlotID
                        || prevPrevCommand.SlotID == curCommand.SlotID)
                    {

                        this.DisplaySlotMedia(curCommand.SlotID);
                    }
                }
                else if (prevCommand.EAPCmd == EAPCOMMANDS.EAP_DRAGDROP)
                {
                    ArrayList sortedMedia = new ArrayList();
                    // Undoing a drag/drop only removes the dropped media from the target slot.
                    // Existing media shifted to make room are not moved back here.
                    ArrayList mediaToDelete = (ArrayList)((ArrayList)prevCommand.ActionData).Clone();

                    for (int i = 0; i < mediaToDelete.Count; i++)
                    {
                        EAPMedia media = (EAPMedia)mediaToDelete[i];
                        sortedMedia.Add(media);
                        // Indicate that media is added to slot and needs to be deleted
                        media.OldPosition = - 1;
                    }
                    
                    // The display is refreshed only if the delete handler reports success.
                    if (this.DeleteThumbnailsFromSlot(prevCommand.SlotID, mediaToDelete))
                    {
                        if (prevCommand.SlotID == curCommand.SlotID)
                        {
                            this.DisplaySlotMedia(curCommand.SlotID);
                        }
                    }
                }
            }



        }

        private void HandleSchCutPaste(ref EAPCommand curCommand, ref EAPCommand prevCommand, int iSelectedSlotMediaCount)
        {
            if (prevCommand.CmdSource == AreaType.SLOT)
            {
                // Cutting and pasting into the same slot does nothing. Otherwise the media are
                // added to the target first, and those added are then deleted from the source
                // slot.
                if (prevCommand.SlotID != curCommand.SlotID)
                {
                    // Get the selected media info from the previous command.
                    ArrayList cutMedia = (ArrayList)prevCommand.ActionData;

                    // Make an independent copy of the media list for deletion later.
                    ArrayList mediaToDelete = (ArrayList)cutMedia.Clone();

                    //move the param sel slot and  param img position to the current slot and selected index.
                    if (AddThumbnailsToSlot(curCommand.SlotID, ref cutMedia, iSelectedSlotMediaCount + 1) > -1)
                    {
                        // Keep a copy for future processing/undo.
                        curCommand.ActionData = cutMedia;
                        // and Refresh the Slot Images
                        this.DisplaySlotMedia(curCommand.SlotID);
                        //Delete the Selected Images from Selected Slot, as many as were added.
                        mediaToDelete.RemoveRange(cutMedia.Count, mediaToDelete.Count - cutMedia.Count);
                        DeleteThumbnailsFromSlot(prevCommand.SlotID, mediaToDelete);
                    }

                    }
            }
        }

        /// <summary>
        /// Sample Code for handling Copy/Paste to Media Area.
        /// </summary>
        private void HandleCopyPaste(ref EAPCommand curCommand, ref EAPCommand prevCommand, int iSelectedSlotMediaCount)
        {

            if (prevCommand.CmdSource == AreaType.SCHEDULE)
            {
                // Get the selected media info from the previous command.
                ArrayList mediaList = (ArrayList)prevCommand.ActionData;
                // Passing count + 1 appends after the existing media. With 5 media in the slot,
                // pasting starts at position 6.
                if (AddThumbnailsToSlot(curCommand.SlotID,ref  mediaList, iSelectedSlotMediaCount+1) > -1)
                {
                    // Keep a copy for future processing/undo.
                    curCommand.ActionData = mediaList;
                    // and Refresh the Slot Images
                    this.DisplaySlotMedia(curCommand.SlotID);
                }
            }

            if (prevCommand.CmdSource == AreaType.SLOT)
            {
                //Handle Copy Paste from one slot to another Slot.
                if (prevCommand.SlotID != curCommand.SlotID)
                {
                    // Get the selected media info from the previous command.
                    ArrayList mediaList = (ArrayList)prevCommand.ActionData;
                    if (AddThumbnailsToSlot(curCommand.SlotID, ref mediaList, iSelectedSlotMediaCount+1) > -1)
                    {
                        // Keep a copy for future processing/undo.
                        curCommand.ActionData = mediaList;
                        // and Refresh the Slot Images
                        this.DisplaySlotMedia(curCommand.SlotID);
                    }
                }
            }

        }


        /// <summary>
        /// Sample Code for handling Drag/Drop to Media Area.
        /// </summary>
        private void HandleDragDrop(ref EAPCommand curCommand, ref EAPCommand prevCommand)
        {
            int imgPosition = 0;
            if (prevCommand.CmdSource == AreaType.SCHEDULE)
            {
                imgPosition = ProcessSlotMediaChanges(ref curCommand, ref prevCommand);
                // For a drag/drop, ActionData arrives as the drop position (int). It is swapped
                // for the dropped media list only when the returned position is larger, meaning at
                // least one item was added. A result of -1 leaves the int in place.
                if (imgPosition > (int)curCommand.ActionData)
                    curCommand.ActionData = prevCommand.ActionData; 
            }


        }


        private int ProcessSlotMediaChanges(ref EAPCommand curCommand, ref EAPCommand prevCommand)
        {
            // ActionData of the previous command must be an ArrayList of EAPMedia, and BaseData of
            // the current one a SortedList keyed by position. A wrong type throws and is logged,
            // returning the drop position unchanged.
            ArrayList selectedMedia = (ArrayList)prevCommand.ActionData;

            int imgPosition = (int)curCommand.ActionData;
            try
            {
                SortedList<int, EAPMedia> slotMedia = (SortedList<int, EAPMedia>)curCommand.BaseData;

                // The loop walks existing media from the end down to index imgPosition - 1. For
                // example, with Count 5 and imgPosition 3 it visits i = 4, 3, 2, so items are
                // moved starting from the end.
                for (int i = slotMedia.Count-1; i >imgPosition -2; i--)
                {

                    // Get Selected Media
                    EAPMedia existingMedia = slotMedia.Values[i];

                    // Media dropped later, no impact to exiting media
                    if (existingMedia.Position > i)  // For other than last items dropped.
                    {
                        // Exception for last media
                        if (existingMedia.Position != existingMedia.Position + selectedMedia.Count)
                        {
                            // Change sequence
                            bool result = objUILogic.EditSlotMedia(curCommand.SlotID,
                                                                        existingMedia.MediaID,
                                                                        existingMedia.Position,
                                                                        existingMedia.Position + selectedMedia.Count);
                            System.Console.WriteLine("result EditSlotMedia() is {0}, Old pos: {1}, New Pos: {2}", result, existingMedia.Position, existingMedia.Position + selectedMedia.Count);
                        }
                    }
                }
                // The return value is the position after the last inserted item, or -1 when
                // nothing could be added.
                imgPosition = AddThumbnailsToSlot(curCommand.SlotID, ref selectedMedia, imgPosition);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
            }

            return imgPosition;
        }



        private int AddThumbnailsToSlot(int iSelectedSlotId, ref ArrayList al, int imgPosition)
        {
            // -1 means no insert: the slot id is below 1 or the list is empty. Callers test for a
            // result greater than -1.
            if (iSelectedSlotId < 1 || al.Count < 1)
                return -1;

            try
            {
                for (int i = 0; i < al.Count; i++)
                {
                    EAPMedia pmedia = (EAPMedia)al[i];
                    //Selected images to be pasted to media
                    bool result = objUILogic.AddSlotMedia(iSelectedSlotId, pmedia.MediaID, imgPosition);
                    System.Console.WriteLine("result AddSlotMedia() is {0}, at pos {1}", result, imgPosition);
                    // A failed add stops here, and the list keeps only the media added.
                    if (!result)
                    {
                        al.RemoveRange(i, al.Count - i);
                        break;
                    }
                    
                    //Update pls od pmedia return through curCommand
                    pmedia.OldPosition = pmedia.Position;
                    pmedia.Position = imgPosition;

                    // Update Position in the original
                    al[i] = pmedia;

                    // Items go into consecutive positions. Starting at 4 with 3 items, they take
                    // 4, 5 and 6, and 7 is returned.
                    imgPosition++;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop part way. The position reached so far is still
                // returned, so earlier items stay added.
                Logger.Instance.Log(ex);
            }
            
            return imgPosition;
        }
        
        
    }
}
