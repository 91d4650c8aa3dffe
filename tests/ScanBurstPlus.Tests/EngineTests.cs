using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZXing;

namespace ScanBurstPlus.Tests
{
	/// <summary>
	/// The batch life in ProcessEngine: each pass moves a batch one status step (BatchFile.ini).
	/// </summary>
	public class EngineTests
	{
		string work;
		ProcessEngine engine;

		/// <summary>A fresh program folder and an engine on it; body runs with dialogs answered.</summary>
		void Engine(Action body)
		{
			work = Ui.FreshProgramFolder();
			engine = new ProcessEngine(Application.StartupPath, work, "", false, "");
			Ui.Run(body);
			// No error shown on the way: the only messages are the jobs' confirmations.
			Assert.All(Ui.Messages, m => Assert.Matches(" has been (added|updated) successfully\\.$", m));
		}

		/// <summary>Saves a job as frmJob does (Job.SaveJob) and returns its ID.</summary>
		static string NewJob(Job job)
		{
			job.JobName = "Engine job";
			job.SaveJob();
			return job.JobID;
		}

		/// <summary>
		/// A page drawn in the test: white, with a Code128 barcode when text is given.
		/// </summary>
		static void Page(string file, string barcode)
		{
			using (var page = new Bitmap(800, 500))
			{
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					if (barcode != null)
					{
						var writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = { Width = 600, Height = 150 } };
						g.DrawImage(writer.Write(barcode), 100, 150);
					}
				}
				page.Save(file, ImageFormat.Png);
			}
		}

		/// <summary>
		/// Makes a batch as the scan-from-folder path does: one drawn page per entry (null: no
		/// barcode), copied and accepted. Returns the batch GUID; sections count 1, 2, ...
		/// </summary>
		string Batch(string job, params string[] barcodes)
		{
			string[] files = new string[barcodes.Length];
			for (int i = 0; i < files.Length; i++)
			{
				files[i] = work + "p" + (i + 1) + "_" + Guid.NewGuid().ToString("N") + ".png";
				Page(files[i], barcodes[i]);
			}
			var sff = new ScanFromFolder("", job, work);
			sff.Initialise();
			// CopyFiles copies the first selected file last (booklets), so the last page goes first.
			sff._selectedFiles = files.Skip(files.Length - 1).Concat(files.Take(files.Length - 1)).ToArray();
			sff.CopyFiles();
			sff.AcceptBatch(files.Length);
			return sff.BatchGuid;
		}

		string Ini(string guid)
		{
			return work + guid + "\\" + guid + ".ini";
		}

		static string Status(string section)
		{
			return INIWrapper.GetINIValue("BatchFile.ini", section, "STATUS");
		}

		/// <summary>The Split List marks in page order, e.g. "1,2,3,4".</summary>
		string Split(string guid, int pages)
		{
			return string.Join(",", Enumerable.Range(1, pages).Select(p => INIWrapper.GetINIValue(Ini(guid), "Split List", p.ToString())));
		}

		void Passes(int n)
		{
			for (int i = 0; i < n; i++)
			{
				Ui.Pass(engine);
			}
		}

		[Fact]
		public void BarcodeSplittingMarksDocumentsFromTheJobsPatterns()
		{
			Engine(() =>
			{
				var qc = new Job { DoNotSplit = false, SplitOnBarcode = true, EnableSplittingQC = true };
				qc.Barcodes.Add("INV-*");
				qc.Barcodes.Add("ABC?");
				var noQc = new Job { DoNotSplit = false, SplitOnBarcode = true };
				noQc.Barcodes.Add("INV-*");
				string a = Batch(NewJob(qc), "XYZ-0001", null, null, "INV-0001", "inv-0002", null);
				string b = Batch(NewJob(noQc), "XYZ-0002");
				string ends = Batch(NewJob(noQc), "XYZ-0003", null, "INV-0003");
				string single = Batch(NewJob(noQc), "XYZ-0004", "INV-0004", "INV-0005");
				Ui.Pass(engine);
				// Page 1 read a barcode no pattern matches (2) and is fixed to 1 as page 2 goes on;
				// the match on page 4 ends page 3 (3); page 4 is single (4) as page 5 starts again
				// (patterns are case-blind); the last page ends its document (2 becomes 3).
				Assert.Equal("1,2,3,4,1,3", Split(a, 6));
				Assert.Equal("XYZ-0001|", INIWrapper.GetINIValue(Ini(a), "Barcode List", "1"));
				Assert.Equal("", INIWrapper.GetINIValue(Ini(a), "Barcode Match List", "1"));
				Assert.Equal("INV-0001|", INIWrapper.GetINIValue(Ini(a), "Barcode Match List", "4"));
				Assert.Equal("Awaiting Splitting QC", Status("1"));
				// A one-page batch is one single-page document, and without QC it goes to export.
				Assert.Equal("4", Split(b, 1));
				Assert.Equal("Ready for Image Export", Status("2"));
				// Page 1 with an unmatched barcode starts the document that page 2 ends, and is
				// alone when page 2 is.
				Assert.Equal("1,3,4", Split(ends, 3));
				Assert.Equal("4,4,4", Split(single, 3));
				Assert.NotNull(INIWrapper.GetINIValue(Ini(b), "BARCODE DETECTION", "Completed"));
			});
		}

		[Fact]
		public void PageCountAndDoNotSplitMarkTheirDocuments()
		{
			Engine(() =>
			{
				string three = Batch(NewJob(new Job { DoNotSplit = false, SplitOnPages = true, SplitOnPagesPageCount = 3, EnableSplittingQC = true }), new string[7]);
				string one = Batch(NewJob(new Job { DoNotSplit = false, SplitOnPages = true, SplitOnPagesPageCount = 1, EnableSplittingQC = true }), new string[3]);
				string whole = Batch(NewJob(new Job()), new string[4]);
				Ui.Pass(engine);
				Assert.Equal("Ready for Split On Page Count", Status("3"));
				Ui.Pass(engine);
				// Count 3 on 7 pages: two documents of three, and page 7 alone.
				Assert.Equal("1,2,3,1,2,3,4", Split(three, 7));
				Assert.Equal("4,4,4", Split(one, 3));
				Assert.Equal("Awaiting Splitting QC", Status("1"));
				Assert.Equal("Ready for Do Not Split Procedure", Status("3"));
				Ui.Pass(engine);
				Assert.Equal("1,2,2,3", Split(whole, 4));
				Assert.Equal("Ready for Image Export", Status("3"));
				Assert.Equal("Awaiting Splitting QC", Status("2"));
			});
		}

		[Fact]
		public void ImageExportWritesSinglePagesOnTheGuidWithABackupAndTheWatermark()
		{
			Engine(() =>
			{
				var job = new Job { DoNotSplit = false, SplitOnPages = true, SplitOnPagesPageCount = 2, ExportImages = true, ExportSinglePages = true, NameOnGuid = true, BackupExportImages = true };
				job.ExportImagesFolder = work + "out/";
				job.BackupExportImagesFolder = work + "backup/";
				Directory.CreateDirectory(job.ExportImagesFolder);
				Directory.CreateDirectory(job.BackupExportImagesFolder);
				string guid = Batch(NewJob(job), new string[3]);
				Passes(3);
				Assert.Equal("Ready for Data Export", Status("1"));
				// Split 1,3,4: document 1 has pages 1 and 2, document 2 page 3. Single pages, as
				// joining pages into one TIFF needs Image.SaveAdd, which libgdiplus lacks.
				string[] names = { guid + "_1_1.TIF", guid + "_1_2.TIF", guid + "_2_1.TIF" };
				Assert.Equal(names, Directory.GetFiles(job.ExportImagesFolder).Select(Path.GetFileName).OrderBy(n => n));
				Assert.Equal(names, Directory.GetFiles(job.BackupExportImagesFolder).Select(Path.GetFileName).OrderBy(n => n));
				Assert.Equal(job.ExportImagesFolder + names[2], INIWrapper.GetINIValue(Ini(guid), "Image Name List", "3"));
				// Unlicensed, the exported page carries the watermark its white source lacks.
				using (var source = new Bitmap(work + guid + "\\" + INIWrapper.GetINIValue(Ini(guid), "Batch List", "3")))
				using (var export = new Bitmap(job.ExportImagesFolder + names[2]))
				{
					Assert.Equal(source.Size, export.Size);
					Assert.Equal(ImageFormat.Tiff, export.RawFormat);
					Assert.Contains(Enumerable.Range(0, 800), x => export.GetPixel(x, 250).ToArgb() != source.GetPixel(x, 250).ToArgb());
				}
			});
		}

		[Fact]
		public void ManualExportWaitsForExportBatchThenNamesOnThePrefix()
		{
			Engine(() =>
			{
				var job = new Job { ManualExport = true, ExportImages = true, NameOnPrefix = true, NameOnPrefixValue = "IN: A/B" };
				job.ExportImagesFolder = work + "out/";
				Directory.CreateDirectory(job.ExportImagesFolder);
				string guid = Batch(NewJob(job), new string[1]);
				Passes(5);
				Assert.Equal("Awaiting Manual Export", Status("1"));
				Assert.Empty(Directory.GetFiles(job.ExportImagesFolder));
				// Export Batch (frmScanBurstPlus.ExportBatch) releases it.
				new Batch(work, guid).ReadyForExportBatch("1");
				Ui.Pass(engine);
				Assert.Equal("Ready for Data Export", Status("1"));
				Assert.NotNull(INIWrapper.GetINIValue(Ini(guid), "MANUAL EXPORT", "Completed"));
				// The prefix loses its colon, slash and space; then comes the time.
				string name = Path.GetFileName(Directory.GetFiles(job.ExportImagesFolder).Single());
				Assert.Matches("^INAB[0-9]{14}\\.TIF$", name);
			});
		}

		[Fact]
		public void FileAgentWritesOneFilePerDocumentWithTheTokensReplaced()
		{
			Engine(() =>
			{
				var job = new Job { DoNotSplit = false, SplitOnBarcode = true, ExportImages = true, ExportSinglePages = true, NameOnGuid = true, CustomIndex1Enabled = true, CustomIndex1Name = "Customer" };
				job.Barcodes.Add("INV*");
				job.ExportImagesFolder = work + "out/";
				Directory.CreateDirectory(job.ExportImagesFolder);
				Directory.CreateDirectory(work + "data/");
				foreach (string enabled in new[] { "Yes", "No" })
				{
					job.AgentNames.Add("Agent" + enabled);
					job.AgentTypes.Add("File");
					job.AgentsEnabled.Add(enabled);
					job.AgentCreateDates.Add("today");
					job.AgentData1.Add(work + "data/");
					job.AgentData2.Add("." + enabled);
					job.AgentData3.Add("|GUID|;|SCAN_JOB_NAME|;|SCAN_INDEX_1_NAME|=|SCAN_INDEX_1_VALUE|;|DOCUMENT_IMAGE_LIST|;|DOCUMENT_IMAGE_LIST_NUMBERED|;|DOCUMENT_PAGE_COUNT|;|BARCODES_DETECTED|;|ORIGINAL_FILE_NAME||NL||DATA_EXPORT_PATH|");
				}
				// A database agent (OleDb through FENTETOR.ADO) cannot run here: Mono has no OLE DB.
				clsGeneral._scanindex1 = "ACME";
				// Split List 1,3,1,3, held in the INI as 1,2,4,3: page 3's mark is written last.
				string guid = Batch(NewJob(job), "INV0001", null, "INV0002", null);
				Passes(4);
				Assert.Equal("Export Complete", Status("1"));
				string[] files = Directory.GetFiles(work + "data/").OrderBy(f => f).ToArray();
				Assert.Equal(2, files.Length);
				for (int doc = 1; doc <= 2; doc++)
				{
					Assert.StartsWith(work + "data/" + guid + "_", files[doc - 1]);
					Assert.EndsWith(".Yes", files[doc - 1]);
					string page = INIWrapper.GetINIValue(Ini(guid), "Batch List", (2 * doc - 1).ToString());
					string images = guid + "_" + doc + "_1.TIF, " + guid + "_" + doc + "_2.TIF";
					string numbered = "1 = " + guid + "_" + doc + "_1.TIF, 2 = " + guid + "_" + doc + "_2.TIF";
					Assert.Equal(guid + ";" + job.JobName + ";Customer=ACME;" + images + ";" + numbered + ";2;INV000" + doc + "|;" + page + Environment.NewLine + work + "data/", File.ReadAllText(files[doc - 1]));
				}
				// Times are stamped, and data files named, on a 24-hour clock.
				foreach (string stamp in new[] { INIWrapper.GetINIValue(Ini(guid), "BATCH CREATED", "Completed"), INIWrapper.GetINIValue(Ini(guid), "DATA EXPORT", "Completed"), Path.GetFileNameWithoutExtension(files[0]).Substring(guid.Length + 1) })
				{
					Assert.InRange(DateTime.Now - DateTime.ParseExact(stamp, new[] { "yyyy-MM-dd HH:mm:ss", "yyyyMMdd_HHmmss" }, null, System.Globalization.DateTimeStyles.None), TimeSpan.Zero, TimeSpan.FromMinutes(5));
				}
				// A job that exports no images, and so has no export folder, has no image names.
				job.ExportImages = false;
				job.ExportImagesFolder = "";
				job.UpdateJob();
				string none = Batch(job.JobID, new string[1]);
				Passes(3);
				Assert.Equal("Export Complete", Status("2"));
				Assert.Empty(Directory.GetFiles(Application.StartupPath, none + "*"));
				string text = File.ReadAllText(Directory.GetFiles(work + "data/", none + "_*").Single());
				Assert.StartsWith(none + ";" + job.JobName + ";Customer=ACME;;;1;;", text);
			});
		}

		[Fact]
		public void WatchFolderTurnsAMultiPageTiffIntoABatchAndLeavesOtherFiles()
		{
			Engine(() =>
			{
				string watch = work + "watch";
				Directory.CreateDirectory(watch);
				string job = NewJob(new Job());
				engine = new ProcessEngine(Application.StartupPath, work, watch, true, job);
				// libgdiplus cannot write several pages (no SaveAdd), so the TIFF is written here.
				Ui.MultiPageTiff(Path.Combine(watch, "scan.tif"), 100, 120, 140);
				Ui.Pass(engine);
				string guid = INIWrapper.GetINIValue("BatchFile.ini", "1", "GUID");
				Assert.Equal("3", INIWrapper.GetINIValue("BatchFile.ini", "1", "PAGES"));
				Assert.Equal(job, INIWrapper.GetINIValue("BatchFile.ini", "1", "JOB"));
				for (int page = 0; page < 3; page++)
				{
					string name = INIWrapper.GetINIValue(Ini(guid), "Batch List", (page + 1).ToString());
					Assert.Equal(page + "_scan.tif", name);
					using (var image = new Bitmap(work + guid + "\\" + name))
					{
						Assert.Equal(100 + 20 * page, image.Width);
					}
				}
				Assert.Empty(Directory.GetFiles(watch));
				// The batch is taken up in the same pass.
				Assert.Equal("Ready for Split On Page Count", Status("1"));
				string[] others = { "notes.txt", "a.doc", "b.pdf", "c.xml" };
				foreach (string other in others)
				{
					File.WriteAllText(Path.Combine(watch, other), "not an image");
				}
				Ui.Pass(engine);
				Assert.Single(INIWrapper.GetINISectionNames("BatchFile.ini"));
				// The batch begun for them was discarded: only the first batch and the watch folder remain.
				Assert.Equal(2, Directory.GetDirectories(work).Length);
				// An image among them is taken all the same, and they stay.
				Page(Path.Combine(watch, "single.png"), null);
				Ui.Pass(engine);
				Assert.Equal("1", INIWrapper.GetINIValue("BatchFile.ini", "2", "PAGES"));
				Assert.Equal(others.OrderBy(n => n), Directory.GetFiles(watch).Select(Path.GetFileName).OrderBy(n => n));
			});
		}

		[Fact]
		public void ResetStartsABatchAgainAndAFinishedBatchIsPurgedOnceOldEnough()
		{
			Engine(() =>
			{
				var job = new Job { NameOnGuid = true };
				job.ExportImagesFolder = work + "out/";
				Directory.CreateDirectory(job.ExportImagesFolder);
				string id = NewJob(job);
				string old = Batch(id, new string[1]);
				string reset = Batch(id, new string[1]);
				Passes(5);
				Assert.Equal("Export Complete", Status("1"));
				Assert.Equal("Export Complete", Status("2"));
				new Batch(work, reset).ResetBatch("2");
				Assert.Equal("Ready for Barcode Detection", Status("2"));
				Assert.Empty(INIWrapper.GetINISection(Ini(reset), "Split List"));
				clsAppSettings.PurgePeriod = "minute";
				clsAppSettings.PurgeInterval = 5;
				Ui.Pass(engine);
				Assert.Equal("Ready for Split On Page Count", Status("2"));
				Assert.Equal("Export Complete", Status("1"));
				File.SetLastAccessTime(Ini(old), DateTime.Now.AddMinutes(-10));
				Ui.Pass(engine);
				Assert.Null(Status("1"));
				Assert.False(Directory.Exists(work + old));
			});
		}
	}
}
