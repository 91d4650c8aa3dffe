using System;
using System.Collections;

namespace ScanBurstPlus
{
	/// <summary>
	/// Orders "page=code" strings by their page number, so "9=..." comes before "10=...".
	/// </summary>
	class NumericComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return Page(x.ToString()).CompareTo(Page(y.ToString()));
		}

		private static long Page(string s)
		{
			int eq = s.IndexOf('=');
			return Convert.ToInt64(eq < 0 ? s : s.Substring(0, eq));
		}
	}
}
