/*
 * These tests work on the shared EmbedDBIO singleton, opened from the working directory set in the
 * constructor, and they leave their rows in the database. Each test therefore gives schedules and
 * tags random names through Name. The helpers Slot and Media insert a row and assert success, and
 * MediaIDsInOrder reads a slot's media back into an array ordered by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.zentevik.velvatix.eap.db.io;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.media;
using Xunit;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// The rules the EAP program rests on, through EmbedDBIO, against a database the maintenance
    /// program built.
    /// </summary>
    public class DatabaseTests
    {
        readonly EmbedDBIO db;

        public DatabaseTests()
        {
            // The working directory must be set before getInstance, because
            // AMissingDatabaseIsLookedForAgain shows that getInstance throws FileNotFoundException
            // in a folder without a database.
            Environment.CurrentDirectory = TestData.Folder;
            db = EmbedDBIO.getInstance();
        }

        static string Name(string prefix)
        {
            // Eight hex characters of a new Guid follow the prefix, so Name("s") gives something
            // like "s" plus eight characters, and runs do not collide.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        int Slot(string schedule, string begin, string end)
        {
            // The last argument is 1 here. SlotChecks shows that with 1 an overlapping slot gives
            // 0, while with 0 an overlap gives a negative number.
            int id = db.CheckInsertTimeSlot(schedule, begin, end, 1);
            Assert.True(id > 0);
            return id;
        }

        int Media(int tagID, string title)
        {
            int mediaID = -1;
            Assert.True(db.InsertMedia(tagID, EAPMediaType.IMAGE, title, ".\\Contents\\" + title + ".JPG", ref mediaID));
            return mediaID;
        }

        int[] MediaIDsInOrder(int slotID)
        {
            Hashtable slotMedia = new Hashtable();
            db.FetchSlotMedia(slotID, ref slotMedia);
            int[] ids = new int[slotMedia.Count];
            foreach (DictionaryEntry entry in slotMedia)
                ids[(int)entry.Key - 1] = (int)entry.Value;
            return ids;
        }

        [Fact]
        public void AMissingDatabaseIsLookedForAgain()
        {
            // The private static inst is cleared so that getInstance looks for the database again.
            // The finally block puts back the shared instance, so later tests keep a working db.
            FieldInfo shared = typeof(EmbedDBIO).GetField("inst", BindingFlags.NonPublic | BindingFlags.Static);
            shared.SetValue(null, null);
            try
            {
                Environment.CurrentDirectory = TestData.NewFolder();
                Assert.Throws<FileNotFoundException>(() => EmbedDBIO.getInstance());
                Environment.CurrentDirectory = TestData.Folder;
                List<EAPTag> tags = new List<EAPTag>();
                Assert.True(EmbedDBIO.getInstance().FetchAllTags(ref tags));
            }
            finally
            {
                shared.SetValue(null, db);
            }
        }

        [Fact]
        public void SlotChecks()
        {
            string schedule = Name("s");
            int day = Slot(schedule, "08:00", "10:00");
            // This slot wraps past midnight, from 22:00 to 02:00.
            int night = Slot(schedule, "22:00", "02:00");

            // 09:30 to 11:00 overlaps 08:00 to 10:00, and 23:00 to 23:30 lies inside the night
            // slot. 10:00 to 12:00 only touches the day slot's end, so it is accepted.
            Assert.Equal(0, db.CheckInsertTimeSlot(schedule, "09:30", "11:00", 1));
            Assert.True(db.CheckInsertTimeSlot(schedule, "23:00", "23:30", 0) < 0);
            Assert.True(db.CheckInsertTimeSlot(schedule, "10:00", "12:00", 0) > 0);

            Assert.Equal(day, db.CheckBeginTimeValidity(schedule, "08:00"));
            // A begin check finds the slot that covers the time, with the slot's end excluded:
            // 10:00 gives 0, while 01:00 finds the night slot after midnight. An end check
            // includes the slot's end and excludes its begin.
            Assert.Equal(0, db.CheckBeginTimeValidity(schedule, "10:00"));
            Assert.Equal(night, db.CheckBeginTimeValidity(schedule, "01:00"));
            Assert.Equal(day, db.CheckEndTimeValidity(schedule, "10:00"));
            Assert.Equal(0, db.CheckEndTimeValidity(schedule, "08:00"));

            // The new range 07:00 to 22:30 runs into the night slot at 22:00, so it gives -1. The
            // range 07:00 to 09:00 is stored and returns the slot's own ID.
            Assert.Equal(-1, db.CheckUpdateTimeSlot(day, "07:00", "22:30", 1));
            Assert.Equal(day, db.CheckUpdateTimeSlot(day, "07:00", "09:00", 1));
            Hashtable slots = new Hashtable();
            db.FetchSlotsBySchedule(schedule, ref slots);
            Assert.Equal("07:00 ~ 09:00", slots[day]);
            Assert.Equal("22:00 ~ 02:00", slots[night]);
        }

        [Fact]
        public void SchedulesCloneRenameDelete()
        {
            string schedule = Name("s");
            int slot = Slot(schedule, "08:00", "10:00");
            int tagID = -1;
            db.InsertTag(Name("t"), "FOLDER", ref tagID);
            int media = Media(tagID, "a");
            db.InsertSlotMedia(slot, media, 1);

            string suggested;
            db.SuggestedScheduleName(schedule, out suggested);
            // Because the name is taken, the suggestion appends " (2)". The clone then carries the
            // slots together with their media.
            Assert.Equal(schedule + " (2)", suggested);
            Assert.True(db.CloneSchedule(schedule, suggested));
            Hashtable clone = new Hashtable();
            db.FetchSlotsBySchedule(suggested, ref clone);
            foreach (DictionaryEntry entry in clone)
                Assert.Equal(new[] { media }, MediaIDsInOrder((int)entry.Key));

            string renamed = Name("r");
            db.RenameSchedule(suggested, renamed);
            Assert.Contains(renamed, db.FetchAllSchedule());
            Assert.DoesNotContain(suggested, db.FetchAllSchedule());
            db.DeleteSchedule(renamed);
            Assert.DoesNotContain(renamed, db.FetchAllSchedule());
            Assert.Contains(schedule, db.FetchAllSchedule());
        }

        [Fact]
        public void TagsDuplicateSuggestInsertDelete()
        {
            string name = Name("t");
            string suggested;
            db.SuggestedTagName(name, out suggested);
            // A name that is free comes back unchanged. CheckTagDuplication gives the existing
            // tag's ID, or 0 when none matches.
            Assert.Equal(name, suggested);
            int tagID = -1;
            Assert.True(db.InsertTag(name, "PPT", ref tagID));
            Assert.Equal(tagID, db.CheckTagDuplication(name));
            Assert.Equal(0, db.CheckTagDuplication(Name("t")));
            db.SuggestedTagName(name, out suggested);
            Assert.Equal(0, db.CheckTagDuplication(suggested));

            int media = Media(tagID, "slide");
            int slot = Slot(Name("s"), "01:00", "02:00");
            db.InsertSlotMedia(slot, media, 1);
            List<EAPTag> tags = new List<EAPTag>();
            db.FetchAllTags(ref tags);
            EAPTag tag = tags.Find(t => t.TagID == tagID);
            Assert.Equal(EAPTagType.PPT, tag.TagType);
            // ImageCount counts the media of the tag, here one slide.
            Assert.Equal(1, tag.ImageCount);

            // Deleting the tag also removes its media and their slot links, as the slot count of 0
            // and the source lookup of 0 show.
            db.DeleteTag(tagID);
            Assert.Equal(0, db.CheckTagDuplication(name));
            Assert.Equal(0, db.getSlotMediaCount(slot));
            Assert.Equal(0, db.FetchMediaBySource(".\\Contents\\slide.JPG", "", 0));
        }

        [Fact]
        public void SlotMediaPositions()
        {
            int tagID = -1;
            db.InsertTag(Name("t"), "FOLDER", ref tagID);
            int a = Media(tagID, "a"), b = Media(tagID, "b"), c = Media(tagID, "c"), d = Media(tagID, "d");
            Assert.True(b > a);
            int slot = Slot(Name("s"), "08:00", "09:00");
            db.InsertSlotMedia(slot, a, 1);
            db.InsertSlotMedia(slot, b, 2);
            db.InsertSlotMedia(slot, c, 3);

            // Positions from 2 upward move up one, b 2 to 3 and c 3 to 4, which opens position 2
            // for d.
            db.IncreaseSlotMediaPos(slot, 2);
            db.InsertSlotMedia(slot, d, 2);
            Assert.Equal(new[] { a, d, b, c }, MediaIDsInOrder(slot));

            SortedList<int, EAPMedia> range = new SortedList<int, EAPMedia>();
            // The ID list is split by '|' into groups of comma-terminated IDs. The result is keyed
            // by slot position: a 1, d 2, b 3, c 4.
            db.FetchMediaByMediaIDRange(a + "," + d + ",|" + b + "," + c + ",", slot, ref range);
            Assert.Equal(new[] { 1, 2, 3, 4 }, range.Keys);
            Assert.Equal(d, range[2].MediaID);

            // The media at positions 3 and 4 (b and c) move to position 1, so a d b c becomes b c
            // a d.
            db.RepositionMedia(slot, 1, new ArrayList { 3, 4 });
            Assert.Equal(new[] { b, c, a, d }, MediaIDsInOrder(slot));

            db.DeleteSlotMedia(slot, c, 2);
            db.UpdateSlotMedia(slot, d, 4, 7);
            // After the deletion the positions are b 1, a 3, d 4, and the update then moves d to
            // 7. SequenceSlotMedia renumbers them 1, 2, 3 while keeping their order, which
            // MediaIDsInOrder needs.
            db.SequenceSlotMedia(slot);
            Assert.Equal(new[] { b, a, d }, MediaIDsInOrder(slot));

            db.DeleteMedia(a);
            // This passes only if DeleteMedia also closes the gap that a leaves, because b 1 and d
            // 3 would overflow the two-element array.
            Assert.Equal(new[] { b, d }, MediaIDsInOrder(slot));
        }
    }
}
