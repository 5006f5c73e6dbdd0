/*
 * Drives picture, video and slide-deck imports and the playlist export end to end against the
 * prepared database, handing UILogic's methods to Import and XMLGenerator as delegates. Each test
 * imports into a folder of its own under a new test-data folder. A folder import files its media
 * under a tag named after the folder, so the random suffix in each folder name keeps tags apart
 * between runs. Jpeg writes the pictures and TagMedia reads back what a tag holds. The export test
 * then hands the generator's file list and playlist to USBTransProgressCtrl.copyToDrive, which
 * copies them into a folder under the test folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using com.zentevik.velvatix.eap.export;
using com.zentevik.velvatix.eap.import;
using com.zentevik.velvatix.eap.media;
using Xunit;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// Import and export through the first commit's classes, with UILogic's methods as their
    /// delegates, in the data folder of a database the maintenance program built.
    /// </summary>
    public class ImportExportTests
    {
        /// <summary>
        /// The UILogic instance that every Import and the XMLGenerator call back into.
        /// </summary>
        readonly UILogic logic;

        public ImportExportTests()
        {
            // The working directory is set to the shared data folder before UILogic.Instance is
            // read, and every test in the class runs from there.
            Environment.CurrentDirectory = TestData.Folder;
            logic = UILogic.Instance;
        }

        /// <summary>
        /// Each call builds a fresh Import wired to the same UILogic. Tags are looked up or created
        /// through GetTag, media are added through AddMedia, and earlier imports are found through
        /// FetchMediaBySource, which the re-import checks below rely on.
        /// </summary>
        Import NewImport()
        {
            Import import = new Import();
            import.getTagFromDB = logic.GetTag;
            import.addMediaToDB = logic.AddMedia;
            import.findDuplicateMedia = logic.FetchMediaBySource;
            return import;
        }

        /// <summary>
        /// Creates and returns a named subfolder of a new test-data folder, and MainWindowTests
        /// uses it too. The name becomes the tag name of a folder import, so callers append a
        /// random suffix.
        /// </summary>
        internal static string NewFolder(string name)
        {
            string folder = Path.Combine(TestData.NewFolder(), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A width x height JPEG; with an orientation, an EXIF segment that carries it.
        /// </summary>
        internal static string Jpeg(string folder, string name, int width, int height, Color color, int orientation)
        {
            // The picture is drawn in memory in the given colour, with a black rectangle a quarter
            // of the width and height over its top-left corner (80x45 for 320x180), so the image
            // is not one flat colour.
            byte[] jpeg;
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(color);
                g.FillRectangle(Brushes.Black, 0, 0, width / 4, height / 4);
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }
            string path = Path.Combine(folder, name);
            using (FileStream file = File.Create(path))
            {
                // The encoded file is written in two pieces so that the optional segment lands
                // right after its first two bytes, ahead of every segment the encoder wrote.
                file.Write(jpeg, 0, 2);
                // An orientation of zero writes no segment, leaving the file exactly as the
                // encoder produced it.
                if (orientation > 0)
                {
                    // Only the orientation byte of this table varies between calls.
                    byte[] exif = { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                        (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0,
                        (byte)orientation, 0, 0, 0, 0, 0, 0, 0 };
                    file.Write(exif, 0, exif.Length);
                }
                file.Write(jpeg, 2, jpeg.Length - 2);
            }
            return path;
        }

        /// <summary>
        /// Finds the tag by exact name and returns its media through UILogic. If no tag has the
        /// name, Find yields null and reading TagID throws, which fails the test.
        /// </summary>
        static List<EAPMedia> TagMedia(string tagName, out EAPTag tag)
        {
            tag = UILogic.Instance.FetchAllTags().Find(t => t.TagName == tagName);
            return UILogic.Instance.FetchAllMediaByTagID(tag.TagID);
        }

        [Fact]
        public void PicturesAreStoredUprightWithThumbnailsAndOnceOnly()
        {
            // Six hex digits of a new GUID make the folder, and so the tag, new for this run.
            string folder = NewFolder("pictures" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // One upright 320x180 picture and one 300x100 picture whose segment carries
            // orientation 6.
            string upright = Jpeg(folder, "a.jpg", 320, 180, Color.Red, 0);
            string turned = Jpeg(folder, "b.jpg", 300, 100, Color.Blue, 6);

            // SelectImportMethod returns the paths it did not import; an empty list means both
            // pictures were stored.
            ArrayList duplicates = NewImport().SelectImportMethod(new[] { upright, turned });
            Assert.Empty(duplicates);
            EAPTag tag;
            List<EAPMedia> media = TagMedia(Path.GetFileName(folder), out tag);
            // Media come back in file-name order, and their original names survive the import.
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, media.ConvertAll(m => m.OriginalFileName).ToArray());
            foreach (EAPMedia m in media)
            {
                Assert.True(File.Exists(m.ObscuredFilePath));
                Assert.NotNull(m.ThumbNailIcon);
                Assert.NotNull(m.FilmStripIcon);
            }
            // The upright picture is stored at four times its size, so 320x180 becomes 1280x720
            // and keeps its shape.
            using (Image stored = Image.FromFile(media[0].ObscuredFilePath))
                Assert.Equal(new Size(1280, 720), stored.Size);
            // The 300x100 picture comes back taller than wide, so the stored copy was turned as
            // its segment asks.
            using (Image stored = Image.FromFile(media[1].ObscuredFilePath))
                Assert.True(stored.Height > stored.Width);

            // Importing the first path again returns it as refused, and the tag still holds two
            // media.
            duplicates = NewImport().SelectImportMethod(new[] { upright });
            Assert.Equal(new[] { upright }, duplicates.ToArray());
            Assert.Equal(2, TagMedia(Path.GetFileName(folder), out tag).Count);
        }

        [Fact]
        public void VideosAreRegisteredByPathOnceOnly()
        {
            string folder = NewFolder("videos" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string video = Path.Combine(folder, "Clip.MPG");
            // A video file whose extension is in capitals; the next asserts show the import still
            // takes it as a video.
            File.WriteAllBytes(video, new byte[] { 0, 0, 1, 0xBA, 1, 2, 3 });

            Assert.Empty(NewImport().SelectImportMethod(new[] { video }));
            EAPTag tag;
            List<EAPMedia> media = TagMedia(Path.GetFileName(folder), out tag);
            Assert.Equal(EAPMediaType.VIDEO, media[0].MediaType);
            // A video is not copied: its stored path is the path it was imported from.
            Assert.Equal(video, media[0].ObscuredFilePath);

            // A second import of the same path returns it as refused.
            Assert.Equal(new[] { video }, NewImport().SelectImportMethod(new[] { video }).ToArray());

            // Videos of two folders in one import: each under its own folder's tag.
            string one = NewFolder("videos" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string other = NewFolder("videos" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string first = Path.Combine(one, "First.mpg"), second = Path.Combine(other, "Second.mpg");
            File.WriteAllBytes(first, new byte[] { 0, 0, 1, 0xBA, 4 });
            File.WriteAllBytes(second, new byte[] { 0, 0, 1, 0xBA, 5 });
            // Both videos are imported in one call.
            Assert.Empty(NewImport().SelectImportMethod(new[] { first, second }));
            // The other folder's tag holds only its own video, Second.mpg, and not First.mpg from
            // the first folder.
            Assert.Equal(new[] { "Second.mpg" }, TagMedia(Path.GetFileName(other), out tag).ConvertAll(m => m.OriginalFileName).ToArray());
        }

        [Fact]
        public void SlideDeckBecomesOnePictureASlide()
        {
            // The folder name is fixed and the deck's file name carries the random part, because a
            // deck is filed under a tag named after its file name without extension, as
            // TagMedia(name) below shows.
            string folder = NewFolder("decks");
            string name = "deck" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string slides = "";
            // Each title becomes one presentation page whose single text frame shows the title,
            // giving a two-slide deck.
            foreach (string title in new[] { "First", "Second" })
                slides += "<draw:page draw:name=\"" + title + "\" draw:master-page-name=\"Default\"><draw:frame svg:x=\"2cm\" svg:y=\"2cm\" svg:width=\"20cm\" svg:height=\"4cm\">"
                    + "<draw:text-box><text:p>" + title + "</text:p></draw:text-box></draw:frame></draw:page>";
            // The pages go into a flat, single-file OpenDocument presentation with one master page
            // that every slide names.
            File.WriteAllText(Path.Combine(folder, name + ".fodp"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" "
                + "xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" "
                + "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" "
                + "office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.presentation\">"
                + "<office:master-styles><style:master-page style:name=\"Default\"/></office:master-styles>"
                + "<office:body><office:presentation>" + slides + "</office:presentation></office:body></office:document>");
            // The soffice command converts the file to .ppt in the same folder, headless and with
            // a user profile kept inside the folder. WaitForExit holds the test until the
            // conversion process exits, and Process.Start throws if the command cannot be started.
            Process.Start(new ProcessStartInfo("soffice", "--headless -env:UserInstallation=file://" + folder + "/profile --convert-to ppt --outdir " + folder + " " + Path.Combine(folder, name + ".fodp")) { UseShellExecute = false }).WaitForExit();
            string deck = Path.Combine(folder, name + ".ppt");

            Import import = NewImport();
            // Progress events record their file type. The handler and the final check both lock
            // the list, because the test allows events to arrive after the import call returns.
            List<string> progress = new List<string>();
            import.importProgressEvtHandler += delegate(object sender, ImportProgressEventArgs e) { lock (progress) progress.Add(e.FileType); };
            Assert.Empty(import.SelectImportMethod(new[] { deck }));
            EAPTag tag;
            List<EAPMedia> media = TagMedia(name, out tag);
            // A deck gets a tag of type PPT, and each slide becomes a medium named Slide1, Slide2
            // in slide order, stored as a file.
            Assert.Equal(EAPTagType.PPT, tag.TagType);
            Assert.Equal(new[] { "Slide1", "Slide2" }, media.ConvertAll(m => m.OriginalFileName).ToArray());
            Assert.True(File.Exists(media[1].ObscuredFilePath));
            // Half a second lets late progress events land before the list is checked.
            System.Threading.Thread.Sleep(500);
            lock (progress) Assert.Contains("PPT", progress);

            // Re-importing the deck refuses two paths, one for each slide.
            Assert.Equal(2, NewImport().SelectImportMethod(new[] { deck }).Count);

            // Eight bytes that are no deck make the import fail, and its path comes back in the
            // same list as refused duplicates, so that list holds failures too.
            string broken = Path.Combine(folder, "broken.ppt");
            File.WriteAllBytes(broken, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            Assert.Equal(new[] { broken }, NewImport().SelectImportMethod(new[] { broken }).ToArray());
        }

        [Fact]
        public void ExportWritesThePlaylistAndKeepsOnlyTheScheduledMedia()
        {
            string folder = NewFolder("export" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string picture = Jpeg(folder, "p.jpg", 160, 90, Color.Green, 0);
            string video = Path.Combine(folder, "Movie.MPG");
            File.WriteAllBytes(video, new byte[] { 0, 0, 1, 0xBA, 9 });
            // Both files are imported in one call, and its returned list is not checked here.
            NewImport().SelectImportMethod(new[] { picture, video });
            EAPTag tag;
            // Media are ordered by file name, so media[0] is Movie.MPG and media[1] is p.jpg.
            List<EAPMedia> media = TagMedia(Path.GetFileName(folder), out tag);
            string schedule = "export" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // One 08:00 to 10:00 slot on a new schedule; AddTimeslot returns the slot's ID.
            int slot = logic.AddTimeslot(schedule, "08:00", "10:00", 1);
            // The picture is placed at position 1 and the video at 2, the reverse of the tag's
            // order.
            logic.AddSlotMedia(slot, media[1].MediaID, 1);
            logic.AddSlotMedia(slot, media[0].MediaID, 2);

            XMLGenerator generator = new XMLGenerator();
            generator.delegateFetchSlotsBySchedule = logic.FetchSlotsBySchedule;
            generator.delegateFetchMediaByMediaID = logic.FetchMediaByMediaID;
            generator.delegateFetchSlotMedia = logic.FetchSlotMedia;
            string playlist;
            // Generate returns the media files to copy and hands back the playlist's path through
            // out.
            ArrayList files = generator.Generate(schedule, out playlist);
            XmlDocument xml = new XmlDocument();
            xml.Load(playlist);
            // The slot is a seq nested in the body's seq and bounded by wallclock times, with one
            // child per medium in position order.
            XmlElement seq = (XmlElement)xml.SelectSingleNode("/snp/body/seq/seq");
            Assert.Equal("wallclock(08:00)", seq.GetAttribute("begin"));
            Assert.Equal("wallclock(10:00)", seq.GetAttribute("end"));
            Assert.Equal("img", seq.ChildNodes[0].Name);
            // Each src points into snpcontents under the drive root. The picture's name is the
            // name of its stored file, files[0], while the video keeps its original name in lower
            // case, so Movie.MPG becomes movie.mpg.
            Assert.Equal("/usb/snpcontents/" + Path.GetFileName((string)files[0]), ((XmlElement)seq.ChildNodes[0]).GetAttribute("src"));
            Assert.Equal("video", seq.ChildNodes[1].Name);
            Assert.Equal("/usb/snpcontents/movie.mpg", ((XmlElement)seq.ChildNodes[1]).GetAttribute("src"));

            // The target folder ends in a separator because the checks below join file names to it
            // directly, as drive + "runme.snp" does.
            string drive = Path.Combine(folder, "usb") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(drive);
            USBTransProgressCtrl transfer = new USBTransProgressCtrl();
            // Progress refreshes are ignored, and CreateControl gives the control its window
            // handle, without showing it, before the copy starts.
            transfer.refreshProgressDelegate = delegate { };
            transfer.CreateControl();
            // The playlist lands at the root as runme.snp, and every medium lands in snpcontents.
            Assert.True(transfer.copyToDrive(drive, (string[])files.ToArray(typeof(string)), playlist));
            Assert.True(File.Exists(drive + "runme.snp"));
            Assert.True(File.Exists(Path.Combine(drive, "snpcontents", "movie.mpg")));
            Assert.True(File.Exists(Path.Combine(drive, "snpcontents", Path.GetFileName((string)files[0]))));

            // Removing the picture from position 1 and exporting again leaves only the video in
            // the file list.
            logic.DeleteSlotMedia(slot, media[1].MediaID, 1);
            files = generator.Generate(schedule, out playlist);
            Assert.True(transfer.copyToDrive(drive, (string[])files.ToArray(typeof(string)), playlist));
            // The second copy leaves only movie.mpg in snpcontents, so copyToDrive deletes files
            // that the new list no longer names.
            Assert.Equal(new[] { "movie.mpg" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(drive, "snpcontents")), Path.GetFileName));

            // The video as an earlier transfer stored it, in capitals, is still needed; an image
            // gone from its folder is skipped.
            File.Move(Path.Combine(drive, "snpcontents", "movie.mpg"), Path.Combine(drive, "snpcontents", "Movie.mpg"));
            files.Add(Path.Combine(folder, "gone.jpg"));
            Assert.True(transfer.copyToDrive(drive, (string[])files.ToArray(typeof(string)), playlist));
            // Movie.mpg survives, so matching it against movie.mpg from the list ignores case.
            Assert.True(File.Exists(Path.Combine(drive, "snpcontents", "Movie.mpg")));
        }
    }
}
