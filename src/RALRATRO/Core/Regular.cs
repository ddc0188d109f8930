/*
 * Pulls the first run of digits out of a string as an int.
 */
using System.Text.RegularExpressions;

namespace RALRATRO.Core
{
	public static class Regular
	{
		/// <summary>
		/// "128 kbps" gives 128; null, empty or digitless text gives 0.
		/// </summary>
		public static int Parse(string s)
		{
			if (s != null && s.Length > 0)
			{
				Match match = Regular.regex.Match(s);
				if (match.Success)
				{
					return int.Parse(match.Value);
				}
			}
			return 0;
		}

		private static Regex regex = new Regex("\\d+", RegexOptions.Compiled | RegexOptions.Singleline);
	}
}
