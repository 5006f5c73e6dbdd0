/*
 * Tests drive SchedulePane and ThumbnailPane directly and check which media each pane reports as
 * selected. Private fields and handlers are reached by reflection. A helper builds video media
 * keyed by their position, so the tests can tell position order apart from media-id order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.clockctrl;
using com.zentevik.velvatix.eap.control.ui;
using com.zentevik.velvatix.eap.media;
using Xunit;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// The selection of the thumbnail panels as the schedule and tag panes hand it on.
    /// </summary>
    public class PaneTests
    {
        /// <summary>
        /// Keys run 1, 2, 3… in the order the ids are given, and so does the last constructor
        /// argument. For example, Videos(30, 10, 20) gives keys 1, 2, 3 holding media ids 30, 10,
        /// 20.
        /// </summary>
        static SortedList<int, EAPMedia> Videos(params int[] ids)
        {
            SortedList<int, EAPMedia> list = new SortedList<int, EAPMedia>();
            for (int i = 0; i < ids.Length; i++)
                list.Add(i + 1, new EAPMedia(1, "tag", EAPTagType.FOLDER, ids[i], EAPMediaType.VIDEO, "v" + ids[i] + ".mpg", "/v.mpg", i + 1));
            return list;
        }

        [Fact]
        public void SchedulePaneHandsOnTheSelectionInPositionOrder()
        {
            SchedulePane pane = new SchedulePane();
            pane.RefreshMedia(Videos(30, 10, 20));
            // A freshly loaded pane starts with nothing selected.
            Assert.Empty(pane.SelectedMedia);
            pane.SelectAllPictures(true);
            ArrayList selected = pane.SelectedMedia;
            // Select-all returns the media in key order 30, 10, 20, not sorted by media id.
            Assert.Equal(new[] { 30, 10, 20 }, new[] { ((EAPMedia)selected[0]).MediaID, ((EAPMedia)selected[1]).MediaID, ((EAPMedia)selected[2]).MediaID });
            Assert.Equal(3, ((EAPMedia)selected[2]).Position);

            // Loading a new list drops the earlier selection, even though id 10 is in both lists.
            pane.RefreshMedia(Videos(10));
            Assert.Empty(pane.SelectedMedia);
        }

        [Fact]
        public void SlotPickerSelectsTheSlotAfterBlankEntries()
        {
            ClockWidget.SlotClock clock = new ClockWidget.SlotClock(1440);
            clock.insertPiece(new ClockWidget.SlotPiece(4, "08:00", "10:00", "08:00 - 10:00", ""));
            SchedulePane pane = new SchedulePane();
            // An empty listener is attached so that the selection-change event has a subscriber
            // during the calls below.
            pane.OnSelectedIndexChange += delegate { };
            pane.PopulateSlotsCombo(clock.AllSlots);
            // No piece has id 0, so the first two calls ask for a slot the clock lacks before the
            // real one is chosen.
            pane.SetSelectedSlot(0);
            pane.SetSelectedSlot(0);
            pane.SetSelectedSlot(4);
            ComboBox picker = (ComboBox)typeof(SchedulePane).GetField("cboSelSlotName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
            // The picker is left on the piece with id 4 and holds only that one piece.
            Assert.Equal(4, ((ClockWidget.SlotPiece)picker.SelectedItem).Id);
            Assert.Single(picker.Items);
        }

        [Fact]
        public void PaneWithoutListenersTakesClicksDragsAndDrops()
        {
            // No listeners are attached, so each handler runs with its events unsubscribed; the
            // test passes if no call throws.
            ThumbnailPane pane = new ThumbnailPane();
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            foreach (string handler in new[] { "flpMain_OnThumbnailMouseClick", "flpMain_OnThumbnailMouseDoubleClick", "flpMain_DragDropStart", "flpMain_OnDragDropPerformed" })
            {
                MethodInfo method = typeof(ThumbnailPane).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
                // Each argument is chosen by the handler's second parameter type: drag handlers
                // get DragDropEventArgs(1), and the others get a left click at 0,0.
                object args = method.GetParameters()[1].ParameterType == typeof(DragDropEventArgs) ? new DragDropEventArgs(1) : (object)click;
                method.Invoke(pane, new object[] { pane, args });
            }
        }

        [Fact]
        public void TagPaneHeaderDoubleClickTogglesAll()
        {
            ThumbnailPane pane = new ThumbnailPane();
            // The pane is set up as a content area for a folder tag before two videos are loaded.
            pane.SetContentType(control.ui.AreaType.CONTENT, new EAPTag(4, "tag", EAPTagType.FOLDER, 2), ThumbDisplayType.THUMBNAIL);
            pane.RefreshMedia(new List<EAPMedia>(Videos(1, 2).Values));
            System.Reflection.MethodInfo doubleClick = typeof(ThumbnailPane).GetMethod("pnlHeader_OnHeaderDoubleClick",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            doubleClick.Invoke(pane, new object[] { pane.Header, System.EventArgs.Empty });
            // The first header double-click selects both videos, and the second one clears them.
            Assert.Equal(2, pane.SelectedMedia.Count);
            doubleClick.Invoke(pane, new object[] { pane.Header, System.EventArgs.Empty });
            Assert.Empty(pane.SelectedMedia);
        }
    }
}
