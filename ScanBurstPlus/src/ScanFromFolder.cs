/*
 * Builds a scanning batch from image files taken either from a watch folder or from an open-file
 * dialog. Initialise creates a uniquely named working subfolder, and every later path is built
 * from the GUID it sets, so it has to run first. GetNextWatchFolderImage, or OpenDialog followed
 * by CopyFiles, turns each source into single-page TIFF files in that subfolder and lists them in
 * an INI file named after the GUID. AcceptBatch then registers the batch under the next number in
 * BatchFile.ini beside the executable and stores the index values, while DiscardBatch deletes the
 * subfolder instead.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ScanBurstPlus
{
	class ScanFromFolder
	{
        /// <summary>
        /// Public variables
        /// </summary>
        public string[] _selectedFiles;

		/// <summary>
		/// Private variables
		/// </summary>
        private System.Drawing.Image _CurrentImage;
        /// <summary>
        /// Each method that meets a TIFF source makes a new reader here for that file and disposes
        /// it once all its pages are written.
        /// </summary>
        private TiffManager _tiffMan;

        /// <summary>
        /// Empty until Initialise runs; after that it holds the 36-character GUID with its 4
        /// hyphens removed, so 32 characters.
        /// </summary>
        public string BatchGuid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Polled by GetNextWatchFolderImage and used as the starting folder of OpenDialog.
        /// </summary>
        private string _scanFolder = "";
        /// <summary>
        /// Written as the job ID into the batch INI file and into BatchFile.ini.
        /// </summary>
        protected string _JobID = "";
        /// <summary>
        /// Batch paths are built as _WorkingFolder + _guid with no separator, so this value needs a
        /// trailing backslash for them to name the subfolder Initialise creates.
        /// </summary>
        protected string _WorkingFolder = "";
        private string _guid = "";

		public ScanFromFolder(string scanFolder, string JobID, string WorkingFolder)
		{
            _scanFolder = scanFolder;
            _JobID = JobID;
            _WorkingFolder = WorkingFolder;
		}

		/// <summary>
		/// Returns false after showing the error if the subfolder cannot be created; _guid may
		/// already be set in that case.
		/// </summary>
		public bool Initialise()
		{
            try
            {
                _guid = System.Guid.NewGuid().ToString();
                _guid = _guid.Replace("-", "");

                DirectoryInfo myDirInfo = new DirectoryInfo(_WorkingFolder);
                // The subfolder name is the GUID, so each batch gets its own folder and its own
                // INI file inside it.
                myDirInfo.CreateSubdirectory(_guid);

                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError(ex.Message);
                return false;
            }
			
		}

        /// <summary>
        /// Removes the batch subfolder and every page and INI file in it; failures are shown to the
        /// operator and not thrown.
        /// </summary>
        public void DiscardBatch()
        {
            try
            {
                DirectoryInfo myDirInfo = new DirectoryInfo(_WorkingFolder + _guid);
                myDirInfo.Delete(true);
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (DiscardBatch): " + ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Takes the first file of a supported type in the watch folder on each call. It returns false
        /// on an empty folder, a folder with no supported file or an error, and each of these
        /// discards the whole batch.
        /// </summary>
        public bool GetNextWatchFolderImage()
        {
            FileInfo[] files;
            int i = 0;
            string Filename = "";

            bool OK = true;

            try
            {
                DirectoryInfo myDirInfo = new DirectoryInfo(_scanFolder);
                // "First" below means first in the order GetFiles returns, which the code does not
                // sort.
                files = myDirInfo.GetFiles();

                if (files.Length == 0)
                {
                    // no need to tell the operator - just cancel the batch
                    DiscardBatch();
                    return false;
                }

                // The first file of a supported type is taken. The source file is deleted at the
                // end, so repeated calls work through the folder one file at a time.
                FileInfo f = files[0];
                foreach (FileInfo candidate in files)
                {
                    f = candidate;
                    // The extension is upper-cased, so ".jpg" and ".JPG" both match; ".TIFF" is
                    // not in the list and counts as unsupported.
                    switch (f.Extension.ToUpper())
                     {
                         case ".JPG":
                        OK = true;
                        break;

                         case ".GIF":
                        OK = true;
                        break;

                         case ".BMP":
                        OK = true;
                        break;

                         case ".PNG":
                        OK = true;
                        break;

                         case ".JPEG":
                        OK = true;
                        break;

                         case ".TIF":
                        OK = true;
                        break;

                         // A file of another type stays in the watch folder.
                         default:
                            OK = false;
                        break;
                     }
                    if (OK)
                    {
                        break;
                    }
                }

                if (!OK)
                {
                    DiscardBatch();
                    return false;
                }

                // A TIFF may hold several pages, and each one is saved as its own file.
                if (f.Extension.ToUpper() == ".TIF")
                {
                    _tiffMan = new TiffManager(f.FullName);

                    // Pages run from 0 to PageNumber - 1, so a 3-page file yields pages 0, 1 and
                    // 2.
                    for (int PageIndex = 0; PageIndex <= _tiffMan.PageNumber - 1; PageIndex++)
                    {
                        // Output is named page index + "_" + source name, e.g. "0_scan.tif"; a
                        // page whose output already exists is skipped and not counted.
                        if (File.Exists(_WorkingFolder + _guid + @"\" + PageIndex.ToString() + "_" + f.Name))
                        {
                            // ignnore
                        }
                        else
                        {
                            // i counts pages written by this call; it is both the key of each
                            // Batch List entry and the value stored as the Batch List Count.
                            i++;

                            _CurrentImage = _tiffMan.GetSpecificPage(PageIndex);
                            _CurrentImage.Save(_WorkingFolder + _guid + @"\" + PageIndex.ToString() + "_" + f.Name, System.Drawing.Imaging.ImageFormat.Tiff);

                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Job", "ID", _JobID);
                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List Count", "Number", i.ToString());
                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List", i.ToString(), PageIndex.ToString() + "_" + f.Name);
                            // Only pages taken from the watch folder's TIFF files get a File
                            // Creation Dates entry, holding the source's last write time.
                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "File Creation Dates", i.ToString(), f.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                    }
                    // The reader is released before the source file is deleted further down.
                    _tiffMan.Dispose();
                }
                else
                {
                    // String.Replace swaps every occurrence of the extension text, so "scan.jpg"
                    // becomes "scan.TIF".
                    Filename = f.Name.Replace(f.Extension, ".TIF");

                    if (File.Exists(_WorkingFolder + _guid + @"\" + Filename))
                    {
                        // ignnore
                    }
                    else
                    {
                        i++;

                        // Image.FromFile keeps the source file open until the image is disposed,
                        // so the Dispose below has to come before f.Delete.
                        _CurrentImage = Image.FromFile(f.FullName);
                        _CurrentImage.Save(_WorkingFolder + _guid + @"\" + Filename, ImageFormat.Tiff);

                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Job", "ID", _JobID);
                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List Count", "Number", i.ToString());
                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List", i.ToString(), Filename);
                        _CurrentImage.Dispose();
                    }
                }
                // The source is deleted even when every output already existed, so the next call
                // moves on to the next file.
                f.Delete();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure discards the whole batch, including pages saved by earlier calls.
                clsGeneral.ShowError("An error has occurred (GetNextWatchFolderImage): " + ex.Message);
                DiscardBatch();
                return false;
            }
        }


        /// <summary>
        /// Stores the chosen paths for CopyFiles, which must be called afterwards; returns false
        /// when nothing was chosen.
        /// </summary>
        public bool OpenDialog()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = _scanFolder;
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg;*.tif";

            // The dialog result is not checked; a cancelled dialog leaves FileNames empty, which
            // the length test below catches.
            openFileDialog1.ShowDialog();



            if (openFileDialog1.FileNames.Length > 0)
            {
                _selectedFiles = openFileDialog1.FileNames;
                openFileDialog1.Dispose();
                return true;
            }
            else
            {
                openFileDialog1.Dispose();
                return false;
            }
        }



        /// <summary>
        /// Copies Files to the working folder - one page batch style
        /// </summary>
        /// <returns>Copy result</returns>
        public bool CopyFiles()
        {
            string FirstFile = "";
            string Filename = "";
            int i = 0;
            int OpIndex = 0;            

            // Counting resumes from the stored Batch List Count, so new entries are appended after
            // those already in the INI file; Convert.ToInt16 limits it to 32767.
            i = System.Convert.ToInt16(INIWrapper.GetINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List Count", "Number"));

            // for booklets we need to re-layout the pages slightly - the 1st page must be copied last
            // not the first
            // assume only one booklet is indexed at a time, otherwise the pre-sorting will not work
            if (_selectedFiles.Length > 1)
            {
                // Rotates the selection left by one so the first file is copied last, e.g. [A, B,
                // C] becomes [B, C, A]; a single file stays as it is.
                FirstFile = _selectedFiles[0];

                for (OpIndex = 0; OpIndex <= _selectedFiles.Length - 2; OpIndex++)
                {
                    _selectedFiles[OpIndex] = _selectedFiles[OpIndex + 1];
                }
                _selectedFiles[_selectedFiles.Length - 1] = FirstFile;

            }


            // copy files from selected files - maintain multi-page order as initial file may be a new scan and not necessarily page 0 of it
            for (OpIndex = 0; OpIndex <= _selectedFiles.Length - 1; OpIndex++)
            {
                // The rotated order is the order in which pages are numbered in the Batch List.
                FileInfo myFileInfo = new FileInfo(_selectedFiles[OpIndex]);

                if (myFileInfo.Extension.ToUpper() == ".TIF")
                {
                    _tiffMan = new TiffManager(_selectedFiles[OpIndex]);

                    for (int PageIndex = 0; PageIndex <= _tiffMan.PageNumber - 1; PageIndex++)
                    {
                        // Pages are named as in GetNextWatchFolderImage, so a page already copied
                        // by either method is skipped here.
                        if (File.Exists(_WorkingFolder + _guid + @"\" + PageIndex.ToString() + "_" + myFileInfo.Name))
                        {
                            // ignnore
                        }
                        else
                        {
                            i++;

                            _CurrentImage = _tiffMan.GetSpecificPage(PageIndex);
                            _CurrentImage.Save(_WorkingFolder + _guid + @"\" + PageIndex.ToString() + "_" + myFileInfo.Name, System.Drawing.Imaging.ImageFormat.Tiff);

                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Job", "ID", _JobID);
                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List Count", "Number", i.ToString());
                            INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List", i.ToString(), PageIndex.ToString() + "_" + myFileInfo.Name);
                        }
                    }
                    _tiffMan.Dispose();
                }
                else
                {
                    // Non-TIFF images are converted to TIFF under the source name with a ".TIF"
                    // extension.
                    Filename = myFileInfo.Name.Replace(myFileInfo.Extension, ".TIF");

                    if (File.Exists(_WorkingFolder + _guid + @"\" + Filename))
                    {
                        // ignnore
                    }
                    else
                    {
                        i++;

                        // The image is disposed after saving, which frees the source file; the
                        // source itself is left in place.
                        _CurrentImage = Image.FromFile(myFileInfo.FullName);
                        _CurrentImage.Save(_WorkingFolder + _guid + @"\" + Filename, ImageFormat.Tiff);

                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Job", "ID", _JobID);
                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List Count", "Number", i.ToString());
                        INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "Batch List", i.ToString(), Filename);
                        _CurrentImage.Dispose();
                    }
                }
            }
            // There is no error handling here, so any exception goes to the caller and pages saved
            // before it stay in the batch folder.
            return true;

        }


        /// <summary>
        /// A PageCount of 0 only shows a warning and changes no file.
        /// </summary>
        public bool AcceptBatch(int PageCount)
        {
            if (PageCount == 0)
            {
                clsGeneral.ShowWarning("There are no pages in this batch.");
                return false;
            }

            string batchFile;
            string batchCountFile;
            int batchNumber = 0;
            // Both INI files sit next to the executable, e.g. "C:\App\ScanBurstPlus.exe" gives
            // "C:\App\BatchCountFile.ini" and "C:\App\BatchFile.ini".
            batchFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
            batchCountFile = batchFile.Substring(0, batchFile.LastIndexOf(@"\") + 1) + "BatchCountFile.ini";

            batchFile = batchFile.Substring(0, batchFile.LastIndexOf(@"\") + 1) + "BatchFile.ini";



            try
            {
                // The counter is read, incremented and written back before the batch entry, so a
                // failure after this point still uses up that batch number.
                batchNumber = System.Convert.ToInt32(INIWrapper.GetINIValue(batchCountFile, "BatchCount", "Number"));
                batchNumber = batchNumber + 1;
                INIWrapper.WriteINIValue(batchCountFile, "BatchCount", "Number", batchNumber.ToString());

                // Each accepted batch gets its own section in BatchFile.ini named by its number,
                // e.g. "[5]", with its status set to await barcode detection.
                INIWrapper.WriteINIValue(batchFile, batchNumber.ToString(), "GUID", _guid);
                INIWrapper.WriteINIValue(batchFile, batchNumber.ToString(), "JOB", _JobID);
                INIWrapper.WriteINIValue(batchFile, batchNumber.ToString(), "PAGES", PageCount.ToString());
                INIWrapper.WriteINIValue(batchFile, batchNumber.ToString(), "DATE", DateTime.Now.ToString());
                INIWrapper.WriteINIValue(batchFile, batchNumber.ToString(), "STATUS", "Ready for Barcode Detection");

                // The five index values from clsGeneral are copied into the batch's own INI file.
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "INDEX VALUES", "1", clsGeneral._scanindex1);
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "INDEX VALUES", "2", clsGeneral._scanindex2);
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "INDEX VALUES", "3", clsGeneral._scanindex3);
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "INDEX VALUES", "4", clsGeneral._scanindex4);
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "INDEX VALUES", "5", clsGeneral._scanindex5);
                // The completion timestamp is written last, so it is present only when every
                // earlier write succeeded.
                INIWrapper.WriteINIValue(_WorkingFolder + _guid + @"\" + _guid + ".ini", "BATCH CREATED", "Completed", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));


                return true;
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError("An error has occurred (AcceptBatch): " + ex.Message);
                return false;
            }
            finally
            {

            }

        }
	}
}
