/*
 * Exercises EAPMainForm's slot editing by calling its private handlers through reflection, in the
 * order its menus, panes and dialogs would. xUnit builds a new instance, and so runs the
 * constructor, for each test and calls Dispose after it. Every test therefore gets its own tag of
 * three videos, its own schedule with two adjacent slots, and its own shown window that has loaded
 * that schedule. Call, Menu, Field and Private reach members by name, and UILogic is read directly
 * to check what the handlers stored. Copy and paste depend on the side set through
 * SetContentActive and on the slot chosen through SelectSlot beforehand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.clockctrl;
using com.zentevik.velvatix.eap.control.ui;
using com.zentevik.velvatix.eap.import;
using com.zentevik.velvatix.eap.media;
using Xunit;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// The edits of a slot through the main window's own handlers, as its menus and panes call
    /// them, against a database the maintenance program built.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        readonly UILogic logic;
        readonly EAPMainForm form;
        readonly string schedule;
        /// <summary>
        /// tagID starts at -1 and is set through ref by AddTag; slotA and slotB hold the IDs
        /// AddTimeslot returns.
        /// </summary>
        readonly int tagID = -1, slotA, slotB;
        /// <summary>
        /// IDs of the three videos in creation order, so media[0] is file10, media[1] is file6 and
        /// media[2] is file2.
        /// </summary>
        readonly int[] media = new int[3];

        public MainWindowTests()
        {
            Environment.CurrentDirectory = TestData.Folder;
            logic = UILogic.Instance;
            // Eight hex digits of a new GUID keep the tag, its source paths and the schedule
            // unique for each test.
            string tagName = "tag" + Guid.NewGuid().ToString("N").Substring(0, 8);
            logic.AddTag(tagName, "FOLDER", ref tagID);
            for (int i = 0; i < 3; i++)
            {
                // i = 0, 1, 2 gives file10, file6 and file2, names whose natural order and
                // character order differ. Each source path is unique, so FetchMediaBySource finds
                // exactly the new medium's ID.
                logic.AddMedia(tagID, EAPMediaType.VIDEO, "file" + (10 - i * 4), "/videos/" + tagName + i + ".mpg");
                media[i] = logic.FetchMediaBySource("/videos/" + tagName + i + ".mpg", "", 0);
            }
            schedule = "schedule" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two two-hour slots back to back on the new schedule: 08:00 to 10:00 and 10:00 to
            // 12:00.
            slotA = logic.AddTimeslot(schedule, "08:00", "10:00", 1);
            slotB = logic.AddTimeslot(schedule, "10:00", "12:00", 1);
            form = new EAPMainForm();
            // The window is shown before any handler runs, so its controls have window handles.
            form.Show();
            // Loads the schedule list and selects the new schedule, as the first test checks
            // through lstSchedules and _scheduleName.
            Call("ReloadSchedules", schedule);
        }

        public void Dispose()
        {
            // Closes the window after each test; nothing here removes the rows the constructor
            // added.
            form.Dispose();
        }

        /// <summary>
        /// Looks up a non-public instance method of EAPMainForm by name and invokes it on the
        /// window. An unknown name makes GetMethod return null and the call throw, overloads
        /// sharing a name throw AmbiguousMatchException, and an exception inside the handler
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        object Call(string method, params object[] args)
        {
            return typeof(EAPMainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Runs a menu item's Click handler, named item plus _Click, and passes this test object,
        /// not a menu item, as the sender.
        /// </summary>
        void Menu(string item)
        {
            Call(item + "_Click", this, EventArgs.Empty);
        }

        T Field<T>(string name)
        {
            return Private<T>(form, name);
        }

        /// <summary>
        /// The content pane showing this test's tag, or null while the content panel holds none.
        /// The foreach cast expects every control in pnlContent to be a ThumbnailPane.
        /// </summary>
        ThumbnailPane TagPane
        {
            get
            {
                foreach (ThumbnailPane pane in Field<FlowLayoutPanel>("pnlContent").Controls)
                    if (pane.PanelEAPTag.TagID == tagID)
                        return pane;
                return null;
            }
        }

        SchedulePane SlotPane
        {
            get { return Field<SchedulePane>("schedulePane"); }
        }

        /// <summary>
        /// A slot's media IDs as UILogic returns them, in the enumeration order of the Values
        /// collection, which the tests compare against the expected slot order.
        /// </summary>
        int[] SlotMediaIDs(int slotID)
        {
            List<int> ids = new List<int>();
            foreach (EAPMedia m in logic.FetchAllMediasBySlotID(slotID).Values)
                ids.Add(m.MediaID);
            return ids.ToArray();
        }

        /// <summary>
        /// Selects exactly the slot pictures whose Position is listed and clears all others.
        /// Positions start at 1, matching the numbers passed to AddSlotMedia.
        /// </summary>
        void SelectInSlot(params int[] positions)
        {
            foreach (Picture picture in SlotPane.MediaPictureList)
                picture.Selected = Array.IndexOf(positions, picture.Media.Position) >= 0;
        }

        /// <summary>
        /// A tag pane holding one 320x180 JPEG of a colour of its own, so no earlier import holds
        /// it, imported as the window imports.
        /// </summary>
        ThumbnailPane PicturePane()
        {
            // The folder's random suffix gives a new tag, and an alpha of 255 keeps the
            // hash-derived colour opaque.
            string folder = ImportExportTests.NewFolder("pictures" + Guid.NewGuid().ToString("N").Substring(0, 6));
            ((Import)Call("NewImport")).SelectImportMethod(new[] { ImportExportTests.Jpeg(folder, "p.jpg", 320, 180, Color.FromArgb(255, Color.FromArgb(Guid.NewGuid().GetHashCode())), 0) });
            // The window's own NewImport built the import. ReloadContent then adds the new tag's
            // pane, which First finds by folder name or throws if it is absent.
            Call("ReloadContent");
            return Field<FlowLayoutPanel>("pnlContent").Controls.Cast<ThumbnailPane>().First(p => p.PanelEAPTag.TagName == Path.GetFileName(folder));
        }

        /// <summary>
        /// Reads a private instance field of any object by exact name and casts it to T; it serves
        /// the window as well as its panes and dialogs.
        /// </summary>
        static T Private<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Copies every picture of the tag pane into slot A. Copy acts on the content side while
        /// SetContentActive is true, and paste acts on the slot chosen through SelectSlot after it
        /// is set to false. The slot then holds media[2], media[1], media[0], the pane's natural
        /// order.
        /// </summary>
        void FillSlotA()
        {
            TagPane.SelectAllPictures(true);
            Call("SetContentActive", true);
            Menu("mnuCopy");
            Call("SelectSlot", slotA);
            Call("SetContentActive", false);
            Menu("mnuPaste");
        }

        [Fact]
        public void WindowLoadsTagsInNaturalOrderAndSchedules()
        {
            // The header's file count is the control tagged IDENTIFIER_THUMB_COUNT, and three
            // videos read "(3 files)".
            Control count = TagPane.Header.Controls.Cast<Control>().First(c => Equals(c.Tag, TagIdentifier.IDENTIFIER_THUMB_COUNT));
            Assert.Equal("(3 files)", count.Text);
            // MediaList is indexed from 1 and its order is natural: file2, file6, file10, where a
            // plain character comparison would put file10 first.
            Assert.Equal(new[] { "file2", "file6", "file10" }, new[] { TagPane.MediaList[1].OriginalFileName, TagPane.MediaList[2].OriginalFileName, TagPane.MediaList[3].OriginalFileName });
            Assert.Contains(schedule, Field<ListBox>("lstSchedules").Items.Cast<string>());
            Assert.Equal(schedule, Field<string>("_scheduleName"));

            int otherTag = -1;
            // A second tag checks the same order in UILogic itself: clip205 comes before clip1009
            // because 205 is less than 1009.
            logic.AddTag("clips" + Guid.NewGuid().ToString("N").Substring(0, 8), "FOLDER", ref otherTag);
            foreach (string name in new[] { "clip1009", "clip205" })
                logic.AddMedia(otherTag, EAPMediaType.VIDEO, name, "/videos/" + otherTag + name + ".mpg");
            Assert.Equal(new[] { "clip205", "clip1009" }, logic.FetchAllMediaByTagID(otherTag).Select(m => m.OriginalFileName));
        }

        [Fact]
        public void CopyFromContentAndPasteIntoSlot()
        {
            FillSlotA();
            // The slot takes the pictures in the pane's order, and the slot pane lists all three.
            Assert.Equal(new[] { media[2], media[1], media[0] }, SlotMediaIDs(slotA));
            Assert.Equal(3, SlotPane.MediaList.Count);
        }

        [Fact]
        public void CutPasteIntoAnotherSlotAndUndoPutsItBack()
        {
            FillSlotA();
            // Positions 1 and 2 hold media[2] and media[1].
            SelectInSlot(1, 2);
            Menu("mnuCut");
            // A click on the clock outside every slot selects no slot: the paste keeps the media.
            Call("SelectSlot", 0);
            Menu("mnuPaste");
            // Slot A is unchanged, so a cut takes effect only once a paste lands in a slot.
            Assert.Equal(new[] { media[2], media[1], media[0] }, SlotMediaIDs(slotA));

            // Slot A is chosen again and its pictures reselected before the second cut.
            Call("SelectSlot", slotA);
            SelectInSlot(1, 2);
            Menu("mnuCut");
            Call("SelectSlot", slotB);
            Menu("mnuPaste");
            // The moved pair keeps its order in slot B, and slot A keeps media[0].
            Assert.Equal(new[] { media[0] }, SlotMediaIDs(slotA));
            Assert.Equal(new[] { media[2], media[1] }, SlotMediaIDs(slotB));

            // One undo reverts the whole move, restoring slot A and emptying slot B.
            Menu("mnuUndo");
            Assert.Equal(new[] { media[2], media[1], media[0] }, SlotMediaIDs(slotA));
            Assert.Empty(SlotMediaIDs(slotB));
        }

        [Fact]
        public void DeleteFromSlotAndUndo()
        {
            FillSlotA();
            // Position 2 holds media[1].
            SelectInSlot(2);
            Menu("mnuDelete");
            Assert.Equal(new[] { media[2], media[0] }, SlotMediaIDs(slotA));
            Assert.Equal(2, SlotPane.MediaList.Count);
            // Undo runs while slot B is selected and still restores slot A, leaving slot B empty.
            Call("SelectSlot", slotB);
            Menu("mnuUndo");
            Assert.Equal(new[] { media[2], media[1], media[0] }, SlotMediaIDs(slotA));
            Assert.Empty(SlotMediaIDs(slotB));
        }

        [Fact]
        public void DragFromContentDropsAtThePosition()
        {
            Call("SelectSlot", slotA);
            // Slot A is filled through UILogic, with media[0] at 1 and media[1] at 2, and
            // DisplaySlotMedia shows it in the slot pane.
            logic.AddSlotMedia(slotA, media[0], 1);
            logic.AddSlotMedia(slotA, media[1], 2);
            Call("DisplaySlotMedia", slotA);
            // Only media[2] is selected in the tag pane before the drag starts from it.
            foreach (Picture picture in TagPane.MediaPictureList)
                picture.Selected = picture.Media.MediaID == media[2];
            Call("tagPane_OnDragDropStart", TagPane, EventArgs.Empty);
            // Dropping at position 2 inserts media[2] there and moves media[1] to 3.
            Call("schedulePane_OnPictureDropped", SlotPane, new DragDropEventArgs(2));
            Assert.Equal(new[] { media[0], media[2], media[1] }, SlotMediaIDs(slotA));
        }

        [Fact]
        public void DragInsideTheSlotReorders()
        {
            FillSlotA();
            // Position 3 holds media[0], and OnRepositioning starts a drag inside the slot.
            SelectInSlot(3);
            Call("schedulePane_OnRepositioning", SlotPane, EventArgs.Empty);
            // Dropping at 1 moves media[0] to the front and shifts the other two back.
            Call("schedulePane_OnPictureDropped", SlotPane, new DragDropEventArgs(1));
            Assert.Equal(new[] { media[0], media[2], media[1] }, SlotMediaIDs(slotA));
        }

        [Fact]
        public void RotateStoresThePictureTurnedUnderANewName()
        {
            ThumbnailPane pane = PicturePane();
            // The pane's single picture, since MediaList is indexed from 1.
            EAPMedia before = pane.MediaList[1];
            pane.SelectAllPictures(true);
            Menu("mnuRotate");
            // The tag's only medium is read again from UILogic after the rotation.
            EAPMedia after = logic.FetchAllMediaByTagID(pane.PanelEAPTag.TagID)[0];
            Assert.NotEqual(before.ObscuredFilePath, after.ObscuredFilePath);
            // The picture stored at 1280x720 on import now reads 720x1280, turned a quarter turn,
            // under a new path.
            using (Image stored = Image.FromFile(after.ObscuredFilePath))
                Assert.Equal(new Size(720, 1280), stored.Size);
        }

        [Fact]
        public void FilmstripPreviewsTheDoubleClickedPictureAndThumbnailsComeBack()
        {
            Picture picture = (Picture)PicturePane().MediaPictureList[0];
            // Switches the slot pane to its filmstrip view before the double click.
            Private<RadioButton>(SlotPane, "btnFilmstrip").PerformClick();
            // The double-click handler gets the picture as sender and a left double click.
            Call("tagPane_OnThumbnailMouseDoubleClick", picture, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            FilmstripPane filmstrip = Private<FilmstripPane>(SlotPane, "filmstripPane");
            // The preview is handed to the window's thread, so its messages are run meanwhile.
            for (int i = 0; i < 100 && Private<PictureBox>(filmstrip, "filmStrpLrgPicBox").BackgroundImage == null; i++)
            {
                // At most 100 rounds of 50 ms, five seconds in all, until the large picture box
                // has an image.
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.True(filmstrip.Visible);
            // LrgViewImage holds the path of the previewed picture's stored file.
            Assert.Equal(picture.Media.ObscuredFilePath, SlotPane.LrgViewImage);
            Assert.NotNull(Private<PictureBox>(filmstrip, "filmStrpLrgPicBox").BackgroundImage);

            // Choosing the thumbnail view hides the filmstrip and shows the slot pane's thumbnail
            // pane again.
            Private<RadioButton>(SlotPane, "btnThumbnail").PerformClick();
            Assert.False(filmstrip.Visible);
            Assert.True(Private<ThumbnailPane>(SlotPane, "thumbnailPane").Visible);
        }

        /// <summary>
        /// The window's slot dialog for the schedule, opened on a clicked time.
        /// </summary>
        ClockCtrlMth2 SlotDialog(string scheduleName, string time)
        {
            // NewSlotDialog builds the dialog for the named schedule, and the time is set before
            // Show as four digits with no colon.
            ClockCtrlMth2 dialog = (ClockCtrlMth2)Call("NewSlotDialog", scheduleName);
            dialog.SelectedTime = time;
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void SlotDialogEditsTheSlotPastMidnightAndRefusesUnreadableTimes()
        {
            string night = "night" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A slot from 22:00 to 02:00 runs past midnight.
            int slot = logic.AddTimeslot(night, "22:00", "02:00", 1);
            using (ClockCtrlMth2 dialog = SlotDialog(night, "0100"))
            {
                // A click at 01:00 falls inside that slot, so the dialog opens in edit mode with
                // _editMode holding the slot's ID and the start hour shown as 22.
                Assert.Equal(slot, Private<int>(dialog, "_editMode"));
                Assert.Equal("22", Private<TimeControl>(dialog, "tcStartHr").TxtBoxText);
            }
            using (ClockCtrlMth2 dialog = SlotDialog("empty" + Guid.NewGuid().ToString("N").Substring(0, 8), "0000"))
            {
                // On a schedule with no slots the start hour is set to 1a, and validation then
                // keeps the Add button disabled.
                Private<TimeControl>(dialog, "tcStartHr").TxtBoxText = "1a";
                typeof(ClockCtrlMth2).GetMethod("PerformStartTimeValidation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                Assert.False(Private<Button>(dialog, "btnAdd").Enabled);
            }
        }

        [Fact]
        public void AboutBoxShowsTheVersion()
        {
            string shown = null;
            // A Windows Forms timer ticks on the window's thread every 100 ms. On the first tick
            // that finds an AboutEAP, it reads the version box, stops itself and closes the box,
            // so the box does not stay open.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open is AboutEAP)
                    {
                        shown = Private<RichTextBox>(open, "rTxtVersion").Text;
                        timer.Stop();
                        open.Close();
                        return;
                    }
            };
            timer.Start();
            Menu("mnuAbout");
            // The version text ends with four spaces followed by the file version from the window
            // assembly's AssemblyFileVersionAttribute.
            Assert.EndsWith("    " + typeof(EAPMainForm).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, shown);
        }

        [Fact]
        public void GetTagAddsAnUnusedNameAndAppendsToAChosenTag()
        {
            string name = "new" + Guid.NewGuid().ToString("N").Substring(0, 8), finalName = "";
            int newTagID = 0;
            // For an unused name, GetTag returns true, keeps the name and stores a PPT tag whose
            // ID CheckTagDuplication now reports.
            Assert.True(logic.GetTag(name, EAPTagType.PPT, ref newTagID, ref finalName));
            Assert.Equal(name, finalName);
            Assert.Equal(newTagID, logic.CheckTagDuplication(name));
            Assert.Equal(EAPTagType.PPT, logic.FetchAllTags().Find(t => t.TagID == newTagID).TagType);

            // The name again: "No, create new" in the append dialog, then Append in the new-tag
            // dialog, on the tag it offers.
            List<Form> dialogs = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            // Each tick answers one newly visible dialog by invoking its handler with the dialog
            // as sender. An AppendTagDialog gets No while at most two dialogs have been seen and
            // Yes after that, and an EnterTagNameDialog gets Append. Here the append dialog comes
            // first, when the count is 1, so it is answered No.
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if ((open is AppendTagDialog || open is EnterTagNameDialog) && open.Visible && !dialogs.Contains(open))
                    {
                        dialogs.Add(open);
                        open.GetType().GetMethod(open is AppendTagDialog ? (dialogs.Count > 2 ? "btnYes_Click" : "btnNo_Click") : "btnAppend_Click",
                            BindingFlags.NonPublic | BindingFlags.Instance).Invoke(open, new object[] { open, EventArgs.Empty });
                        return;
                    }
            };
            timer.Start();
            int appendedTagID = 0;
            // GetTag stays in the call while the dialogs run, and the timer is stopped once it
            // returns.
            Assert.True(logic.GetTag(name, EAPTagType.FOLDER, ref appendedTagID, ref finalName));
            timer.Stop();
            // Exactly two dialogs appeared, and the appended tag is the one created above, so its
            // ID comes back.
            Assert.Equal(2, dialogs.Count);
            Assert.Equal(newTagID, appendedTagID);
        }
    }
}
