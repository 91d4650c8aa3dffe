/*
 * Drives the main window, frmScanBurstPlus, through its scan, options, job and administrator
 * screens, and checks what each action writes into the program folder's INI files. Each test
 * starts from Ui.FreshProgramFolder, which returns the working folder the window then shows. Each
 * window test ends with Shut, which waits for the window's ProcessEngine to go idle. Dialogs an
 * action opens are answered by the callbacks passed to Ui.Run, in the order they open. Messages
 * the program shows collect in Ui.Messages, so the tests check them by index. Jobs and batches are
 * mostly made with the program's own Job and ScanFromFolder classes before the window opens, so it
 * reads them as it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScanBurstPlus.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// The program folder; file names are appended straight onto it, as in Dir +
		/// "BatchFile.ini", so the INI files the tests check sit beside the program.
		/// </summary>
		static string Dir { get { return clsGeneral.AddSlash(Application.StartupPath); } }

		/// <summary>
		/// Sets the box's Text directly, finding the control by its name through Ui.Get, rather
		/// than typing key by key.
		/// </summary>
		static void Type(Form f, string box, string text)
		{
			Ui.Get<TextBox>(f, box).Text = text;
		}

		/// <summary>
		/// Shown inside Ui.Run so that a message or dialog raised while the window loads is
		/// handled. The window reads the jobs, batches and settings already on disk as it loads,
		/// which is why tests save them first.
		/// </summary>
		static frmScanBurstPlus Open()
		{
			var main = new frmScanBurstPlus();
			Ui.Run(() => main.Show());
			return main;
		}

		/// <summary>Lets the engine finish its pass, so it writes nothing into the next test's folder.</summary>
		static void Shut(frmScanBurstPlus main)
		{
			Ui.Wait(() => !Ui.Get<ProcessEngine>(main, "_pe").ProcessBusyStatus);
			main.Dispose();
		}

		/// <summary>
		/// Run under Ui.Run because saving shows a confirmation, and that message stays in
		/// Ui.Messages. For example, the options test saves a job that takes index 2, so it reads
		/// its next three messages from index 3.
		/// </summary>
		static string SaveJob(Job job)
		{
			Ui.Run(() => job.SaveJob());
			return job.JobID;
		}

		/// <summary>A one-page batch made as the program makes it; returns its number in BatchFile.ini.</summary>
		static string MakeBatch(string work, string jobId, string status)
		{
			// A GUID file name keeps each page distinct in the working folder, so one test can
			// make several batches.
			string png = work + Guid.NewGuid().ToString("N") + ".png";
			using (var bmp = new Bitmap(60, 40))
			{
				bmp.Save(png, ImageFormat.Png);
			}
			// The working folder serves as both scan folder and working folder. AcceptBatch(1)
			// declares a one-page batch.
			var sf = new ScanFromFolder(work, jobId, work);
			sf.Initialise();
			sf._selectedFiles = new[] { png };
			sf.CopyFiles();
			sf.AcceptBatch(1);
			// After AcceptBatch the counter holds the number just given, so the first batch in a
			// fresh folder is "1", the section whose STATUS is overwritten. That puts the batch at
			// the stage a test needs without any engine passes.
			string n = INIWrapper.GetINIValue(Dir + "BatchCountFile.ini", "BatchCount", "Number");
			INIWrapper.WriteINIValue(Dir + "BatchFile.ini", n, "STATUS", status);
			return n;
		}

		static void EnterAdminMode(frmScanBurstPlus main, string password)
		{
			// The callback answers the password dialog the button opens. In a fresh test a right
			// password leaves "Administrator mode enabled." at Ui.Messages[0].
			Ui.Run(() => Ui.Click(main, "cmdAdminMode"), f => { Type(f, "txtPassword", password); Ui.Click(f, "cmdOK"); });
		}

		[Fact]
		public void StartShowsJobsOptionsAndBatchesWithTheClockRunningUnlicensed()
		{
			string work = Ui.FreshProgramFolder();
			string id = SaveJob(new Job { JobName = "Invoices" });
			MakeBatch(work, id, "Awaiting Splitting QC");
			var main = Open();
			Assert.Equal("Invoices", Ui.Get<ListView>(main, "lvJobs").Items[0].Text);
			Assert.Equal("Invoices", Ui.Get<ComboBox>(main, "cbJobs").Text);
			Assert.Equal("Invoices", Ui.Get<ComboBox>(main, "cbWFolderJob").Text);
			Assert.Equal(work, Ui.Get<TextBox>(main, "txtWorkingFolder").Text);
			ListViewItem batch = Ui.Get<ListView>(main, "lvBatches").Items[0];
			// Columns 0, 2, 3 and 4 of the row: batch number 1, then 1, the job's name, and the
			// status MakeBatch wrote.
			Assert.Equal(new[] { "1", "1", "Invoices", "Awaiting Splitting QC" }, new[] { batch.Text, batch.SubItems[2].Text, batch.SubItems[3].Text, batch.SubItems[4].Text });
			Assert.Equal("1 items", Ui.Get<Label>(main, "lblItems").Text);
			Assert.True(Ui.Get<Panel>(main, "pnScan").Visible);
			var clock = Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1");
			string first = clock.Text;
			// The status-bar clock must change within Ui.Wait's limit of 3 and still parse as a
			// date, so a frozen or garbled clock fails the test.
			Assert.True(Ui.Wait(() => clock.Text != first, 3));
			DateTime.Parse(clock.Text);
			// No SBPL.dlf: unlicensed, and the check does not make one.
			Assert.False(clsGeneral.ProductLicensed);
			Assert.False(File.Exists(Dir + "SBPL.dlf"));
			Shut(main);
		}

		[Fact]
		public void TabsSwitchPanelsAndAdministratorOptionsStayShutInUserMode()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			Panel scan = Ui.Get<Panel>(main, "pnScan"), options = Ui.Get<Panel>(main, "pnOptions"), admin = Ui.Get<Panel>(main, "pnAdmin");
			Ui.Click(main, "tabStripButton2");
			Assert.Equal(new[] { false, true, false }, new[] { scan.Visible, options.Visible, admin.Visible });
			// In user mode the administrator tab does nothing, so clicking it after Options leaves
			// Options showing.
			Ui.Click(main, "tabStripButton3");
			Assert.Equal(new[] { false, true, false }, new[] { scan.Visible, options.Visible, admin.Visible });
			Ui.Click(main, "tabStripButton1");
			Assert.Equal(new[] { true, false, false }, new[] { scan.Visible, options.Visible, admin.Visible });
			Shut(main);
		}

		[Fact]
		public void AdministratorModeNeedsThePasswordAndUserModeLeavesIt()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			// Both tries go into the same dialog. A wrong password leaves it open with a warning
			// at message 0, and "pass" then succeeds at message 1.
			Ui.Run(() => Ui.Click(main, "cmdAdminMode"),
				f => { Type(f, "txtPassword", "wrong"); Ui.Click(f, "cmdOK"); Type(f, "txtPassword", "pass"); Ui.Click(f, "cmdOK"); });
			Assert.True(clsAppSettings.AdministratorMode);
			Assert.StartsWith("Password is incorrect", Ui.Messages[0]);
			Assert.Equal("Administrator mode enabled.", Ui.Messages[1]);
			Panel scan = Ui.Get<Panel>(main, "pnScan"), admin = Ui.Get<Panel>(main, "pnAdmin");
			// Switching away and back shows that the administrator tab, now allowed, opens
			// pnAdmin.
			Ui.Click(main, "tabStripButton1");
			Ui.Click(main, "tabStripButton3");
			Assert.True(admin.Visible && !scan.Visible);
			// Leaving administrator mode disables the tab, returns to the scan panel and relabels
			// the status bar.
			Ui.Run(() => Ui.Click(main, "cmdUserMode"));
			Assert.False(clsAppSettings.AdministratorMode);
			Assert.Equal("User mode enabled.", Ui.Messages[2]);
			Assert.False(Ui.Get<TabStripButton>(main, "tabStripButton3").Enabled);
			Assert.True(scan.Visible && !admin.Visible);
			Assert.Equal("User Mode", Ui.Get<ToolStripStatusLabel>(main, "tsslMode").Text);
			Shut(main);
		}

		[Fact]
		public void ChangingThePasswordChecksItsEntriesThenTheNewOneReplacesPass()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			EnterAdminMode(main, "pass");
			// Fills the three password boxes of the administrator panel and clicks change; each
			// call is one try.
			Action<string, string, string> change = (old, pwd, repeat) =>
			{
				Type(main, "txtOldPwd", old);
				Type(main, "txtNewPwd", pwd);
				Type(main, "txtNewPwdRepeat", repeat);
				Ui.Run(() => Ui.Click(main, "cmdChangeAdminPwd"));
			};
			// These three tries fail in turn: a wrong old password, a repeat that does not match,
			// and blank entries, giving messages 1 to 3.
			change("wrong", "s3cret", "s3cret");
			change("pass", "s3cret", "other");
			change("pass", " ", " ");
			// The refused changes write no password file, and "pass" was accepted without one.
			Assert.False(File.Exists(Dir + "AdminPwd.ini"));
			change("pass", "s3cret", "s3cret");
			Assert.Equal(new[] { "Password is incorrect. Please enter correct password.", "Passwords do not match. Please enter passwords.",
				"Please enter passwords.", "Administrator password has been updated successfully." }, Ui.Messages.GetRange(1, 4));
			// The new password is stored, but not as its plain text.
			Assert.NotEqual("s3cret", INIWrapper.GetINIValue(Dir + "AdminPwd.ini", "Admin", "Password"));
			Assert.Equal("", Ui.Get<TextBox>(main, "txtOldPwd").Text);
			Ui.Run(() => Ui.Click(main, "cmdUserMode"));
			// The old password is now refused before the new one is taken. The refusal lands at
			// index 6, after "User mode enabled." at index 5.
			Ui.Run(() => Ui.Click(main, "cmdAdminMode"),
				f => { Type(f, "txtPassword", "pass"); Ui.Click(f, "cmdOK"); Type(f, "txtPassword", "s3cret"); Ui.Click(f, "cmdOK"); });
			Assert.True(clsAppSettings.AdministratorMode);
			Assert.StartsWith("Password is incorrect", Ui.Messages[6]);
			Shut(main);
		}

		[Fact]
		public void WorkingFolderAndPurgeSettingsAreSavedAndReadBackOnTheNextStart()
		{
			string work = Ui.FreshProgramFolder();
			string admin = Dir + "admin.ini";
			var main = Open();
			EnterAdminMode(main, "pass");
			// A blank folder is refused, and admin.ini keeps the folder FreshProgramFolder set.
			Type(main, "txtWorkingFolder", " ");
			Ui.Run(() => Ui.Click(main, "cmdApplyWorkingFolder"));
			Assert.Equal("A working folder has not been specified.", Ui.Messages[1]);
			Assert.Equal(work, INIWrapper.GetINIValue(admin, "Settings", "WorkingFolder"));
			string other = work + "other";
			Type(main, "txtWorkingFolder", other);
			Ui.Get<NumericUpDown>(main, "nudPurgeInterval").Value = 7;
			// Index 1 of the period list is "Hours". It is saved in admin.ini as "Hours" and held
			// in clsAppSettings.PurgePeriod as "hour".
			Ui.Get<ComboBox>(main, "cboDaysHoursMinutes").SelectedIndex = 1;
			ProcessEngine engine = Ui.Get<ProcessEngine>(main, "_pe");
			// Both applies run in one Ui.Run. The folder apply builds a new engine, so the engine
			// captured above must differ afterwards.
			Ui.Run(() => { Ui.Click(main, "cmdApplyWorkingFolder"); Ui.Click(main, "cmdPurgeApply"); });
			// Scanning and the batch actions read the box, and the engine is built on it again.
			Assert.Equal(other + "/", Ui.Get<TextBox>(main, "txtWorkingFolder").Text);
			Assert.NotSame(engine, Ui.Get<ProcessEngine>(main, "_pe"));
			Assert.Equal(other + "/", Ui.Get<string>(Ui.Get<ProcessEngine>(main, "_pe"), "_WorkingFolder"));
			Assert.Equal(new[] { "Working folder updated successfully.", "Purge settings updated successfully." }, Ui.Messages.GetRange(2, 2));
			Assert.Equal(new[] { other + "/", "7", "Hours" }, new[] { INIWrapper.GetINIValue(admin, "Settings", "WorkingFolder"),
				INIWrapper.GetINIValue(admin, "Settings", "PurgeInterval"), INIWrapper.GetINIValue(admin, "Settings", "PurgePeriod") });
			Assert.Equal("hour", clsAppSettings.PurgePeriod);
			Shut(main);
			// The static settings are overwritten before reopening, so values that match
			// afterwards can only have come from admin.ini.
			clsAppSettings.PurgePeriod = "";
			clsAppSettings.PurgeInterval = 500;
			main = Open();
			Assert.Equal(other + "/", Ui.Get<TextBox>(main, "txtWorkingFolder").Text);
			Assert.Equal(7, Ui.Get<NumericUpDown>(main, "nudPurgeInterval").Value);
			Assert.Equal("Hours", Ui.Get<ComboBox>(main, "cboDaysHoursMinutes").Text);
			Assert.Equal("hour", clsAppSettings.PurgePeriod);
			Assert.Equal(7, clsAppSettings.PurgeInterval);
			Shut(main);
		}

		[Fact]
		public void ScanJobsAreAddedUpdatedByDoubleClickAndDeleted()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			EnterAdminMode(main, "pass");
			Ui.Get<TabControl>(main, "tabControl1").SelectedIndex = 1;
			var jobs = Ui.Get<ListView>(main, "lvJobs");
			Form dialog = null;
			// The dialog is kept so the test can check that a successful add disposes it.
			Ui.Run(() => Ui.Click(main, "cmdAddJob"), f => { dialog = f; Type(f, "txtJobName", "Invoices"); Ui.Click(f, "cmdJobAdd"); });
			Assert.Equal("Invoices has been added successfully.", Ui.Messages[1]);
			Assert.True(dialog.IsDisposed);
			Assert.Equal("Invoices", jobs.Items[0].Text);
			Assert.Equal("Invoices", Ui.Get<ComboBox>(main, "cbJobs").Text);
			string id = (string)jobs.Items[0].Tag;
			// A newly added job defaults to not splitting.
			Assert.True(new Job(id).DoNotSplit);
			jobs.Items[0].Selected = true;
			// Makes Invoices the watch-folder job, so the rename below can be seen to carry over
			// into UserSettings.ini.
			INIWrapper.WriteINIValue(Dir + "UserSettings.ini", "Default Options", "WFolderJob", "Invoices");
			string shown = null;
			// The double-click handler is called directly. It opens the selected job in the
			// dialog, which still shows the old name until it is renamed.
			Ui.Run(() => Ui.Call(main, "lvJobs_DoubleClick", jobs, EventArgs.Empty), f =>
			{
				shown = Ui.Get<TextBox>(f, "txtJobName").Text;
				Type(f, "txtJobName", "Letters");
				Ui.Get<RadioButton>(f, "rbSplitOnPageCount").Checked = true;
				Ui.Get<NumericUpDown>(f, "nudSplitPageCount").Value = 3;
				Ui.Click(f, "cmdUpdate");
			});
			Assert.Equal("Invoices", shown);
			Assert.Equal("Letters has been updated successfully.", Ui.Messages[2]);
			var job = new Job(id);
			Assert.True(job.SplitOnPages && !job.DoNotSplit && job.SplitOnPagesPageCount == 3);
			// The new name shows in the lists and stays the watch-folder job; the job keeps its number.
			Assert.Equal(new[] { "Letters", "Letters", "Letters", "1" }, new[] { jobs.Items[0].Text, Ui.Get<ComboBox>(main, "cbJobs").Text, INIWrapper.GetINIValue(Dir + "UserSettings.ini", "Default Options", "WFolderJob"), INIWrapper.GetINIValue(Dir + id + ".ini", "Identification", "Number") });
			Ui.Run(() => Ui.Click(main, "cmdAddJob"), f => { Type(f, "txtJobName", "Post"); Ui.Click(f, "cmdJobAdd"); });
			jobs.Items[0].Selected = true;
			// Deletes Letters, the first row. Its confirmation is message 4, since adding Post
			// took message 3.
			Ui.Run(() => Ui.Click(main, "cmdDeleteJob"));
			Assert.StartsWith("Delete scan job: Letters?", Ui.Messages[4]);
			Assert.False(File.Exists(Dir + id + ".ini"));
			// A job added after a deletion takes a new number and leaves the others be.
			Ui.Run(() => Ui.Click(main, "cmdAddJob"), f => { Type(f, "txtJobName", "Orders"); Ui.Click(f, "cmdJobAdd"); });
			Assert.Equal(new[] { "Post", "Orders" }, new[] { jobs.Items[0].Text, jobs.Items[1].Text });
			// The count only grows: Invoices took 1, Post 2 and Orders 3, even though Letters,
			// formerly Invoices, was removed.
			Assert.Equal("3", INIWrapper.GetINIValue(Dir + "joblist.ini", "Jobs", "Count"));
			Shut(main);
		}

		[Fact]
		public void JobDialogRefusesAJobWithoutANameOrWithoutBarcodesToSplitOn()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			EnterAdminMode(main, "pass");
			Ui.Get<TabControl>(main, "tabControl1").SelectedIndex = 1;
			Ui.Run(() => Ui.Click(main, "cmdAddJob"), f =>
			{
				Type(f, "txtJobName", "  ");
				Ui.Click(f, "cmdJobAdd");
				Type(f, "txtJobName", "Letters");
				Ui.Get<RadioButton>(f, "rbSplitBasedonBarcode").Checked = true;
				Ui.Click(f, "cmdJobAdd");
				Ui.Click(f, "cmdCancel");
			});
			Assert.Equal(new[] { "Please enter a name for this job.", "No barcodes have been specified." }, Ui.Messages.GetRange(1, 2));
			// Neither refused add nor Cancel writes a job list.
			Assert.False(File.Exists(Dir + "joblist.ini"));
			Assert.Empty(Ui.Get<ListView>(main, "lvJobs").Items);
			Shut(main);
		}

		[Fact]
		public void OptionsApplySavesRestartsTheEngineAndAreReadBackOnTheNextStart()
		{
			string work = Ui.FreshProgramFolder();
			var main = Open();
			var watch = Ui.Get<CheckBox>(main, "chWatchFolder");
			// Checking the box with no job saved gives a warning and unchecks it again.
			Ui.Run(() => watch.Checked = true);
			Assert.Equal("Watch folder cannot be set without a job.", Ui.Messages[0]);
			Assert.False(watch.Checked);
			ProcessEngine engine = Ui.Get<ProcessEngine>(main, "_pe");
			Ui.Click(main, "tabStripButton2");
			// Apply builds a new engine even when nothing changed.
			Ui.Run(() => Ui.Click(main, "cmdApply"));
			Assert.Equal("Options updated successfully.", Ui.Messages[1]);
			Assert.NotSame(engine, Ui.Get<ProcessEngine>(main, "_pe"));
			Shut(main);
			string id = SaveJob(new Job { JobName = "Post" });
			main = Open();
			Ui.Click(main, "tabStripButton2");
			engine = Ui.Get<ProcessEngine>(main, "_pe");
			// There are three applies: with the scan folder missing, then with the watch folder
			// missing, then with both given and the interface on. Only the last saves, and its
			// message is the third of indexes 3 to 5.
			Ui.Get<CheckBox>(main, "chScanFromFolder").Checked = true;
			Ui.Run(() => Ui.Click(main, "cmdApply"));
			Ui.Get<CheckBox>(main, "chWatchFolder").Checked = true;
			Type(main, "txtScanFromFolder", work);
			Ui.Run(() => Ui.Click(main, "cmdApply"));
			Type(main, "txtWatchFolder", work + "watch/");
			Ui.Get<CheckBox>(main, "chInterface").Checked = true;
			Ui.Run(() => Ui.Click(main, "cmdApply"));
			Assert.Equal(new[] { "Please specify a scan folder.", "Please specify a watch folder.", "Options updated successfully." }, Ui.Messages.GetRange(3, 3));
			Assert.NotSame(engine, Ui.Get<ProcessEngine>(main, "_pe"));
			Shut(main);
			main = Open();
			Assert.True(Ui.Get<CheckBox>(main, "chScanFromFolder").Checked && Ui.Get<CheckBox>(main, "chWatchFolder").Checked && Ui.Get<CheckBox>(main, "chInterface").Checked);
			Assert.Equal(work, Ui.Get<TextBox>(main, "txtScanFromFolder").Text);
			Assert.Equal("Post", Ui.Get<ComboBox>(main, "cbWFolderJob").Text);
			engine = Ui.Get<ProcessEngine>(main, "_pe");
			// The engine gets the watch folder, the flag, and the job's ID rather than the name
			// the combo shows.
			Assert.Equal(new object[] { work + "watch/", true, id }, new object[] { Ui.Get<string>(engine, "_WatchFolder"), Ui.Get<bool>(engine, "_ProcessWatchFolder"), Ui.Get<string>(engine, "_WatchFolderJob") });
			Shut(main);
		}

		[Fact]
		public void BatchListRefreshesResetsDiscardsAndExportsBatches()
		{
			string work = Ui.FreshProgramFolder();
			string batchFile = Dir + "BatchFile.ini";
			string id = SaveJob(new Job { JobName = "Post", ManualExport = true });
			string qc = MakeBatch(work, id, "Awaiting Splitting QC");
			string guid = INIWrapper.GetINIValue(batchFile, qc, "GUID");
			// Gives the QC batch a split entry, so the reset can be seen to clear it.
			INIWrapper.WriteINIValue(work + guid + "\\" + guid + ".ini", "Split List", "1", "4");
			var main = Open();
			var list = Ui.Get<ListView>(main, "lvBatches");
			// Made after the window opened, so only the refresh below lists it, giving "2 items".
			string manual = MakeBatch(work, id, "Awaiting Manual Export");
			Ui.Click(main, "cmdRefresh");
			Assert.Equal("2 items", Ui.Get<Label>(main, "lblItems").Text);
			ToolStripMenuItem qcItem = Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem1"), export = Ui.Get<ToolStripMenuItem>(main, "exportBatchToolStripMenuItem");
			// Selects the row of batch number n and calls the menu's Opening handler directly.
			// That handler enables the items that suit the row's status.
			Func<string, ListViewItem> select = n =>
			{
				ListViewItem item = list.FindItemWithText(n);
				item.Selected = true;
				Ui.Call(main, "contextMenuStrip1_Opening", list, new CancelEventArgs());
				return item;
			};
			Assert.Equal("Awaiting Splitting QC", select(qc).SubItems[4].Text);
			Assert.True(qcItem.Enabled && !export.Enabled);
			Ui.Run(() => Ui.Click(main, "resetBatchToolStripMenuItem"));
			Assert.Null(INIWrapper.GetINIValue(work + guid + "\\" + guid + ".ini", "Split List", "1"));
			// Reset clears the split list and sets MANUALEXPORT to NOTOK.
			Assert.Equal("NOTOK", INIWrapper.GetINIValue(batchFile, qc, "MANUALEXPORT"));
			// The refresh after the reset starts the engine, which may take the next step at once.
			Ui.Wait(() => !Ui.Get<ProcessEngine>(main, "_pe").ProcessBusyStatus);
			// Either next status is accepted, because the engine may already have moved the reset
			// batch on.
			Assert.Contains(INIWrapper.GetINIValue(batchFile, qc, "STATUS"), new[] { "Ready for Barcode Detection", "Ready for Split On Page Count" });
			select(qc);
			Ui.Run(() => Ui.Click(main, "toolStripMenuItem2"));
			// Discard removes both the batch folder and the batch's GUID entry in BatchFile.ini.
			Assert.False(Directory.Exists(work + guid));
			Assert.Null(INIWrapper.GetINIValue(batchFile, qc, "GUID"));
			Assert.Equal("1 items", Ui.Get<Label>(main, "lblItems").Text);
			Assert.Equal(new[] { "Post", "Awaiting Manual Export" }, new[] { select(manual).SubItems[3].Text, list.SelectedItems[0].SubItems[4].Text });
			Assert.True(!qcItem.Enabled && export.Enabled);
			Ui.Run(() => Ui.Click(main, "exportBatchToolStripMenuItem"));
			Assert.Equal(new[] { "Reset this batch?", "Discard this batch?", "Export this batch?" }, Ui.Messages.GetRange(1, 3));
			// Export moves the batch to image export and sets MANUALEXPORT to OK.
			Assert.Equal(new[] { "Ready for Image Export", "OK" }, new[] { INIWrapper.GetINIValue(batchFile, manual, "STATUS"), INIWrapper.GetINIValue(batchFile, manual, "MANUALEXPORT") });
			// The menu closed with no item chosen, or a double-click on a row that opens nothing,
			// lets the list refresh (and the engine start) again.
			var timer = Ui.Get<Timer>(main, "tmRefreshBatchList");
			var menu = Ui.Get<ContextMenuStrip>(main, "contextMenuStrip1");
			// Showing the menu stops the refresh timer, so the rows stay put while a choice is
			// made.
			menu.Show(list, new Point(5, 5));
			Assert.False(timer.Enabled);
			menu.Close(ToolStripDropDownCloseReason.Keyboard);
			Assert.True(timer.Enabled);
			// So does an action chosen with no row selected, as after a refresh.
			list.SelectedItems.Clear();
			foreach (string action in new[] { "resetBatchToolStripMenuItem", "exportBatchToolStripMenuItem" })
			{
				menu.Show(list, new Point(5, 5));
				// The menu is closed as if an item were clicked, then the action runs with no row
				// selected and must still restart the timer.
				menu.Close(ToolStripDropDownCloseReason.ItemClicked);
				Ui.Click(main, action);
				Assert.True(timer.Enabled);
			}
			string done = MakeBatch(work, id, "Export Complete");
			Ui.Click(main, "cmdRefresh");
			list.FindItemWithText(done).Selected = true;
			// Stopped by hand, so the double-click handler is what restarts it.
			timer.Stop();
			Ui.Call(main, "lvBatches_DoubleClick", list, EventArgs.Empty);
			Assert.True(timer.Enabled);
			Shut(main);
		}

		[Fact]
		public void HelpShowsTheProgramUnlicensedWithAMissingOrForeignLicenceFileAndAboutComingSoon()
		{
			Ui.FreshProgramFolder();
			string dlf = Dir + "SBPL.dlf";
			var main = Open();
			string[] shown = null;
			// Reads both labels of the licence dialog, then closes it.
			Action<Form> read = f => { shown = new[] { Ui.Get<Label>(f, "lblStatus").Text, Ui.Get<Label>(f, "lblDetails").Text }; Ui.Click(f, "cmdOK"); };
			Ui.Run(() => Ui.Click(main, "LicenseToolStripMenuItem"), read);
			Assert.Equal(new[] { "This copy is not licensed.", "No valid licence file found." }, shown);
			try
			{
				// A foreign file in the licence file's place.
				File.WriteAllText(dlf, "garbage\n");
				// Set true first, so the check has to clear it itself.
				clsGeneral.ProductLicensed = true;
				Ui.Call(main, "CheckLicense");
				Assert.False(clsGeneral.ProductLicensed);
			}
			finally
			{
				// Deleted even when the assertion fails, so later tests find no licence file, as
				// the first test expects.
				File.Delete(dlf);
			}
			Ui.Run(() => Ui.Click(main, "aboutToolStripMenuItem"));
			Assert.Equal("Coming soon", Ui.Messages[0]);
			Shut(main);
		}

		[Fact]
		public void ExitWaitsForTheIdleEngineThenEndsAndCancelKeepsTheProgramRunning()
		{
			Ui.FreshProgramFolder();
			var main = Open();
			// Closing the window asks too; Cancel, even while waiting for the engine, keeps it running.
			Ui.Run(() => main.Close(), f => { Ui.Click(f, "cmdExit"); Ui.Click(f, "cmdCancel"); });
			Assert.False(clsAppSettings.m_ExitAppCalled);
			// Cancel leaves the window and its refresh timer running.
			Assert.True(main.Visible && Ui.Get<Timer>(main, "tmRefreshBatchList").Enabled);
			Ui.Run(() => Ui.Click(main, "exitToolStripMenuItem"), f => Ui.Click(f, "cmdExit"));
			// frmExit closes once a batch list refresh has found the engine idle.
			Assert.True(clsAppSettings.m_ExitAppCalled && clsAppSettings.m_OKtoExit && clsAppSettings._CalledFromExitForm);
			// Application.Exit, queued by the main window once frmExit has closed, closes the window.
			Assert.True(Ui.Wait(() => !main.Visible, 5));
			Shut(main);
		}

		[Fact]
		public void IniFilesMatchSectionsWhateverTheCaseAndRemoveKeysAndSections()
		{
			Ui.FreshProgramFolder();
			string ini = Dir + "rules.ini";
			// A file that does not exist yet reads as null.
			Assert.Null(INIWrapper.GetINIValue(ini, "Batch List", "1"));
			INIWrapper.WriteINIValue(ini, "Agent", "SQL", "UPDATE t SET a=1");
			INIWrapper.WriteINIValue(ini, "Batch List", "1", "a.TIF");
			// Sections match regardless of case, so this writes into "Batch List", which keeps its
			// first spelling.
			INIWrapper.WriteINIValue(ini, "BATCH LIST", "2", "b.TIF");
			Assert.Equal("a.TIF", INIWrapper.GetINIValue(ini, "BATCH LIST", "1"));
			Assert.Equal(new[] { "Agent", "Batch List" }, Names(INIWrapper.GetINISectionNames(ini)));
			// A section is returned as "key=value" strings, in the order they were written.
			Assert.Equal(new[] { "1=a.TIF", "2=b.TIF" }, Names(INIWrapper.GetINISection(ini, "batch list")));
			Assert.Equal("UPDATE t SET a=1", INIWrapper.GetINIValue(ini, "agent", "sql"));
			// A null value removes just that key.
			INIWrapper.WriteINIValue(ini, "Batch List", "1", null);
			Assert.Null(INIWrapper.GetINIValue(ini, "Batch List", "1"));
			Assert.Equal("b.TIF", INIWrapper.GetINIValue(ini, "Batch List", "2"));
			// A null key removes the whole section, whatever its case.
			INIWrapper.WriteINIValue(ini, "batch list", null, null);
			Assert.Equal(new[] { "SQL=UPDATE t SET a=1" }, Names(INIWrapper.GetINISection(ini, "Agent")));
			Assert.Equal(new[] { "Agent" }, Names(INIWrapper.GetINISectionNames(ini)));
			Assert.Null(INIWrapper.GetINIValue(ini, "Agent", "Missing"));
			// A missing section gives an empty collection rather than null.
			Assert.Empty(INIWrapper.GetINISection(ini, "Missing"));
		}

		/// <summary>
		/// Copies a StringCollection into an array, so Assert.Equal compares it item by item
		/// against an expected array.
		/// </summary>
		static string[] Names(System.Collections.Specialized.StringCollection sc)
		{
			var a = new string[sc.Count];
			sc.CopyTo(a, 0);
			return a;
		}
	}
}
