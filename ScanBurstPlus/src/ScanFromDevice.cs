using System;
using System.Drawing;
using System.Drawing.Imaging;
using Scanner;

namespace ScanBurstPlus
{
    /// <summary>
    /// A ScanFromFolder batch fed by the scanner instead of files: the batch folder is started by
    /// the constructor and each ScanAndSaveOnePage adds one scanned page to it. Accepting and
    /// discarding are ScanFromFolder's.
    /// </summary>
    class ScanFromDevice : ScanFromFolder
    {
        private string _StartupPath = "";

        /// <summary>
        /// StartupPath is the program's folder ending in a slash; ScannerSettings.ini is read from
        /// there.
        /// </summary>
        public ScanFromDevice(string JobID, string WorkingFolder, string StartupPath)
            : base("", JobID, WorkingFolder)
        {
            _StartupPath = StartupPath;
            Initialise();
        }

        /// <summary>
        /// Scans one page with the source and resolution saved by frmScannerSettings and adds it
        /// to the batch as a TIFF. Returns false when the scanner gave no page or on an error.
        /// </summary>
        public bool ScanAndSaveOnePage()
        {
            string settingsFile = _StartupPath + "ScannerSettings.ini";
            string batchIni = _WorkingFolder + BatchGuid + @"\" + BatchGuid + ".ini";
            string Filename = "";
            int resolution = 0;
            int i = 0;

            // Without saved settings the first source is used at 200 dpi.
            string source = INIWrapper.GetINIValue(settingsFile, "Scanner", "Source");
            if (source == null || source == "")
            {
                source = ScannerDevice.GetSources()[0];
            }
            if (!int.TryParse(INIWrapper.GetINIValue(settingsFile, "Scanner", "Resolution"), out resolution) || resolution <= 0)
            {
                resolution = 200;
            }

            try
            {
                using (Bitmap page = ScannerDevice.AcquirePage(source, resolution))
                {
                    if (page == null)
                    {
                        return false;
                    }

                    // Pages are numbered on from the count already stored, as CopyFiles does.
                    i = System.Convert.ToInt16(INIWrapper.GetINIValue(batchIni, "Batch List Count", "Number"));
                    i++;
                    Filename = "Scan" + i.ToString("0000") + ".TIF";

                    page.Save(_WorkingFolder + BatchGuid + @"\" + Filename, ImageFormat.Tiff);

                    INIWrapper.WriteINIValue(batchIni, "Job", "ID", _JobID);
                    INIWrapper.WriteINIValue(batchIni, "Batch List Count", "Number", i.ToString());
                    INIWrapper.WriteINIValue(batchIni, "Batch List", i.ToString(), Filename);
                }
                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (ScanAndSaveOnePage): " + ex.Message);
                return false;
            }
        }
    }
}
