using System.Text.RegularExpressions;

namespace ScanBurstPlus
{
	/// <summary>
	/// A regular expression for a whole-text wildcard: '*' any run of characters, '?' one
	/// character, everything else literal.
	/// </summary>
	class Wildcard : Regex
	{
		public Wildcard(string pattern, RegexOptions options) : base(WildcardToRegex(pattern), options)
		{
		}

		private static string WildcardToRegex(string pattern)
		{
			return "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
		}
	}
}
