using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace ScanBurstPlus
{
	/// <summary>
	/// Reads and writes INI files as the Windows profile functions do: section and key names
	/// match whatever their case. The engine thread and the window's timers share the files, so
	/// every call holds one lock and a file is replaced only once it is fully written.
	/// </summary>
	static class INIWrapper
	{
		private static readonly object _lock = new object();

		#region Reading
		public static string GetINIValue(string file, string section, string key)
		{
			lock (_lock)
			{
				List<string> lines = ReadLines(file);
				int start = FindSection(lines, section);
				if (start < 0)
				{
					return null;
				}
				int k = FindKey(lines, start, key);
				return k < 0 ? null : lines[k].Substring(lines[k].IndexOf('=') + 1).Trim();
			}
		}

		public static StringCollection GetINISectionNames(string file)
		{
			StringCollection sc = new StringCollection();
			lock (_lock)
			{
				foreach (string line in ReadLines(file))
				{
					string name = SectionName(line);
					if (name != null)
					{
						sc.Add(name);
					}
				}
			}
			return sc;
		}

		public static StringCollection GetINISection(string file, string section)
		{
			StringCollection sc = new StringCollection();
			lock (_lock)
			{
				List<string> lines = ReadLines(file);
				int start = FindSection(lines, section);
				for (int i = start + 1; start >= 0 && i < lines.Count && SectionName(lines[i]) == null; i++)
				{
					string line = lines[i].Trim();
					if (line != "" && !line.StartsWith(";"))
					{
						sc.Add(line);
					}
				}
			}
			return sc;
		}
		#endregion

		#region Writing
		/// <summary>
		/// Creates file and section as needed; a null key removes the whole section and a null
		/// value removes the key.
		/// </summary>
		public static void WriteINIValue(string file, string section, string key, string value)
		{
			lock (_lock)
			{
				List<string> lines = ReadLines(file);
				int start = FindSection(lines, section);
				if (start < 0)
				{
					if (key == null || value == null)
					{
						return;
					}
					lines.Add("[" + section + "]");
					start = lines.Count - 1;
				}
				int end = start + 1;
				while (end < lines.Count && SectionName(lines[end]) == null)
				{
					end++;
				}
				if (key == null)
				{
					lines.RemoveRange(start, end - start);
				}
				else
				{
					int k = FindKey(lines, start, key);
					if (value == null)
					{
						if (k >= 0)
						{
							lines.RemoveAt(k);
						}
					}
					else if (k >= 0)
					{
						lines[k] = key + "=" + value;
					}
					else
					{
						// After the section's last non-blank line, ahead of any blank lines.
						while (end > start + 1 && lines[end - 1].Trim() == "")
						{
							end--;
						}
						lines.Insert(end, key + "=" + value);
					}
				}
				string temp = file + ".tmp";
				File.WriteAllLines(temp, lines.ToArray());
				File.Copy(temp, file, true);
				File.Delete(temp);
			}
		}
		#endregion

		#region Helpers
		private static List<string> ReadLines(string file)
		{
			return File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
		}

		private static string SectionName(string line)
		{
			line = line.Trim();
			return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (string.Equals(SectionName(lines[i]), section, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		private static int FindKey(List<string> lines, int start, string key)
		{
			for (int i = start + 1; i < lines.Count && SectionName(lines[i]) == null; i++)
			{
				int eq = lines[i].IndexOf('=');
				if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
		#endregion
	}
}
