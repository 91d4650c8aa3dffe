using System;
using System.IO;
using System.Reflection;


namespace ScanBurstPlus
{
    class Batch
    {
        #region Private
        private string _BatchID = "";
        private string _WorkingFolder = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="WorkingFolder">The path of the working folder</param>
        /// <param name="BatchID">the batch number.</param>
        public Batch(string WorkingFolder, string BatchID)
        {
            _BatchID = BatchID;
            _WorkingFolder = WorkingFolder;
        }
        #endregion

        #region DiscardBatch
        /// <summary>
        /// Discard the batch and deletes the working folder.
        /// </summary>
        /// <returns>True when delete the folder or false when an error occurs.</returns>
        public bool DiscardBatch()
        {
            try
            {
                // No separator is inserted, so _WorkingFolder must end with a backslash, and the
                // same holds for every path built in this class. A folder that is already gone
                // still counts as success.
                System.IO.DirectoryInfo dataDirInfo = new DirectoryInfo(_WorkingFolder + _BatchID);
                if (dataDirInfo.Exists)
                {
                    dataDirInfo.Delete(true);
                }
                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (DiscardBatch): " + ex.Message);
                return false;
            }
        }
        #endregion

        #region ResetBatch
        /// <summary>
        /// With this method the batch will be reset. All Barcodes and Thumbnails will be deleted. The batch will be put in a first state. (only scanned and extracted)
        /// </summary>
        public bool ResetBatch(string BatchNumber)
        {
            string fullFileName_INI = "";
            string guid = "";
            try
            {
                //BatchFile.ini
                fullFileName_INI = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // BatchFile.ini sits beside the executing assembly. Each batch number is a section
                // there, and its GUID key names the batch folder and that folder's .ini.
                fullFileName_INI = fullFileName_INI.Substring(0, (fullFileName_INI.LastIndexOf("\\") + 1)) + "BatchFile.ini";
                guid = INIWrapper.GetINIValue(fullFileName_INI, BatchNumber, "GUID");

                //delte all onformation about barcodes, thumbnails
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "Barcode Match List", null, null);
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "Barcode List", null, null);
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "Split List", null, null);
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "Image Name List", null, null);
                
                //Actualize BatchFile.ini
                INIWrapper.WriteINIValue(fullFileName_INI, BatchNumber, "MANUALEXPORT", "NOTOK");
                // MANUALEXPORT is NOTOK after a reset and OK after ReadyForExportBatch, which also
                // writes a different STATUS.
                INIWrapper.WriteINIValue(fullFileName_INI, BatchNumber, "STATUS", "Ready for Barcode Detection");
                
                //Actualize Batch.ini
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "RESET BATCH", "Completed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (ResetBatch): " + ex.Message);
                return false;
            }
        }
        #endregion

        #region ReadyForExportBatch
        public bool ReadyForExportBatch(string BatchNumber)
        {
            string fullFileName_INI = "";
            string guid = "";
            try
            {
                //BatchFile.ini
                fullFileName_INI = System.Reflection.Assembly.GetExecutingAssembly().Location;
                fullFileName_INI = fullFileName_INI.Substring(0, (fullFileName_INI.LastIndexOf("\\") + 1)) + "BatchFile.ini";
                guid = INIWrapper.GetINIValue(fullFileName_INI, BatchNumber, "GUID");

                //Actualize BatchFile.ini
                INIWrapper.WriteINIValue(fullFileName_INI, BatchNumber, "STATUS", "Ready for Image Export");
                INIWrapper.WriteINIValue(fullFileName_INI, BatchNumber, "MANUALEXPORT", "OK");

                //Actualize Batch.ini
                INIWrapper.WriteINIValue(_WorkingFolder + guid + "\\" + guid + ".ini", "MANUAL EXPORT", "Completed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (ReadyForExportBatch): " + ex.Message);
                return false;
            }
        }
        #endregion

        #region OKtoDiscardBasedOnPurgeSettings
        /// <summary>
        /// Determines if the batch can be deleted based on the Purge Interval and the Purge Period in the settings.
        /// </summary>
        /// <returns></returns>
        public bool OKtoDiscardBasedOnPurgeSettings()
        {
            // This file is found through _BatchID, while ResetBatch finds it through the GUID, so
            // they name the same file only when _BatchID is that GUID. For a missing file FileInfo
            // gives a last-access time centuries back instead of throwing.
            FileInfo iniFile = new FileInfo(this._WorkingFolder  + _BatchID + "\\" + _BatchID + ".ini");
            if (clsGeneral.DateDiff(clsAppSettings.PurgePeriod, iniFile.LastAccessTime, DateTime.Now) > clsAppSettings.PurgeInterval)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
