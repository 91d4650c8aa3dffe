/*
 * Drives scanned batches through a status pipeline on a BackgroundWorker. Each run can first
 * import one batch from a watch folder. It then makes one pass over the batch sections of
 * BatchFile.ini and moves each batch on by at most one stage: barcode detection, page-count
 * splitting or no splitting, optional splitting QC and manual export, TIFF image export, data
 * export by file or database-command agents, and purge. Each batch's own INI in the working folder
 * carries the state between stages, above all the Split List, whose codes mark a page as document
 * start (1), continuation (2), end (3) or single-page document (4). StartEngine must only be
 * called while ProcessBusyStatus is false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
namespace ScanBurstPlus
{
    /// <summary>
    /// Each instance owns one BackgroundWorker and one barcode reader. The constructor sets the
    /// folder and watch settings once; only _CurrentBatchJob and wildcard are reassigned while a
    /// pass runs.
    /// </summary>
    class ProcessEngine
    {
        /// <summary>
        /// Folder holding BatchFile.ini and the per-job &lt;JobID&gt;.ini files. AddSlash is
        /// applied before each use, so a trailing backslash is optional here.
        /// </summary>
        private string _AppStartupPath = "";
        /// <summary>
        /// Concatenated directly with the batch GUID (WorkingFolder + Guid + "\\"), so unlike the
        /// startup path it must already end with a path separator.
        /// </summary>
        private string _WorkingFolder = "";
        /// <summary>
        /// The watch folder, its job and the flag below are read only by AddBatchFromWatchFolder,
        /// and only when _ProcessWatchFolder is true; the job is handed to ScanFromFolder for
        /// batches built from that folder.
        /// </summary>
        private string _WatchFolder = "";
        private string _WatchFolderJob = "";
        private bool _ProcessWatchFolder = false;
        /// <summary>
        /// Reloaded from the section's JOB value at the start of every status case, so no case
        /// depends on the job of a batch handled earlier in the same pass.
        /// </summary>
        private Job _CurrentBatchJob;
        /// <summary>
        /// One reader shared by every scan this engine makes; InitBarcode resets its options before
        /// each image, so no setting carries over from an earlier call.
        /// </summary>
        SoftekBarcodeLib2.BarcodeReader barcode = new SoftekBarcodeLib2.BarcodeReader();
        /// <summary>
        /// Rebuilt for every job pattern while matching detected barcodes; it keeps no state
        /// between pages or batches.
        /// </summary>
        private Wildcard wildcard;

        private BackgroundWorker _cbwthread;

        /// <summary>
        /// Only stores the settings and wires the worker events; no file or folder is touched until
        /// StartEngine runs the worker.
        /// </summary>
        public ProcessEngine(string AppStartupPath, string WorkingFolder, string WatchFolder, bool ProcessWatchFolder, string WatchFolderJob)
        {
            _AppStartupPath = AppStartupPath;
            _WorkingFolder = WorkingFolder;
            _WatchFolder = WatchFolder;
            _WatchFolderJob = WatchFolderJob;
            _ProcessWatchFolder = ProcessWatchFolder;

            // The events are attached once here, so the same worker can be started again with
            // StartEngine after each run has completed.
            _cbwthread = new BackgroundWorker();
            _cbwthread.DoWork += new DoWorkEventHandler(_cbwthread_DoWork);
            _cbwthread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_cbwthread_RunWorkerCompleted);
        }

        /// <summary>
        /// True from RunWorkerAsync until the run completes. BackgroundWorker.RunWorkerAsync throws
        /// InvalidOperationException on a busy worker, so callers check this before calling
        /// StartEngine.
        /// </summary>
        public bool ProcessBusyStatus
        {
            get { return _cbwthread.IsBusy; }
        }

        /// <summary>
        /// Returns at once; the watch-folder import and the INI pass then run on a thread-pool
        /// thread in _cbwthread_DoWork.
        /// </summary>
        public void StartEngine()
        {
            //start the backgroundworker
            _cbwthread.RunWorkerAsync();
        }

        private void Dispose()
        {
            //clean up backgroundworker
            _cbwthread.Dispose();
        }

        /// <summary>
        /// Shows any exception that escaped DoWork. EngineDoWork catches its own errors, so what
        /// arrives here comes from the watch-folder import, which has no handler of its own.
        /// </summary>
        private void _cbwthread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                clsGeneral.ShowError(e.Error.Message);
            }
        }

        /// <summary>
        /// The watch-folder import runs before the pass, so whatever it adds is in place before
        /// BatchFile.ini's sections are read.
        /// </summary>
        private void _cbwthread_DoWork(object sender, DoWorkEventArgs e)
        {
        
            if (_ProcessWatchFolder == true)
            {
                AddBatchFromWatchFolder();
            }
            EngineDoWork();
        }

        /// <summary>
        /// Imports at most one batch per worker run, since GetNextWatchFolderImage is called only
        /// once. A missing watch folder is skipped without any message. The calls go in this order:
        /// Initialise, GetNextWatchFolderImage, and AcceptBatch only when an image was taken.
        /// </summary>
        private void AddBatchFromWatchFolder()
        {
            if (Directory.Exists(_WatchFolder) == false)
            {
                return;
            }

            //check for any files in watch folder
            ScanFromFolder _ScanFromFolder = new ScanFromFolder(_WatchFolder, _WatchFolderJob, _WorkingFolder);
	
            _ScanFromFolder.Initialise();
            if ( _ScanFromFolder.GetNextWatchFolderImage() == true )
            {
                // The path uses the same <WorkingFolder><GUID>\<GUID>.ini layout as EngineDoWork's
                // BatchIni, and the number of entries in that batch's Batch List is what
                // AcceptBatch receives.
                StringCollection _BatchList = INIWrapper.GetINISection(_WorkingFolder + _ScanFromFolder.BatchGuid + "\\" + _ScanFromFolder.BatchGuid + ".ini", "Batch List");

                _ScanFromFolder.AcceptBatch(_BatchList.Count);

                //finished for this background worker
            }

        }

        /// <summary>
        /// Applied before every scan so each image is read with identical options. Codabar is the
        /// only one of the listed symbologies set to 0; the others listed are set to 1.
        /// </summary>
        private void InitBarcode()
        {
            barcode.ReadCode128 = 1;
            barcode.ReadCode39 = 1;
            barcode.ReadCode25 = 1;
            barcode.ReadEAN13 = 1;
            barcode.ReadEAN8 = 1;
            barcode.ReadUPCA = 1;
            barcode.ReadUPCE = 1;
            barcode.ReadCodabar = 0;
            barcode.ReadPDF417 = 1;
            barcode.MultipleRead = 1;
            barcode.NoiseReduction = 1;
            barcode.QuietZoneSize = 0;
            barcode.LineJump = 1;
            barcode.ScanDirection = 15;
            barcode.SkewTolerance = 5;
            barcode.ColorThreshold = 128;
            barcode.MinLength = 4;
            barcode.MaxLength = 99;
        }

        /// <summary>
        /// Loads one image, scans it and returns each decoded string in the reader's order. A scan
        /// error is shown through ShowError and whatever was collected so far is returned, usually
        /// an empty list. An image that can't be loaded throws before the try and so ends the
        /// current pass in EngineDoWork.
        /// </summary>
        private StringCollection DetectBarcodes(string _BCDetectFile)
        {

            StringCollection l_Barcodes = new StringCollection();
            System.Drawing.Bitmap bm = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile(_BCDetectFile);

            InitBarcode();
            try
            {
                // The nested tests below reduce to result > 0: zero and every negative value add
                // nothing to the list.
                int result = barcode.ScanBarCodeFromBitmap(bm);

                if (result > -6)
                {
                    if (result >= 0)
                    {
                        if (result > 0)
                        {
                            // GetBarString is indexed from 1, so the loop runs 1..result
                            // inclusive; for example, result 2 reads indexes 1 and 2.
                            for (int i = 1; i <= result; i++)
                            {
                                l_Barcodes.Add(barcode.GetBarString(i));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsGeneral.ShowError(ex.ToString());
            }
            // Disposed after the scan, also after a caught scan error, which releases the lock
            // Bitmap.FromFile keeps on the image file.
            bm.Dispose();
            return l_Barcodes;
        }

        /// <summary>
        /// The batch's Split List in page order. Its keys are not guaranteed to be in page order in
        /// the INI file, for example after single keys were rewritten. The numeric sort puts
        /// "10=..." after "9=..." and not after "1=...". The sort is applied to the whole
        /// "page=code" strings.
        /// </summary>
        private StringCollection GetSortedSplitList(string BatchIni)
        {
            StringCollection _SplitList = INIWrapper.GetINISection(BatchIni, "Split List");
            string[] _sortArray = new string[_SplitList.Count];
            _SplitList.CopyTo(_sortArray, 0);
            // Callers index the result by position (the data export treats position p as page key
            // p + 1), so the order set here is what they rely on.
            Array.Sort(_sortArray, new NumericComparer());
            _SplitList.Clear();
            _SplitList.AddRange(_sortArray);
            return _SplitList;
        }

        /// <summary>
        /// Counts the entries of the l_number-th document, counting from 1, in a sorted split list:
        /// each 1 or 4 opens a new document, and every entry seen while that document is current is
        /// counted. Example: codes 1,3,1,2,3 give 2 for document 1 and 3 for document 2. Entries
        /// before the first 1 or 4 belong to no numbered document, and a number beyond the last
        /// document gives 0.
        /// </summary>
        private int GetDocumentPageCount(int l_number,StringCollection _SplitList)
        {
            string l_value = "";
            int l_NoOfPages=0;
            int l_DocNo=0;
            foreach (string l_SplitListVal in _SplitList)
            {
                l_value = l_SplitListVal.Substring((l_SplitListVal.IndexOf("=") + 1));
                if (l_value == "1" || l_value == "4")
                {
                    l_DocNo++;
                }
                if (l_DocNo == l_number)
                {
                    l_NoOfPages++;
                }
            }
            return l_NoOfPages;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL string literal in an
        /// agent's command template; it's becomes it''s. Null stays null, and string.Replace with a
        /// null replacement removes the token, so a missing INI value leaves nothing where its
        /// token was.
        /// </summary>
        private static string EscapeSqlValue(string l_value)
        {
            if (l_value == null)
            {
                return null;
            }
            return l_value.Replace("'", "''");
        }

        /// <summary>
        /// One pass over every batch section. Each section's STATUS selects exactly one case, and
        /// most cases write a Performing status first and the next status last. Statuses with no
        /// case, such as the Performing ones and Awaiting Manual Export, leave the batch untouched
        /// on every later pass.
        /// </summary>
        private void EngineDoWork()
        {
            string BatchFileName = "";
            string BatchIni = "";
            string JobID = "";
            string JobName = "";
            string BatchStatus = "";
            string Date = "";
            string NoOfPages ="";
            string Guid = "";
            string ImageFileName = "";
            int NoOfImageFiles = 0;
            int FileNo = 0;
            string WorkingDir = "";
            char[] equals = new char[] { '=' };
            string[] PageAndCode;
            string FileName = "";
            int Counter = 0;
            double SplitOnPagesPageCount = 0;
            string[] l_tmpArray;
            ArrayList _NewSplitList;

            try
            {
                
                BatchFileName = _AppStartupPath;
                // BatchFile.ini holds one section per batch and is reread on every pass, so
                // batches added or removed between runs are picked up.
                BatchFileName = clsGeneral.AddSlash(BatchFileName) + "BatchFile.ini";
                StringCollection _SectionList = INIWrapper.GetINISectionNames(BatchFileName);

                // The inner handler covers the batch loop and the outer one the reading of the
                // section names. Either way the rest of this pass is skipped, and the next
                // StartEngine run begins again from the first section.
                try
                {
                    {
                        // _SectionList is a snapshot taken before the loop, so sections deleted
                        // during the pass (the purge step deletes one) don't change which sections
                        // this pass visits.
                        foreach (string _SectionName in _SectionList)
                        {
                            // STATUS is compared upper-cased, so the mixed-case statuses written
                            // below, such as "Ready for Image Export", match their upper-case case
                            // labels.
                            BatchStatus = INIWrapper.GetINIValue(BatchFileName, _SectionName, "STATUS");
                            // A missing STATUS comes back as null and is mapped to "null", which
                            // the NULL case turns into the first pipeline status.
                            if (BatchStatus == null)
                            {
                                BatchStatus = "null";
                            }
                            switch (BatchStatus.ToUpper())
                            {
                                // Only the status is set here; detection itself runs on the next
                                // pass.
                                case "NULL":
                                    //probably started fresh manually, so no status yet
                                    INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready For Barcode Detection");
                                    break;
                                case "READY FOR BARCODE DETECTION":
                                    {
                                        //get barcodes and split images where barcode detected
                                        string l_BarcodeList = "";
                                        string l_BarcodeMatchList = "";
                                        bool l_OnePageBatch = false;
                                        // Written before any work, so a batch that throws partway
                                        // stays at this status, which no case handles, and later
                                        // passes don't retry it.
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Barcode Detection");
                                        // Every case reloads JOB, DATE, PAGES and GUID from its
                                        // own section, because these locals are shared by all
                                        // sections visited in the pass.
                                        JobID = INIWrapper.GetINIValue(BatchFileName, _SectionName, "JOB");
                                        JobName = INIWrapper.GetINIValue(clsGeneral.AddSlash(_AppStartupPath) + JobID + ".ini", "Identification", "Name");
                                        Date = INIWrapper.GetINIValue(BatchFileName, _SectionName, "DATE");
                                        NoOfPages = INIWrapper.GetINIValue(BatchFileName, _SectionName, "PAGES");
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        // Batch INI layout is <WorkingFolder><GUID>\<GUID>.ini;
                                        // the per-page Batch List, Barcode List, Barcode Match
                                        // List, Split List and Image Name List all live in it.
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";
                                        _CurrentBatchJob = new Job(JobID);

                                        // A job that doesn't split on barcodes only has its status
                                        // changed; page-count splitting runs on the next pass, and
                                        // from there a job without page splitting goes on to the
                                        // do-not-split step.
                                        if (_CurrentBatchJob.SplitOnBarcode == false)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Split On Page Count");
                                            break;
                                        }

                                        // Entries are "page=filename" with the file relative to
                                        // the batch folder. A one-page batch is remembered so the
                                        // match-list pass below doesn't overwrite its code 4.
                                        StringCollection _BatchList = INIWrapper.GetINISection(BatchIni, "Batch List");
                                        if (_BatchList.Count == 1)
                                        {
                                            l_OnePageBatch = true;
                                        }
                                        foreach (string l_BatchListVal in _BatchList)
                                        {
                                            l_BarcodeList = "";
                                            l_BarcodeMatchList = "";
                                            FileName = _WorkingFolder + Guid + "\\" + l_BatchListVal.Substring((l_BatchListVal.IndexOf("=") + 1));
                                            // Convert.ToInt16 parses the page key; a key that
                                            // isn't an integer or is above 32767 throws and ends
                                            // the pass.
                                            FileNo = Convert.ToInt16(l_BatchListVal.Substring(0, (l_BatchListVal.IndexOf("="))));
                                            StringCollection l_Barcodes = DetectBarcodes(FileName); //reads barcodes
                                            if (l_Barcodes.Count > 0)
                                            {
                                                foreach (string l_DetectedBarcode in l_Barcodes)
                                                {
                                                    l_BarcodeList = l_BarcodeList + l_DetectedBarcode + "|";
                                                }
                                            }
                                            // Every page gets a Barcode List entry, each decoded
                                            // value followed by '|' (two codes A and B give
                                            // "A|B|"), and an empty value when nothing was
                                            // decoded.
                                            INIWrapper.WriteINIValue(BatchIni, "Barcode List", FileNo.ToString(), l_BarcodeList);
                                           
                                            // Page 1 starts as a document start, or as a
                                            // single-page document (4) when the batch has only one
                                            // page; the match-list pass and the page-2 check below
                                            // may still change it.
                                            if (FileNo == 1) //force first one to be split anyway
                                            {
                                                INIWrapper.WriteINIValue(BatchIni, "Split List", FileNo.ToString(), "1");
                                                if (_BatchList.Count==1)
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", FileNo.ToString(), "4");
                                                }
                                                if (l_Barcodes.Count > 0)
                                                {
                                                    // Each detected barcode is tested against every job
                                                    // pattern, case-insensitively, and a barcode
                                                    // matching two patterns is appended twice. The entry
                                                    // is rewritten after each barcode with the
                                                    // cumulative string, so the last write holds all
                                                    // matches, and it exists, possibly empty, whenever
                                                    // the page had any barcode.
                                                    foreach (string l_DetectedBarcode in l_Barcodes)
                                                    {
                                                        foreach (string l_BarcodePattern in _CurrentBatchJob.Barcodes)
                                                        {
                                                            wildcard = new Wildcard(l_BarcodePattern, RegexOptions.IgnoreCase);
                                                            if (wildcard.IsMatch(l_DetectedBarcode))
                                                            {
                                                                l_BarcodeMatchList = l_BarcodeMatchList + l_DetectedBarcode + "|";
                                                                
                                                            }
                                                        }
                                                        INIWrapper.WriteINIValue(BatchIni, "Barcode Match List", FileNo.ToString(), l_BarcodeMatchList);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Pages after the first: a page with barcodes gets a
                                                // Barcode Match List entry but no Split List code
                                                // yet, and the match-list pass gives it 1 when any
                                                // barcode matched and 2 when none did. A page with
                                                // no barcodes gets 2 directly and no match entry.
                                                if (l_Barcodes.Count > 0)
                                                {
                                                    foreach (string l_DetectedBarcode in l_Barcodes)
                                                    {
                                                        l_BarcodeList = l_BarcodeList + l_DetectedBarcode + "|";
                                                        foreach (string l_BarcodePattern in _CurrentBatchJob.Barcodes)
                                                        {
                                                            wildcard = new Wildcard(l_BarcodePattern, RegexOptions.IgnoreCase);
                                                            if (wildcard.IsMatch(l_DetectedBarcode))
                                                            {
                                                                l_BarcodeMatchList = l_BarcodeMatchList + l_DetectedBarcode + "|";

                                                            }
                                                        }
                                                        INIWrapper.WriteINIValue(BatchIni, "Barcode Match List", FileNo.ToString(), l_BarcodeMatchList);
                                                    }

                                                }
                                                else
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", FileNo.ToString(), "2"); //2 marks a page with no barcode found
                                                }

                                            }

                                        }
                                        // An empty match entry becomes 2 (continues the current
                                        // document) and a non-empty one 1 (starts a document).
                                        // Page 1 is included when it had barcodes, so an unmatched
                                        // first page can become 2 here; the page-2 check below
                                        // sets it again.
                                        StringCollection _MatchList = INIWrapper.GetINISection(BatchIni, "Barcode Match List");
                                        if (l_OnePageBatch == false)
                                        {
                                            foreach (string l_Match in _MatchList)
                                            {
                                                l_tmpArray = l_Match.Split(equals);
                                                if (l_tmpArray[1] == "")
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", l_tmpArray[0], "2");
                                                }
                                                else
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", l_tmpArray[0], "1");
                                                }

                                            }
                                        }



                                        // Walking back from the last page, each page followed by a
                                        // start (1 or 4) becomes an end: 1 turns into 4 and
                                        // anything else into 3. Backwards order matters because a
                                        // page just turned into 4 must still count as a start for
                                        // the page before it. Example: codes 1,2,1,2,2 become
                                        // 1,3,1,2,2, and the last-page step then gives 1,3,1,2,3.
                                        for (FileNo = _BatchList.Count; FileNo > 0; FileNo--)
                                        {
                                            // For the last page the key count+1 is absent, so
                                            // neither test matches and that page is left to the
                                            // switch below.
                                            if (INIWrapper.GetINIValue(BatchIni, "Split List", (FileNo + 1).ToString()) == "1" || INIWrapper.GetINIValue(BatchIni, "Split List", (FileNo + 1).ToString()) == "4")
                                            {
                                                if (INIWrapper.GetINIValue(BatchIni, "Split List", FileNo.ToString()) == "1")
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", FileNo.ToString(), "4");
                                                }
                                                else
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", FileNo.ToString(), "3");
                                                }
                                            }

                                        }
                                        // The last page always closes a document: a lone start
                                        // becomes 4 and a continuation becomes 3, while 3 and 4
                                        // stay as they are.
                                        switch (INIWrapper.GetINIValue(BatchIni, "Split List", _BatchList.Count.ToString()))
                                        {
                                            case "1":

                                                INIWrapper.WriteINIValue(BatchIni, "Split List", _BatchList.Count.ToString(), "4");
                                                break;
                                            case "2":

                                                INIWrapper.WriteINIValue(BatchIni, "Split List", _BatchList.Count.ToString(), "3");
                                                break;
                                        }

                                        // Page 1 was forced to 1 above and may have been rewritten
                                        // from the match list, so it is fixed here from page 2. If
                                        // page 2 continues or ends a document, page 1 starts it.
                                        string l_Page2 = INIWrapper.GetINIValue(BatchIni, "Split List", "2");
                                        // With a one-page batch there is no page 2, so neither
                                        // test matches and page 1 keeps its 4.
                                        if (l_Page2 == "2" || l_Page2 == "3")
                                        {
                                            INIWrapper.WriteINIValue(BatchIni, "Split List", "1", "1");
                                        }
                                        // If page 2 starts its own document, or is one page on its
                                        // own, page 1 is a single-page document (4).
                                        if (l_Page2 == "1" || l_Page2 == "4")
                                        {
                                            INIWrapper.WriteINIValue(BatchIni, "Split List", "1", "4");
                                        }

                                        // With splitting QC enabled the batch waits at Awaiting
                                        // Splitting QC; otherwise it goes straight on to image
                                        // export in the next pass.
                                        if (_CurrentBatchJob.EnableSplittingQC)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Awaiting Splitting QC");
                                        }
                                        else
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Image Export");
                                        }
                                        // Stage timestamps use yyyy-MM-dd HH:mm:ss and are what
                                        // the data-export templates insert for the matching date
                                        // tokens, here |BARCODE_DETECTION_DATE|.
                                        INIWrapper.WriteINIValue(BatchIni, "BARCODE DETECTION", "Completed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                                    }
                                    break;
                                case "READY FOR SPLIT ON PAGE COUNT":
                                    {
                                        //split images by x number of pages
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Split On Page Count");
                                        JobID = INIWrapper.GetINIValue(BatchFileName, _SectionName, "JOB");
                                        JobName = INIWrapper.GetINIValue(clsGeneral.AddSlash(_AppStartupPath) + JobID + ".ini", "Identification", "Name");
                                        Date = INIWrapper.GetINIValue(BatchFileName, _SectionName, "DATE");
                                        NoOfPages = INIWrapper.GetINIValue(BatchFileName, _SectionName, "PAGES");
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";
                                        _CurrentBatchJob = new Job(JobID);

                                        if (_CurrentBatchJob.SplitOnPages == false)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Do Not Split Procedure");
                                            break;
                                        }
                                        // N is the job's pages per document. N = 1 makes every
                                        // page a 4. N > 1 writes 1 on page 1, 3 on every page
                                        // whose number is a multiple of N with 1 on the page after
                                        // it, and 2 elsewhere. Any other N writes nothing in this
                                        // branch for a multi-page batch.
                                        SplitOnPagesPageCount = Convert.ToDouble(_CurrentBatchJob.SplitOnPagesPageCount);
                                        StringCollection _BatchList = INIWrapper.GetINISection(BatchIni, "Batch List");
                                        if (_BatchList.Count > 1)
                                        {
                                            if (SplitOnPagesPageCount == 1)
                                            {
                                                for (Counter = 0; Counter <= _BatchList.Count - 1; Counter++)
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "4");

                                                }
                                            }
                                            if (SplitOnPagesPageCount > 1)
                                            {
                                                for (Counter = 0; Counter <= _BatchList.Count - 1; Counter++)
                                                {
                                                    if (Counter == 0)
                                                    {
                                                        INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "1");
                                                    }
                                                    else
                                                    {
                                                        // Example N = 3 with 7 pages: 1 → 1, 2 → 2, 3 → 3
                                                        // and 4 → 1, 5 → 2, 6 → 3 and 7 → 1, and the
                                                        // last-page switch turns page 7 into 4, giving
                                                        // 1,2,3,1,2,3,4.
                                                        if (((Counter + 1) % SplitOnPagesPageCount) == 0)
                                                        {
                                                            INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "3");
                                                            if (_BatchList.Count >= (Counter + 2))
                                                            {
                                                                INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 2).ToString(), "1");
                                                                // Skips the page just written as 1; otherwise the
                                                                // next iteration would overwrite it with 2, since
                                                                // the page after a multiple of N is never itself a
                                                                // multiple when N > 1.
                                                                Counter = Counter + 1;
                                                            }
                                                        }
                                                        else
                                                        {

                                                            INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "2");
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A one-page batch is a single-page document.
                                            INIWrapper.WriteINIValue(BatchIni, "Split List", "1", "4");
                                        }
                                        // Same last-page closing as in barcode detection, for the
                                        // case where the final page received 1 or 2 above.
                                        switch (INIWrapper.GetINIValue(BatchIni, "Split List", _BatchList.Count.ToString()))
                                        {
                                            case "1":
                                               
                                                INIWrapper.WriteINIValue(BatchIni, "Split List", _BatchList.Count.ToString(),"4");
                                                break;
                                            case "2":
                                                
                                                INIWrapper.WriteINIValue(BatchIni, "Split List", _BatchList.Count.ToString(), "3");
                                                break;
                                        }
                                        if (_CurrentBatchJob.EnableSplittingQC)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Awaiting Splitting QC");
                                        }
                                        else
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Image Export");
                                        }
                                        INIWrapper.WriteINIValue(BatchIni, "SPLIT ON PAGE COUNT", "Completed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    }
                                    break;
                                case "READY FOR DO NOT SPLIT PROCEDURE":
                                    {
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Do Not Split Procedure");
                                        JobID = INIWrapper.GetINIValue(BatchFileName, _SectionName, "JOB");
                                        JobName = INIWrapper.GetINIValue(clsGeneral.AddSlash(_AppStartupPath) + JobID + ".ini", "Identification", "Name");
                                        Date = INIWrapper.GetINIValue(BatchFileName, _SectionName, "DATE");
                                        NoOfPages = INIWrapper.GetINIValue(BatchFileName, _SectionName, "PAGES");
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";
                                        _CurrentBatchJob = new Job(JobID);

                                        // The whole batch becomes one document whatever the job's
                                        // split flags are: 1 on the first page, 2 on each middle
                                        // page and 3 on the last, so 4 pages give 1,2,2,3; a
                                        // single page is 4.
                                        StringCollection _BatchList = INIWrapper.GetINISection(BatchIni, "Batch List");
                                        if (_BatchList.Count > 1)
                                        {
                                            for (Counter = 0; Counter <= _BatchList.Count - 1; Counter++)
                                            {
                                                if (Counter == 0)
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "1");
                                                }
                                                else if(Counter == _BatchList.Count-1)
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "3");
                                                }
                                                else
                                                {
                                                    INIWrapper.WriteINIValue(BatchIni, "Split List", (Counter + 1).ToString(), "2");
                                                }

                                            }
                                        }
                                        else
                                        {
                                            INIWrapper.WriteINIValue(BatchIni, "Split List", "1", "4");
                                        }
                                        if (_CurrentBatchJob.EnableSplittingQC)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Awaiting Splitting QC");
                                        }
                                        else
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Image Export");
                                        }
                                        INIWrapper.WriteINIValue(BatchIni, "DO NOT SPLIT PROCEDURE", "Completed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    }
                                    break;
                                // Nothing is written here, so a batch keeps this status on every
                                // pass until its STATUS value is changed.
                                case "AWAITING SPLITTING QC":
                                    {
                                        //user confirms paging, splitting, barcode detections etc

                                    }
                                    break;
                                case "READY FOR IMAGE EXPORT":
                                    {
                                        //join or single export images per split list indicator
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Image Export");
                                        // FileNo restarts at 1 for each batch and numbers the
                                        // documents in join-mode file names and Image Name List
                                        // keys.
                                        WorkingDir = _WorkingFolder;
                                        FileNo = 1;
                                        JobID = INIWrapper.GetINIValue(BatchFileName, _SectionName, "JOB");
                                        JobName = INIWrapper.GetINIValue(clsGeneral.AddSlash(_AppStartupPath) + JobID + ".ini", "Identification", "Name");
                                        Date = INIWrapper.GetINIValue(BatchFileName, _SectionName, "DATE");
                                        NoOfPages = INIWrapper.GetINIValue(BatchFileName, _SectionName, "PAGES");
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";
                                        // Clearing the section first keeps names from an earlier
                                        // export run of this batch out of the list the data export
                                        // reads.
                                        INIWrapper.WriteINIValue(BatchIni, "Image Name List", null, null);//deletes the section


                                        //need to check here if the Job manual export is enabled and if manual export is waiting
                                        _CurrentBatchJob = new Job(JobID);
                                        // Manual export parks the batch at Awaiting Manual Export,
                                        // which no case handles, unless its MANUALEXPORT value is
                                        // already OK; in that case export goes on in this same
                                        // pass.
                                        if (_CurrentBatchJob.ManualExport == true)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Awaiting Manual Export");
                                            if (INIWrapper.GetINIValue(BatchFileName, _SectionName, "MANUALEXPORT") == "OK")
                                            {
                                                INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Image Export");
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        // A job that does not export images goes on to data export.
                                        if (_CurrentBatchJob.ExportImages == false)
                                        {
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Data Export");
                                            break;
                                        }

                                        // Reached only with STATUS at Performing Image Export,
                                        // written at the start of this case or by the
                                        // manual-export branch. This comparison is case-sensitive,
                                        // unlike the outer switch.
                                        if (INIWrapper.GetINIValue(BatchFileName, _SectionName, "STATUS") == "Performing Image Export")
                                        {
                                            // One TiffManager serves every join for this batch and
                                            // is disposed after the last one.
                                            TiffManager _TiffManager = new TiffManager();

                                            // Sorted so pages are visited in page order; join mode
                                            // relies on this to gather each document's pages
                                            // before its closing 3 or 4.
                                            StringCollection _SplitList = GetSortedSplitList(BatchIni);
                                            _NewSplitList = new ArrayList();

                                            
                                            // Join mode: pages are queued in _NewSplitList until a
                                            // 3 or 4 closes the document, which is then written as
                                            // one multi-page LZW TIFF and recorded in Image Name
                                            // List under the document number FileNo. Example:
                                            // codes 1,3,4 produce two files, pages 1-2 and page 3,
                                            // under keys 1 and 2.
                                            if (_CurrentBatchJob.ExportSinglePages == false)
                                            {

                                                foreach (string l_SplitListVal in _SplitList)
                                                {
                                                    PageAndCode = l_SplitListVal.Split(equals);
                                                    switch (PageAndCode[1])
                                                    {
                                                        // Starts and middle pages are only queued; a 1
                                                        // doesn't flush pages still queued from a document
                                                        // that was never closed, so those join the next
                                                        // document's file.
                                                        case "1":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);

                                                            break;
                                                        case "2":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            break;
                                                        case "3":
                                                               
                                                               
                                                            // NameOnGuid gives <folder><GUID>_<doc>.TIF, so the
                                                            // second document is GUID_2.TIF. NameOnPrefix is
                                                            // applied after it and so wins when both are set,
                                                            // giving <folder><prefix><yyyyMMddHHmmss>.TIF.
                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".TIF";
                                                                // Colons, slashes, backslashes and spaces are
                                                                // stripped from prefix plus timestamp before the
                                                                // export folder is prepended, so the folder's own
                                                                // separators survive.
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                                // The timestamp has one-second resolution; pausing
                                                                // 1.2 s makes the next document's timestamped name
                                                                // fall in a later second.
                                                                System.Threading.Thread.Sleep(1200);
                                                            }
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);

                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            // Keyed by document number, which the data export
                                                            // reads back as Image Name List[j] in join mode.
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", FileNo.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                // The backup is joined again from the same queued
                                                                // pages, its path made by replacing the export
                                                                // folder text in the name with the backup folder.
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            FileNo++;
                                                            _NewSplitList.Clear();

                                                            break;
                                                        // A single-page document is handled like a closing
                                                        // page: a one-page TIFF, unless pages are still
                                                        // queued from an unclosed document, in which case
                                                        // they join it.
                                                        case "4":
                                                            


                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName =  _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".TIF";
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder+ ImageFileName;
                                                                System.Threading.Thread.Sleep(1200);
                                                            }

                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", FileNo.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            FileNo++;
                                                            _NewSplitList.Clear();
                                                            break;
                                                    }
                                                }
                                                // Pages left queued with no closing 3 or 4 are still
                                                // written as a final file, but no Image Name List
                                                // entry is recorded for it and FileNo is not
                                                // advanced.
                                                if (_NewSplitList.Count > 0)
                                                {
                                                    if (_CurrentBatchJob.NameOnGuid == true)
                                                    {
                                                        ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + ".TIF";
                                                    }
                                                    if (_CurrentBatchJob.NameOnPrefix == true)
                                                    {
                                                        ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".TIF";
                                                        ImageFileName = ImageFileName.Replace(":", "");
                                                        ImageFileName = ImageFileName.Replace("\\", "");
                                                        ImageFileName = ImageFileName.Replace("/", "");
                                                        ImageFileName = ImageFileName.Replace(" ", "");
                                                        ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                        System.Threading.Thread.Sleep(1200);
                                                    }
                                                    _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                    if (_CurrentBatchJob.BackupExportImages == true)
                                                    {
                                                        _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                    }
                                                    _NewSplitList.Clear();
                                                }
                                            }
                                            else
                                            {
                                                // Single-page mode: every page becomes its own TIFF.
                                                // FileNo is the document number, NoOfImageFiles the
                                                // page within the document (reset to 1 after a 3 or
                                                // 4) and Counter the running page position from 1,
                                                // used as the Image Name List key. Example: codes
                                                // 1,3,4 give GUID_1_1, GUID_1_2 and GUID_2_1 under
                                                // keys 1, 2 and 3.
                                                FileNo = 1;
                                                NoOfImageFiles = 1;
                                                Counter = 1;
                                                foreach (string l_SplitListVal in _SplitList)
                                                {
                                                    PageAndCode = l_SplitListVal.Split(equals);
                                                    switch (PageAndCode[1])
                                                    {
                                                        case "1":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                                System.Threading.Thread.Sleep(600);
                                                            }
                                                            NoOfImageFiles++;
                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);                                                            
                                                            // In this mode Image Name List is keyed per page
                                                            // (Counter), not per document.
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", Counter.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            _NewSplitList.Clear();
                                                            Counter++;
                                                            break;
                                                        case "2":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                                System.Threading.Thread.Sleep(600);
                                                            }
                                                            NoOfImageFiles++;
                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", Counter.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            _NewSplitList.Clear();
                                                            Counter++;
                                                            break;
                                                        case "3":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                                System.Threading.Thread.Sleep(600);
                                                            }
                                                            // Reset before the next page, so each document's
                                                            // page numbers in file names start again at 1.
                                                            NoOfImageFiles = 1;
                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", Counter.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            FileNo++;
                                                            _NewSplitList.Clear();
                                                            Counter++;
                                                            break;

                                                        case "4":
                                                            FileName = WorkingDir + Guid + "\\" + INIWrapper.GetINIValue(BatchIni, "Batch List", PageAndCode[0]);
                                                            _NewSplitList.Add(FileName);
                                                            if (_CurrentBatchJob.NameOnGuid == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + Guid + "_" + FileNo.ToString() + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                            }
                                                            if (_CurrentBatchJob.NameOnPrefix == true)
                                                            {
                                                                ImageFileName = _CurrentBatchJob.NameOnPrefixValue + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + NoOfImageFiles.ToString() + ".TIF";
                                                                ImageFileName = ImageFileName.Replace(":", "");
                                                                ImageFileName = ImageFileName.Replace("\\", "");
                                                                ImageFileName = ImageFileName.Replace("/", "");
                                                                ImageFileName = ImageFileName.Replace(" ", "");
                                                                ImageFileName = _CurrentBatchJob.ExportImagesFolder + ImageFileName;
                                                                System.Threading.Thread.Sleep(600);
                                                            }
                                                            NoOfImageFiles = 1;
                                                            _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName, System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            INIWrapper.WriteINIValue(BatchIni, "Image Name List", Counter.ToString(), ImageFileName);
                                                            if (_CurrentBatchJob.BackupExportImages == true)
                                                            {
                                                                _TiffManager.JoinTiffImages(_NewSplitList, ImageFileName.Replace(_CurrentBatchJob.ExportImagesFolder, _CurrentBatchJob.BackupExportImagesFolder), System.Drawing.Imaging.EncoderValue.CompressionLZW);
                                                            }
                                                            FileNo++;
                                                            _NewSplitList.Clear();
                                                            Counter++;
                                                            break;
                                                    }
                                                }
                                            }
                                            

                                            // Status moves on only after every page has been
                                            // written; an exception while joining leaves the batch
                                            // at Performing Image Export.
                                            _TiffManager.Dispose();

                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Ready for Data Export");
                                        }
                                        // A job with ExportImages off, or a parked manual export,
                                        // leaves by break earlier and gets no IMAGE EXPORT
                                        // timestamp.
                                        INIWrapper.WriteINIValue(BatchIni, "IMAGE EXPORT", "Completed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        System.Threading.Thread.Sleep(1200);
                                    }
                                    break;
                                case "READY FOR DATA EXPORT":
                                    {
                                        string l_AgentDataString = String.Empty;
                                        string l_AgentDataString2 = String.Empty;
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Performing Data Export");
                                        JobID = INIWrapper.GetINIValue(BatchFileName, _SectionName, "JOB");
                                        JobName = INIWrapper.GetINIValue(clsGeneral.AddSlash(_AppStartupPath) + JobID + ".ini", "Identification", "Name");
                                        Date = INIWrapper.GetINIValue(BatchFileName, _SectionName, "DATE");
                                        NoOfPages = INIWrapper.GetINIValue(BatchFileName, _SectionName, "PAGES");
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";
                                        _CurrentBatchJob = new Job(JobID);

                                        // Agents come from the job's parallel lists: index i of
                                        // AgentNames, AgentTypes, AgentsEnabled and AgentData1-3
                                        // together describe one agent, and the count of AgentNames
                                        // sets how many are read.
                                        int l_NoOfAgents = _CurrentBatchJob.AgentNames.Count;
                                        ExportAgent[] AgentData = new ExportAgent[l_NoOfAgents];
                                        for (int i = 0; i <= l_NoOfAgents - 1; i++)
                                        {
                                            AgentData[i] = new ExportAgent();
                                            AgentData[i].AgentName = _CurrentBatchJob.AgentNames[i];
                                            AgentData[i].AgentType = _CurrentBatchJob.AgentTypes[i];
                                            AgentData[i].AgentEnabled = _CurrentBatchJob.AgentsEnabled[i];
                                            AgentData[i].AgentData1 = _CurrentBatchJob.AgentData1[i];
                                            AgentData[i].AgentData2 = _CurrentBatchJob.AgentData2[i];
                                            AgentData[i].AgentData3 = _CurrentBatchJob.AgentData3[i];
                                        }
                                        int l_SplitFilesCount = 0;
                                        string l_ListVal = "";
                                        // Documents are counted as entries coded 1 or 4, so codes
                                        // 1,3,1,2,3 give 2 documents and the loop below runs j = 1
                                        // and 2.
                                        StringCollection _SplitList = GetSortedSplitList(BatchIni);
                                        foreach (string l_SplitListVal in _SplitList)
                                        {
                                            //list value
                                            l_ListVal = l_SplitListVal.Substring((l_SplitListVal.IndexOf("=") + 1));
                                            if (l_ListVal == "1" || l_ListVal == "4")
                                            {
                                                l_SplitFilesCount++;
                                            }
                                        }
                                        // j is the document number, starting at 1. The per-page
                                        // lists (Barcode List, Barcode Match List, Batch List, File
                                        // Creation Dates) are read at the document's first page.
                                        // Image Name List is keyed by j in join mode and by page
                                        // in single-page mode.
                                        for (int j = 1; j <= l_SplitFilesCount; j++)
                                        {
                                            string l_FirstPage = "";
                                            StringCollection l_ImageNames = new StringCollection();
                                            int l_DocNo = 0;
                                            // One scan of the sorted list per document: l_DocNo
                                            // counts the starts seen so far, and l_FirstPage takes
                                            // the key of the document's first entry. Position p
                                            // maps to key p + 1, matching the Counter key that
                                            // single-page export wrote.
                                            for (int p = 0; p <= _SplitList.Count - 1; p++)
                                            {
                                                string[] l_Entry = _SplitList[p].Split(equals);
                                                if (l_Entry[1] == "1" || l_Entry[1] == "4")
                                                {
                                                    l_DocNo++;
                                                }
                                                if (l_DocNo == j && l_FirstPage == "")
                                                {
                                                    l_FirstPage = l_Entry[0];
                                                }
                                                if (l_DocNo == j && _CurrentBatchJob.ExportImages && _CurrentBatchJob.ExportSinglePages)
                                                {
                                                    l_ImageNames.Add(INIWrapper.GetINIValue(BatchIni, "IMAGE NAME LIST", (p + 1).ToString()).Replace(_CurrentBatchJob.ExportImagesFolder, ""));
                                                }
                                            }
                                            if (_CurrentBatchJob.ExportImages && !_CurrentBatchJob.ExportSinglePages)
                                            {
                                                l_ImageNames.Add(INIWrapper.GetINIValue(BatchIni, "IMAGE NAME LIST", j.ToString()).Replace(_CurrentBatchJob.ExportImagesFolder, ""));
                                            }
                                            string l_ImageList = "";
                                            string l_ImageListNumbered = "";
                                            // Example: names a.TIF and b.TIF give "a.TIF, b.TIF"
                                            // and "1 = a.TIF, 2 = b.TIF"; with ExportImages off
                                            // both lists stay empty.
                                            for (int n = 0; n <= l_ImageNames.Count - 1; n++)
                                            {
                                                l_ImageList = l_ImageList + (n > 0 ? ", " : "") + l_ImageNames[n];
                                                l_ImageListNumbered = l_ImageListNumbered + (n > 0 ? ", " : "") + (n + 1).ToString() + " = " + l_ImageNames[n];
                                            }
                                            for (int i = 0; i <= AgentData.Length - 1; i++)
                                            {
                                                // Only agents whose enabled flag is exactly "Yes"
                                                // run. Type "File" writes a text file; every other
                                                // type runs a command through the SQL class below.
                                                if (AgentData[i].AgentEnabled == "Yes")
                                                {
                                                    if (AgentData[i].AgentType == "File")
                                                    {
                                                        // File agents: AgentData3 is the template,
                                                        // AgentData1 the output folder (also offered as
                                                        // |DATA_EXPORT_PATH|) and AgentData2 the text
                                                        // appended after the GUID and timestamp in the file
                                                        // name. Values are inserted raw, and a null value
                                                        // from a missing INI key removes its token.
                                                        l_AgentDataString = AgentData[i].AgentData3;
                                                        l_AgentDataString = l_AgentDataString.Replace("|NL|", Environment.NewLine);
                                                        l_AgentDataString = l_AgentDataString.Replace("|GUID|", Guid);
                                                        l_AgentDataString = l_AgentDataString.Replace("|RESET_BATCH_DATE|", INIWrapper.GetINIValue(BatchIni, "RESET BATCH", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|MANUAL_EXPORT_DATE|", INIWrapper.GetINIValue(BatchIni, "MANUAL EXPORT", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SPLITTING_QC_DATE|", INIWrapper.GetINIValue(BatchIni, "SPLITTING QC", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|BARCODE_DETECTION_DATE|", INIWrapper.GetINIValue(BatchIni, "BARCODE DETECTION", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SPLIT_ON_PAGE_COUNT_DATE|", INIWrapper.GetINIValue(BatchIni, "SPLIT ON PAGE COUNT", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|DO_NOT_SPLIT_PROCEDURE_DATE|", INIWrapper.GetINIValue(BatchIni, "DO NOT SPLIT PROCEDURE", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|IMAGE_EXPORT_DATE|", INIWrapper.GetINIValue(BatchIni, "IMAGE EXPORT", "Completed"));
                                                        // The DATA EXPORT timestamp is written only after
                                                        // every document's agents have run, so here it holds
                                                        // whatever an earlier export left, or nothing.
                                                        l_AgentDataString = l_AgentDataString.Replace("|DATA_EXPORT_DATE|", INIWrapper.GetINIValue(BatchIni, "DATA EXPORT", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|BATCH_CREATED_DATE|", INIWrapper.GetINIValue(BatchIni, "BATCH CREATED", "Completed"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|DOCUMENT_IMAGE_LIST|", l_ImageList);
                                                        l_AgentDataString = l_AgentDataString.Replace("|DOCUMENT_IMAGE_LIST_NUMBERED|", l_ImageListNumbered);
                                                        // Page count comes from the split list, for example
                                                        // 3 for a document coded 1,2,3.
                                                        l_AgentDataString = l_AgentDataString.Replace("|DOCUMENT_PAGE_COUNT|", GetDocumentPageCount(j, _SplitList).ToString());
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_1_NAME|", _CurrentBatchJob.CustomIndex1Name);
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_2_NAME|", _CurrentBatchJob.CustomIndex2Name);
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_3_NAME|", _CurrentBatchJob.CustomIndex3Name);
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_4_NAME|", _CurrentBatchJob.CustomIndex4Name);
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_5_NAME|", _CurrentBatchJob.CustomIndex5Name);
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_1_VALUE|", INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "1"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_2_VALUE|", INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "2"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_3_VALUE|", INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "3"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_4_VALUE|", INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "4"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_INDEX_5_VALUE|", INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "5"));
                                                        l_AgentDataString = l_AgentDataString.Replace("|SCAN_JOB_NAME|", _CurrentBatchJob.JobName);
                                                        l_AgentDataString = l_AgentDataString.Replace("|BARCODES_DETECTED|", INIWrapper.GetINIValue(BatchIni, "Barcode List", l_FirstPage));
                                                        l_AgentDataString = l_AgentDataString.Replace("|BARCODES_MATCHED|", INIWrapper.GetINIValue(BatchIni, "Barcode Match List", l_FirstPage));
                                                        l_AgentDataString = l_AgentDataString.Replace("|IMAGE_EXPORT_PATH|", _CurrentBatchJob.ExportImagesFolder);
                                                        l_AgentDataString = l_AgentDataString.Replace("|IMAGE_BACKUP_EXPORT_PATH|", _CurrentBatchJob.BackupExportImagesFolder);
                                                        l_AgentDataString = l_AgentDataString.Replace("|DATA_EXPORT_PATH|", AgentData[i].AgentData1);
                                                        l_AgentDataString = l_AgentDataString.Replace("|ORIGINAL_FILE_NAME|", INIWrapper.GetINIValue(BatchIni, "BATCH LIST", l_FirstPage));
                                                        l_AgentDataString = l_AgentDataString.Replace("|ORIGINAL_FILE_CREATION_DATE|", INIWrapper.GetINIValue(BatchIni, "FILE CREATION DATES", l_FirstPage));                                        
                                                        // Uses DateTime's default ToString, so this format
                                                        // follows the current culture, unlike the fixed
                                                        // yyyy-MM-dd HH:mm:ss of the stage timestamps.
                                                        l_AgentDataString = l_AgentDataString.Replace("|DATE_NOW|", System.DateTime.Now.ToString());

                                                        // One file per agent per document, named
                                                        // <AgentData1><GUID>_yyyyMMdd_HHmmss<AgentData2>.
                                                        // AgentData1 is used as given, so it needs its
                                                        // trailing separator. File.CreateText overwrites a
                                                        // file of the same name, so the 1.2 s pause gives
                                                        // the next file a later second.
                                                        StreamWriter _Data = File.CreateText(AgentData[i].AgentData1 + Guid + System.DateTime.Now.ToString("_yyyyMMdd_HHmmss") + AgentData[i].AgentData2);
                                                        _Data.Write(l_AgentDataString);
                                                        _Data.Close();
                                                        System.Threading.Thread.Sleep(1200);
                                                    }
                                                    else
                                                    {
                                                        // Other agents: AgentData2 is the command template
                                                        // and AgentData1 the connection string. Every
                                                        // inserted value goes through EscapeSqlValue except
                                                        // |NL| and the numeric page count, and
                                                        // |DATA_EXPORT_PATH| is not replaced in this branch.
                                                        l_AgentDataString2 = AgentData[i].AgentData2;
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|NL|", Environment.NewLine);
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|GUID|", EscapeSqlValue(Guid));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|RESET_BATCH_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "RESET BATCH", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|MANUAL_EXPORT_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "MANUAL EXPORT", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SPLITTING_QC_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "SPLITTING QC", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|BARCODE_DETECTION_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "BARCODE DETECTION", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SPLIT_ON_PAGE_COUNT_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "SPLIT ON PAGE COUNT", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DO_NOT_SPLIT_PROCEDURE_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "DO NOT SPLIT PROCEDURE", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|IMAGE_EXPORT_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "IMAGE EXPORT", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DATA_EXPORT_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "DATA EXPORT", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|BATCH_CREATED_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "BATCH CREATED", "Completed")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DOCUMENT_IMAGE_LIST|", EscapeSqlValue(l_ImageList));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DOCUMENT_IMAGE_LIST_NUMBERED|", EscapeSqlValue(l_ImageListNumbered));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DOCUMENT_PAGE_COUNT|", GetDocumentPageCount(j, _SplitList).ToString());
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_1_NAME|", EscapeSqlValue(_CurrentBatchJob.CustomIndex1Name));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_2_NAME|", EscapeSqlValue(_CurrentBatchJob.CustomIndex2Name));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_3_NAME|", EscapeSqlValue(_CurrentBatchJob.CustomIndex3Name));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_4_NAME|", EscapeSqlValue(_CurrentBatchJob.CustomIndex4Name));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_5_NAME|", EscapeSqlValue(_CurrentBatchJob.CustomIndex5Name));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_1_VALUE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "1")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_2_VALUE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "2")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_3_VALUE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "3")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_4_VALUE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "4")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_INDEX_5_VALUE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "INDEX VALUES", "5")));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|SCAN_JOB_NAME|", EscapeSqlValue(_CurrentBatchJob.JobName));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|BARCODES_DETECTED|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "Barcode List", l_FirstPage)));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|BARCODES_MATCHED|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "Barcode Match List", l_FirstPage)));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|IMAGE_EXPORT_PATH|", EscapeSqlValue(_CurrentBatchJob.ExportImagesFolder));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|IMAGE_BACKUP_EXPORT_PATH|", EscapeSqlValue(_CurrentBatchJob.BackupExportImagesFolder));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|ORIGINAL_FILE_NAME|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "BATCH LIST", l_FirstPage)));
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|ORIGINAL_FILE_CREATION_DATE|", EscapeSqlValue(INIWrapper.GetINIValue(BatchIni, "FILE CREATION DATES", l_FirstPage)));                                        
                                                        l_AgentDataString2 = l_AgentDataString2.Replace("|DATE_NOW|", EscapeSqlValue(System.DateTime.Now.ToString()));

                                                        // A new SQL object for each document and agent. An
                                                        // exception from the command ends the pass with this
                                                        // batch at Performing Data Export, keeping whatever
                                                        // earlier documents already wrote.
                                                        FENTETOR.ADO.OleDb.SQL _SQL = new FENTETOR.ADO.OleDb.SQL();
                                                        _SQL.ConnectionString = AgentData[i].AgentData1;
                                                        _SQL.CommandText = l_AgentDataString2;
                                                        _SQL.ExecuteNonQuery();
                                                        _SQL.Dispose();
                                                        System.Threading.Thread.Sleep(600);
                                                    }
                                                }
                                            }
                                        }
                                        // Reached only after every document and agent has run
                                        // without an exception.
                                        INIWrapper.WriteINIValue(BatchFileName, _SectionName, "STATUS", "Export Complete");
                                        INIWrapper.WriteINIValue(BatchIni, "DATA EXPORT", "Completed", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    }
                                    break;
                                case "EXPORT COMPLETE":
                                    {
                                        //check if expired and then delete the batch
                                        Guid = INIWrapper.GetINIValue(BatchFileName, _SectionName, "GUID");
                                        BatchIni = _WorkingFolder + Guid + "\\" + Guid + ".ini";

                                        // Batch decides from its purge settings whether the batch
                                        // may go. When it may, its files are discarded and
                                        // WriteINIValue with a null key deletes the whole section,
                                        // so later passes no longer see the batch. Otherwise the
                                        // check repeats on every pass.
                                        Batch _Batch = new Batch(_WorkingFolder, Guid);
                                        if (_Batch.OKtoDiscardBasedOnPurgeSettings())
                                        {
                                            _Batch.DiscardBatch();
                                            INIWrapper.WriteINIValue(BatchFileName, _SectionName, null, null);
                                        }

                                    }
                                    break;

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error in one batch skips all remaining sections for this run, and
                    // ex.ToString() puts the stack trace into the shown message.
                    clsGeneral.ShowError("Process engine error: " + ex.ToString());
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the batch loop, such as reading the section names of
                // BatchFile.ini.
                clsGeneral.ShowError("Process engine error level 2: " + ex.ToString());
            }
          
        }

        
    }
}
