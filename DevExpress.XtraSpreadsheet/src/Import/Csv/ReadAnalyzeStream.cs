/*
 * Detects a text file's delimiter and splits the file into rows of fields. CollectStatistics
 * samples the stream, and AnalyzeStatistics turns the resulting tallies into a delimiter. ReadLine
 * then reads one row per call into the shared DataAccumulator exposed as Fields, and hands quoted
 * fields to AnalyzeContentQuote. The end-of-line predicates read through Reader and may consume
 * the second character of a two-character line break, which they record in lastChar.
 */
namespace DevExpress.XtraSpreadsheet.Import.Csv {
	using System;
	using System.Windows.Forms;
	using DevExpress.SpreadsheetSource.Csv;

	class ReadAnalyzeStream {
		/// <summary>
		/// Three tallies: delimiters outside quotes, just before an opening quote, and just after a
		/// closing quote.
		/// </summary>
		DelimiterStatistic total;
		DelimiterStatistic beforeQuote;
		DelimiterStatistic afterQuote;

		const int delimiterDetectorMaxChars = 32768;
		char quote;
		DataAccumulator rowValues;
		Predicate<char> endOfLine;
		TextDocumentImporterOptionsBase options;
		char lastChar;
		public CsvStreamReader Reader { get; set; }
		public DataAccumulator Fields { get { return rowValues; } }

		public ReadAnalyzeStream(TextDocumentImporterOptionsBase options, CsvStreamReader reader) {
			this.options = options;
			this.Reader = reader;
			this.quote = options.TextQualifier;
			this.total = new DelimiterStatistic();
			this.beforeQuote = new DelimiterStatistic();
			this.afterQuote = new DelimiterStatistic();
			this.endOfLine = GetEndOfLinePredicate();
			this.rowValues = new DataAccumulator();
			this.lastChar = '\0';
		}
		public void CollectStatistics() {
			int charValue = Reader.Read();
			bool isString = false;
			char prevCh = '\0';
			int rowCount = 0;
			int i = 0;
			// Stops at end of stream, after the configured number of line breaks, or after 32768
			// characters, whichever comes first.
			while(charValue >= 0 && rowCount < options.MaxRowCountToAutoDetectDelimiter && i < delimiterDetectorMaxChars) {
				i++;
				char ch = (char)charValue;
				// Quoted text is skipped, so delimiters inside fields are not counted.
				if(isString) {
					if(ch == quote) {
						isString = false;
					}
				} else {
					if(ch == quote) {
						beforeQuote.Add(prevCh);
						isString = true;
					} else if(endOfLine(ch)) { 
						rowCount++;
					} else if(prevCh == quote) {
						afterQuote.Add(ch);
					} else {
						total.Add(ch);
					}
				}
				prevCh = ch;
				charValue = Reader.Read();
			}
		}
		/// <summary>
		/// Tries progressively weaker evidence: first a sole delimiter outside quotes, then a sole
		/// one next to quotes, then one before opening quotes only, and finally the most frequent
		/// one outside quotes. A result of '\0' means none was found.
		/// </summary>
		public char AnalyzeStatistics() {
			char retVal = total.GetOne();
			if(retVal != '\0')
				return retVal;
			DelimiterStatistic middleQuote = this.beforeQuote + this.afterQuote;
			retVal = middleQuote.GetOne();
			if(retVal != '\0') {
				return retVal;
			}
			retVal = this.beforeQuote.GetOne();
			if(retVal != '\0') {
				return retVal;
			}
			return this.total.GetMostFrequent(options.Culture);
		}
		/// <summary>
		/// Parses a quoted field, starting at the character after the opening quote. isNeedQuote
		/// means a quote was just seen: a second quote appends one literal quote, while a delimiter
		/// or line break after it ends the field. Returns true when the row ended and false when
		/// only the field ended.
		/// </summary>
		bool AnalyzeContentQuote(char ch) {
			bool isNeedQuote = false;
			int charValue = 1;
			while(charValue >= 0) {
				if(ch == options.TextQualifier) {
					if(isNeedQuote) {
						isNeedQuote = !rowValues.Append(ch, false);
					} else {
						isNeedQuote = true;
					}
				} else if(ch == options.ActualDelimiter) {
					if(!rowValues.Append(ch, isNeedQuote)) {
						return false;
					}
					isNeedQuote = false;
				} else if(endOfLine(ch)) {
					if(!rowValues.Append(ch, isNeedQuote)) {
						return true;
					} else {
						// Inside quotes, a two-character line break is kept whole by also
						// appending the character the predicate consumed.
						if(LastChar() != '\0') {
							rowValues.Append(LastChar(), false);
						}
					}
				} else {
					rowValues.Append(ch, false);
				}
				charValue = Reader.Read();
				ch = (char)charValue;
			}
			// At end of stream, flushes the pending field and reports the row as ended.
			return !rowValues.Append('\0', true);
		}
		/// <summary>
		/// Returns true when a line break ended the row and false at end of stream; in both cases
		/// Fields then holds the row's fields. An empty last line still yields one empty field.
		/// </summary>
		public bool ReadLine() {
			rowValues.Clear();
			char ch;
			char quote = options.TextQualifier;
			char delimiter = options.ActualDelimiter;
			if(endOfLine == null) {
				endOfLine = GetEndOfLinePredicate();
			}
			int charValue = Reader.Read();
			if(options.DisallowDelimiterWithinFields) {
				while(charValue >= 0) {
					ch = (char)charValue;
					if(ch == delimiter) {
						rowValues.Append(ch, true);
					} else {
						if(endOfLine(ch)) {
							rowValues.Append(ch, true);
							return true;
						}
						rowValues.Append(ch, false);
					}
					charValue = Reader.Read();
				}
			} else {
				while(charValue >= 0) {
					ch = (char)charValue;
					// Only a quote at the very start of a field opens a quoted field; anywhere
					// else it is ordinary text.
					if(ch == quote && rowValues.IsEmpty()) {
						if(AnalyzeContentQuote((char)Reader.Read())) {
							return true;
						}
					} else {
						if(ch == delimiter) {
							rowValues.Append(ch, true);
						} else {
							if(endOfLine(ch)) {
								rowValues.Append(ch, true);
								return true;
							}
							rowValues.Append(ch, false);
						}
					}
					charValue = Reader.Read();
				}
			}
			rowValues.Append('\0', true);
			return false;
		}
		Predicate<char> GetEndOfLinePredicate() {
			switch(options.NewlineType) {
				case NewlineType.Auto:
					return AutoEndOfLine;
				case NewlineType.AnyCrLf:
					return AnyEndOfLine;
				case NewlineType.CrLf:
					return IsCrLf;
				case NewlineType.Lf:
					return IsLf;
				case NewlineType.LfCr:
					return IsLfCr;
				case NewlineType.Cr:
					return IsCr;
				case NewlineType.FormFeed:
					return IsFormFeed;
				case NewlineType.VerticalTab:
					return IsVerticalTab;
				default:
					return IsCrLf;
			}
		}
		/// <summary>
		/// The first kind of line break found replaces the predicate, so later lines accept only
		/// that kind. A '\r' followed by '\n' is tested before a lone '\r'.
		/// </summary>
		bool AutoEndOfLine(char ch) {
			if(IsCrLf(ch)) {
				endOfLine = IsCrLf;
				return true;
			}
			if(IsLfCr(ch)) {
				endOfLine = IsLfCr;
				return true;
			}
			if(IsCr(ch)) {
				endOfLine = IsCr;
				return true;
			}
			if(IsLf(ch)) {
				endOfLine = IsLf;
				return true;
			}
			return false;
		}
		bool AnyEndOfLine(char ch) {
			return IsCrLf(ch) || IsLfCr(ch) || IsCr(ch) || IsLf(ch);
		}
		/// <summary>
		/// Consumes the '\n' so that the pair counts as one break; a lone '\r' is not a break here.
		/// </summary>
		bool IsCrLf(char ch) {
			lastChar = '\0';
			if(ch == '\r') {
				int charValue = Reader.Peek();
				if(charValue >= 0 && (char)charValue == '\n') {
					Reader.Read();
					lastChar = '\n';
					return true;
				}
			}
			return false;
		}
		bool IsLfCr(char ch) {
			if(ch == '\n') {
				int charValue = Reader.Peek();
				if(charValue >= 0 && (char)charValue == '\r') {
					Reader.Read();
					lastChar = '\r';
					return true;
				}
			}
			return false;
		}
		bool IsLf(char ch) {
			return ch == '\n';
		}
		bool IsCr(char ch) {
			return ch == '\r';
		}
		bool IsFormFeed(char ch) {
			return ch == '\f';
		}
		bool IsVerticalTab(char ch) {
			return ch == '\v';
		}
		char LastChar() {
			return lastChar;
		}
	}
}
