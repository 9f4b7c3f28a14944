/*
 * Breaks cell text into printable lines. The text is cut at newlines, and each segment is cut into
 * words at spaces, hyphens, tabs and backslashes that follow a digit. The words then go to a
 * SpreadsheetWordFormatter, which fits them to the width. FormatMultilineText swaps width and
 * height for vertical text, turns off the word formatter's height check and stops adding lines
 * once the remaining height is used up. FormatHtmlMultilineText measures lines in document units,
 * allows a small overshoot and can mark source line breaks with null entries. The page unit and
 * measurer given to the constructor are used by every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting.Native;
namespace DevExpress.XtraSpreadsheet.Printing {
	internal class SpreadsheetTextFormatter : ITextFormatter {
		/// <summary>
		/// Tolerance used by FormatHtmlMultilineText: a line is still accepted when the accumulated
		/// height exceeds the limit by no more than this amount.
		/// </summary>
		const float measuringInaccuracy = 0.05f;
		public const string NonBreakingSpace = "\u00A0";
		GraphicsUnit pageUnit;
		Measurer measurer;
		/// <summary>
		/// Walks the space-separated parts from last to first, so each new part already knows the
		/// word after it. For "a ,b" the part ",b" may not start a line, so it is appended to "a"
		/// together with its spaces instead of becoming a word of its own.
		/// </summary>
		List<Word> CreateWordArray(string text, System.Drawing.StringFormat stringFormat) {
			List<Word> wordArray = new List<Word>();
			Word word = null;
			int additionalLeadSpaces = 0;
			string[] strArray = text.Split(new char[] { ' ' });
			for(int i = strArray.Length - 1; i >= 0; i--) {
				string part = strArray[i];
				if(!string.IsNullOrEmpty(part)) {
					string str = part;
					if(word != null) {
						if(IsSplittableWord(word))
							wordArray.Insert(0, word);
						else
							str = str + word.TextWithSpaces;
					}
					// Empty parts seen before any word are the text's trailing spaces; they are
					// re-attached to the last word only when trailing spaces are measured, so "ab
					// " splits into "ab", "", "" and yields the word "ab  ".
					if(additionalLeadSpaces != 0 && (stringFormat.FormatFlags & StringFormatFlags.MeasureTrailingSpaces) != 0)
						str += new string(' ', additionalLeadSpaces);
					word = new Word(str);
					additionalLeadSpaces = 0;
				} else if(word != null)
					word.IncrementLeadSpaceCount();
				else
					additionalLeadSpaces++;
			}
			// The first word gets DecrementLeadSpaceCount before insertion; the list ends up in
			// text order because every word is inserted at index 0.
			if(word != null) {
				word.DecrementLeadSpaceCount();
				wordArray.Insert(0, word);
			}
			return wordArray;
		}
		/// <summary>
		/// Words starting with a comma, period or semicolon stay glued to the preceding word; an
		/// empty text counts as splittable.
		/// </summary>
		bool IsSplittableWord(Word word) {
			string text = word.Text;
			return string.IsNullOrEmpty(text) || (!text.StartsWith(",") && !text.StartsWith(".") && !text.StartsWith(";"));
		}
		bool TrimByCharacter(System.Drawing.StringFormat stringFormat) {
			return stringFormat.Trimming == StringTrimming.Character || stringFormat.Trimming == StringTrimming.EllipsisCharacter;
		}
		/// <summary>
		/// Blank segments are kept because of StringSplitOptions.None, so empty source lines still
		/// produce an output line.
		/// </summary>
		string[] SplitTextByNewLine(string text) {
			return text.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
		}
		/// <summary>
		/// For vertical text the available line length is the rectangle's height, so width and
		/// height are swapped before fitting.
		/// </summary>
		void RotateBasis(System.Drawing.StringFormat sf, ref float width, ref float height) {
			bool rotateTextLeft = (sf.FormatFlags & StringFormatFlags.DirectionVertical) != 0;
			if(rotateTextLeft) {
				float h = height;
				height = width;
				width = h;
			}
		}
		string[] FormatText(string text, Font font, float width, float height, StringFormat stringFormat, int additionalLineCount, int totalTextLineCount, bool oneWord) {
			return FormatText(text, font, width, height, stringFormat, additionalLineCount, totalTextLineCount, oneWord, false);
		}
		/// <summary>
		/// Returns null when FormatWords reports failure, and callers stop or skip on null. With
		/// oneWord the whole text becomes a single word with no splitting. Callers pass the number
		/// of lines already produced as additionalLineCount. The formatter is created per call and
		/// disposed by the using block.
		/// </summary>
		string[] FormatText(string text, Font font, float width, float height, StringFormat stringFormat, int additionalLineCount, int totalTextLineCount, bool oneWord, bool doNotCheckHeight) {
			List<Word> words = new List<Word>();
			if(oneWord)
				words.Add(new Word(text, 0));
			else {
				words = CreateWordArray(text, stringFormat);
				words = SplitWords(words);
			}
			using(SpreadsheetWordFormatter formatter = new SpreadsheetWordFormatter(width, height, font, stringFormat, this.pageUnit, measurer, additionalLineCount, false)) {
				formatter.DoNotLinesCheckHeight = doNotCheckHeight;
				bool result = formatter.FormatWords(words, totalTextLineCount);
				return result ? formatter.Lines : null;
			}
		}
		/// <summary>
		/// Runs the separator passes in sequence, each over the previous pass's output: first '-',
		/// then '\t', then the backslash-after-digit split.
		/// </summary>
		List<Word> SplitWords(IList<Word> words) {
			char[] splitCharacters = new char[] { '-', '\t' };
			List<Word> splitterResult = new List<Word>(words.Count);
			foreach(char splitCharacter in splitCharacters) {
				splitterResult = SplitWords(words, splitCharacter);
				words = splitterResult;
			}
			splitterResult = new List<Word>(words.Count);
			foreach(Word word in words)
				splitterResult.AddRange(SplitWordConditional(word));
			return splitterResult;
		}
		/// <summary>
		/// Cuts before each backslash whose preceding character is a digit, so "1\2" becomes "1"
		/// and "\2"; only the first piece keeps the original lead-space count.
		/// </summary>
		private List<Word> SplitWordConditional(Word word) {
			List<Word> result = new List<Word>();
			int startPos = 0;
			int pos = 0;
			int leadSpaceCount = word.LeadSpaceCount;
			while(true) {
				// The search starts at pos + 1, so index 0 is never tested and pos - 1 below is a
				// valid index.
				pos = word.Text.IndexOf('\\', pos + 1);
				if(pos == -1) {
					result.Add(new Word(word.Text.Substring(startPos, word.Text.Length - startPos), leadSpaceCount));
					break;
				} else if(Char.IsDigit(word.Text[pos - 1])) {
					result.Add(new Word(word.Text.Substring(startPos, pos - startPos), leadSpaceCount));
					startPos = pos;
					leadSpaceCount = 0;
				}
			}
			return result;
		}
		List<Word> SplitWords(IList<Word> words, char separator) {
			List<Word> splitWords = new List<Word>(words.Count);
			foreach(Word word in words)
				splitWords.AddRange(SplitWord(word, separator));
			return splitWords;
		}
		bool IsOpeningBrace(char separator) {
			return "([{".IndexOf(separator) != -1;
		}
		bool IsClosingBrace(char separator) {
			return ")]}".IndexOf(separator) != -1;
		}
		/// <summary>
		/// Returns the word itself when the separator does not occur in it.
		/// </summary>
		List<Word> SplitWord(Word word, char separator) {
			List<Word> splitWords = new List<Word>();
			string[] wordArray = word.Text.Split(separator);
			if(wordArray.Length == 1) {
				splitWords.Add(word);
				return splitWords;
			}
			// Opening braces stay with the text that follows them and closing braces with the text
			// before them; an empty leading or trailing piece is dropped.
			if(IsOpeningBrace(separator)) {
				if(!string.IsNullOrEmpty(wordArray[0]))
					splitWords.Add(new Word(wordArray[0], 0));
				for(int i = 1; i < wordArray.Length; i++)
					splitWords.Add(new Word(separator.ToString() + wordArray[i], 0));
			} else if(IsClosingBrace(separator)) {
				for(int i = 0; i < wordArray.Length - 1; i++)
					splitWords.Add(new Word(wordArray[i] + separator.ToString(), 0));
				if(!string.IsNullOrEmpty(wordArray.Last()))
					splitWords.Add(new Word(wordArray.Last(), 0));
			} else {
				for(int i = 0; i < wordArray.Length; i++) {
					string additionalText = i != wordArray.Length - 1 ? Convert.ToString(separator) : string.Empty;
					bool hasAdditionalText = !string.IsNullOrEmpty(additionalText);
					if(!string.IsNullOrEmpty(wordArray[i])) {
						if(wordArray[i].EndsWith(NonBreakingSpace))
							splitWords.Add(new Word(wordArray[i] + additionalText, 0));
						else {
							splitWords.Add(new Word(wordArray[i], 0));
							if(hasAdditionalText)
								splitWords.Add(new Word(additionalText, 0));
						}
					} else if(hasAdditionalText)
						splitWords.Add(new Word(additionalText, 0));
				}
			}
			// The first piece is rebuilt so it carries the original word's lead-space count; all
			// other pieces have zero.
			if(splitWords.Count > 0) {
				Word item = splitWords[0];
				splitWords.RemoveAt(0);
				splitWords.Insert(0, new Word(item.Text, word.LeadSpaceCount));
			}
			return splitWords;
		}
		public SpreadsheetTextFormatter(GraphicsUnit pageUnit, Measurer measurer) {
			this.pageUnit = pageUnit;
			this.measurer = measurer;
		}
		/// <summary>
		/// Fits each newline-separated segment in turn and appends its lines until the height is
		/// used up; a negative width throws ArgumentException before any work.
		/// </summary>
		public string[] FormatMultilineText(string multilineText, Font font, float width, float height, StringFormat stringFormat) {
			if(width < 0)
				throw new ArgumentException("width");
			RotateBasis(stringFormat, ref width, ref height);
			List<string> lines = new List<string>();
			bool noWrap = (stringFormat.FormatFlags & StringFormatFlags.NoWrap) != 0;
			string[] texts = this.SplitTextByNewLine(multilineText);
			float heightOfOneLine = CalculateHeightOfLines(font, 1, this.pageUnit);
			float currentHeight = height;
			foreach(string text in texts) {
				string[] linesOfText;
				// Trailing spaces are trimmed unless the format measures trailing spaces or the
				// segment is empty.
				string textToFormat = String.IsNullOrEmpty(text) || stringFormat.FormatFlags.HasFlag(StringFormatFlags.MeasureTrailingSpaces) ? text : text.TrimEnd(' ');
				if(noWrap) {
					// With NoWrap and character trimming, the segment is fitted as one word and
					// only its first line is kept; without character trimming the segment passes
					// through unchanged.
					if(this.TrimByCharacter(stringFormat)) {
						linesOfText = this.FormatText(textToFormat, font, width, height, stringFormat, 0, 1, true);
						// A null result leaves linesOfText null, so this segment adds nothing
						// while later segments are still processed; an empty result becomes one
						// blank line.
						if(linesOfText != null) {
							if(linesOfText.Length == 0)
								linesOfText = emptyStringArray;
							else {
								string firstLine = linesOfText[0];
								linesOfText = new string[] { firstLine };
							}
						}
					} else
						linesOfText = new string[] { textToFormat };
				} else {
					// The word formatter's height check is off here because the loop below applies
					// its own cut-off.
					linesOfText = this.FormatText(textToFormat, font, width, height, stringFormat, lines.Count, texts.Length, false, true);
					// A null result ends formatting for all remaining segments.
					if(linesOfText == null)
						break;
					if(linesOfText.Length == 0)
						linesOfText = emptyStringArray;
				}
				if(linesOfText != null) {
					foreach(string lineOfText in linesOfText) {
						// A line is added while the remaining height is still positive, so a
						// partly visible last line is kept and the first line is always kept.
						// Example: height 30 and line height 12 leave 30, 18 and 6 before three
						// lines, then -6 stops the fourth.
						if(currentHeight <= 0 && lines.Count > 0)
							break;
						currentHeight -= heightOfOneLine;
						lines.Add(lineOfText);
					}
				}
			}
			return lines.ToArray();
		}
		public string[] FormatHtmlMultilineText(string multilineText, Font font, float width, float height, StringFormat stringFormat) {
			return FormatHtmlMultilineText(multilineText, font, width, height, stringFormat, false);
		}
		/// <summary>
		/// Unlike FormatMultilineText, this does no rotation or width check, leaves the word
		/// formatter's height check on and measures line height in GraphicsUnit.Document.
		/// </summary>
		public string[] FormatHtmlMultilineText(string multilineText, Font font, float width, float height, StringFormat stringFormat, bool designateNewLines) {
			List<string> lines = new List<string>();
			bool noWrap = (stringFormat.FormatFlags & StringFormatFlags.NoWrap) != 0;
			string[] texts = this.SplitTextByNewLine(multilineText);
			float heightOfOneLine = DevExpress.XtraPrinting.Native.TextFormatter.CalculateHeightOfLines(font, 1, GraphicsUnit.Document);
			float currentHeight = 0;
			List<int> newLines = new List<int>();
			foreach(string text in texts) {
				string[] linesOfText;
				string textToFormat = String.IsNullOrEmpty(text) || stringFormat.FormatFlags.HasFlag(StringFormatFlags.MeasureTrailingSpaces) ? text : text.TrimEnd(' ');
				if(noWrap) {
					// In NoWrap mode only the first fitted line of each segment is kept, whatever
					// the trimming setting.
					linesOfText = this.FormatText(textToFormat, font, width, height, stringFormat, 0, 1, true);
					if(linesOfText != null && linesOfText.Length != 0)
						linesOfText = new string[] { linesOfText[0] };
				} else {
					linesOfText = this.FormatText(textToFormat, font, width, height, stringFormat, lines.Count, texts.Length, false);
				}
				// A null result ends formatting here in both wrapping modes.
				if(linesOfText == null)
					break;
				if(linesOfText.Length == 0)
					linesOfText = emptyStringArray;
				foreach(string lineOfText in linesOfText) {
					currentHeight += heightOfOneLine;
					// Height accumulates upward: with height 36 and line height 12, lines at 12,
					// 24 and 36 fit and the fourth (48) is dropped. Once exceeded, every later
					// line is dropped too, but newLines is still recorded for each segment.
					if(currentHeight - height > measuringInaccuracy && lines.Count > 0)
						break;
					lines.Add(lineOfText);
				}
				newLines.Add(lines.Count);
			}
			// Inserts a null between consecutive segments, and adding i shifts each recorded
			// position past the nulls already inserted. Segments of 2 and 1 lines give newLines
			// [2, 3] and the result a, b, null, c; no null follows the last segment.
			if(designateNewLines) {
				for(int i = 0; i < newLines.Count - 1; i++) {
					lines.Insert(newLines[i] + i, null);
				}
			}
			return lines.ToArray();
		}
		public static float CalculateHeightOfLines(Font font, int lineCount, GraphicsUnit pageUnit) {
			FontMetrics metrics = new FontMetrics(font, pageUnit);
			return metrics.CalculateHeight(lineCount);
		}
		/// <summary>
		/// A single empty string, shared so that an empty segment still yields one blank line.
		/// </summary>
		static string[] emptyStringArray = new string[] { string.Empty };
	}
}
