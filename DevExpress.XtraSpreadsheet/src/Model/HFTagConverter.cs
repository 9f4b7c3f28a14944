/*
 * Converts header/footer text between two-character ampersand codes such as &P and &G and the
 * localized strings held in the static fields, and removes or swaps individual tags. Every public
 * operation relies on one scanner that walks the text, tracks the parity of each run of ampersands
 * so that a doubled ampersand counts as a literal, and reports the first table key that begins at
 * an unescaped ampersand. ConvertTagsCore calls that scanner repeatedly on whatever text remains
 * after each hit, building the output piece by piece. The two lookup tables are built at type
 * initialization and are inverses of each other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Localization;
using System.Text.RegularExpressions;
namespace DevExpress.XtraSpreadsheet.Model {
	#region HFTagConverter (static class)
	public static class HFTagConverter {
		#region Const Aliases
		/// <summary>
		/// These strings are read from the localizer once, when the class is first initialized, and
		/// feed both lookup tables.
		/// </summary>
		public static string PageNumberAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_PageNumberAnalog);
		public static string PageTotalAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_PageTotalAnalog);
		public static string DateAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_DateAnalog);
		public static string TimeAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_TimeAnalog);
		public static string WorkbookFilePathAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_WorkbookFilePathAnalog);
		public static string WorkbookFileNameAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_WorkbookFileNameAnalog);
		public static string WorksheetNameAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_WorksheetNameAnalog);
		public static string PictureAnalog = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.HeaderFooterFormatTag_PictureAnalog);
		#endregion
		#region Fields
		/// <summary>
		/// Static initializers run in textual order, so these tables must stay below the localized
		/// strings; otherwise Add would receive null keys and throw. Equal localized strings would
		/// also make Add throw during type initialization.
		/// </summary>
		static Dictionary<string, string> analogToOriginalTagTable = CreateAnalogToOriginalTagTable();
		static Dictionary<string, string> originalToAnalogTagTable = CreateOriginalToAnalogTagTable();
		#endregion
		static Dictionary<string, string> CreateAnalogToOriginalTagTable() {
			Dictionary<string, string> table = new Dictionary<string, string>();
			table.Add(PageNumberAnalog, "&P");
			table.Add(PageTotalAnalog, "&N");
			table.Add(DateAnalog, "&D");
			table.Add(TimeAnalog, "&T");
			table.Add(WorkbookFilePathAnalog, "&Z");
			table.Add(WorkbookFileNameAnalog, "&F");
			table.Add(WorksheetNameAnalog, "&A");
			table.Add(PictureAnalog, "&G");
			return table;
		}
		static Dictionary<string, string> CreateOriginalToAnalogTagTable() {
			Dictionary<string, string> table = new Dictionary<string, string>();
			table.Add("&P", PageNumberAnalog);
			table.Add("&N", PageTotalAnalog);
			table.Add("&D", DateAnalog);
			table.Add("&T", TimeAnalog);
			table.Add("&Z", WorkbookFilePathAnalog);
			table.Add("&F", WorkbookFileNameAnalog);
			table.Add("&A", WorksheetNameAnalog);
			table.Add("&G", PictureAnalog);
			return table;
		}
		public static string ConvertToOriginalTags(string text) {
			if (String.IsNullOrEmpty(text))
				return String.Empty;
			string result = ConvertTagsCore(text, analogToOriginalTagTable, false);
			// ConvertTagsCore returns null when no tag is found, so a null or empty result falls
			// back to the unchanged input.
			return string.IsNullOrEmpty(result) ? text : result;
		}
		public static string ConvertToAnalogTags(string text) {
			if (String.IsNullOrEmpty(text))
				return String.Empty;
			string result = ConvertTagsCore(text, originalToAnalogTagTable, false);
			return string.IsNullOrEmpty(result) ? text : result;
		}
		/// <summary>
		/// With skipFirst, the first &amp;G is kept and later ones are removed, so "&amp;G a
		/// &amp;G" becomes "&amp;G a ". Null input passes through as null.
		/// </summary>
		public static string RemoveOriginalPictureTags(string text, bool skipFirst) {
			return ConvertTagsCore(text, CreateTranslationTable("&G", String.Empty), skipFirst) ?? text;
		}
		public static string ReplaceTags(string text, string tag, string replacementTag) {
			if (String.IsNullOrEmpty(text))
				return String.Empty;
			// Swapping a tag for itself would change nothing, so the input is returned without
			// scanning.
			if (tag == null || replacementTag == null || tag == replacementTag)
				return text;
			string result = ConvertTagsCore(text, CreateTranslationTable(tag, replacementTag), false);
			return result ?? text;
		}
		public static bool HasOriginalPictureTag(string text) {
			// Reports true when the scanner finds &G at any position from zero upward.
			return GetNextReplacementTag(text, CreateTranslationTable("&G", String.Empty)).Position >= 0;
		}
		public static bool HasAnalogPictureTag(string text) {
			return GetNextReplacementTag(text, CreateTranslationTable(PictureAnalog, String.Empty)).Position >= 0;
		}
		public static string ReplaceDoubleAmpersand(string text) {
			// Regex.Replace matches from left to right without overlap, so "&&&&" becomes "&&" and
			// "&&&" becomes "&&".
			return String.IsNullOrEmpty(text) ? String.Empty : Regex.Replace(text, "&&", "&");
		}
		static Dictionary<string, string> CreateTranslationTable(string tag, string replacementTag) {
			Dictionary<string, string> result = new Dictionary<string, string>();
			result.Add(tag, replacementTag);
			return result;
		}
		/// <summary>
		/// Returns null when the text holds no tag; otherwise the output is each gap of text
		/// followed by the tag's replacement.
		/// </summary>
		static string ConvertTagsCore(string text, Dictionary<string, string> translationTable, bool skipFirst) {
			ReplacementHFTagInfo nextTagInfo = GetNextReplacementTag(text, translationTable);
			if (nextTagInfo.IsEmpty)
				return null;
			string result = String.Empty;
			string currentInputText = text;
			int tagPosition = nextTagInfo.Position;
			bool isFirst = true;
			while (tagPosition >= 0) {
				result += currentInputText.Substring(0, tagPosition);
				// When skipFirst is set, the first matched tag is copied unchanged instead of
				// being replaced.
				result += isFirst && skipFirst ? nextTagInfo.CurrentTag : nextTagInfo.ReplacementTag;
				// Scanning restarts on the text after the tag, so the ampersand-parity state
				// begins fresh at each step.
				currentInputText = currentInputText.Substring(tagPosition + nextTagInfo.CurrentTag.Length);
				nextTagInfo = GetNextReplacementTag(currentInputText, translationTable);
				tagPosition = nextTagInfo.Position;
				isFirst = false;
			}
			return result + currentInputText;
		}
		static ReplacementHFTagInfo GetNextReplacementTag(string text, Dictionary<string, string> translationTable) {
			if (String.IsNullOrEmpty(text))
				return ReplacementHFTagInfo.Empty;
			// Each ampersand flips this flag. For "&&P" it ends as false, so P is read as plain
			// text, while "&&&P" leaves it true and the match is tried at the third ampersand.
			bool isEscapeSymbolReaded = false;
			for (int i = 0; i < text.Length; i++) {
				if (text[i] == '&')
					isEscapeSymbolReaded = !isEscapeSymbolReaded;
				else if (isEscapeSymbolReaded) {
					// i - 1 is the ampersand itself, so a table key can only match if it begins
					// with that ampersand.
					ReplacementHFTagInfo tagInfo = TryGetReplacementTagInfo(translationTable, text, i - 1);
					if (!tagInfo.IsEmpty)
						return tagInfo;
					// After a failed match the flag is cleared, so the next ampersand starts a new
					// run.
					isEscapeSymbolReaded = false;
				}
			}
			return ReplacementHFTagInfo.Empty;
		}
		static ReplacementHFTagInfo TryGetReplacementTagInfo(Dictionary<string, string> translationTable, string text, int position) {
			text = text.Substring(position);
			// The first key in enumeration order that is a prefix of the remaining text wins.
			foreach (string tag in translationTable.Keys) {
				if (text.StartsWith(tag))
					return new ReplacementHFTagInfo(position, tag, translationTable[tag]);
			}
			return ReplacementHFTagInfo.Empty;
		}
	}
	#endregion
}
