using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ScanBurstPlus.Tests
{
	/// <summary>
	/// Test helpers: a fresh program folder, dialogs answered as a user would answer them, and
	/// the forms' private controls and handlers.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>The texts of the message boxes that Run answered.</summary>
		public static List<string> Messages = new List<string>();

		/// <summary>How Run answers a Yes/No message box.</summary>
		public static DialogResult Answer = DialogResult.Yes;

		/// <summary>
		/// Empties the program folder (Application.StartupPath, made the current directory),
		/// resets the shared state and returns a new working folder, saved in admin.ini.
		/// </summary>
		public static string FreshProgramFolder()
		{
			string dir = Application.StartupPath;
			Directory.SetCurrentDirectory(dir);
			foreach (string f in Directory.GetFiles(dir, "*.ini"))
			{
				File.Delete(f);
			}
			clsAppSettings.AdministratorMode = false;
			clsAppSettings.PurgePeriod = "";
			clsAppSettings.PurgeInterval = 500;
			clsAppSettings.m_ExitAppCalled = clsAppSettings.m_OKtoExit = clsAppSettings._CalledFromExitForm = false;
			clsGeneral.ProductLicensed = false;
			clsGeneral._scanindex1 = clsGeneral._scanindex2 = clsGeneral._scanindex3 = clsGeneral._scanindex4 = clsGeneral._scanindex5 = "";
			Messages.Clear();
			Answer = DialogResult.Yes;
			string work = clsGeneral.AddSlash(Path.Combine(Path.GetTempPath(), "sbp-" + Guid.NewGuid().ToString("N")));
			Directory.CreateDirectory(work);
			INIWrapper.WriteINIValue(clsGeneral.AddSlash(dir) + "admin.ini", "Settings", "WorkingFolder", work);
			return work;
		}

		/// <summary>
		/// Runs action on this thread. Each dialog that opens meanwhile is handed, once it shows, to
		/// the next of dialogs (a message box is answered with Answer and its text kept in
		/// Messages); a form with no handler left is closed and counts as a failure.
		/// </summary>
		public static void Run(Action action, params Action<Form>[] dialogs)
		{
			var before = new ArrayList(Application.OpenForms);
			var handled = new ArrayList();
			var queue = new Queue<Action<Form>>(dialogs);
			string unexpected = null;
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (before.Contains(f) || handled.Contains(f) || !f.Visible || !f.Modal)
					{
						continue;
					}
					handled.Add(f);
					FieldInfo text = f.GetType().GetField("msgbox_text", Any);
					if (text != null)
					{
						Messages.Add((string)text.GetValue(f));
						bool question = f.Controls.Count > 1;
						f.BeginInvoke((Action)(() => f.DialogResult = question ? Answer : DialogResult.OK));
					}
					else if (queue.Count > 0)
					{
						Action<Form> handler = queue.Dequeue();
						f.BeginInvoke((Action)(() => handler(f)));
					}
					else
					{
						unexpected = unexpected ?? f.GetType().Name + " " + f.Text;
						f.BeginInvoke((Action)(() => f.Close()));
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				// Mono leaves an answered message box undisposed, owned by the dialog it came from;
				// finalized after that dialog, it throws on the finalizer thread and ends the run.
				foreach (Form f in handled)
				{
					if (f.GetType().GetField("msgbox_text", Any) != null)
					{
						f.Dispose();
					}
				}
			}
			if (unexpected != null)
			{
				throw new InvalidOperationException("Unexpected window: " + unexpected);
			}
		}

		/// <summary>Pumps the message loop until done() holds or the time runs out.</summary>
		public static bool Wait(Func<bool> done, int seconds = 60)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return done();
		}

		/// <summary>Runs one engine pass to its end.</summary>
		public static void Pass(ProcessEngine engine)
		{
			engine.StartEngine();
			Wait(() => !engine.ProcessBusyStatus);
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Any).GetValue(owner);
		}

		public static object Call(object owner, string method, params object[] args)
		{
			return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
		}

		/// <summary>Clicks a button or a tool strip item.</summary>
		public static void Click(object owner, string button)
		{
			object item = Get<object>(owner, button);
			item.GetType().GetMethod("PerformClick").Invoke(item, null);
		}

		/// <summary>
		/// An uncompressed 8-bit grey TIFF, one page 50 high per width, written by hand: libgdiplus
		/// cannot write several pages (no Image.SaveAdd), but reads them.
		/// </summary>
		public static string MultiPageTiff(string file, params int[] widths)
		{
			using (var w = new BinaryWriter(File.Create(file)))
			{
				w.Write(0x002A4949);
				w.Write(8);
				for (int p = 0; p < widths.Length; p++)
				{
					uint data = (uint)w.BaseStream.Position + 114, size = (uint)widths[p] * 50;
					uint[,] tags = { { 256, 4, (uint)widths[p] }, { 257, 4, 50 }, { 258, 3, 8 }, { 259, 3, 1 }, { 262, 3, 1 }, { 273, 4, data }, { 277, 3, 1 }, { 278, 4, 50 }, { 279, 4, size } };
					w.Write((short)9);
					for (int t = 0; t < 9; t++)
					{
						w.Write((ushort)tags[t, 0]);
						w.Write((ushort)tags[t, 1]);
						w.Write(1);
						w.Write(tags[t, 2]);
					}
					w.Write(p == widths.Length - 1 ? 0 : data + size);
					w.Write(Enumerable.Repeat((byte)200, (int)size).ToArray());
				}
			}
			return file;
		}
	}
}
