/*
 * Holds one image job's settings: five custom index fields, image splitting rules, export folders
 * and naming options, barcodes and export agents. These settings live in a per-job INI file named
 * after the job's ID in the executable's folder, and a shared joblist.ini indexes jobs by number.
 * Job(String ID) loads an existing file through InitialiseJob, while Job() starts from the field
 * initialisers for a new job. SaveJob gives the object a fresh GUID, writes a new file and appends
 * a joblist entry by raising its Count; UpdateJob rewrites the existing file under the same ID and
 * number. Booleans go out through bool.ToString and come back by comparison with "True". List
 * settings go out as numbered keys such as Barcode1 or AgentName1 and come back by key prefix from
 * the whole section.
 */
using System;



using System.Collections.Specialized;



namespace ScanBurstPlus

{
    /// <summary>
    /// Every property is a direct get/set over a private field with no validation. The split flags
    /// DoNotSplit, SplitOnPages and SplitOnBarcode are independent booleans here, and nothing in
    /// this class keeps them consistent with each other.
    /// </summary>
    class Job

    {



        /// <summary>
        /// Saved and loaded under the ImageExport section as "True" or "False"; any other stored
        /// text loads as false.
        /// </summary>
        public bool ManualExport

        {

            get {

                return _ManualExport;

            }

            set {

                _ManualExport = value;

            }

        }

        /// <summary>
        /// Persisted in the ImageSplitting section next to the split flags, not in ImageExport.
        /// </summary>
        public bool EnableSplittingQC

        {

            get {

                return _EnableSplittingQC;

            }

            set {

                _EnableSplittingQC = value;

            }

        }





        /// <summary>
        /// The getter hands out the live collection, so a caller that adds or clears through it
        /// changes what SaveJob and UpdateJob write; the setter replaces the reference outright.
        /// Entries are written as Barcode1, Barcode2 and so on, in list order.
        /// </summary>
        public StringCollection Barcodes

        {

            get {

                return _Barcodes;

            }

            set {

                _Barcodes = value;

            }

        }



        /// <summary>
        /// This and the six agent collections after it are written with separate counters that each
        /// start at 1. Entry i of every collection therefore lands under the same suffix i, for
        /// example AgentName2, AgentType2 and AgentData32. Keeping the collections the same length
        /// and order is up to the caller; this class does not check it.
        /// </summary>
        public StringCollection AgentNames

        {

            get {

                return _AgentNames;

            }

            set {

                _AgentNames = value;

            }

        }

        public StringCollection AgentTypes

        {

            get {

                return _AgentTypes;

            }

            set {

                _AgentTypes = value;

            }

        }

        /// <summary>
        /// Stored as text exactly as given; this class neither parses nor formats these values,
        /// unlike the joblist Date, which SaveJob takes from DateTime.Now.
        /// </summary>
        public StringCollection AgentCreateDates

        {

            get {

                return _AgentCreateDates;

            }

            set {

                _AgentCreateDates = value;

            }

        }

        /// <summary>
        /// Held as strings, not booleans; the text is written and read back unchanged rather than
        /// compared with "True".
        /// </summary>
        public StringCollection AgentsEnabled

        {

            get {

                return _AgentsEnabled;

            }

            set {

                _AgentsEnabled = value;

            }

        }

        public StringCollection AgentData1

        {

            get {

                return _AgentData1;

            }

            set {

                _AgentData1 = value;

            }

        }

        public StringCollection AgentData2

        {

            get {

                return _AgentData2;

            }

            set {

                _AgentData2 = value;

            }

        }

        public StringCollection AgentData3

        {

            get {

                return _AgentData3;

            }

            set {

                _AgentData3 = value;

            }

        }

        /// <summary>
        /// Saved under ImageExport together with NameOnPrefix and NameOnPrefixValue; the two naming
        /// flags are independent booleans here.
        /// </summary>
        public bool NameOnGuid

        {

            get {

                return _NameOnGuid;

            }

            set {

                _NameOnGuid = value;

            }

        }

        public bool NameOnPrefix

        {

            get {

                return _NameOnPrefix;

            }

            set {

                _NameOnPrefix = value;

            }

        }

        /// <summary>
        /// Saved both in the job file and in the job's joblist.ini entry by SaveJob and UpdateJob.
        /// </summary>
        public string JobName

        {

            get {

                return _jobName;

            }

            set {

                 _jobName = value;

            }

        }

        /// <summary>
        /// Plain text stored under ImageExport as NameOnPrefixValue and read back without checks.
        /// </summary>
        public string NameOnPrefixValue

        {

            get {

                return _NameOnPrefixValue;

            }

            set {

                _NameOnPrefixValue = value;

            }

        }

        /// <summary>
        /// UpdateJob uses this to pick the file &lt;JobID&gt;.ini in the program folder. SaveJob
        /// ignores any value set here and replaces it with a fresh GUID.
        /// </summary>
        public string JobID

        {

            get {

                return _jobID;

            }

            set {

                _jobID = value;

            }

        }

        /// <summary>
        /// Folder paths are stored as given; this class adds no trailing slash and does not check
        /// that the folder exists.
        /// </summary>
        public string ExportImagesFolder

        {

            get {

                return _ExportImagesFolder;

            }

            set {

                _ExportImagesFolder = value;

            }

        }

        public string BackupExportImagesFolder

        {

            get {

                return _BackupExportImagesFolder;

            }

            set {

                _BackupExportImagesFolder = value;

            }

        }

        public string NoBarcodeExportFolder

        {

            get {

                return _NoBarcodeExportFolder;

            }

            set {

                _NoBarcodeExportFolder = value;

            }

        }

        /// <summary>
        /// Defaults to true for a Job() instance, and it is the only split flag that starts on.
        /// </summary>
        public bool DoNotSplit

        {

            get {

                return _DoNotSplit;

            }

            set {

                _DoNotSplit = value;

            }

        }

        public bool SplitOnPages

        {

            get {

                return _SplitOnPages;

            }

            set {

                _SplitOnPages = value;

            }

        }

        public bool SplitOnBarcode
        {

            get {

                return _SplitOnBarcode;

            }

            set {

                _SplitOnBarcode = value;

            }

        }

        public bool ExportSinglePages

        {

            get {

                return _ExportSinglePages;

            }

            set {

                _ExportSinglePages = value;

            }

        }

        public bool ExportImages

        {

            get {

                return _ExportImages;

            }

            set {

                _ExportImages = value;

            }

        }

        /// <summary>
        /// Each of the three export flags pairs with its own folder property. Flag and folder are
        /// saved and loaded as separate keys, so a folder value survives while its flag is off.
        /// </summary>
        public bool BackupExportImages

        {

            get {

                return _BackupExportImages;

            }

            set {

                _BackupExportImages = value;

            }

        }

        public bool NoBarcodeExport

        {

            get {

                return _NoBarcodeExport;

            }

            set {

                _NoBarcodeExport = value;

            }

        }



        /// <summary>
        /// Custom indexes 1 to 5 each have a Name, a Reqd and an Enabled setting, all stored in the
        /// General section as CustomIndex&lt;n&gt;Name, CustomIndex&lt;n&gt;Reqd and
        /// CustomIndex&lt;n&gt;Enabled.
        /// </summary>
        public String CustomIndex5Name

        {

            get {

                return _CustomIndex5Name;

            }

            set {

                _CustomIndex5Name = value;

            }

        }

        public String CustomIndex4Name

        {

            get {

                return _CustomIndex4Name;

            }

            set {

                _CustomIndex4Name = value;

            }

        }

        public String CustomIndex3Name

        {

            get {

                return _CustomIndex3Name;

            }

            set {

                _CustomIndex3Name = value;

            }

        }

        public String CustomIndex2Name

        {

            get {

                return _CustomIndex2Name;

            }

            set {

                _CustomIndex2Name = value;

            }

        }

        public String CustomIndex1Name

        {

            get {

                return _CustomIndex1Name;

            }

            set {

                _CustomIndex1Name = value;

            }

        }



        public bool CustomIndex5Reqd

        {

            get {

                return _CustomIndex5Reqd;

            }

            set {

                _CustomIndex5Reqd = value;

            }

        }

        public bool CustomIndex4Reqd

        {

            get {

                return _CustomIndex4Reqd;

            }

            set {

                _CustomIndex4Reqd = value;

            }

        }

        public bool CustomIndex3Reqd

        {

            get {

                return _CustomIndex3Reqd;

            }

            set {

                _CustomIndex3Reqd = value;

            }

        }

        public bool CustomIndex2Reqd

        {

            get {

                return _CustomIndex2Reqd;

            }

            set {

                _CustomIndex2Reqd = value;

            }

        }

        public bool CustomIndex1Reqd

        {

            get {

                return _CustomIndex1Reqd;

            }

            set {

                _CustomIndex1Reqd = value;

            }

        }



        public bool CustomIndex5Enabled

        {

            get {

                return _CustomIndex5Enabled;

            }

            set {

                _CustomIndex5Enabled = value;

            }

        }

        public bool CustomIndex4Enabled

        {

            get {

                return _CustomIndex4Enabled;

            }

            set {

                _CustomIndex4Enabled = value;

            }

        }

        public bool CustomIndex3Enabled

        {

            get {

                return _CustomIndex3Enabled;

            }

            set {

                _CustomIndex3Enabled = value;

            }

        }

        public bool CustomIndex2Enabled

        {

            get {

                return _CustomIndex2Enabled;

            }

            set {

                _CustomIndex2Enabled = value;

            }

        }

        public bool CustomIndex1Enabled

        {

            get {

                return _CustomIndex1Enabled;

            }

            set {

                _CustomIndex1Enabled = value;

            }

        }

        /// <summary>
        /// Saved via ToString but loaded via Convert.ToInt16. A value outside -32768 to 32767
        /// therefore saves without error but makes loading the job throw. Defaults to 2.
        /// </summary>
        public Int32 SplitOnPagesPageCount

        {

            get {

                return _SplitOnPagesPageCount;

            }

            set {

                _SplitOnPagesPageCount = value;

            }

        }



        /// <summary>
        /// These initialisers are the settings of a job built with Job(). Job(String ID) overwrites
        /// each scalar setting from the file in InitialiseJob.
        /// </summary>
        private bool _DoNotSplit = true;

        private bool _SplitOnPages = false;

        private Int32 _SplitOnPagesPageCount = 2;

        private bool _SplitOnBarcode = false;

        private bool _ExportSinglePages = false;

        private bool _ExportImages = false;

        private string _ExportImagesFolder = "";

        private bool _BackupExportImages = false;

        private string _BackupExportImagesFolder = "";

        private bool _NoBarcodeExport = false;

        private string _NoBarcodeExportFolder = "";

        private string _jobID = "";

        private string _jobName = "";

        private bool _NameOnGuid = false;

        private bool _NameOnPrefix = false;

        private string _NameOnPrefixValue = "";

        private bool _ManualExport = false;

        private bool _EnableSplittingQC = false;

        /// <summary>
        /// Created empty so that InitialiseJob can append to it directly. It is never cleared, so
        /// loaded entries add to whatever the collection already holds.
        /// </summary>
        private StringCollection _Barcodes = new StringCollection();



        /// <summary>
        /// Program folder with a trailing backslash, set by both constructors. It is the base for
        /// the job file, joblist.ini and UserSettings.ini.
        /// </summary>
        private string _startuppath = "";

        private bool _CustomIndex1Enabled = false;

        private bool _CustomIndex1Reqd = false;

        private string _CustomIndex1Name = "";

        private bool _CustomIndex2Enabled = false;

        private bool _CustomIndex2Reqd = false;

        private string _CustomIndex2Name = "";

        private bool _CustomIndex3Enabled = false;

        private bool _CustomIndex3Reqd = false;

        private string _CustomIndex3Name = "";

        private bool _CustomIndex4Enabled = false;

        private bool _CustomIndex4Reqd = false;

        private string _CustomIndex4Name = "";

        private bool _CustomIndex5Enabled = false;

        private bool _CustomIndex5Reqd = false;

        private string _CustomIndex5Name = "";

        /// <summary>
        /// Like _Barcodes, the seven agent collections start empty and InitialiseJob only appends
        /// to them.
        /// </summary>
        private StringCollection _AgentNames = new StringCollection();

        private StringCollection _AgentTypes = new StringCollection();

        private StringCollection _AgentCreateDates = new StringCollection();

        private StringCollection _AgentsEnabled = new StringCollection();

        private StringCollection _AgentData1 = new StringCollection();

        private StringCollection _AgentData2 = new StringCollection();

        private StringCollection _AgentData3 = new StringCollection();



        /// <summary>
        /// Loads an existing job, with ID choosing the file &lt;ID&gt;.ini in the program folder.
        /// The folder must be set before InitialiseJob runs, because that method builds the file
        /// name from _startuppath.
        /// </summary>
        public Job(String ID)
        {

            _startuppath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            // Keeps everything up to and including the last backslash, so C:\Apps\App.exe becomes
            // C:\Apps\. With no backslash, LastIndexOf gives -1, and Substring(0, 0) leaves an
            // empty path.
            _startuppath = _startuppath.Substring(0, _startuppath.LastIndexOf("\\") + 1);



            _jobID = ID;

            InitialiseJob();



        }

        /// <summary>
        /// Starts a new job from the field initialisers without reading anything from disk. JobID
        /// stays empty until SaveJob assigns one.
        /// </summary>
        public Job()
        {

            _startuppath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            _startuppath = _startuppath.Substring(0, _startuppath.LastIndexOf("\\") + 1);

        }



        /// <summary>
        /// Creates a new job file, registers it in joblist.ini and then shows a confirmation.
        /// Returns true on success. Any exception is reported through clsGeneral.ShowError and
        /// gives false, and writes that already finished stay on disk.
        /// </summary>
        public bool SaveJob()
        {
            String fname = "";
            String jobListFile = "";
            Int32 jobNumber = 0;
            Int32 intC = 1;


            // A new GUID is made on every call, so calling SaveJob twice, or on a loaded job,
            // produces a second file and a second joblist entry instead of overwriting. The four
            // hyphens are stripped, leaving 32 hex digits as the file name.
            _jobID = System.Guid.NewGuid().ToString().Replace("-", "");
            fname = clsGeneral.AddSlash(_startuppath) + _jobID + ".ini";
            jobListFile = clsGeneral.AddSlash(_startuppath) + "joblist.ini";
            try
            {


                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Enabled", _CustomIndex1Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Enabled", _CustomIndex2Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Enabled", _CustomIndex3Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Enabled", _CustomIndex4Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Enabled", _CustomIndex5Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Reqd", _CustomIndex1Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Reqd", _CustomIndex2Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Reqd", _CustomIndex3Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Reqd", _CustomIndex4Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Reqd", _CustomIndex5Reqd.ToString());

                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Name", _CustomIndex1Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Name", _CustomIndex2Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Name", _CustomIndex3Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Name", _CustomIndex4Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Name", _CustomIndex5Name);


                INIWrapper.WriteINIValue(fname, "ImageSplitting", "DoNotSplit", _DoNotSplit.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnPages", _SplitOnPages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnPagesPageCount", _SplitOnPagesPageCount.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnBarcode", _SplitOnBarcode.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "EnableSplittingQC", _EnableSplittingQC.ToString());
                // intC starts at 1, so three barcodes become Barcode1, Barcode2 and Barcode3 in
                // list order.
                foreach (String s in _Barcodes)
                {
                    INIWrapper.WriteINIValue(fname, "ImageSplitting", "Barcode" + intC.ToString(), s);
                    intC += 1;
                }
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportImages", _ExportImages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportImagesFolder", _ExportImagesFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "BackupExportImages", _BackupExportImages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "BackupExportImagesFolder", _BackupExportImagesFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "NoBarcodeExport", _NoBarcodeExport.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NoBarcodeExportFolder", _NoBarcodeExportFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "ManualExport", _ManualExport.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnGuid", _NameOnGuid.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnPrefix", _NameOnPrefix.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnPrefixValue", _NameOnPrefixValue);
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportSinglePages", _ExportSinglePages.ToString());

                // The next job number comes from the joblist Count, so Count=3 gives number 4.
                // Convert.ToInt16 throws above 32767, and the catch turns that into an error and
                // false. At that point the job file's settings are already written, but
                // joblist.ini is untouched.
                jobNumber = Convert.ToInt16(INIWrapper.GetINIValue(jobListFile, "Jobs", "Count"));

                jobNumber += 1;

                INIWrapper.WriteINIValue(fname, "Identification", "Number", jobNumber.ToString());
                INIWrapper.WriteINIValue(fname, "Identification", "Name", _jobName);
                INIWrapper.WriteINIValue(fname, "Identification", "ID", _jobID);

                // The joblist section is named by the number itself, such as [4], and holds Name,
                // ID and the save time in the current culture's DateTime format. Count is the last
                // joblist key written.
                INIWrapper.WriteINIValue(jobListFile, jobNumber.ToString(), "Name", _jobName);
                INIWrapper.WriteINIValue(jobListFile, jobNumber.ToString(), "ID", _jobID);
                INIWrapper.WriteINIValue(jobListFile, jobNumber.ToString(), "Date", DateTime.Now.ToString());
                INIWrapper.WriteINIValue(jobListFile, "Jobs", "Count", jobNumber.ToString());

                // Agent keys are written after joblist.ini is updated, so a throw from here on
                // leaves a listed job whose file lacks some agent entries.
                intC = 1;
                foreach (String s in _AgentNames)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentName" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentTypes)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentType" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentsEnabled)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentEnabled" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentCreateDates)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentCreateDate" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData1)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData1" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData2)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData2" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData3)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData3" + intC.ToString(), s);
                    intC += 1;
                }
                // Reached only once every write has succeeded, just before returning true.
                clsGeneral.ShowInformation(_jobName + " has been added successfully.");

                return true;
            }
            catch (Exception e)
            {
                clsGeneral.ShowError("An error occurred while saving job settings. " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Rewrites the file of the job whose _jobID is already set, normally one created through
        /// Job(String ID). The ID is kept, and the job's joblist.ini entry gets the new name.
        /// Returns false after showing the error message if any write throws.
        /// </summary>
        public bool UpdateJob()
        {
            String fname = "";
            String jobListFile = "";
            Int32 jobNumber = 0;
            Int32 intC = 1;

            // Uses the existing _jobID, so the file written is the one the job was loaded from
            // rather than a new one.
            fname = clsGeneral.AddSlash(_startuppath) + _jobID + ".ini";
            jobListFile = clsGeneral.AddSlash(_startuppath) + "joblist.ini";
            try
            {

                // The null key and value are passed to INIWrapper for the whole ImageSplitting
                // section before any of its keys are written again; the barcode loop below then
                // numbers from Barcode1.
                INIWrapper.WriteINIValue(fname, "ImageSplitting", null, null);

                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Enabled", _CustomIndex1Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Enabled", _CustomIndex2Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Enabled", _CustomIndex3Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Enabled", _CustomIndex4Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Enabled", _CustomIndex5Enabled.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Reqd", _CustomIndex1Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Reqd", _CustomIndex2Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Reqd", _CustomIndex3Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Reqd", _CustomIndex4Reqd.ToString());
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Reqd", _CustomIndex5Reqd.ToString());

                INIWrapper.WriteINIValue(fname, "General", "CustomIndex1Name", _CustomIndex1Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex2Name", _CustomIndex2Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex3Name", _CustomIndex3Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex4Name", _CustomIndex4Name);
                INIWrapper.WriteINIValue(fname, "General", "CustomIndex5Name", _CustomIndex5Name);

                INIWrapper.WriteINIValue(fname, "ImageSplitting", "DoNotSplit", _DoNotSplit.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnPages", _SplitOnPages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnPagesPageCount", _SplitOnPagesPageCount.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "SplitOnBarcode", _SplitOnBarcode.ToString());
                INIWrapper.WriteINIValue(fname, "ImageSplitting", "EnableSplittingQC", _EnableSplittingQC.ToString());
                foreach (String s in _Barcodes)
                {
                    INIWrapper.WriteINIValue(fname, "ImageSplitting", "Barcode" + intC.ToString(), s);
                    intC += 1;
                }
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportImages", _ExportImages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportImagesFolder", _ExportImagesFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "BackupExportImages", _BackupExportImages.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "BackupExportImagesFolder", _BackupExportImagesFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "NoBarcodeExport", _NoBarcodeExport.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NoBarcodeExportFolder", _NoBarcodeExportFolder);
                INIWrapper.WriteINIValue(fname, "ImageExport", "ManualExport", _ManualExport.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnGuid", _NameOnGuid.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnPrefix", _NameOnPrefix.ToString());
                INIWrapper.WriteINIValue(fname, "ImageExport", "NameOnPrefixValue", _NameOnPrefixValue);
                INIWrapper.WriteINIValue(fname, "ImageExport", "ExportSinglePages", _ExportSinglePages.ToString());

                // The number comes from the job's own file, not from the joblist Count, so the job
                // keeps its joblist slot. Convert.ToInt32 accepts the full Int32 range, unlike the
                // Int16 conversion in SaveJob.
                jobNumber = Convert.ToInt32(INIWrapper.GetINIValue(fname, "Identification", "Number"));
                // The watch-folder job is saved by its name, so a rename carries it along.
                String usersettings = clsGeneral.AddSlash(_startuppath) + "UserSettings.ini";
                // The old name is read from the job file, so this check must run before the
                // Identification Name key is rewritten below; after that rewrite the file would
                // already hold the new name.
                if (INIWrapper.GetINIValue(usersettings, "Default Options", "WFolderJob") == INIWrapper.GetINIValue(fname, "Identification", "Name"))
                {
                    INIWrapper.WriteINIValue(usersettings, "Default Options", "WFolderJob", _jobName);
                }
                INIWrapper.WriteINIValue(fname, "Identification", "Number", jobNumber.ToString());
                INIWrapper.WriteINIValue(fname, "Identification", "Name", _jobName);
                INIWrapper.WriteINIValue(fname, "Identification", "ID", _jobID);
                // Only Name is refreshed in the joblist section; the ID and Date that SaveJob
                // wrote stay as they were.
                INIWrapper.WriteINIValue(jobListFile, jobNumber.ToString(), "Name", _jobName);

                // The ExportAgent section gets the same null key and value call as ImageSplitting
                // above, before the agent loops renumber from 1.
                INIWrapper.WriteINIValue(fname, "ExportAgent", null, null);

                intC = 1;
                foreach (String s in _AgentNames)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentName" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentTypes)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentType" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentsEnabled)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentEnabled" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentCreateDates)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentCreateDate" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData1)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData1" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData2)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData2" + intC.ToString(), s);
                    intC += 1;
                }
                intC = 1;
                foreach (String s in _AgentData3)
                {
                    INIWrapper.WriteINIValue(fname, "ExportAgent", "AgentData3" + intC.ToString(), s);
                    intC += 1;
                }
                clsGeneral.ShowInformation(_jobName + " has been updated successfully.");

                return true;
            }
            catch (Exception e)
            {
                // e.Message is appended so that the shown text includes the underlying exception's
                // message.
                clsGeneral.ShowError("An error occurred while updating the job settings. " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads every setting from &lt;jobID&gt;.ini into the fields. It is called only from
        /// Job(String ID), so the collections are still empty when it appends. There is no try
        /// block here, so an exception from INIWrapper or from the Int16 conversion reaches whoever
        /// constructed the Job.
        /// </summary>
        private void InitialiseJob()
        {
            String fname = "";
            // AddSlash is not used here; the path depends on the constructor leaving _startuppath
            // with its trailing backslash.
            fname = _startuppath + _jobID + ".ini";

            // The comparison matches bool.ToString output exactly, so "true" in lower case or any
            // text other than "True" loads as false. The same rule applies to every flag below.
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex1Enabled") == "True")
            {
                _CustomIndex1Enabled = true;
            }
            else
            {
                _CustomIndex1Enabled = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex2Enabled") == "True")
            {
                _CustomIndex2Enabled = true;
            }
            else
            {
                _CustomIndex2Enabled = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex3Enabled") == "True")
            {
                _CustomIndex3Enabled = true;
            }
            else
            {
                _CustomIndex3Enabled = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex4Enabled") == "True")
            {
                _CustomIndex4Enabled = true;
            }
            else
            {
                _CustomIndex4Enabled = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex5Enabled") == "True")
            {
                _CustomIndex5Enabled = true;
            }
            else
            {
                _CustomIndex5Enabled = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex1Reqd") == "True")
            {
                _CustomIndex1Reqd = true;
            }
            else
            {
                _CustomIndex1Reqd = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex2Reqd") == "True")
            {
                _CustomIndex2Reqd = true;
            }
            else
            {
                _CustomIndex2Reqd = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex3Reqd") == "True")
            {
                _CustomIndex3Reqd = true;
            }
            else
            {
                _CustomIndex3Reqd = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex4Reqd") == "True")
            {
                _CustomIndex4Reqd = true;
            }
            else
            {
                _CustomIndex4Reqd = false;
            }
            if (INIWrapper.GetINIValue(fname, "General", "CustomIndex5Reqd") == "True")
            {
                _CustomIndex5Reqd = true;
            }
            else
            {
                _CustomIndex5Reqd = false;
            }

            if (INIWrapper.GetINIValue(fname, "ImageSplitting", "DoNotSplit") == "True")
            {
                _DoNotSplit = true;
            }
            else
            {
                _DoNotSplit = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageSplitting", "SplitOnPages") == "True")
            {
                _SplitOnPages = true;
            }
            else
            {
                _SplitOnPages = false;
            }
            // Unlike the flags, this value has no fallback: text that Convert.ToInt16 cannot
            // parse, or a number outside the Int16 range, throws here.
            _SplitOnPagesPageCount = Convert.ToInt16(INIWrapper.GetINIValue(fname, "ImageSplitting", "SplitOnPagesPageCount"));
            if (INIWrapper.GetINIValue(fname, "ImageSplitting", "SplitOnBarcode") == "True")
            {
                _SplitOnBarcode = true;
            }
            else
            {
                _SplitOnBarcode = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageExport", "ExportImages") == "True")
            {
                _ExportImages = true;
            }
            else
            {
                _ExportImages = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageExport", "BackupExportImages") == "True")
            {
                _BackupExportImages = true;
            }
            else
            {
                _BackupExportImages = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageExport", "NoBarcodeExport") == "True")
            {
                _NoBarcodeExport = true;
            }
            else
            {
                _NoBarcodeExport = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageExport", "ExportSinglePages") == "True")
            {
                _ExportSinglePages = true;
            }
            else
            {
                _ExportSinglePages = false;
            }

            _CustomIndex1Name = INIWrapper.GetINIValue(fname, "General", "CustomIndex1Name");
            _CustomIndex2Name = INIWrapper.GetINIValue(fname, "General", "CustomIndex2Name");
            _CustomIndex3Name = INIWrapper.GetINIValue(fname, "General", "CustomIndex3Name");
            _CustomIndex4Name = INIWrapper.GetINIValue(fname, "General", "CustomIndex4Name");
            _CustomIndex5Name = INIWrapper.GetINIValue(fname, "General", "CustomIndex5Name");

            // Folder and name values are copied as GetINIValue returns them, with no default or
            // path handling applied.
            _ExportImagesFolder = INIWrapper.GetINIValue(fname, "ImageExport", "ExportImagesFolder");
            _BackupExportImagesFolder = INIWrapper.GetINIValue(fname, "ImageExport", "BackupExportImagesFolder");
            _NoBarcodeExportFolder = INIWrapper.GetINIValue(fname, "ImageExport", "NoBarcodeExportFolder");

            if (INIWrapper.GetINIValue(fname, "ImageExport", "NameOnGuid") == "True")
            {
                _NameOnGuid = true;
            }
            else
            {
                _NameOnGuid = false;
            }
            if (INIWrapper.GetINIValue(fname, "ImageExport", "NameOnPrefix") == "True")
            {
                _NameOnPrefix = true;
            }
            else
            {
                _NameOnPrefix = false;
            }

            if (INIWrapper.GetINIValue(fname, "ImageExport", "ManualExport") == "True")
            {
                _ManualExport = true;
            }
            else
            {
                _ManualExport = false;
            }

            if (INIWrapper.GetINIValue(fname, "ImageSplitting", "EnableSplittingQC") == "True")
            {
                _EnableSplittingQC = true;
            }
            else
            {
                _EnableSplittingQC = false;
            }

            _NameOnPrefixValue = INIWrapper.GetINIValue(fname, "ImageExport", "NameOnPrefixValue");
            // _jobID is not read back from the file; it stays as the ID passed to the constructor.
            _jobName = INIWrapper.GetINIValue(fname, "Identification", "Name");

            // Barcodes are not read by key number. Every ImageSplitting line that starts with
            // "Barcode" is taken in the order GetINISection returns it, and its value is the text
            // after the first "=". A line without "=" gives IndexOf -1, so Substring(0) keeps the
            // whole line.
            StringCollection sc = INIWrapper.GetINISection(fname, "ImageSplitting");
            foreach (String line in sc)
            {
                if (line.StartsWith("Barcode"))
                {
                    _Barcodes.Add(line.Substring(line.IndexOf("=") + 1));
                }
            }
            // Each line is tested against all seven prefixes independently, so the collections
            // fill in section order. Entry i of each collection matches suffix i only if the file
            // keeps each key family in numeric order.
            sc = INIWrapper.GetINISection(fname, "ExportAgent");
            foreach (String line in sc)
            {
                if (line.StartsWith("AgentName"))
                {
                    _AgentNames.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentCreateDate"))
                {
                    _AgentCreateDates.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentEnabled"))
                {
                    _AgentsEnabled.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentType"))
                {
                    _AgentTypes.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentData1"))
                {
                    _AgentData1.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentData2"))
                {
                    _AgentData2.Add(line.Substring(line.IndexOf("=") + 1));
                }
                if (line.StartsWith("AgentData3"))
                {
                    _AgentData3.Add(line.Substring(line.IndexOf("=") + 1));
                }
            }
        }
    }
}
