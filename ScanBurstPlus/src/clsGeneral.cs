using System;
using System.IO;
using System.Windows.Forms;

namespace ScanBurstPlus
{
	/// <summary>
	/// Messages, path and date helpers, and the state that the forms and the engine share.
	/// </summary>
	static class clsGeneral
	{
		public static bool ProductLicensed = false;
		public static int NoInterfaceResponse = 0;

		// Index values typed on the Scan tab, written into each accepted batch.
		public static string _scanindex1 = "";
		public static string _scanindex2 = "";
		public static string _scanindex3 = "";
		public static string _scanindex4 = "";
		public static string _scanindex5 = "";

		// Splitting QC: the batch layout that the thumbnails add their marks to.
		public static int _batchpages = 0;
		public static int _batchdocuments = 0;
		public static string _batchlayout = "";

		// The file export agent being added or updated.
		public static string _textexportstatus = "";
		public static string _textexportname = "";
		public static string _textexportlocation = "";
		public static string _textexportextension = "";
		public static string _textexporttext = "";
		public static bool _textexportenabled = false;

		// The database export agent being added or updated.
		public static string _dbexportstatus = "";
		public static string _dbexportname = "";
		public static string _dbexportconnstring = "";
		public static string _dbexportSQLtext = "";
		public static bool _dbexportenabled = false;

		#region Messages
		public static void ShowError(string message)
		{
			MessageBox.Show(message, clsAppSettings.Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowWarning(string message)
		{
			MessageBox.Show(message, clsAppSettings.Product, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void ShowInformation(string message)
		{
			MessageBox.Show(message, clsAppSettings.Product, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static bool ShowQuestion(string message)
		{
			return MessageBox.Show(message, clsAppSettings.Product, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public static bool ShowWarningQuestion(string message)
		{
			return MessageBox.Show(message, clsAppSettings.Product, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
		}
		#endregion

		public static string AddSlash(string path)
		{
			if (path == null || path == "" || path.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				return path;
			}
			return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Whole days, hours or minutes from start to end, negative when end is earlier; 0 for any
		/// other interval.
		/// </summary>
		public static long DateDiff(string interval, DateTime start, DateTime end)
		{
			TimeSpan span = end - start;
			switch (interval)
			{
				case "day":
					return (long)span.TotalDays;
				case "hour":
					return (long)span.TotalHours;
				case "minute":
					return (long)span.TotalMinutes;
				default:
					return 0;
			}
		}

		public static void HourGlassOn(Form form)
		{
			form.Cursor = Cursors.WaitCursor;
		}

		public static void HourGlassOff(Form form)
		{
			form.Cursor = Cursors.Default;
		}
	}
}
