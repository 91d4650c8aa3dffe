using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScanBurstPlus.Tests
{
	/// <summary>
	/// Scanning (scanner and folder, with and without the interface), the scanner settings, the
	/// export agents of a job and Splitting QC.
	/// </summary>
	public class ScanTests
	{
		static string BatchFile
		{
			get { return Path.Combine(Application.StartupPath, "BatchFile.ini"); }
		}

		/// <summary>Saves a job as frmJob does; its confirmation is not kept in Ui.Messages.</summary>
		static string Save(Job job)
		{
			Ui.Run(() => job.SaveJob());
			Ui.Messages.RemoveAt(Ui.Messages.Count - 1);
			return job.JobID;
		}

		/// <summary>Draws one numbered page per name as PNG files in dir.</summary>
		static string[] Pages(string dir, params string[] names)
		{
			Directory.CreateDirectory(dir);
			var files = new List<string>();
			foreach (string name in names)
			{
				string file = Path.Combine(dir, name);
				using (var page = new Bitmap(200, 280))
				using (var g = Graphics.FromImage(page))
				using (var font = new Font(FontFamily.GenericSansSerif, 40))
				{
					g.Clear(Color.White);
					g.DrawString((files.Count + 1).ToString(), font, Brushes.Black, 60, 100);
					page.Save(file, ImageFormat.Png);
				}
				files.Add(file);
			}
			return files.ToArray();
		}

		/// <summary>Puts drawn pages in the scanner's feeder (SBP_SCANNER_FEED).</summary>
		static void Feed(string work, int pages)
		{
			string feed = work.TrimEnd('/') + "-feed";
			Pages(feed, Enumerable.Range(1, pages).Select(n => n + ".png").ToArray());
			Environment.SetEnvironmentVariable("SBP_SCANNER_FEED", feed);
		}

		/// <summary>
		/// Clicks a button that should close the dialog and closes it if it stays open, so that a
		/// fault fails the test instead of hanging it.
		/// </summary>
		static void Last(Form f, string button)
		{
			Ui.Click(f, button);
			if (f.DialogResult == DialogResult.None)
			{
				f.Close();
			}
		}

		static Thumbnail[] Thumbs(Form f)
		{
			return Ui.Get<Panel>(f, "panelThumbnails").Controls.Cast<Thumbnail>().ToArray();
		}

		/// <summary>The band marks of the shown pages, e.g. "1223".</summary>
		static string Marks(Form f)
		{
			return string.Concat(Thumbs(f).Select(t => t.BandType));
		}

		static void Click(Form f, int page, MouseButtons button)
		{
			Thumbnail tn = Thumbs(f)[page - 1];
			Ui.Call(tn, "pictureBox_MouseClick", tn, new MouseEventArgs(button, 1, 10, 10, 0));
		}

		/// <summary>Two left clicks: from one page to another.</summary>
		static void Band(Form f, int from, int to)
		{
			Click(f, from, MouseButtons.Left);
			Click(f, to, MouseButtons.Left);
		}

		/// <summary>
		/// Chooses files in Mono's file dialog as a user types them, then Open. The tests open the
		/// dialog on a folder without images: Mono's thumbnail thread for the images a dialog lists
		/// deadlocks with a close (Open or Cancel) that comes before it ends.
		/// </summary>
		static Action<Form> Choose(params string[] files)
		{
			return f =>
			{
				ComboBox name = f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = string.Join(" ", files.Select(x => "\"" + x + "\""));
				((Button)f.AcceptButton).PerformClick();
			};
		}

		/// <summary>
		/// Runs handler once no dialog opened after the window is open: frmScanInterface scans,
		/// and may open the file dialog, the batch option dialog or a message, while it is being
		/// shown.
		/// </summary>
		static Action<Form> Later(Action<Form> handler)
		{
			return f =>
			{
				var timer = new Timer { Interval = 50 };
				timer.Tick += delegate
				{
					if (Application.OpenForms.Cast<Form>().SkipWhile(o => o != f).Skip(1).Any(o => o.Modal && o.Visible))
					{
						return;
					}
					timer.Dispose();
					handler(f);
				};
				timer.Start();
			};
		}

		/// <summary>
		/// For a scan window without the interface, which closes itself once its batch is accepted
		/// or discarded.
		/// </summary>
		static readonly Action<Form> CloseIfLeftOpen = Later(f =>
		{
			if (f.DialogResult == DialogResult.None)
			{
				f.Close();
			}
		});

		static string Batch(string key)
		{
			return INIWrapper.GetINIValue(BatchFile, "1", key);
		}

		static string BatchIni(string work)
		{
			string guid = Batch("GUID");
			return work + guid + "\\" + guid + ".ini";
		}

		static void Dispose(frmScanBurstPlus main)
		{
			Ui.Wait(() => !Ui.Get<ProcessEngine>(main, "_pe").ProcessBusyStatus);
			main.Dispose();
		}

		[Fact]
		public void ScanningWithTheInterfaceMakesABatchOfTheScannedPages()
		{
			string work = Ui.FreshProgramFolder();
			string job = Save(new Job { JobName = "Letters", CustomIndex1Enabled = true, CustomIndex1Name = "Ref" });
			Feed(work, 3);
			var main = new frmScanBurstPlus();
			var shown = new List<int>();
			Ui.Run(() =>
			{
				main.Show();
				Ui.Get<CheckBox>(main, "chInterface").Checked = true;
				Ui.Get<TextBox>(main, "txtIndex1").Text = "R-17";
				Ui.Click(main, "cmdScan");
				Ui.Click(main, "cmdScan");
			}, Later(f =>
				{
					shown.Add(Thumbs(f).Length);
					Ui.Click(f, "frmContinue");
					shown.Add(Thumbs(f).Length);
					shown.Add(Thumbs(f)[1].ImageNumber);
					Last(f, "frmAccept");
				}),
				Later(f => { shown.Add(Thumbs(f).Length); Last(f, "frmDiscard"); }));
			Dispose(main);

			// The page Continue added is numbered 2.
			Assert.Equal(new[] { 1, 2, 2, 1 }, shown);
			Assert.Equal(new[] { "1" }, INIWrapper.GetINISectionNames(BatchFile).Cast<string>());
			Assert.Equal(job, Batch("JOB"));
			Assert.Equal("2", Batch("PAGES"));
			Assert.Equal(2, INIWrapper.GetINISection(BatchIni(work), "Batch List").Count);
			Assert.Equal("R-17", INIWrapper.GetINIValue(BatchIni(work), "INDEX VALUES", "1"));
			// The discarded batch's folder is gone, the accepted one stays.
			Assert.Equal(new[] { work + Batch("GUID") }, Directory.GetDirectories(work));
			Assert.Equal(new[] { "Discard this batch?" }, Ui.Messages);
		}

		[Fact]
		public void ScanIsRefusedWithoutAJobAWorkingFolderTheExportFoldersOrARequiredIndex()
		{
			string work = Ui.FreshProgramFolder();
			var main = new frmScanBurstPlus();
			Ui.Run(() => { main.Show(); Ui.Click(main, "cmdScan"); });
			Dispose(main);
			string[] folders = { work + "backup", work + "export", work + "nobarcode" };
			Save(new Job
			{
				JobName = "Invoices", CustomIndex1Enabled = true, CustomIndex1Reqd = true,
				CustomIndex1Name = "Invoice No", BackupExportImages = true, BackupExportImagesFolder = folders[0],
				ExportImages = true, ExportImagesFolder = folders[1], NoBarcodeExport = true,
				NoBarcodeExportFolder = folders[2]
			});
			main = new frmScanBurstPlus();
			Ui.Run(() =>
			{
				main.Show();
				Ui.Get<TextBox>(main, "txtWorkingFolder").Text = " ";
				Ui.Click(main, "cmdScan");
				Ui.Get<TextBox>(main, "txtWorkingFolder").Text = work;
				foreach (string folder in folders)
				{
					Ui.Click(main, "cmdScan");
					Directory.CreateDirectory(folder);
				}
				Ui.Click(main, "cmdScan");
			});
			Dispose(main);

			// Each refusal is a warning; no scan window opens (Run fails on one) and no batch is made.
			Assert.Equal(6, Ui.Messages.Count);
			Assert.StartsWith("No jobs have been defined.", Ui.Messages[0]);
			Assert.StartsWith("A working folder has not been set.", Ui.Messages[1]);
			Assert.StartsWith("The backup directory", Ui.Messages[2]);
			Assert.StartsWith("The export directory", Ui.Messages[3]);
			Assert.StartsWith("The directory for images with no barcodes", Ui.Messages[4]);
			Assert.Equal("Scan index Invoice No is required.", Ui.Messages[5]);
			Assert.False(File.Exists(BatchFile));
			Assert.Equal(folders.Length, Directory.GetDirectories(work).Length);
		}

		[Fact]
		public void ScanningFromAFolderWithTheInterfaceTakesEveryPageOfTheChosenFiles()
		{
			string work = Ui.FreshProgramFolder();
			Save(new Job { JobName = "Post" });
			// The dialog opens on the scan folder; the pages lie below it (see Choose).
			string source = work.TrimEnd('/') + "-in";
			string[] png = Pages(Path.Combine(source, "pages"), "a.png", "c.png");
			string tif = Ui.MultiPageTiff(Path.Combine(source, "pages", "b.tif"), 64, 64, 64);
			var main = new frmScanBurstPlus();
			var shown = new List<int>();
			Ui.Run(() =>
			{
				main.Show();
				Ui.Get<CheckBox>(main, "chScanFromFolder").Checked = true;
				Ui.Get<TextBox>(main, "txtScanFromFolder").Text = source;
				Ui.Get<CheckBox>(main, "chInterface").Checked = true;
				Ui.Click(main, "cmdScan");
				Ui.Click(main, "cmdScan");
			}, Later(f =>
				{
					shown.Add(Thumbs(f).Length);
					Ui.Click(f, "frmContinue");
					shown.Add(Thumbs(f).Length);
					Last(f, "frmAccept");
				}),
				Choose(png[0], tif),
				Choose(png[1]),
				Later(f => { shown.Add(Thumbs(f).Length); Last(f, "frmDiscard"); }),
				Choose(png[1]));
			Dispose(main);

			// The TIFF gives one page each; the first chosen file is taken last (booklets).
			Assert.Equal(new[] { 4, 5, 1 }, shown);
			Assert.Equal(new[] { "1=0_b.tif", "2=1_b.tif", "3=2_b.tif", "4=a.TIF", "5=c.TIF" },
				INIWrapper.GetINISection(BatchIni(work), "Batch List").Cast<string>());
			Assert.Equal("5", Batch("PAGES"));
			Assert.Equal(new[] { "1" }, INIWrapper.GetINISectionNames(BatchFile).Cast<string>());
			Assert.Equal(new[] { work + Batch("GUID") }, Directory.GetDirectories(work));
		}

		[Fact]
		public void ScanningWithoutTheInterfaceAsksForTheBatchOption()
		{
			string work = Ui.FreshProgramFolder();
			Save(new Job { JobName = "Post" });
			Feed(work, 2);
			var main = new frmScanBurstPlus();
			var said = new List<string>();
			bool acceptWithoutPages = true;
			Ui.Run(() =>
			{
				main.Show();
				Ui.Click(main, "cmdScan");
				Ui.Get<CheckBox>(main, "chScanFromFolder").Checked = true;
				Ui.Get<TextBox>(main, "txtScanFromFolder").Text = Directory.CreateDirectory(work.TrimEnd('/') + "-in").FullName;
				Ui.Click(main, "cmdScan");
			}, CloseIfLeftOpen,
				f => { said.Add(f.Controls["label1"].Text); Last(f, "cmdContinue"); },
				f => { said.Add(f.Controls["label1"].Text); Last(f, "cmdAccept"); },
				CloseIfLeftOpen,
				f => ((Button)f.CancelButton).PerformClick(), // the file dialog (see Choose)
				f =>
				{
					said.Add(f.Controls["label1"].Text);
					acceptWithoutPages = Ui.Get<Button>(f, "cmdAccept").Enabled;
					Last(f, "cmdDiscard");
				});
			Dispose(main);

			// From the scanner: Continue scans one more page, Accept makes the batch. From the
			// folder with the file dialog cancelled: no page, Accept is off and Discard drops it.
			Assert.Equal(new[] { "1 page(s)", "2 page(s)", "0 page(s)" }, said.Select(s => s.Substring(0, 9)));
			Assert.False(acceptWithoutPages);
			Assert.Equal(new[] { "1" }, INIWrapper.GetINISectionNames(BatchFile).Cast<string>());
			Assert.Equal("2", Batch("PAGES"));
			Assert.Equal(2, INIWrapper.GetINISection(BatchIni(work), "Batch List").Count);
			Assert.Equal(new[] { work + Batch("GUID") }, Directory.GetDirectories(work));
		}

		[Fact]
		public void ScannerSettingsChooseTheResolutionTheScannerUses()
		{
			string work = Ui.FreshProgramFolder();
			Save(new Job { JobName = "Photos" });
			Feed(work, 1);
			var main = new frmScanBurstPlus();
			string reopened = null;
			Action<Form, string> choose = (f, dpi) =>
			{
				ComboBox resolution = Ui.Get<ComboBox>(f, "cboResolution");
				resolution.SelectedIndex = resolution.Items.IndexOf(dpi);
			};
			Ui.Run(() =>
			{
				main.Show();
				Ui.Click(main, "cmdAdminMode");
				Ui.Click(main, "tabStripButton3");
				Ui.Click(main, "button1");
				Ui.Click(main, "button1");
				Ui.Click(main, "tabStripButton1");
				Ui.Get<CheckBox>(main, "chInterface").Checked = true;
				Ui.Click(main, "cmdScan");
			}, f => { Ui.Get<TextBox>(f, "txtPassword").Text = "pass"; Last(f, "cmdOK"); },
				f => { choose(f, "300"); Last(f, "cmdOK"); },
				f => { reopened = Ui.Get<ComboBox>(f, "cboResolution").Text; choose(f, "600"); Last(f, "cmdCancel"); },
				Later(f => Last(f, "frmAccept")));
			Dispose(main);

			string settings = Path.Combine(Application.StartupPath, "ScannerSettings.ini");
			Assert.Equal("300", reopened);
			Assert.Equal("300", INIWrapper.GetINIValue(settings, "Scanner", "Resolution"));
			Assert.Equal("Feeder folder scanner", INIWrapper.GetINIValue(settings, "Scanner", "Source"));
			// The scan read the saved source (an unknown one fails with an error) and took the page.
			// Its resolution cannot be checked: libgdiplus writes TIFF pages without resolution tags.
			Assert.Equal("1", Batch("PAGES"));
			Assert.Equal(new[] { "Administrator mode enabled." }, Ui.Messages);
		}

		[Fact]
		public void ExportAgentsAreAddedUpdatedAndDeletedWithTheJob()
		{
			string work = Ui.FreshProgramFolder();
			string job = Save(new Job { JobName = "Claims" });
			// As the main window's Update opens it.
			var form = new frmJob();
			form.cmdJobAdd.Visible = false;
			form.cmdUpdate.Visible = true;
			form.JobID = job;
			Action<Form, string, string> type = (f, box, text) => Ui.Get<TextBox>(f, box).Text = text;
			int caret = 0, selected = -1;
			Ui.Run(() => { form.ShowDialog(); form.Dispose(); },
				f =>
				{
					var agents = Ui.Get<ListView>(f, "lvExports");
					Ui.Get<TabControl>(f, "tabControl1").SelectedTab = Ui.Get<TabPage>(f, "tabPage2");
					Ui.Click(f, "cmdAddExportAgent");
					Ui.Click(f, "cmdAddExportAgent");
					agents.Items[0].Selected = true;
					Ui.Click(f, "cmdUpdateExportAgent");
					agents.Items[0].Selected = false;
					agents.Items[1].Selected = true;
					Ui.Click(f, "cmdDeleteExportAgent");
					Last(f, "cmdUpdate");
				},
				f => { Ui.Click(f, "cmdOK"); type(f, "txtAgentName", "Notes"); Last(f, "cmdOK"); },
				f =>
				{
					// The extension box left empty stays empty and is refused.
					type(f, "txtExportFolder", work);
					Ui.Call(f, "txtFileExtension_Leave", f, EventArgs.Empty);
					Ui.Click(f, "cmdAdd");
					type(f, "txtFileExtension", ".txt");
					// A placeholder chosen from the list goes in at the caret, which then stands after it.
					var template = Ui.Get<TextBox>(f, "txtTemplate");
					template.Text = "ab";
					template.Select(1, 0);
					Ui.Get<ListBox>(f, "listBoxAutoComplete").SelectedItem = "GUID";
					Ui.Call(f, "listBoxAutoComplete_MouseDoubleClick", f, null);
					caret = template.SelectionStart;
					selected = template.SelectionLength;
					Last(f, "cmdAdd");
				},
				f => { type(f, "txtAgentName", "Ledger"); Ui.Get<ComboBox>(f, "cboAgentType").SelectedIndex = 1; Last(f, "cmdOK"); },
				f => { type(f, "txtConnectionString", "Provider=x"); type(f, "txtSQL", "INSERT 1"); Last(f, "cmdAdd"); },
				f => { type(f, "txtFileExtension", ".csv"); Last(f, "cmdUpdate"); });

			Assert.Equal(new[]
			{
				"Please enter a name for this export agent.", "Please configure the file extension for this agent.",
				"File export agent added successfully.",
				"Database export agent added successfully.", "File export agent updated successfully.",
				"Delete export agent: Ledger?", "Claims has been updated successfully."
			}, Ui.Messages);
			var saved = new Job(job);
			Assert.Equal(new[] { "Notes" }, saved.AgentNames.Cast<string>());
			Assert.Equal(new[] { "File" }, saved.AgentTypes.Cast<string>());
			Assert.Equal(new[] { "Yes" }, saved.AgentsEnabled.Cast<string>());
			Assert.Equal(new[] { work }, saved.AgentData1.Cast<string>());
			Assert.Equal(new[] { ".csv" }, saved.AgentData2.Cast<string>());
			Assert.Equal(new[] { "a|GUID| b" }, saved.AgentData3.Cast<string>());
			Assert.Equal(new[] { 8, 0 }, new[] { caret, selected });
		}

		/// <summary>
		/// A batch of drawn pages made as the program makes it, moved on by engine passes to
		/// Awaiting Splitting QC by a job splitting on a page count of 1 (every page single).
		/// </summary>
		static string QcBatch(string work, int pages, out string job)
		{
			job = Save(new Job
			{
				JobName = "Checked", DoNotSplit = false, SplitOnPages = true, SplitOnPagesPageCount = 1,
				EnableSplittingQC = true
			});
			var batch = new ScanFromFolder("", job, work);
			batch.Initialise();
			batch._selectedFiles = Pages(work + "in", Enumerable.Range(1, pages).Select(n => n + ".png").ToArray());
			batch.CopyFiles();
			batch.AcceptBatch(pages);
			var engine = new ProcessEngine(Application.StartupPath, work, "", false, "");
			Ui.Pass(engine);
			Ui.Pass(engine);
			Assert.Equal("Awaiting Splitting QC", Batch("STATUS"));
			return batch.BatchGuid;
		}

		/// <summary>As the main window's SplittingQC opens the batch (sheet "1").</summary>
		static void Qc(string job, string work, string guid, params Action<Form>[] dialogs)
		{
			Ui.Run(() =>
			{
				using (var qc = new frmScanInterface(true, job, work, guid, "1"))
				{
					qc.ShowDialog();
				}
			}, dialogs);
		}

		[Fact]
		public void SplittingQcAppliesTheCheckedSplitAndCancelLeavesTheBatch()
		{
			string work = Ui.FreshProgramFolder();
			string guid = QcBatch(work, 3, out string job);
			string ini = work + guid + "\\" + guid + ".ini";
			string shown = null, banded = null, info = null;
			Func<string> split = () => string.Join(",", INIWrapper.GetINISection(ini, "Split List").Cast<string>());
			Qc(job, work, guid, f => { shown = Marks(f); Band(f, 1, 3); Last(f, "cmdCancel"); });
			Assert.Equal("444", shown);
			Assert.Equal("1=4,2=4,3=4", split());
			Assert.Equal("Awaiting Splitting QC", Batch("STATUS"));

			Qc(job, work, guid,
				f =>
				{
					Band(f, 1, 3);
					banded = Marks(f);
					Click(f, 3, MouseButtons.Right);
					Last(f, "cmdApply");
				},
				f => { info = string.Join("|", Nodes(Ui.Get<TreeView>(f, "treeView1").Nodes)); f.Close(); });
			Assert.Equal("123", banded);
			Assert.Equal("1=1,2=2,3=3", split());
			Assert.Equal("Ready for Image Export", Batch("STATUS"));
			Assert.NotNull(INIWrapper.GetINIValue(ini, "SPLITTING QC", "Completed"));
			Assert.Equal("Batch|Number: 1|Batch Pages: 3|Page Number: 3|Documents: 1|Document|Document Number: 1|"
				+ "Document Pages: 3|Page Information|Barcodes Found: 0|Barcodes Matched: 0", info);
		}

		static IEnumerable<string> Nodes(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Nodes(n.Nodes)));
		}

		[Fact]
		public void DocumentBandsFollowTheLeftClicks()
		{
			string work = Ui.FreshProgramFolder();
			string guid = QcBatch(work, 4, out string job);
			var marks = new List<string>();
			Qc(job, work, guid, f =>
			{
				Band(f, 1, 4);
				marks.Add(Marks(f));
				Band(f, 4, 1);
				marks.Add(Marks(f));
				Band(f, 4, 4);
				marks.Add(Marks(f));
				Band(f, 2, 3);
				marks.Add(Marks(f));
				Last(f, "cmdCancel");
			});
			// Start, middle, end; a backwards band changes nothing; a page clicked twice is single
			// and closes the document before it; a band's neighbours close and open documents.
			Assert.Equal(new[] { "1223", "1223", "1234", "4134" }, marks);
		}
	}
}
