using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using Aspose.Slides;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.imageprocessing
{
    /// <summary>
    /// Resizing and thumbnails for imported pictures and slides, and the JPEG the player reads.
    /// </summary>
    public class Process
    {
        /// <summary>
        /// The player's 16:9 frame.
        /// </summary>
        private static readonly Size PlayerFrame = new Size(1280, 720);

        /// <summary>
        /// The picture scaled, bicubic, to fit the player's frame, its aspect kept.
        /// </summary>
        public void ImportResize(Image image, out Image resized)
        {
            resized = Fit(image, PlayerFrame);
        }

        /// <summary>
        /// The slide drawn at the given size.
        /// </summary>
        public void ImportResize(Slide slide, int width, int height, out Image resized)
        {
            using (Image slideImage = slide.GetThumbnail())
            {
                resized = Draw(slideImage, new Size(width, height));
            }
        }

        public void ImageEnhancement(ref Graphics graphics)
        {
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        }

        /// <summary>
        /// The thumbnail that fits a tile.
        /// </summary>
        public void CreateEAPThumbNail(string filePath, ref Image thumbnail)
        {
            thumbnail = FitFile(filePath, EAPConstants.ThumbnailImageSize);
        }

        /// <summary>
        /// The large preview fitted into the given box.
        /// </summary>
        public void CreateEAPFilmStrip(string filePath, int width, int height, ref Image filmStrip)
        {
            filmStrip = FitFile(filePath, new Size(Math.Max(width, 1), Math.Max(height, 1)));
        }

        /// <summary>
        /// Writes the picture as a JPEG into a folder under the temp path, named by the digest of
        /// its content, so the same picture always gets the same name.
        /// </summary>
        public void ToNetXJpegImage(Image image, out string filePath)
        {
            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                bytes = stream.ToArray();
            }
            image.Dispose();
            string folder = Path.Combine(Path.GetTempPath(), "EAPExport");
            Directory.CreateDirectory(folder);
            using (MD5 md5 = MD5.Create())
            {
                filePath = Path.Combine(folder, BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "") + ".JPG");
            }
            File.WriteAllBytes(filePath, bytes);
        }

        private Image FitFile(string filePath, Size box)
        {
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath))))
            {
                return Fit(image, box);
            }
        }

        private Image Fit(Image image, Size box)
        {
            double scale = Math.Min((double)box.Width / image.Width, (double)box.Height / image.Height);
            return Draw(image, new Size(Math.Max(1, (int)Math.Round(image.Width * scale)),
                                        Math.Max(1, (int)Math.Round(image.Height * scale))));
        }

        private Image Draw(Image image, Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            Graphics graphics = Graphics.FromImage(result);
            ImageEnhancement(ref graphics);
            graphics.DrawImage(image, new System.Drawing.Rectangle(Point.Empty, size));
            graphics.Dispose();
            return result;
        }
    }
}
