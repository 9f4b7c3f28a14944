/*
 * Counts the four candidate delimiters (comma, semicolon, tab and vertical bar) in a text sample
 * and picks one of them. Add tallies characters. GetOne answers only when exactly one kind was
 * seen, and GetMostFrequent needs a strict winner, so ties return '\0'. The + operator merges two
 * tallies into a new object and leaves both operands unchanged.
 */
namespace DevExpress.XtraSpreadsheet.Import.Csv {
	class DelimiterStatistic {
		const char comma = ',';
		const char semicolon = ';';
		const char tab = '\t';
		const char verticalLine = '|';
		public int CommaCount { get; private set; }
		public int SemicolonCount { get; private set; }
		public int TabCount { get; private set; }
		public int VerticalLineCount { get; private set; }
		public void Add(char ch) {
			if(ch == comma) {
				CommaCount++;
				return;
			}
			if(ch == semicolon) {
				SemicolonCount++;
				return;
			}
			if(ch == tab) {
				TabCount++;
				return;
			}
			if(ch == verticalLine) {
				VerticalLineCount++;
			}
		}
		/// <summary>
		/// Returns a delimiter only if it is the single kind counted; any mix of kinds returns
		/// '\0'.
		/// </summary>
		public char GetOne() {
			if(CommaCount > 0 && SemicolonCount == 0 && TabCount == 0 && VerticalLineCount == 0) {
				return comma;
			}
			if(SemicolonCount > 0 && CommaCount == 0 && TabCount == 0 && VerticalLineCount == 0) {
				return semicolon;
			}
			if(TabCount > 0 && CommaCount == 0 && SemicolonCount == 0 && VerticalLineCount == 0) {
				return tab;
			}
			if(VerticalLineCount > 0 && CommaCount == 0 && SemicolonCount == 0 && TabCount == 0) {
				return verticalLine;
			}
			return '\0';
		}
		/// <summary>
		/// A comma that wins but is also the culture's one-character decimal separator may come
		/// from numbers, so the strict leader among the other three is used instead. For example,
		/// counts of comma 10, semicolon 4, tab 0 and bar 0, under a culture whose decimal
		/// separator is ',', give ';'. If semicolon and tab were both 4, the result would be '\0'.
		/// </summary>
		public char GetMostFrequent(System.Globalization.CultureInfo culture) {
			char separator = culture.NumberFormat.NumberDecimalSeparator.Length == 1 ? culture.NumberFormat.NumberDecimalSeparator[0] : '\0';
			char ch = GetMostFrequentCore();
			if(ch == comma && ch == separator) {
				if(SemicolonCount > TabCount && SemicolonCount > VerticalLineCount) {
					ch = semicolon;
				} else if(TabCount > SemicolonCount && TabCount > VerticalLineCount) {
					ch = tab;
				} else if(VerticalLineCount > SemicolonCount && VerticalLineCount > TabCount) {
					ch = verticalLine;
				} else {
					ch = '\0';
				}
			}
			return ch;
		}
		/// <summary>
		/// A delimiter wins only with a count strictly greater than each of the other three.
		/// </summary>
		char GetMostFrequentCore() {
			if(CommaCount > SemicolonCount && CommaCount > TabCount && CommaCount > VerticalLineCount) {
				return comma;
			}
			if(SemicolonCount > CommaCount && SemicolonCount > TabCount && SemicolonCount > VerticalLineCount) {
				return semicolon;
			}
			if(TabCount > CommaCount && TabCount > SemicolonCount && TabCount > VerticalLineCount) {
				return tab;
			}
			if(VerticalLineCount > CommaCount && VerticalLineCount > SemicolonCount && VerticalLineCount > TabCount) {
				return verticalLine;
			}
			return '\0';
		}
		public static DelimiterStatistic operator +(DelimiterStatistic first, DelimiterStatistic second) {
			DelimiterStatistic result = new DelimiterStatistic();
			result.CommaCount = first.CommaCount + second.CommaCount;
			result.SemicolonCount = first.SemicolonCount + second.SemicolonCount;
			result.TabCount = first.TabCount + second.TabCount;
			result.VerticalLineCount = first.VerticalLineCount + second.VerticalLineCount;
			return result;
		}
	}
}
