/*
 * Exposes a slice [start, start + count) of a NativeRichTextString as editable text and font
 * properties. The string is a text buffer plus an ordered list of runs, each giving a start
 * Position and a font, where a null font means the default font. Every edit first splits runs at
 * both slice boundaries so whole runs cover exactly the slice, changes those runs, then merges
 * neighbours whose fonts are equal. Font getters walk the overlapping runs and return a value only
 * when all of them agree. RichTextUtils converts between rich text and the model's shared-string
 * items and clones and compares run fonts.
 */
using System;
using System.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System.Collections.Generic;
	using DevExpress.Office.History;
	using DevExpress.Office.Model;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Services;
	#region NativeCharacterRange
	/// <summary>
	/// A view over part of the rich text rather than a copy: every change writes straight into the
	/// owning string's text and run list.
	/// </summary>
	internal class NativeCharacterRange : RichTextRange, SpreadsheetFontProperties {
		readonly NativeRichTextString richText;
		readonly int start;
		/// <summary>
		/// Not readonly because the Text setter changes the slice length to that of the new text.
		/// </summary>
		int count;
		/// <summary>
		/// Stands for the font of any run whose Font is null; getters report its values for such
		/// runs, and setters leave such runs null when the new value matches it.
		/// </summary>
		readonly RichTextRunFont DefaultRunFont = new RichTextRunFont { SchemeStyle = FontSchemeStyles.Minor };
		public NativeCharacterRange(NativeRichTextString richText, int start, int count) {
			// start must fall inside the current text, so an empty string cannot have a range.
			Guard.ArgumentIsInRange(0, richText.Length - 1, start, "start");
			Guard.ArgumentPositive(count, "count");
			this.richText = richText;
			this.start = start;
			// count is clamped to the characters that remain: for length 10, start 7 and count 5
			// it becomes 3.
			this.count = Math.Min(count, richText.Length - start);
		}
		public string Text {
			get { return richText.Text.ToString(start, count); }
			set {
				// A range emptied by assigning an empty string has count 0, so later assignments
				// to it are ignored.
				if (count == 0)
					return;
				// The start is split first; the second split inserts only at an index after
				// firstIndex, so firstIndex stays valid.
				int firstIndex = SplitRun(start);
				int lastIndex = SplitRun(start + count);
				// -1 means the slice runs to the end of the text, so every run from firstIndex on
				// is inside it.
				if (lastIndex < 0)
					lastIndex = richText.Runs.Count;
				int removeCount = lastIndex - firstIndex;
				// Null or empty deletes the slice: its runs are removed, the following runs shift
				// back by count, and the characters go.
				if (String.IsNullOrEmpty(value)) {
					richText.Runs.RemoveRange(firstIndex, removeCount);
					CorrectPositions(firstIndex, -count);
					richText.Text.Remove(start, count);
					count = 0;
				}
				else {
					// Run 0 is kept so position 0 stays covered; the new text then takes the font
					// of the run just before the slice, or of run 0 when the slice starts at 0.
					// With runs at 0 and 5, start 0, count 5: firstIndex 0 and removeCount 1
					// become 1 and 0, so nothing is removed and run 0 carries the new text.
					if (firstIndex == 0) {
						firstIndex++;
						removeCount--;
					}
					richText.Runs.RemoveRange(firstIndex, removeCount);
					CorrectPositions(firstIndex, value.Length - count);
					richText.Text.Remove(start, count);
					richText.Text.Insert(start, value);
					count = value.Length;
				}
				// Joins the seam run with its predecessor, and the run after it with the seam run,
				// when their fonts are equal.
				MergeRuns(firstIndex, firstIndex + 1);
			}
		}
		/// <summary>
		/// The range itself implements the font interface, so the font properties below act on this
		/// slice.
		/// </summary>
		public SpreadsheetFontProperties Font { get { return this; } }
		public void SetFont(SpreadsheetFont font) {
			// A null font is cloned to null, so the affected runs fall back to the default font.
			TextRunInterval interval = SplitRuns();
			foreach (TextRunInfo runInfo in GetRunsEnumerable(interval))
				runInfo.Font = RichTextUtils.Clone(font);
			// Merging up to LastIndex, one past the interval, lets the run just after the slice
			// join it when its font now matches.
			MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
		}
		#region SpreadsheetFontProperties impl
		#region Name
		string SpreadsheetFontProperties.Name {
			get {
				string result = null;
				// Runs are not split here, so a run that begins before start still counts.
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					string currentName = (runInfo.Font != null) ? runInfo.Font.Name : DefaultRunFont.Name;
					// The first name seen sets result; any later name that differs makes the
					// answer null. A range with no runs also returns null.
					if (String.IsNullOrEmpty(result)) {
						result = currentName;
						continue;
					}
					if (result != currentName)
						return null;
				}
				return result;
			}
			set {
				// Null or empty names are ignored rather than cleared.
				if (String.IsNullOrEmpty(value))
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					// A default-font run that would stay default keeps its null font; otherwise a
					// new font object is created before the name is set, so only this property is
					// assigned explicitly.
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Name)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Name = value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Size
		double? SpreadsheetFontProperties.Size {
			get {
				double? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					double currentSize = (runInfo.Font != null) ? runInfo.Font.Size : DefaultRunFont.Size;
					// Same agreement rule as Name: the first run's size is kept and any different
					// size yields null.
					if (result == null) {
						result = currentSize;
						continue;
					}
					if (result == currentSize)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				// Splitting before the loop restricts the change to the slice; parts of runs
				// outside it keep their old size.
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Size)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Size = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Color
		Color? SpreadsheetFontProperties.Color {
			get {
				Color? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					Color currentColor = (runInfo.Font != null) ? runInfo.Font.Color : DefaultRunFont.Color;
					if (result == null) {
						result = currentColor;
						continue;
					}
					// Comparison is between the nullable result and each run's color; one mismatch
					// ends the scan with null.
					if (result != currentColor)
						return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Color)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Color = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region FontStyle
		SpreadsheetFontStyle? SpreadsheetFontProperties.FontStyle {
			get {
				SpreadsheetFontStyle? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					SpreadsheetFontStyle currentFontStyle = (runInfo.Font != null) ? runInfo.Font.FontStyle : DefaultRunFont.FontStyle;
					if (result == null) {
						result = currentFontStyle;
						continue;
					}
					if (result == currentFontStyle)
						continue;
					return null;
				}
				return result;
			}
			set {
				// Setters ignore null, so null cannot reset a property to the default.
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.FontStyle)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.FontStyle = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Bold
		bool? SpreadsheetFontProperties.Bold {
			get {
				bool? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					bool currentBold = (runInfo.Font != null) ? runInfo.Font.Bold : DefaultRunFont.Bold;
					if (result == null) {
						result = currentBold;
						continue;
					}
					if (result == currentBold)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						// Setting Bold to the default value leaves unformatted runs untouched
						// instead of giving them an explicit font.
						if (value == DefaultRunFont.Bold)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Bold = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Italic
		bool? SpreadsheetFontProperties.Italic {
			get {
				bool? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					bool currentItalic = (runInfo.Font != null) ? runInfo.Font.Italic : DefaultRunFont.Italic;
					if (result == null) {
						result = currentItalic;
						continue;
					}
					if (result == currentItalic)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Italic)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Italic = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Script
		ScriptType? SpreadsheetFontProperties.Script {
			get {
				ScriptType? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					ScriptType currentScript = (runInfo.Font != null) ? runInfo.Font.Script : DefaultRunFont.Script;
					if (result == null) {
						result = currentScript;
						continue;
					}
					if (result == currentScript)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Script)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Script = value.Value;
				}
				// Merging afterwards removes run boundaries that the new script value made
				// redundant.
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region Strikethrough
		bool? SpreadsheetFontProperties.Strikethrough {
			get {
				bool? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					bool currentStrikethrough = (runInfo.Font != null) ? runInfo.Font.Strikethrough : DefaultRunFont.Strikethrough;
					if (result == null) {
						result = currentStrikethrough;
						continue;
					}
					if (result == currentStrikethrough)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.Strikethrough)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.Strikethrough = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region UnderlineType
		UnderlineType? SpreadsheetFontProperties.UnderlineType {
			get {
				UnderlineType? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					UnderlineType currentUnderlineType = (runInfo.Font != null) ? runInfo.Font.UnderlineType : DefaultRunFont.UnderlineType;
					if (result == null) {
						result = currentUnderlineType;
						continue;
					}
					if (result == currentUnderlineType)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						if (value == DefaultRunFont.UnderlineType)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.UnderlineType = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#region SchemeStyle
		FontSchemeStyles? SpreadsheetFontProperties.SchemeStyle {
			get {
				FontSchemeStyles? result = null;
				foreach (TextRunInfo runInfo in GetRunsEnumerable()) {
					FontSchemeStyles currentSchemeStyle = (runInfo.Font != null) ? runInfo.Font.SchemeStyle : DefaultRunFont.SchemeStyle;
					if (result == null) {
						result = currentSchemeStyle;
						continue;
					}
					if (result == currentSchemeStyle)
						continue;
					return null;
				}
				return result;
			}
			set {
				if (value == null)
					return;
				TextRunInterval interval = SplitRuns();
				foreach (TextRunInfo runInfo in GetRunsEnumerable(interval)) {
					if (runInfo.Font == null) {
						// The default scheme style is Minor, so assigning Minor leaves null-font
						// runs as they are.
						if (value == DefaultRunFont.SchemeStyle)
							continue;
						runInfo.Font = new RichTextRunFont();
					}
					runInfo.Font.SchemeStyle = value.Value;
				}
				MergeRuns(interval.FirstIndex, interval.LastIndex + 1);
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Yields every run that overlaps the slice, starting with the run that contains start and
		/// stopping at the first run that begins at or after start + count. It yields nothing when
		/// start is at or past the text end or there are no runs.
		/// </summary>
		IEnumerable<TextRunInfo> GetRunsEnumerable() {
			int startIndex = GetRunIndex(start);
			if (startIndex < 0)
				yield break;
			int runsCount = richText.Runs.Count;
			for (int i = startIndex; i < runsCount; i++) {
				TextRunInfo info = richText.Runs[i];
				if (info.Position >= start + count)
					yield break;
				yield return info;
			}
		}
		/// <summary>
		/// LastIndex is exclusive, so an interval with equal indexes yields nothing.
		/// </summary>
		IEnumerable<TextRunInfo> GetRunsEnumerable(TextRunInterval interval) {
			for (int i = interval.FirstIndex; i < interval.LastIndex; i++)
				yield return richText.Runs[i];
		}
		TextRunInterval SplitRuns() {
			int firstIndex = SplitRun(start);
			int lastIndex = SplitRun(start + count);
			if (lastIndex < 0)
				lastIndex = richText.Runs.Count;
			// If start cannot be split (past the text end or no runs), the interval collapses to
			// empty at lastIndex.
			if (firstIndex < 0)
				firstIndex = lastIndex;
			return new TextRunInterval(firstIndex, lastIndex);
		}
		/// <summary>
		/// Returns the index of the run that begins exactly at position, splitting the containing
		/// run if needed. Example: with runs at 0 and 6, splitting at 3 inserts a run at 3 with a
		/// cloned font at index 1 and returns 1; the run at 6 moves to index 2. Returns -1 when no
		/// run contains position.
		/// </summary>
		int SplitRun(int position) {
			int index = GetRunIndex(position);
			if (index >= 0) {
				TextRunInfo parentRunInfo = richText.Runs[index];
				if (position == parentRunInfo.Position)
					return index;
				TextRunInfo runInfo = new TextRunInfo(position, RichTextUtils.Clone(parentRunInfo.Font));
				richText.Runs.Insert(index + 1, runInfo);
				return index + 1;
			}
			return -1;
		}
		/// <summary>
		/// Binary search for the run whose span [Position, next Position or text length) contains
		/// position, relying on runs being sorted by Position. Example: runs at 0, 4, 9 in a
		/// 12-character text, position 5: i = 1 spans 4 to 9 and is returned. If the last run
		/// starts at or before position, it is returned without searching.
		/// </summary>
		int GetRunIndex(int position) {
			int runCount = richText.Runs.Count;
			if (position < richText.Length && runCount > 0) {
				int lo = 0, hi = runCount - 1;
				if (richText.Runs[hi].Position > position)
					while (lo <= hi) {
						int i = lo + ((hi - lo) >> 1);
						TextRunInfo info = richText.Runs[i];
						int end = (i < runCount - 1) ? richText.Runs[i + 1].Position : richText.Length;
						if (info.Position <= position && end > position)
							return i;
						if (end <= position)
							lo = i + 1;
						else
							hi = i - 1;
					}
				else
					return hi;
			}
			// Also reached when position is at or past the text length or there are no runs.
			return -1;
		}
		/// <summary>
		/// Starts at 1 at the lowest because each run is compared with its predecessor. It walks
		/// backwards so RemoveAt does not shift runs not yet visited; removing a run extends the
		/// previous one, since a run ends where the next begins.
		/// </summary>
		void MergeRuns(int startIndex, int endIndex) {
			if (startIndex <= 0)
				startIndex = 1;
			if (endIndex >= richText.Runs.Count)
				endIndex = richText.Runs.Count - 1;
			for (int i = endIndex; i >= startIndex; i--) {
				TextRunInfo info = richText.Runs[i];
				TextRunInfo prevInfo = richText.Runs[i - 1];
				if (RichTextUtils.Equals(info.Font, prevInfo.Font))
					richText.Runs.RemoveAt(i);
			}
		}
		/// <summary>
		/// Moves the start of run firstIndex and of every later run by offset; a negative offset
		/// shifts them left after a deletion.
		/// </summary>
		void CorrectPositions(int firstIndex, int offset) {
			for (int i = firstIndex; i < richText.Runs.Count; i++)
				richText.Runs[i].Position += offset;
		}
	}
	#endregion
	#region RichTextUtils
	internal static class RichTextUtils {
		/// <summary>
		/// True only for a shared string whose table entry is a FormattedStringItem; inline text
		/// and non-string values give false.
		/// </summary>
		public static bool HasRichText(VariantValue value, DocumentModel documentModel) {
			if (!value.IsSharedString)
				return false;
			WorkbookDataContext dataContext = documentModel.DataContext;
			ISharedStringItem stringItem = dataContext.StringTable[value.SharedStringIndexValue];
			return stringItem is FormattedStringItem;
		}
		/// <summary>
		/// Inline text and plain shared strings become a single unformatted string; formatted items
		/// become one run per part. Any other value yields an empty RichTextString.
		/// </summary>
		public static RichTextString GetRichText(VariantValue value, DocumentModel documentModel) {
			RichTextString result = new RichTextString();
			if (value.IsInlineText)
				result.Text = value.InlineTextValue;
			else if (value.IsSharedString) {
				ISharedStringItem stringItem = documentModel.SharedStringTable[value.SharedStringIndexValue];
				if (stringItem.IsPlainText)
					result.Text = stringItem.Content;
				else {
					FormattedStringItem fsi = stringItem as FormattedStringItem;
					foreach (FormattedStringItemPart part in fsi.Items) {
						// Parts with no content add no run.
						if (String.IsNullOrEmpty(part.Content))
							continue;
						RunFontInfo runInfo = part.Font;
						RichTextRunFont runFont = new RichTextRunFont {
							Name = runInfo.Name,
							Size = runInfo.Size,
							Bold = runInfo.Bold,
							Italic = runInfo.Italic,
							Script = runInfo.Script,
							Strikethrough = runInfo.StrikeThrough,
							UnderlineType = runInfo.Underline,
							SchemeStyle = runInfo.SchemeStyle
						};
						ColorModelInfo cmi = runInfo.GetColorModelInfo(documentModel);
						// The stored color may refer to the palette or theme, so it is resolved to
						// a concrete RGB value through both.
						runFont.Color = cmi.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
						result.AddTextRun(part.Content, runFont);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Builds one formatted part per run, in run order, so the result mirrors the run sequence.
		/// </summary>
		public static FormattedStringItem CreateFormattedStringItem(RichTextString value, DocumentModel documentModel) {
			FormattedStringItem item = new FormattedStringItem(documentModel);
			foreach (RichTextRun run in value.Runs) {
				FormattedStringItemPart part = item.AddNewFormattedStringItemPart();
				SetupFormattedStringPart(part, run);
			}
			return item;
		}
		static void SetupFormattedStringPart(FormattedStringItemPart item, RichTextRun run) {
			// Batches the property changes into one update; the finally block ensures EndUpdate
			// runs even if a setter throws.
			item.BeginUpdate();
			try {
				item.Content = run.Text;
				// A run with a null font leaves the part with its default font.
				if (run.Font != null) {
					item.Font.Name = run.Font.Name;
					item.Font.Size = run.Font.Size;
					item.Font.Bold = run.Font.Bold;
					item.Font.Italic = run.Font.Italic;
					item.Font.SchemeStyle = DevExpress.Export.Xl.XlFontSchemeStyles.None;
					item.Font.Script = run.Font.Script;
					item.Font.StrikeThrough = run.Font.Strikethrough;
					item.Font.Underline = run.Font.UnderlineType;
					item.Font.SchemeStyle = run.Font.SchemeStyle;
					// The RGB color is stored as an index into the model's color cache.
					item.Font.ColorIndex = item.DocumentModel.Cache.ColorModelInfoCache.GetItemIndex(ColorModelInfo.Create(run.Font.Color));
				}
			}
			finally {
				item.EndUpdate();
			}
		}
		/// <summary>
		/// Null stays null, so runs using the default font remain unformatted.
		/// </summary>
		public static RichTextRunFont Clone(SpreadsheetFont font) {
			if (font == null)
				return null;
			return new RichTextRunFont(font);
		}
		/// <summary>
		/// Two null fonts are equal, but a null font never equals an explicit one even if every
		/// value matches the default, so MergeRuns keeps such runs apart. Otherwise all nine
		/// properties must match.
		/// </summary>
		public static bool Equals(RichTextRunFont first, RichTextRunFont second) {
			if ((first == null) && (second == null))
				return true;
			else if ((first == null) && (second != null))
				return false;
			else if ((first != null) && (second == null))
				return false;
			return (first.Name == second.Name) &&
				(first.Size == second.Size) &&
				(first.Bold == second.Bold) &&
				(first.Italic == second.Italic) &&
				(first.Script == second.Script) &&
				(first.Strikethrough == second.Strikethrough) &&
				(first.UnderlineType == second.UnderlineType) &&
				(first.SchemeStyle == second.SchemeStyle) &&
				(first.Color == second.Color);
		}
	}
	#endregion
}
