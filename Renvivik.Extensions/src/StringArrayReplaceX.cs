using System.Collections.Generic;

namespace Renvivik.Extensions
{
	public static class StringArrayReplaceX
	{
		/// <summary>
		/// Replaces each of the patterns in turn (case-insensitive regular expressions, as IReplace).
		/// </summary>
		public static string IReplace(this string aInput, IEnumerable<string> aOldPatterns, string aNewPattern)
		{
			foreach (var pattern in aOldPatterns)
				aInput = aInput.IReplace(pattern, aNewPattern);
			return aInput;
		}
	}
}
