// Stand-in for a TWAIN scanner device, which cannot be had here. Its one source, "Feeder folder
// scanner", takes its sheets from the folder named by the environment variable SBP_SCANNER_FEED:
// each acquire takes the oldest image file there (by write time, then name) as the page and
// deletes the file, as the sheet has left the feeder. No page (null) when the variable is not set
// or the folder holds no image file.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Scanner
{
    public static class ScannerDevice
    {
        public const string FeedVariable = "SBP_SCANNER_FEED";

        private static readonly string[] _sources = { "Feeder folder scanner" };
        private static readonly string[] _imageExtensions = { ".BMP", ".GIF", ".JPG", ".JPEG", ".PNG", ".TIF", ".TIFF" };

        /// <summary>
        /// Names of the sources that can be scanned from.
        /// </summary>
        public static string[] GetSources()
        {
            return (string[])_sources.Clone();
        }

        /// <summary>
        /// Scans one page from the source at the given resolution in dpi, or returns null when the
        /// feeder is empty.
        /// </summary>
        public static Bitmap AcquirePage(string source, int resolution)
        {
            if (Array.IndexOf(_sources, source) < 0)
            {
                throw new ArgumentException("Unknown scanner source: " + source);
            }

            string feed = Environment.GetEnvironmentVariable(FeedVariable);
            if (string.IsNullOrEmpty(feed) || !Directory.Exists(feed))
            {
                return null;
            }

            FileInfo sheet = null;
            foreach (FileInfo f in new DirectoryInfo(feed).GetFiles())
            {
                // Sheets written at the same time are taken in name order.
                if (Array.IndexOf(_imageExtensions, f.Extension.ToUpper()) >= 0
                    && (sheet == null
                        || f.LastWriteTimeUtc < sheet.LastWriteTimeUtc
                        || (f.LastWriteTimeUtc == sheet.LastWriteTimeUtc && string.CompareOrdinal(f.Name, sheet.Name) < 0)))
                {
                    sheet = f;
                }
            }
            if (sheet == null)
            {
                return null;
            }

            Bitmap page;
            // The page is a 24-bit colour copy on white paper, as a scanner delivers it, and the
            // copy lets the file be closed and deleted.
            using (Image image = Image.FromFile(sheet.FullName))
            {
                page = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
            }
            page.SetResolution(resolution, resolution);
            sheet.Delete();
            return page;
        }
    }
}
