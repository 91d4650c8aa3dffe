/*
 * Main window logic for a batch scanning tool. At load it reads licence, job, user and admin
 * settings from INI files beside the executable, fills the job lists, builds a ProcessEngine from
 * the working and watch folders, and enables a 3-second timer that rebuilds the batch list from
 * BatchFile.ini. Each refresh also starts the engine when it reports idle, or, once exit has been
 * requested, stops the timer and sets clsAppSettings.m_OKtoExit. Scanning, splitting QC and manual
 * export open other forms with values taken from the selected job and batch row. Batch actions
 * stop the refresh timer while they read the selected row and restart it afterwards, and closing
 * the window is routed through frmExit and static flags in clsAppSettings.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using FENTETOR.ADO;
using SoftekBarcodeLib2;
using ValleRa;

namespace ScanBurstPlus
{
	public partial class frmScanBurstPlus : System.Windows.Forms.Form
	{
		/// <summary>
		/// ProcessEngine built from the working folder, watch folder, watch-folder flag and
		/// watch-folder job ID. It is replaced by a new instance whenever the working folder or the
		/// user options are applied, and RefreshList and CloseApplication query it for its busy
		/// status, so it must exist before the first refresh.
		/// </summary>
		ProcessEngine _pe;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private TabStrip tabStrip1;
		private TabStripButton tabStripButton1;
		private TabStripButton tabStripButton3;
		private System.Windows.Forms.Panel pnScan;
		private System.Windows.Forms.Panel pnOptions;
		private System.Windows.Forms.Panel pnAdmin;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbJobs;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button cmdApply;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button cmdDeleteJob;
		private System.Windows.Forms.Button cmdUpdateJob;
		private System.Windows.Forms.Button cmdAddJob;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtNewPwdRepeat;
		private System.Windows.Forms.TextBox txtNewPwd;
		private System.Windows.Forms.TextBox txtOldPwd;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button cmdWorkingFolder;
		private System.Windows.Forms.TextBox txtWorkingFolder;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button cmdChangeAdminPwd;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button cmdExportSystem;
		private System.Windows.Forms.Button cmdImportSystem;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtIndex5;
		/// <summary>
		/// Starts as the platform's visual-style state. The UseVS setter can turn it off at any
		/// time, but can turn it on only while visual styles are being rendered.
		/// </summary>
		private bool useVS = Application.RenderWithVisualStyles;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.ComboBox cbWFolderJob;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button cmdWatchFolder;
		private System.Windows.Forms.TextBox txtWatchFolder;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox chWatchFolder;
		private System.Windows.Forms.Button cmdScanFromFolder;
		private System.Windows.Forms.TextBox txtScanFromFolder;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox chScanFromFolder;
		private System.Windows.Forms.Button cmdRefresh;
		private System.Windows.Forms.ListView lvBatches;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Timer tmRefreshBatchList;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem resetBatchToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.CheckBox chInterface;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem exportBatchToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem LicenseToolStripMenuItem;
		private System.Windows.Forms.Button cmdApplyWorkingFolder;
        private System.Windows.Forms.ToolStripButton cmdUserMode;
        private System.Windows.Forms.ToolStripButton cmdAdminMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tsslMode;
        private GroupBox groupBox1;
        private NumericUpDown nudPurgeInterval;
        private Label label4;
        private Button cmdPurgeApply;
        private ComboBox cboDaysHoursMinutes;
        private Label lblIndex1;
        private Label lblIndex4;
        private TextBox txtIndex2;
        private Label lblIndex3;
        private TextBox txtIndex1;
        private Label lblIndex5;
        private TextBox txtIndex3;
        private Label lblIndex2;
        private TextBox txtIndex4;
        private Button cmdScan;
        /// <summary>
        /// Counts one-second ticks of timer1 since the last licence check. timer1_Tick resets it to
        /// 0 only after a check has actually run.
        /// </summary>
        private int CheckLicenseCount = 0;
        private Label lblIndex3Reqd;
        private Label lblIndex5Reqd;
        private Label lblIndex4Reqd;
        private Label lblIndex2Reqd;
        private Label lblIndex1Reqd;
        private GroupBox groupBox2;
        private Button button1;
        private Label lblItems;
        private TabStripButton tabStripButton2;
        private Panel panel1;
        private Label label6;
        private Panel panel2;
        private Label label2;
        private Panel panel4;
        private Label label5;
        private Panel panel3;
        private Label label3;
        /// <summary>
        /// Job ID (the Value of the selected watch-folder combo item) passed to each new
        /// ProcessEngine. It stays empty when no job is defined.
        /// </summary>
        private string _WatchFolderJob = "";

		/// <summary>
		/// All control setup is in InitializeComponent; settings and the engine are loaded later,
		/// in the Load handler.
		/// </summary>
		public frmScanBurstPlus()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Load order matters. The licence is checked first and the panels are set. LoadJobList
		/// fills both job combos and, through LoadUserOptions, reads the watch folder and its job.
		/// LoadAdminOptions then reads the working folder, and only after that is the engine built
		/// from those control values. RefreshList both fills the batch list and starts the engine
		/// if it is idle, and the refresh timer is enabled last, so no tick can reach RefreshList
		/// before _pe exists.
		/// </summary>
		private void frmScanBurstPlus_Load(object sender, System.EventArgs e)
		{
			// Check Licensing and if not there, warn
			CheckLicense();
			// The version appended here is the same clsAppSettings.Version that CheckLicense
			// compares with the licence.
			this.Text = this.Text + " V" + clsAppSettings.Version;
			toolStripStatusLabel1.Text = DateTime.Now.ToString();

			// Disable the Admin mode button since admin mode can only be accessed by admin password
			tabStripButton3.Enabled = false;

			// Set the Tabstrip to user mode
			tabStrip1.SelectedTab = tabStripButton1;
			// Days is the default. LoadAdminOptions overrides it only when admin.ini holds one of
			// the three known period names.
			cboDaysHoursMinutes.SelectedIndex = 0;
			pnScan.BringToFront();
			pnAdmin.Visible = false;
			pnOptions.Visible = false;
			pnScan.Visible = true;

			// Load the job list
			LoadJobList();

			// Load Admin options
			LoadAdminOptions();
            // the option cbWFolderJob.SelectedIndex = 0 invokes cbWFolderJob_SelectedChangedIndex but
            // does not set _pe independently.
            // so we need to load the very first time explicitly.
            ComboBoxItem cb;
            // SelectedItem is null when joblist.ini has no job sections. In that case _WatchFolderJob
            // keeps its empty default and the engine is created with no watch-folder job.
            if (cbWFolderJob.SelectedItem != null)
            {
                cb = (ComboBoxItem)cbWFolderJob.SelectedItem;
                _WatchFolderJob = cb.Value();
            }
            
			// Do not start the process engine,  the refresh list function
			// will start it eventually.  If started at this point it will not stop
			// on a close.
			_pe = new ProcessEngine(Application.StartupPath, txtWorkingFolder.Text, txtWatchFolder.Text, chWatchFolder.Checked, _WatchFolderJob);
           
            // Display the batches
			RefreshList();

			// turn batch list timer on
			tmRefreshBatchList.Enabled = true;

		}

		/// <summary>
		/// Reads the working folder and the purge settings from admin.ini into the admin controls,
		/// and mirrors the purge values into clsAppSettings for use elsewhere.
		/// </summary>
		private void LoadAdminOptions()
		{
			string sVal = "";
			txtWorkingFolder.Text = INIWrapper.GetINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini","Settings","WorkingFolder");
            // The stored interval must convert to a 16-bit integer and lie within the up-down's
            // range of 0 to 500. Otherwise Convert or the Value setter throws, and this method has
            // no handler of its own.
            nudPurgeInterval.Value = Convert.ToInt16(INIWrapper.GetINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini", "Settings", "PurgeInterval"));
            clsAppSettings.PurgeInterval = Convert.ToInt16(nudPurgeInterval.Value);
            sVal = INIWrapper.GetINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini", "Settings", "PurgePeriod");

            // Maps the stored display text to the combo index and to the lower-case unit kept in
            // clsAppSettings.PurgePeriod. For example, "Hours" selects index 1 and sets "hour".
            // cmdPurgeApply_Click writes the same display text, so the two switches must stay in
            // step.
            switch (sVal)
            {
                case "Days":
                    cboDaysHoursMinutes.SelectedIndex = 0;
                    clsAppSettings.PurgePeriod = "day";
                    break;
                case "Hours":
                    cboDaysHoursMinutes.SelectedIndex = 1;
                    clsAppSettings.PurgePeriod = "hour";
                    break;
                case "Minutes":
                    cboDaysHoursMinutes.SelectedIndex = 2;
                    clsAppSettings.PurgePeriod = "minute";
                    break;
                // Any other or missing value leaves both the combo (index 0 from Load) and
                // clsAppSettings.PurgePeriod unchanged.
                default:
                    break;
            }
		}

		/// <summary>
		/// Rebuilds cbJobs, cbWFolderJob and lvJobs from joblist.ini, where every section except
		/// "Jobs" describes one job with Name, ID and Date keys. It is called at load and after a
		/// job is added, updated or deleted. It ends by reloading the user options, so the saved
		/// watch-folder job is selected again among the fresh items.
		/// </summary>
		private void LoadJobList()
		{
			string sPath = ""; 
			int iCount = 0;
			ListViewItem lvi;
			string sDate = "";

			sPath = clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "joblist.ini";
			iCount = Convert.ToInt16(INIWrapper.GetINIValue(sPath,"Jobs","Count"));

			// Clear the combobox and listview
			cbJobs.Items.Clear();
			cbWFolderJob.Items.Clear();
			lvJobs.Items.Clear();

			// Populate the combobox
			StringCollection sc = INIWrapper.GetINISectionNames(sPath);

			// Load the cbJobs (jobs drop down list) and lvJobs (jobs list)
			foreach (string s in sc)
			{
				// The "Jobs" section holds the counter, not a job, so it is skipped. Every other
				// section becomes one entry in each of the three lists.
				if (s != "Jobs")
				{
					// Each combo item is built from the section's Name and ID. Callers use Value()
					// as the job ID, while SplittingQC and LoadUserOptions match against the
					// item's text.
					cbJobs.Items.Add(new ComboBoxItem(INIWrapper.GetINIValue(sPath, s, "Name"), INIWrapper.GetINIValue(sPath, s, "ID")));
					cbWFolderJob.Items.Add(new ComboBoxItem(INIWrapper.GetINIValue(sPath, s, "Name"), INIWrapper.GetINIValue(sPath, s, "ID")));
					lvJobs.BeginUpdate();
					lvi = lvJobs.Items.Add(INIWrapper.GetINIValue(sPath, s, "Name"));
					sDate = INIWrapper.GetINIValue(sPath, s, "Date");
					// Only the first 16 characters of the stored date are kept. A Date value
					// shorter than 16 characters makes Substring throw.
					sDate = sDate.Substring(0, 16);
					lvi.SubItems.Add(sDate);
					// The section name goes into a third column of width 0. It is hidden but still
					// readable by cmdDeleteJob_Click, which removes the section by that name.
					lvi.SubItems.Add(s);
					// The Tag holds the job ID. The ID names the job's own settings file (ID +
					// ".ini") and is passed to frmJob when a job is updated.
					lvi.Tag = INIWrapper.GetINIValue(sPath, s, "ID");
					lvJobs.EndUpdate();
				}
			}

			// Set the default to the first item
			if (cbJobs.Items.Count != 0)
			{
				// Selecting index 0 raises cbJobs_SelectedIndexChanged, which sets up the index
				// fields for the first job.
				cbJobs.SelectedIndex = 0;
			}
			if (cbWFolderJob.Items.Count != 0)
			{
				// Gives the watch-folder combo a default before LoadUserOptions tries to select
				// the saved job again. If no saved name matches, the first job stays selected.
				cbWFolderJob.SelectedIndex = 0;
			}
			// Load User Items
			LoadUserOptions();
		}

		/// <summary>
		/// timer1 ticks once a second (interval 1000 ms). Each tick updates the clock in the status
		/// bar, and the licence check runs again once the counter passes 1800, that is, on the
		/// 1801st tick, about 30 minutes.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			toolStripStatusLabel1.Text = DateTime.Now.ToString();
			// Call 'CheckLicense' every half hour
			CheckLicenseCount = CheckLicenseCount + 1;
			// While clsAppSettings.CheckingLicense is set, the counter keeps growing past 1800,
			// and the check is tried again on each following tick until it can run.
			if (CheckLicenseCount > 1800)
			{
				// Don't call 'CheckLicense' if it is already checking...
				if (!clsAppSettings.CheckingLicense)
				{
					// The counter restarts only after a check has actually run.
					CheckLicense();
					CheckLicenseCount = 0;
				}
			}
		}

		/// <summary>
		/// Sets clsGeneral.ProductLicensed from the licence file SBPL.dlf in the startup folder. A
		/// missing file marks the product unlicensed and returns. Otherwise the file is decoded,
		/// the flag starts true, and each failed test below sets it false. No test sets it back, so
		/// a single failure is enough. The file is then encoded again with the current time as the
		/// last-checked date, whatever the outcome.
		/// </summary>
		private void CheckLicense()
		{
			string sFile = "";

			sFile = System.Windows.Forms.Application.StartupPath;
			sFile = clsGeneral.AddSlash(sFile) + "SBPL.dlf";

			if (!System.IO.File.Exists(sFile))
			{
				clsGeneral.ProductLicensed = false;
				return;
			}

			ValleRaObject license = new ValleRaObject();
			license.DecodeFileName = sFile;
			license.DecodeFile();

			// Assume license file OK
			clsGeneral.ProductLicensed = true;

			// Check product
			if (clsAppSettings.Product != license.Product)
			{
				clsGeneral.ProductLicensed = false;
			}           

			// Check Version
			if (clsAppSettings.Version != license.Version)
			{
				// The comparison is exact, so a licence naming any version other than
				// clsAppSettings.Version fails.
				clsGeneral.ProductLicensed = false;
			}

			// Check machine name
			if (license.GetMachineName() != license.MachineName)
			{
				// The machine name recorded in the licence must equal the one the licence object's
				// GetMachineName returns on the running computer.
				clsGeneral.ProductLicensed = false;
			}

			// Check expiry
			if (license.ProductExpires)
			{
				// For an expiring licence, a negative day difference from now to ExpiryDate, as
				// returned by clsGeneral.DateDiff, fails the check. A licence without expiry skips
				// this test.
				if (clsGeneral.DateDiff("day", DateTime.Now, license.ExpiryDate) < 0)
				{
					clsGeneral.ProductLicensed = false;
				}
			}

			// Check that the license create date has not been tampered with
			if (clsGeneral.DateDiff("day", DateTime.Now, license.LicenseCreateDate) > 0)
			{
				// A positive day difference from now to LicenseCreateDate fails the check, the
				// opposite sign to the expiry test. The last-checked test below uses the same
				// rule.
				clsGeneral.ProductLicensed = false;
			}

			// Check that the last checked date has not been tampered with
			if (clsGeneral.DateDiff("day", DateTime.Now, license.LastCheckedDate) > 0)
			{
				clsGeneral.ProductLicensed = false;
			}

			// Update the last check date
			license.LastCheckedDate = DateTime.Now;
			// LastCheckedDate is written back on every call, even when the licence has just
			// failed, so the next run's last-checked test compares against this moment.
			license.EncodeFileName = sFile;
			license.EncodeFile();
			license.Dispose();
		}

		/// <summary>
		/// Choosing Exit from the menu takes the same path as closing the window.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Exit the application
			CloseApplication();
		}

		
		/// <summary>
		/// Shows frmExit with the engine's busy status, then reads
		/// clsAppSettings._CalledFromExitForm. When the flag is set, Application.Exit is queued,
		/// and the FormClosing that follows sees the flag and lets the close go ahead instead of
		/// cancelling it again.
		/// </summary>
		private void CloseApplication()
		{
			frmExit f;
			f = new frmExit(_pe.ProcessBusyStatus);
			using (f) f.ShowDialog();
			// Under Mono, Application.Exit run inside a modal dialog's loop ends only that loop;
			// queued here, it runs in the main loop, also when called from FormClosing. A cancelled
			// exit starts the refresh again.
			if (clsAppSettings._CalledFromExitForm)
				BeginInvoke(new MethodInvoker(Application.Exit));
			else
				tmRefreshBatchList.Start();
		}

		/// <summary>
		/// Every close not approved through frmExit is cancelled and sent to CloseApplication,
		/// including a close from the window's own close button. The queued Application.Exit comes
		/// back here with the flag set, so the cancel branch is skipped.
		/// </summary>
		private void frmScanBurstPlus_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// If not called from other module, cancel the close and go through it nice and proper
			if (clsAppSettings._CalledFromExitForm == false)
			{
				e.Cancel = true;
				CloseApplication();
			}
		}

		/// <summary>
		/// The setter always stores false, but stores true only when
		/// Application.RenderWithVisualStyles is true. For example, setting true on a system
		/// without visual styles leaves the previous value in place.
		/// </summary>
		public bool UseVS
		{
			get
			{
				return useVS;
			}
			set
			{
				if( ! value || ( value && Application.RenderWithVisualStyles ) )
					useVS = value;
				else 
					return;
			}
		}
		/// <summary>
		/// For the job selected in cbJobs, checks that each folder the job is set to write to
		/// exists: the backup export folder, then the export folder, then the no-barcode folder.
		/// The first missing folder produces a warning and returns false. Any exception, such as a
		/// null selection or a Job that cannot be loaded, returns false with no message.
		/// cmdScan_Click calls this before opening the scanning form.
		/// </summary>
		private bool CheckJobSettings()
		{
			// Make sure the export directories for the selected job are still available

			ComboBoxItem cbJobItem = (ComboBoxItem) cbJobs.SelectedItem;

			try
			{
				Job oJob;
				oJob = new Job(cbJobItem.Value());
				if (oJob.BackupExportImages)
				{
					if (!System.IO.Directory.Exists(oJob.BackupExportImagesFolder))
					{
						clsGeneral.ShowWarning("The backup directory specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.BackupExportImagesFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				if (oJob.ExportImages)
				{
					if (!System.IO.Directory.Exists(oJob.ExportImagesFolder))
					{
						clsGeneral.ShowWarning("The export directory specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.ExportImagesFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				if (oJob.NoBarcodeExport)
				{
					if (!System.IO.Directory.Exists(oJob.NoBarcodeExportFolder))
					{
						clsGeneral.ShowWarning("The directory for images with no barcodes specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.NoBarcodeExportFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Runs the same tests as the overload above, but for the job selected in the given combo
		/// box, so any list of ComboBoxItem entries can be checked.
		/// </summary>
		private bool CheckJobSettings(System.Windows.Forms.ComboBox cbJobList)
		{
			// Make sure the export directories for the selected job are still available

			ComboBoxItem cbJobItem = (ComboBoxItem) cbJobList.SelectedItem;

			try
			{
				Job oJob;
				oJob = new Job(cbJobItem.Value());
				if (oJob.BackupExportImages)
				{
					if (!System.IO.Directory.Exists(oJob.BackupExportImagesFolder))
					{
						clsGeneral.ShowWarning("The backup directory specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.BackupExportImagesFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				if (oJob.ExportImages)
				{
					if (!System.IO.Directory.Exists(oJob.ExportImagesFolder))
					{
						clsGeneral.ShowWarning("The export directory specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.ExportImagesFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				if (oJob.NoBarcodeExport)
				{
					if (!System.IO.Directory.Exists(oJob.NoBarcodeExportFolder))
					{
						clsGeneral.ShowWarning("The directory for images with no barcodes specified in the job settings does not exist." + Environment.NewLine + "Please ensure that the directory: " + Environment.NewLine + oJob.NoBarcodeExportFolder + Environment.NewLine + "is available or alternatively change the job settings.");
						return false;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Picks the visible panel from the strip's selected tab text, which must exactly match the
		/// designer texts "Scan", "Options" and "Administrator Options". Any other text leaves the
		/// panels unchanged. Each branch hides the other two panels before bringing its own to the
		/// front.
		/// </summary>
		private void tabStrip1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			switch (tabStrip1.SelectedTab.Text)
			{
				case "Scan":
					pnAdmin.Visible = false;
					pnOptions.Visible = false;
					pnScan.BringToFront();
					pnScan.Visible = true;
					break;
				case "Options":
					pnAdmin.Visible = false;
					pnScan.Visible = false;
					pnOptions.BringToFront();
					pnOptions.Visible = true;
					break;
				case "Administrator Options":
					pnOptions.Visible = false;
					pnScan.Visible = false;
					pnAdmin.BringToFront();
					pnAdmin.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Each click creates a fresh dialog, so SelectedPath starts empty and stays empty on
		/// cancel, which the test below treats as no change.
		/// </summary>
		private void cmdScanFromFolder_Click(object sender, System.EventArgs e)
		{
			// Select a directory to watch
			folderBrowserDialog1 = new FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select source folder.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			if (folderBrowserDialog1.SelectedPath != "")
			{
				txtScanFromFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);
			}
		}

		private void chScanFromFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			ScanFolderChanged();
		}

		/// <summary>
		/// Enables the folder text box and its browse button only while scan-from-folder is
		/// checked. It is called from the checkbox event and from LoadUserOptions.
		/// </summary>
		private void ScanFolderChanged()
		{
			if (chScanFromFolder.Checked)
			{
				cmdScanFromFolder.Enabled = true;
				txtScanFromFolder.Enabled = true;
			}
			if (chScanFromFolder.Checked == false)
			{
				cmdScanFromFolder.Enabled = false;
				txtScanFromFolder.Enabled = false;
			}
		}

		private void cmdApply_Click(object sender, System.EventArgs e)
		{
			// Save options
			SaveSettings();
		}

		/// <summary>
		/// Checks that each enabled folder option has a path, then writes the user options to
		/// UserSettings.ini, reloads them through LoadUserOptions, and builds a new ProcessEngine
		/// with the current watch folder, flag and job. A failed check returns before anything is
		/// written. Any exception is shown as an error, and if it occurs before the new engine is
		/// assigned, the previous engine stays in place.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				if (chScanFromFolder.Checked)
				{
					if (txtScanFromFolder.Text.Trim() == "")
					{
						clsGeneral.ShowWarning("Please specify a scan folder.");
						txtScanFromFolder.Focus();
						return;
					}
				}
				if (chWatchFolder.Checked)
				{
					if (txtWatchFolder.Text.Trim() == "")
					{
						clsGeneral.ShowWarning("Please specify a watch folder.");
						txtWatchFolder.Focus();
						return;
					}
				}
				string sUserSettings = "";
				sUserSettings = System.Windows.Forms.Application.StartupPath;
				sUserSettings = clsGeneral.AddSlash(sUserSettings) + "UserSettings.ini";
				INIWrapper.WriteINIValue(sUserSettings, "Default Options", "ScanFromFolder", chScanFromFolder.Checked.ToString());
				INIWrapper.WriteINIValue(sUserSettings, "Default Options", "Folder", txtScanFromFolder.Text);
				INIWrapper.WriteINIValue(sUserSettings, "Default Options", "WatchFolder", chWatchFolder.Checked.ToString());
				INIWrapper.WriteINIValue(sUserSettings, "Default Options", "WFolder", txtWatchFolder.Text);
                INIWrapper.WriteINIValue(sUserSettings, "Default Options", "ShowInterface", chInterface.Checked.ToString());
				if (cbWFolderJob.Items.Count > 0)
				{
					ComboBoxItem cb = (ComboBoxItem) cbWFolderJob.SelectedItem;
					// The job is stored by its displayed text, not by its ID. LoadUserOptions
					// selects it again by comparing that text, and "Not Set" matches no item when
					// there are no jobs.
					INIWrapper.WriteINIValue(sUserSettings, "Default Options", "WFolderJob", cb.ToString());
				}
				else
				{
					INIWrapper.WriteINIValue(sUserSettings, "Default Options", "WFolderJob", "Not Set");
				}
				// Reloading runs WatchFolderChanged and ScanFolderChanged again and selects the
				// stored job again, so the engine below is built from the same state the file now
				// holds.
				LoadUserOptions();
                if (cbWFolderJob.SelectedItem != null)
                {
                    ComboBoxItem cb = (ComboBoxItem)cbWFolderJob.SelectedItem;
                    _WatchFolderJob = cb.Value();
                }
                _pe = new ProcessEngine(Application.StartupPath, txtWorkingFolder.Text, txtWatchFolder.Text, chWatchFolder.Checked, _WatchFolderJob);
				clsGeneral.ShowInformation("Options updated successfully.");
			}
			catch (Exception err)
			{
				clsGeneral.ShowError(err.Message);
			}
		}

		/// <summary>
		/// Reads UserSettings.ini into the options panel. A key whose value is not exactly "True"
		/// leaves its checkbox unchecked, so a missing file or key means off. Errors are shown
		/// rather than thrown, so LoadJobList and Load carry on.
		/// </summary>
		private void LoadUserOptions()
		{
			try
			{
				string sUserSettings = "";
				sUserSettings = System.Windows.Forms.Application.StartupPath;
				sUserSettings = clsGeneral.AddSlash(sUserSettings) + "UserSettings.ini";
				
				// interface
				if (INIWrapper.GetINIValue(sUserSettings, "Default Options", "Interface") == "True")
				{
					chInterface.Checked = true;
				}
				else
				{
					chInterface.Checked = false;
				}

                // ShowInterface, the key SaveSettings writes, is read after Interface and so sets
                // the final state of chInterface.
                if (INIWrapper.GetINIValue(sUserSettings, "Default Options", "ShowInterface") == "True")
                {
                    chInterface.Checked = true;
                }
                else
                {
                    chInterface.Checked = false;
                }

				// scan from folder
				if (INIWrapper.GetINIValue(sUserSettings, "Default Options", "ScanFromFolder") == "True")
				{
					chScanFromFolder.Checked = true;
				}
				else
				{
					chScanFromFolder.Checked = false;
				}
				txtScanFromFolder.Text = INIWrapper.GetINIValue(sUserSettings, "Default Options", "Folder");

				txtWatchFolder.Text = INIWrapper.GetINIValue(sUserSettings, "Default Options", "WFolder");
				// The saved job is matched by item text. If several items match, the last one
				// wins; if none matches, the current selection (index 0 after LoadJobList) stays.
				foreach (ComboBoxItem cb in cbWFolderJob.Items)
				{
					if (cb.ToString() == INIWrapper.GetINIValue(sUserSettings, "Default Options", "WFolderJob"))
					{
						cbWFolderJob.SelectedItem = cb;
					}
				}
				if (INIWrapper.GetINIValue(sUserSettings, "Default Options", "WatchFolder") == "True")
				{
					chWatchFolder.Checked = true;
				}
				else
				{
					chWatchFolder.Checked = false;
				}
				// Setting Checked raises CheckedChanged only when the value changes, so both state
				// methods are called directly to apply the enabled states in every case.
				WatchFolderChanged();
				ScanFolderChanged();
			}
			catch (Exception err)
			{
				clsGeneral.ShowError(err.Message);
			}
		}

		private void cmdWatchFolder_Click(object sender, System.EventArgs e)
		{
			// Select a directory to watch
			folderBrowserDialog1 = new FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select watch folder.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			if (folderBrowserDialog1.SelectedPath != "")
			{
				txtWatchFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);
			}
		}

		private void chWatchFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			WatchFolderChanged();
		}

		/// <summary>
		/// Enables the watch-folder box and its browse button while the box is checked. Checking it
		/// with no jobs defined shows a warning and unchecks it. That uncheck raises CheckedChanged
		/// again, and the nested call disables the controls before this call returns. Because
		/// LoadUserOptions also calls this method, the warning can appear at startup if the file
		/// says True and no jobs exist.
		/// </summary>
		private void WatchFolderChanged()
		{
			if (chWatchFolder.Checked)
			{
				if (cbWFolderJob.Items.Count == 0)
				{
					clsGeneral.ShowWarning("Watch folder cannot be set without a job.");
					chWatchFolder.Checked = false;
					return;
				}
				cmdWatchFolder.Enabled = true;
				txtWatchFolder.Enabled = true;
			}
			if (chWatchFolder.Checked == false)
			{
				cmdWatchFolder.Enabled = false;
				txtWatchFolder.Enabled = false;
			}
		}

		/// <summary>
		/// Opens frmJob in add mode (Add button shown, Update hidden) and reloads the lists after
		/// it closes, whether or not a job was saved.
		/// </summary>
		private void cmdAddJob_Click(object sender, System.EventArgs e)
		{
			frmJob f;
			f = new frmJob();
			f.cmdJobAdd.Visible = true;
			f.cmdUpdate.Visible = false;
			using (f) f.ShowDialog();
			LoadJobList();
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			clsGeneral.ShowInformation("Coming soon");
		}

		/// <summary>
		/// Sets up the five scan index fields for the newly selected job. An enabled index takes
		/// the job's name plus a colon as its label, and shows the red asterisk when the index is
		/// required. A disabled index is greyed, relabelled "Scan Index n:" and cleared, so no
		/// earlier value is carried into a scan. cmdScan_Click relies on the trailing colon: it
		/// strips the last character to name the field in its warning.
		/// </summary>
		private void cbJobs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBoxItem cbi = (ComboBoxItem) cbJobs.SelectedItem;
			Job oJob = new Job(cbi.Value());
			// Custom index 1
			if (oJob.CustomIndex1Enabled)
			{
				lblIndex1.Enabled = true;
				txtIndex1.Enabled = true;
				lblIndex1.Text = oJob.CustomIndex1Name + ":";
				if (oJob.CustomIndex1Reqd)
				{
					lblIndex1Reqd.Visible = true;
				}
				else
				{
					lblIndex1Reqd.Visible = false;
				}
			}
			else
			{
				lblIndex1.Enabled = false;
				txtIndex1.Enabled = false;
				lblIndex1.Text = "Scan Index 1:";
				txtIndex1.Text = "";
				lblIndex1Reqd.Visible = false;
			}
			// Custom index 2
			if (oJob.CustomIndex2Enabled)
			{
				lblIndex2.Enabled = true;
				txtIndex2.Enabled = true;
				lblIndex2.Text = oJob.CustomIndex2Name + ":";
				if (oJob.CustomIndex2Reqd)
				{
					lblIndex2Reqd.Visible = true;
				}
				else
				{
					lblIndex2Reqd.Visible = false;
				}
			}
			else
			{
				lblIndex2.Enabled = false;
				txtIndex2.Enabled = false;
				lblIndex2.Text = "Scan Index 2:";
				txtIndex2.Text = "";
				lblIndex2Reqd.Visible = false;
			}
			// Custom index 3
			if (oJob.CustomIndex3Enabled)
			{
				lblIndex3.Enabled = true;
				txtIndex3.Enabled = true;
				lblIndex3.Text = oJob.CustomIndex3Name + ":";
				if (oJob.CustomIndex3Reqd)
				{
					lblIndex3Reqd.Visible = true;
				}
				else
				{
					lblIndex3Reqd.Visible = false;
				}
			}
			else
			{
				lblIndex3.Enabled = false;
				txtIndex3.Enabled = false;
				lblIndex3.Text = "Scan Index 3:";
				txtIndex3.Text = "";
				lblIndex3Reqd.Visible = false;
			}
			// Custom index 4
			if (oJob.CustomIndex4Enabled)
			{
				lblIndex4.Enabled = true;
				txtIndex4.Enabled = true;
				lblIndex4.Text = oJob.CustomIndex4Name + ":";
				if (oJob.CustomIndex4Reqd)
				{
					lblIndex4Reqd.Visible = true;
				}
				else
				{
					lblIndex4Reqd.Visible = false;
				}
			}
			else
			{
				lblIndex4.Enabled = false;
				txtIndex4.Enabled = false;
				lblIndex4.Text = "Scan Index 4:";
				txtIndex4.Text = "";
				lblIndex4Reqd.Visible = false;
			}
			// Custom index 5
			if (oJob.CustomIndex5Enabled)
			{
				lblIndex5.Enabled = true;
				txtIndex5.Enabled = true;
				lblIndex5.Text = oJob.CustomIndex5Name + ":";
				if (oJob.CustomIndex5Reqd)
				{
					lblIndex5Reqd.Visible = true;
				}
				else
				{
					lblIndex5Reqd.Visible = false;
				}
			}
			else
			{
				lblIndex5.Enabled = false;
				txtIndex5.Enabled = false;
				lblIndex5.Text = "Scan Index 5:";
				txtIndex5.Text = "";
				lblIndex5Reqd.Visible = false;
			}
		}

		/// <summary>
		/// Removes the selected job after confirmation. Both its section in joblist.ini and its own
		/// settings file, named from the job ID in the row's Tag, are deleted, and then the lists
		/// are rebuilt. FileInfo.Delete does not throw when the file is already missing.
		/// </summary>
		private void cmdDeleteJob_Click(object sender, System.EventArgs e)
		{
			string sPath = "";
			string sJobName = "";
            
            if (lvJobs.SelectedItems.Count == 0)
			{
				return;
			}

			if (clsGeneral.ShowWarningQuestion("Delete scan job: " + lvJobs.SelectedItems[0].Text + "?" + Environment.NewLine + "Job will be permanently removed. Current batches with this job setting may fail."))
			{
				// Update the job list. Count stays: it numbers the next job's section.
				sPath = clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "joblist.ini";

				// Delete the job file
				sJobName = clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + lvJobs.SelectedItems[0].Tag.ToString() + ".ini";
				// Passing a null key and a null value removes the job's section from joblist.ini.
				// The section name is taken from the hidden third column, whose width is 0.
				INIWrapper.WriteINIValue(sPath, lvJobs.SelectedItems[0].SubItems[2].Text, null, null);
				System.IO.FileInfo fi = new System.IO.FileInfo(sJobName);
				fi.Delete();

				// re-load the job list to reflect changes
				LoadJobList();

			}
		}

		/// <summary>
		/// As with the other folder buttons, a cancelled fresh dialog leaves SelectedPath empty and
		/// the text box unchanged.
		/// </summary>
		private void cmdWorkingFolder_Click(object sender, System.EventArgs e)
		{
			// Select a directory to watch
			folderBrowserDialog1 = new FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select working folder.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			if (folderBrowserDialog1.SelectedPath != "")
			{
				txtWorkingFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);
			}
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshList();
		}

		


		/// <summary>
		/// Begins by driving the engine: when _pe reports it is not busy, the engine is started,
		/// unless exit has been requested, in which case refreshing stops for good and m_OKtoExit
		/// is set. The method then rebuilds lvBatches from BatchFile.ini, one row per section. The
		/// section name is the batch number, the job column is resolved through the job's own INI
		/// file, and the Tag holds the batch GUID. Other methods rely on the column order Item,
		/// Date, Pages, Job, Status when they read SubItems[3] and SubItems[4].
		/// </summary>
		private void RefreshList()
		{
			if (_pe.ProcessBusyStatus == false)
			{
				if (clsAppSettings.m_ExitAppCalled) 
				{
					// If main menu Exit has been selected then stop and disable the list timer and
					// signal the processengine that it is ok to exit.
					tmRefreshBatchList.Stop();
					tmRefreshBatchList.Enabled = false;
					clsAppSettings.m_OKtoExit = true;
				}
				else
				{
					_pe.StartEngine();
				}
			}

			// The wait cursor is reset in the finally block, so an error while reading the batches
			// does not leave it set.
			this.Cursor = Cursors.WaitCursor;

			string sPath = "";
			string sJobname = "";
			string sJob = "";

			sPath = Application.StartupPath;
			sPath = clsGeneral.AddSlash(sPath) + "BatchFile.ini";
			StringCollection sc = INIWrapper.GetINISectionNames(sPath);
			try
			{
				lvBatches.BeginUpdate();
				lvBatches.Items.Clear();
				foreach (string s in sc)
				{
					sJob = INIWrapper.GetINIValue(sPath, s, "JOB");
					sJobname = INIWrapper.GetINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + sJob + ".ini", "Identification", "Name");
					ListViewItem lvi = lvBatches.Items.Add(s);
					lvi.SubItems.Add(INIWrapper.GetINIValue(sPath, s, "DATE"));
					lvi.SubItems.Add(INIWrapper.GetINIValue(sPath, s, "PAGES"));
					lvi.SubItems.Add(sJobname);
					lvi.SubItems.Add(INIWrapper.GetINIValue(sPath, s, "STATUS"));
					lvi.Tag = INIWrapper.GetINIValue(sPath, s, "GUID");
				}
				// show list count
				lblItems.Text = lvBatches.Items.Count.ToString() + " items";
			}
			catch (Exception err)
			{
				clsGeneral.ShowError(err.Message);
			}
			finally
			{
				lvBatches.EndUpdate();
				this.Cursor = Cursors.Default;
			}
		}

		private void tmRefreshBatchList_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped while the list is rebuilt so that a slow read of BatchFile.ini
			// cannot let ticks overlap. The context menu and the batch actions also stop it and
			// restart it themselves. Once the refresh has let the exit go ahead, it stays stopped.
			tmRefreshBatchList.Stop();

			RefreshList();

			if (!clsAppSettings.m_OKtoExit)
				tmRefreshBatchList.Start();
		}


		/// <summary>
		/// Discards the selected batch after confirmation. Batch.DiscardBatch runs for the working
		/// folder and the row's GUID, the batch's section in BatchFile.ini is removed by its batch
		/// number (null key and value), and the list is rebuilt. The timer, stopped when the
		/// context menu opened, is restarted at the end whether or not the user confirmed.
		/// </summary>
		private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			string sFile = "";
			if (lvBatches.SelectedItems.Count == 0)
			{
				return;
			}

			if (clsGeneral.ShowWarningQuestion("Discard this batch?"))
			{
				// The selection is checked again after the confirmation dialog, because the list
				// may have changed in the meantime. A failure in discarding is shown, and the timer
				// is restarted anyway.
				if (lvBatches.SelectedItems.Count == 0)
				{
					return;
				}
				try
				{
					Batch oBatch = new Batch(txtWorkingFolder.Text, lvBatches.SelectedItems[0].Tag.ToString());
					oBatch.DiscardBatch();

					sFile = System.Windows.Forms.Application.StartupPath;
					sFile = clsGeneral.AddSlash(sFile) + "BatchFile.ini";
					// The row's batch number is read before RefreshList rebuilds the list, since
					// the rebuild clears the selection.
					INIWrapper.WriteINIValue(sFile, lvBatches.SelectedItems[0].Text, null, null);
					RefreshList();
				}
				catch (Exception err)
				{
					clsGeneral.ShowError(err.Message);
				}
			}
			tmRefreshBatchList.Start();
		}

		/// <summary>
		/// Resets the selected batch after confirmation through Batch.ResetBatch with the batch
		/// number, then rebuilds the list. As with discard, the timer is restarted at the end
		/// whether or not the user confirmed.
		/// </summary>
		private void resetBatchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvBatches.SelectedItems.Count == 0)
			{
				return;
			}
			try
			{
				if (clsGeneral.ShowWarningQuestion("Reset this batch?"))
				{
					if (lvBatches.SelectedItems.Count == 0)
					{
						return;
					}
					Batch oBatch = new Batch(txtWorkingFolder.Text, lvBatches.SelectedItems[0].Tag.ToString());
					oBatch.ResetBatch(lvBatches.SelectedItems[0].Text);
					RefreshList();
				}
			}
			catch (Exception err)
			{
				clsGeneral.ShowError(err.Message);
			}
			tmRefreshBatchList.Start();
		}

		/// <summary>
		/// Enables "Splitting QC" only for a row whose status is AWAITING SPLITTING QC, and "Export
		/// Batch" only for AWAITING MANUAL EXPORT, comparing the upper-cased status column (index
		/// 4). With no row selected, both items keep the state left by the previous opening.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Refreshing is paused while the menu is open, because the refresh clears lvBatches
			// and would drop the selection the menu items act on. Each action handler, or the
			// menu's Closed event when no item is chosen or no row is selected, restarts the timer
			// afterwards.
			tmRefreshBatchList.Stop();
			if (lvBatches.SelectedItems.Count > 0)
			{
				if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() != "AWAITING SPLITTING QC")
				{
					toolStripMenuItem1.Enabled = false;
				}
				else
				{
					toolStripMenuItem1.Enabled = true;
				}
				if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() != "AWAITING MANUAL EXPORT")
				{
					exportBatchToolStripMenuItem.Enabled = false;
				}
				else
				{
					exportBatchToolStripMenuItem.Enabled = true;
				}
			}

		}

		private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Closed without an item chosen, or with no row selected (the actions then return
			// before their own restart): no action handler restarts the timer.
			if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked || lvBatches.SelectedItems.Count == 0)
			{
				tmRefreshBatchList.Start();
			}
		}

		/// <summary>
		/// A double-click is routed by status to splitting QC or manual export. Those methods
		/// restart the timer themselves, so this handler returns without doing so. Any other status
		/// restarts the timer here, and an exception, such as no row being selected, restarts it in
		/// the catch.
		/// </summary>
		private void lvBatches_DoubleClick(object sender, System.EventArgs e)
		{
			// could get object reference error if
			// was double-clicked after list updated.
			try 
			{
                tmRefreshBatchList.Stop();
				if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() == "AWAITING SPLITTING QC")
				{
					SplittingQC();
					return;
				}
				if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() == "AWAITING MANUAL EXPORT")
				{
					ExportBatch();
					return;
				}
				tmRefreshBatchList.Start();
			} 
			catch
			{
				tmRefreshBatchList.Start();
				return;
			}

		}

		/// <summary>
		/// Reads the GUID, job name and batch number from the selected row while the timer is
		/// stopped, restarts the timer, then looks up the job ID and opens frmScanInterface on that
		/// batch. The values are copied before the restart, so a later refresh cannot change what
		/// the form receives.
		/// </summary>
		private void SplittingQC()
		{
			// With no row to act on, the list goes on refreshing.
			if (lvBatches.SelectedItems.Count == 0)
			{
				return;
			}
			tmRefreshBatchList.Stop();
			if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() != "AWAITING SPLITTING QC")
			{
				return;
			}
			string sGUID = "";
			string sJobName = "";
			string sJobID = "";
			string sBatchNumber = "";

			sGUID = lvBatches.SelectedItems[0].Tag.ToString();
			sJobName = lvBatches.SelectedItems[0].SubItems[3].Text;
			sBatchNumber = lvBatches.SelectedItems[0].Text;
			tmRefreshBatchList.Start();

			// Determine the job ID
			foreach (ComboBoxItem cb in cbJobs.Items)
			{
				// The job ID is found by matching the displayed job name against the cbJobs
				// entries. If two jobs share a name, the last match wins. If nothing matches, an
				// empty job ID is passed on.
				if (cb.ToString() == sJobName)
				{
					sJobID = cb.Value();
				}
			}
			frmScanInterface f;
			// The dialog is modal, and the refresh timer, already restarted, keeps ticking while
			// it is open.
			f = new frmScanInterface(true, sJobID, txtWorkingFolder.Text, sGUID, sBatchNumber);
			using (f) f.ShowDialog();
		}

		private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			SplittingQC();
		}

		/// <summary>
		/// Opens frmJob in update mode for the job whose ID is in the selected row's Tag, then
		/// reloads the lists. With nothing selected it does nothing, which also covers a
		/// double-click on empty space through lvJobs_DoubleClick.
		/// </summary>
		private void cmdUpdateJob_Click(object sender, System.EventArgs e)
		{
			if (lvJobs.SelectedItems.Count == 0)
			{
				return;
			}
			frmJob f;
			f = new frmJob();
			f.cmdJobAdd.Visible = false;
			f.cmdUpdate.Visible = true;
			f.JobID = lvJobs.SelectedItems[0].Tag.ToString();
			using (f) f.ShowDialog();
			LoadJobList();
		}

		private void exportBatchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ExportBatch();
		}

		/// <summary>
		/// After confirmation, marks the selected batch ready for export through
		/// Batch.ReadyForExportBatch. Like SplittingQC, it copies the GUID and batch number while
		/// the timer is stopped and restarts the timer before asking, so a refresh that runs while
		/// the question is open cannot change which batch is exported.
		/// </summary>
		private void ExportBatch()
		{
			// With no row to act on, the list goes on refreshing.
			if (lvBatches.SelectedItems.Count == 0)
			{
				return;
			}
			tmRefreshBatchList.Stop();
			if (lvBatches.SelectedItems[0].SubItems[4].Text.ToUpper() != "AWAITING MANUAL EXPORT")
			{
				return;
			}
			string sGUID = "";
			string sBatchNumber = "";

			sGUID = lvBatches.SelectedItems[0].Tag.ToString();
			sBatchNumber = lvBatches.SelectedItems[0].Text;

			tmRefreshBatchList.Start();
			if (clsGeneral.ShowQuestion("Export this batch?"))
			{
				Batch oBatch = new Batch(txtWorkingFolder.Text, sGUID);
				oBatch.ReadyForExportBatch(sBatchNumber);
			}
		}

		private void LicenseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmLicense f;

			f = new frmLicense();
			using (f) f.ShowDialog();
		}

		/// <summary>
		/// Saves the working folder to admin.ini and builds a new ProcessEngine on it. An empty or
		/// blank folder is rejected before anything is written.
		/// </summary>
		private void cmdApplyWorkingFolder_Click(object sender, System.EventArgs e)
		{
			// Save the base directory
			if (txtWorkingFolder.Text.Trim() == "")
			{
				clsGeneral.ShowWarning("A working folder has not been specified.");
				txtWorkingFolder.Focus();
				return;
			}

			try
			{
				// The folder is stored with a trailing slash, and a new engine is built with it.
				txtWorkingFolder.Text = clsGeneral.AddSlash(txtWorkingFolder.Text);
				INIWrapper.WriteINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini","Settings","WorkingFolder",txtWorkingFolder.Text);
				_pe = new ProcessEngine(Application.StartupPath, txtWorkingFolder.Text, txtWatchFolder.Text, chWatchFolder.Checked, _WatchFolderJob);
				clsGeneral.ShowInformation("Working folder updated successfully.");
			}
			catch (Exception err)
			{
				clsGeneral.ShowError("An error has occurred (cmdApplyWorkingFolder_Click): " + err.Message);
			}
		}

		/// <summary>
		/// Changes the admin password kept encoded in AdminPwd.ini. With no stored value, a
		/// built-in default applies; otherwise the stored value is decoded with
		/// ValleRaObject.DecodeString and must equal the old-password box exactly. The checks run
		/// in order: old password, then new and repeat equal, then new not blank. So two empty new
		/// boxes pass the match test and are stopped by the blank test. The new value, at most 16
		/// characters by the box limit, is encoded and written, and all three boxes are cleared.
		/// </summary>
		private void cmdChangeAdminPwd_Click(object sender, System.EventArgs e)
		{
			string s = "";
			string pwd = "pass";
			ValleRaObject l = new ValleRaObject();

			s = Application.StartupPath;
			s = clsGeneral.AddSlash(s) + "AdminPwd.ini";
			pwd = INIWrapper.GetINIValue(s,"Admin","Password");
			if (pwd == null)
			{
				pwd = "pass";
			}
			else
			{
				pwd = l.DecodeString(pwd);
			}
			if (txtOldPwd.Text != pwd)
			{
				clsGeneral.ShowWarning("Password is incorrect. Please enter correct password.");
				txtOldPwd.Focus();
				return;
			}
			if (txtNewPwd.Text != txtNewPwdRepeat.Text)
			{
				clsGeneral.ShowWarning("Passwords do not match. Please enter passwords.");
				txtNewPwd.Focus();
				return;
			}
			if (txtNewPwd.Text.Trim() == "")
			{
				clsGeneral.ShowWarning("Please enter passwords.");
				txtNewPwd.Focus();
				return;
			}
			pwd = l.EncodeString(txtNewPwd.Text);
			INIWrapper.WriteINIValue(s,"Admin","Password",pwd);
			clsGeneral.ShowInformation("Administrator password has been updated successfully.");
			txtOldPwd.Clear();
			txtNewPwd.Clear();
			txtNewPwdRepeat.Clear();
		}

        /// <summary>
        /// The button has CheckOnClick, so Checked is already toggled when Click runs. A click on a
        /// checked button unchecks it, and the first branch simply checks it again, keeping admin
        /// mode. A click on an unchecked button leaves it checked and opens frmPassword. If
        /// clsAppSettings.AdministratorMode is true afterwards, admin mode is applied and the admin
        /// panel shown; otherwise both mode buttons and the status label return to user mode.
        /// </summary>
        private void cmdAdminMode_Click(object sender, EventArgs e)
        {
            
            if (!cmdAdminMode.Checked)
            {
                cmdAdminMode.Checked = true;
            }
            else
            {
                frmPassword f = new frmPassword();
                using (f) f.ShowDialog();

                if (clsAppSettings.AdministratorMode == true)
                {
                    cmdUserMode.Checked = false;
                    tsslMode.Text = "Administrator Mode";
                    tabStripButton3.Enabled = true;
                    pnOptions.Visible = false;
                    pnScan.Visible = false;
                    pnAdmin.BringToFront();
                    pnAdmin.Visible = true;
                    clsGeneral.ShowInformation("Administrator mode enabled.");

                }
                else
                {
                    cmdAdminMode.Checked = false;
                    cmdUserMode.Checked = true;
                    tsslMode.Text = "User Mode";
                }
            }
 
        }

        /// <summary>
        /// Uses the same CheckOnClick pattern: clicking the checked User button only checks it
        /// again. Clicking it while unchecked clears AdministratorMode, disables the admin tab and
        /// unchecks the admin button. If the admin tab is selected, it also clicks the Scan tab so
        /// the admin panel is left.
        /// </summary>
        private void cmdUserMode_Click(object sender, EventArgs e)
        {
            if (!cmdUserMode.Checked)
            {
                cmdUserMode.Checked = true;
            }
            else
            {
                clsAppSettings.AdministratorMode = false;
                tabStripButton3.Enabled = false;
                cmdAdminMode.Checked = false;
                tsslMode.Text = "User Mode";
                if (tabStrip1.SelectedTab == tabStripButton3)
                {
                    tabStripButton1.PerformClick();
                }
                clsGeneral.ShowInformation("User mode enabled.");
            }
        }

        
        /// <summary>
        /// Reuses the Update button's handler, including its check for a selected row.
        /// </summary>
        private void lvJobs_DoubleClick(object sender, EventArgs e)
        {
            cmdUpdateJob.PerformClick();
        }

        /// <summary>
        /// Saves the purge interval and the period display text to admin.ini, and updates
        /// clsAppSettings with the interval and the lower-case unit. For example, 30 with "Hours"
        /// stores 30 and "Hours", and sets PurgeInterval to 30 and PurgePeriod to "hour". The
        /// up-down's range of 0 to 500 keeps the Int16 conversion in range.
        /// </summary>
        private void cmdPurgeApply_Click(object sender, EventArgs e)
        {
            try
            {
                INIWrapper.WriteINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini", "Settings", "PurgeInterval", nudPurgeInterval.Value.ToString());
                clsAppSettings.PurgeInterval = Convert.ToInt16(nudPurgeInterval.Value);
                INIWrapper.WriteINIValue(clsGeneral.AddSlash(System.Windows.Forms.Application.StartupPath) + "admin.ini", "Settings", "PurgePeriod", cboDaysHoursMinutes.Text);
                switch (cboDaysHoursMinutes.Text)
                {
                    case "Days":
                        clsAppSettings.PurgePeriod = "day";
                        break;
                    case "Hours":
                        clsAppSettings.PurgePeriod = "hour";
                        break;
                    case "Minutes":
                        clsAppSettings.PurgePeriod = "minute";
                        break;
                    default:
                        break;
                }
                clsGeneral.ShowInformation("Purge settings updated successfully.");
            }
            catch (Exception err)
            {
                clsGeneral.ShowError("An error has occurred (cmdPurgeApply_Click): " + err.Message);
            }
        }

        /// <summary>
        /// Runs the pre-scan checks in order: at least one job, a working folder, the job's export
        /// folders (CheckJobSettings), then each required index field, stopping at the first
        /// failure. The index values are then copied into clsGeneral, and frmScanInterface is
        /// opened either on the scan-from-folder path or without it, with the selected job ID, the
        /// working folder and the interface option. The batch list is refreshed once the dialog
        /// closes.
        /// </summary>
        private void cmdScan_Click(object sender, EventArgs e)
        {
            if (cbJobs.Items.Count == 0)
            {
                clsGeneral.ShowWarning("No jobs have been defined.  Please define jobs in the Administrator Options section.");
                return;
            }
            
            ComboBoxItem cbi = (ComboBoxItem)cbJobs.SelectedItem;

            if (txtWorkingFolder.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("A working folder has not been set.  Please specify a working folder in the Administrator Options section.");
                return;
            }

            if (!CheckJobSettings())
            {
                return;
            }
            // A field counts as required while its red asterisk label is visible, as set by
            // cbJobs_SelectedIndexChanged. The label's last character, the colon, is removed for
            // the message: a label "Invoice:" gives "Scan index Invoice is required."
            if (lblIndex1Reqd.Visible && txtIndex1.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Scan index " + lblIndex1.Text.Remove(lblIndex1.Text.Length-1) + " is required.");
                txtIndex1.Focus();
                return;
            }
            if (lblIndex2Reqd.Visible && txtIndex2.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Scan index " + lblIndex2.Text.Remove(lblIndex2.Text.Length-1) + " is required.");
                txtIndex2.Focus();
                return;
            }
            if (lblIndex3Reqd.Visible && txtIndex3.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Scan index " + lblIndex3.Text.Remove(lblIndex3.Text.Length-1) + " is required.");
                txtIndex3.Focus();
                return;
            }
            if (lblIndex4Reqd.Visible && txtIndex4.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Scan index " + lblIndex4.Text.Remove(lblIndex4.Text.Length-1) + " is required.");
                txtIndex4.Focus();
                return;
            }
            if (lblIndex5Reqd.Visible && txtIndex5.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Scan index " + lblIndex5.Text.Remove(lblIndex5.Text.Length-1) + " is required.");
                txtIndex5.Focus();
                return;
            }

            // These static fields carry the index values to the scanning form. Disabled fields
            // were cleared when the job was selected, so they pass empty strings.
            clsGeneral._scanindex1 = txtIndex1.Text;
            clsGeneral._scanindex2 = txtIndex2.Text;
            clsGeneral._scanindex3 = txtIndex3.Text;
            clsGeneral._scanindex4 = txtIndex4.Text;
            clsGeneral._scanindex5 = txtIndex5.Text;

            // When scan-from-folder is on, the initial folder from the options panel is passed as
            // well; otherwise the overload without a folder is used.
            if (chScanFromFolder.Checked)
            {
                frmScanInterface f = new frmScanInterface(txtScanFromFolder.Text, cbi.Value(), txtWorkingFolder.Text, chInterface.Checked);
                using (f) f.ShowDialog();
            }
            else
            {

                try
                {
                    frmScanInterface f = new frmScanInterface(cbi.Value(), txtWorkingFolder.Text, chInterface.Checked);
                    using (f) f.ShowDialog();
                }
                catch (Exception err)
                {
                    clsGeneral.ShowError(err.ToString());
                }

            }
            RefreshList();

        }

        /// <summary>
        /// Opens the scanner settings dialog modally; nothing is reloaded afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frmScannerSettings f = new frmScannerSettings();
            using (f) f.ShowDialog();
        }
	}
}
