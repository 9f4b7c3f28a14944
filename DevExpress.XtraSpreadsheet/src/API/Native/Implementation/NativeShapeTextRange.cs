/*
 * Exposes a character span of a shape's drawing text as an editable range with font, fill, outline
 * and paragraph formatting. Text is addressed as one flat sequence in which every run contributes
 * its characters and each break between paragraphs (not after the last) takes one position. The
 * read paths walk that sequence with CollectInfoFromRuns, CollectInfoFromParagraphs or
 * GetFirstProperties and never change the model. The write paths first call GetChangeInfo to split
 * runs at the range edges and collect the covered run indices. They then edit those runs inside a
 * DocumentModel update, and the Start and End changes go through history items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextRange

	/// <summary>
	/// Holds a half-open span [start, end) over the flattened text of NativeShapeText and
	/// implements the text range, shape format and font interfaces on itself, so Font returns this
	/// same object.
	/// </summary>
	class NativeShapeTextRange : ShapeTextRange, ShapeFormatBase, ShapeTextFont {
		#region Fields
		/// <summary>
		/// Exclusive end position; paragraph breaks count as one character each, so in "ab"|"cd"
		/// the break is position 2 and "c" is position 3.
		/// </summary>
		int end;
		int start;
		NativeShapeTextParagraphFormat paragraphFormat;
		NativeShapeTextFill shapeTextFill;
		NativeShapeTextOutline shapeTextOutline;
		#endregion
		public NativeShapeTextRange(NativeShapeText nativeShapeText, int start, int end) {
			this.start = start;
			this.end = end;
			this.NativeShapeText = nativeShapeText;
		}
		#region Properties
		/// <summary>
		/// Changes go through an ActionIntHistoryItem that is added to the model history and then
		/// executed, so a shift of the range is recorded and undone with the text edits it follows.
		/// </summary>
		int End {
			get { return end;  }
			set {
				if (end == value)
					return;
				var item = new ActionIntHistoryItem(DocumentModel, end, value, e => end = e);
				DocumentModel.History.Add(item);
				item.Execute();
			}
		}
		/// <summary>
		/// Zero means an insertion point, and several helpers switch to different matching rules in
		/// that case.
		/// </summary>
		public int Count { get { return end - start; } }

		internal DocumentModel DocumentModel { get { return NativeShapeText.ModelShapeText.DocumentModel; } }
		internal NativeShapeText NativeShapeText { get; }

		#region GetFirstProperties
		/// <summary>
		/// Returns the character properties that describe the range's first character, which the
		/// font getters read. When start falls on a paragraph break, the paragraph's
		/// EndRunProperties are used instead. Example for "ab"|"cd": start 2 gives paragraph 0's
		/// end properties, and start 3 gives the "cd" run. An empty range at 2 takes the "ab" run
		/// instead, because a run ending exactly at start counts when Count is 0.
		/// </summary>
		internal DrawingTextCharacterProperties GetFirstProperties() {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				foreach (IDrawingTextRun run in paragraphs[i].Runs) {
					int newPos = pos + run.Text.Length;
					// Bounds are checked before pos advances, so newPos is the exclusive end of
					// this run in flat positions.
					if (newPos > start || Count == 0 && newPos == start)
						return run.RunProperties;
					pos += run.Text.Length;
				}
				// Only breaks between paragraphs take a position; the last paragraph has no
				// trailing break.
				if (i != paragraphs.Count - 1) {
					if (pos == start)
						return paragraphs[i].EndRunProperties;
					pos++;
				}
			}
			// Reached when start lies at or past the end of the text: it falls back to the last
			// run, or to the end properties of an empty last paragraph, and returns null only when
			// there are no paragraphs.
			if (paragraphs.Count == 0)
				return null;
			DrawingTextParagraph p = paragraphs[paragraphs.Count - 1];
			if (p.Runs.Count == 0)
				return p.EndRunProperties;
			else
				return p.Runs[p.Runs.Count - 1].RunProperties;
		}
		#endregion

		#region CollectInfoFromRuns
		/// <summary>
		/// Calls fromRunAction with each run that overlaps [start, End) together with the run's
		/// starting flat position, and calls fromParagraphAction for each paragraph break inside
		/// the range. Callers clip each run to the range themselves. The walk stops as soon as pos
		/// reaches End.
		/// </summary>
		void CollectInfoFromRuns(Action<IDrawingTextRun, int> fromRunAction, Action<DrawingTextParagraph, int> fromParagraphAction) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				foreach (IDrawingTextRun run in paragraphs[i].Runs) {
					if (pos >= End)
						break;
					// A run overlaps when its end passes start; the caller still receives the
					// whole run plus its offset.
					if (pos + run.Text.Length > start)
						fromRunAction(run, pos);
					pos += run.Text.Length;
				}
				if (pos >= End)
					break;
				// The break after paragraph i sits at flat position pos and is reported only when
				// it lies inside the range.
				if (i != paragraphs.Count - 1) {
					if (start <= pos && pos < End)
						fromParagraphAction(paragraphs[i], pos);
					pos++;
				}
			}
		}

		/// <summary>
		/// Calls the action once for each paragraph whose end (or the point where End was reached)
		/// lies at or after start. Paragraphs that begin at or after End are not visited.
		/// </summary>
		void CollectInfoFromParagraphs(Action<DrawingTextParagraph> fromParagraphAction) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				DrawingTextParagraph p = paragraphs[i];
				if (pos >= End)
					break;
				foreach (IDrawingTextRun run in p.Runs) {
					if (pos >= End)
						break;
					pos += run.Text.Length;
				}
				// pos is the paragraph's end position here, or the point where End was reached
				// inside it; a paragraph ending before start is skipped.
				if (start <= pos) {
					fromParagraphAction(p);
				}
				if (i != paragraphs.Count - 1) {
					pos++;
				}
			}
		}
		#endregion

		/// <summary>
		/// Uses the same walk and tie rules as GetFirstProperties but returns the containing
		/// paragraph. It returns null only when the text has no paragraphs.
		/// </summary>
		internal DrawingTextParagraph GetFirstParagraph() {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				foreach (IDrawingTextRun run in paragraphs[i].Runs) {
					int newPos = pos + run.Text.Length;
					if (newPos > start || Count == 0 && newPos == start)
						return paragraphs[i];
					pos += run.Text.Length;
				}
				if (i != paragraphs.Count - 1) {
					if (pos == start)
						return paragraphs[i];
					pos++;
				}
			}
			if (paragraphs.Count != 0)
				return paragraphs[paragraphs.Count - 1];
			return null;
		}
		#region GetRunsForChange
		/// <summary>
		/// Gives the character property objects a setter should change. It calls GetChangeInfo
		/// first, which splits runs so the range edges fall on run boundaries. When nothing in the
		/// text is matched, the last run or last end mark is used. If there are no paragraphs at
		/// all, one is created so the setter has something to format.
		/// </summary>
		List<DrawingTextCharacterProperties> GetRunsForChange() {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			List<ChangeInfo> forChange = GetChangeInfo(false);
			List<DrawingTextCharacterProperties> result = new List<DrawingTextCharacterProperties>();
			// No runs or breaks matched, for example a range positioned past the text or an empty
			// insertion point that hits no empty run or break.
			if (forChange.Count == 0) {
				if (paragraphs.Count == 0) {
					DrawingTextParagraph paragraph = new DrawingTextParagraph(DocumentModel) {
						ApplyParagraphProperties = true,
						ApplyEndRunProperties = true
					};
					paragraphs.Add(paragraph);
					result.Add(paragraph.EndRunProperties);
				}
				else {
					DrawingTextParagraph p = paragraphs[paragraphs.Count - 1];
					result.Add(p.Runs.Count == 0 ? p.EndRunProperties : p.Runs[p.Runs.Count - 1].RunProperties);
				}
			}
			else {
				foreach (ChangeInfo info in forChange) {
					// An entry without run indices stands for the covered paragraph break alone,
					// whose formatting lives in EndRunProperties.
					if (info.RunIndices.Count == 0)
						result.Add(paragraphs[info.ParagraphIndex].EndRunProperties);
					else {
						foreach (int index in info.RunIndices) {
							result.Add(paragraphs[info.ParagraphIndex].Runs[index].RunProperties);
						}
					}
				}
			}
			return result;
		}
		#region ChangeInfo
		/// <summary>
		/// One entry per paragraph touched by the range: its index and the indices of its covered
		/// runs. An empty RunIndices list means only the paragraph break is covered.
		/// </summary>
		class ChangeInfo {
			public int ParagraphIndex { get; }
			public List<int> RunIndices { get; }
			public ChangeInfo(int paragraphIndex) {
				ParagraphIndex = paragraphIndex;
				RunIndices = new List<int>();
			}
		}
		#endregion

		/// <summary>
		/// Collects covered runs for a non-empty range after asking SplitRun to cut runs at start
		/// and at End. Example: "hello" with range [1,3) is cut at offset 1, leaving "h" and
		/// "ello". The remainder is then cut at offset 2, giving "el" and "lo". Only the run "el"
		/// at index 1 is recorded.
		/// </summary>
		List<ChangeInfo> GetChangeInfo(bool addBefore) {
			if (Count == 0)
				return GetChangeInfoForEmptyRange(addBefore);
			List<ChangeInfo> result = new List<ChangeInfo>();
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				for (int j = 0; j < paragraphs[i].Runs.Count; j++) {
					// Zero-length runs are never split but can still be recorded below.
					if (!string.IsNullOrEmpty(paragraphs[i].Runs[j].Text)) {
						if (pos < start && start < pos + paragraphs[i].Runs[j].Text.Length)
							paragraphs[i].SplitRun(j, start - pos);
						// Length is read again after the split above, so the End test sees the
						// shortened run.
						if (pos <= End && End <= pos + paragraphs[i].Runs[j].Text.Length)
							paragraphs[i].SplitRun(j, End - pos);
					}
					// Only runs that begin at or after start are recorded; after the splits, these
					// are exactly the runs inside the range.
					if (start <= pos) {
						if (result.Count == 0 || result[result.Count - 1].ParagraphIndex != i) {
							result.Add(new ChangeInfo(i));
						}
						result[result.Count - 1].RunIndices.Add(j);
					}
					pos += paragraphs[i].Runs[j].Text.Length;
					// Stops after the run that reaches End unless the next run is empty, so
					// zero-length runs directly at the end are still included.
					if (pos >= End && j != paragraphs[i].Runs.Count - 1 && !string.IsNullOrEmpty(paragraphs[i].Runs[j + 1].Text))
						break;
				}
				if (pos >= End)
					break;
				// Covering a break creates an entry for the paragraph even if none of its runs
				// were recorded; RemoveChangedRuns later merges across it.
				if (i != paragraphs.Count - 1) {
					if (start <= pos) {
						if (result.Count == 0 || result[result.Count - 1].ParagraphIndex != i) {
							result.Add(new ChangeInfo(i));
						}
					}
					pos++;
					if (pos >= End)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Handles an insertion point, where end equals start. It returns at most one entry: an
		/// empty run at start, or the paragraph whose break sits at start. addBefore decides
		/// whether a run ending exactly at the point is split, which is true only when inserting
		/// after. An empty result tells callers to append at the end of the text.
		/// </summary>
		List<ChangeInfo> GetChangeInfoForEmptyRange(bool addBefore) {
			List<ChangeInfo> result = new List<ChangeInfo>();
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			int pos = 0;
			for (int i = 0; i < paragraphs.Count; i++) {
				for (int j = 0; j < paragraphs[i].Runs.Count; j++) {
					int newPos = pos + paragraphs[i].Runs[j].Text.Length;
					// With addBefore the run must extend past the point; without it a run ending
					// exactly at the point also qualifies.
					if ((pos <= start && (addBefore && end < newPos || !addBefore && end <= newPos)))
						paragraphs[i].SplitRun(j, start - pos);
					if (pos == start && paragraphs[i].Runs[j].Text.Length == 0) {
						result.Add(new ChangeInfo(i));
						result[result.Count - 1].RunIndices.Add(j);
						return result;
					}
					pos += paragraphs[i].Runs[j].Text.Length;
				}
				// An insertion point on a paragraph break selects that paragraph with no runs, so
				// text is appended to its end.
				if (i != paragraphs.Count - 1) {
					if (pos == start) {
						result.Add(new ChangeInfo(i));
						return result;
					}
					pos++;
				}
			}
			return result;
		}
		#endregion
		#region RemoveChangedRuns
		/// <summary>
		/// Deletes covered content but keeps the first recorded run, which SetText reuses as the
		/// slot for the new text. It walks backwards so the stored indices stay valid while it
		/// removes items. Paragraphs left empty are removed, except the first. When more than one
		/// paragraph was involved, the next paragraph is merged into the first, because the break
		/// between them was covered.
		/// </summary>
		void RemoveChangedRuns(List<ChangeInfo> forChange) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			for (int i = forChange.Count - 1; i >= 0; i--) {
				for (int j = forChange[i].RunIndices.Count - 1; j >= 0; j--) {
					// Skips index pair (0,0), the first covered run of the first paragraph.
					if (i != 0 || j != 0)
						paragraphs[forChange[i].ParagraphIndex].Runs.RemoveAt(forChange[i].RunIndices[j]);
				}
				if (paragraphs[forChange[i].ParagraphIndex].Runs.Count == 0 && i != 0)
					NativeShapeText.ModelShapeText.Paragraphs.RemoveAt(forChange[i].ParagraphIndex);
			}
			if (forChange.Count > 1 && paragraphs.Count > 1) {
				MoveRunsFromPreviousParagraph(forChange[0].ParagraphIndex);
			}
		}
		/// <summary>
		/// Appends every run of the paragraph after paragraphIndex to paragraphIndex and then
		/// removes that following paragraph, which joins the two and drops the break between them.
		/// </summary>
		void MoveRunsFromPreviousParagraph(int paragraphIndex) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			DrawingTextParagraph p = paragraphs[paragraphIndex];
			DrawingTextParagraph p2 = paragraphs[paragraphIndex + 1];
			for (int i = 0; i < p2.Runs.Count; i++) {
				p.Runs.Add(p2.Runs[i]);
			}
			for (int i = p2.Runs.Count - 1; i >= 0; i--) {
				p2.Runs.RemoveAt(i);
			}
			paragraphs.RemoveAt(paragraphIndex + 1);
		}
		#endregion

		/// <summary>
		/// Model font sizes are in hundredths of a point, rounded half up for positive values:
		/// 10.456 gives 1045.6, which becomes 1046, and 10.454 gives 1045.
		/// </summary>
		public static int ConvertPointsToModelPoints(double value) {
			double actualValue = value * 100;
			return (actualValue - ((int)actualValue) < 0.5) ? (int)actualValue : ((int)actualValue) + 1;
		}
		public static float ConvertModelPointsToPoints(int value) {
			return value / 100.0f;
		}
		#region BeginUpdate/EndUpdate
		/// <summary>
		/// Runs the action on each property object from GetRunsForChange inside one model update,
		/// so all runs change in a single batch.
		/// </summary>
		internal void ForEveryRunForChange(Action<DrawingTextCharacterProperties> action) {
			DocumentModel.BeginUpdate();
			foreach(DrawingTextCharacterProperties runProperties in GetRunsForChange()) {
				action(runProperties);
			}
			DocumentModel.EndUpdate();
		}
		internal void ForEveryParagraphForChange(Action<DrawingTextParagraph> action) {
			DocumentModel.BeginUpdate();
			CollectInfoFromParagraphs(action);
			DocumentModel.EndUpdate();
		}
		#endregion
		#endregion

		#region ShapeTextRange
		/// <summary>
		/// Every public member calls this first; once the owning shape text reports invalid, it
		/// throws InvalidOperationException with a localized message.
		/// </summary>
		internal void CheckValid() {
			if (!NativeShapeText.IsValid)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseDeletedObject));
		}
		#region ShapeFormat
		/// <summary>
		/// The wrapper is created on first access and cached, so repeated calls return the same
		/// object.
		/// </summary>
		public ShapeFill Fill {
			get {
				CheckValid();
				return shapeTextFill ?? (shapeTextFill = new NativeShapeTextFill(this));
			}
		}

		public ShapeOutline Outline {
			get {
				CheckValid();
				return shapeTextOutline ?? (shapeTextOutline = new NativeShapeTextOutline(this));
			}
		}
		#endregion

		#region Text
		/// <summary>
		/// Clips each overlapping run to the range and joins the pieces, with '\n' for each break.
		/// For run "hello" at position 0 and range [1,3), startPos is 1 and endPos min(4, 2) = 2,
		/// which appends "el".
		/// </summary>
		public string Text {
			get {
				CheckValid();
				StringBuilder result = new StringBuilder();
				CollectInfoFromRuns((run, position) => {
					int startPos = Math.Max(0, start - position);
					int endPos = Math.Min(run.Text.Length - 1, End - position - 1);
					result.Append(run.Text.Substring(startPos, endPos - startPos + 1));
				}, (paragraph, position) => {
					result.Append('\n');
				});
				return result.ToString();
			}
			set {
				CheckValid();
				SetText(value, false);
			}
		}
		public int Start {
			get {
				CheckValid();
				return start;
			}
			private set {
				if (start == value)
					return;
				var item = new ActionIntHistoryItem(DocumentModel, start, value, s => start = s);
				DocumentModel.History.Add(item);
				item.Execute();
			}
		}

		/// <summary>
		/// Replaces the range's content with value. The steps are: find and split the covered runs,
		/// delete them while keeping the first, choose the paragraph pI, the run slot rI and the
		/// template properties, then write the lines. Every step runs inside one model update that
		/// the finally block always closes.
		/// </summary>
		void SetText(string value, bool addBefore) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			DocumentModel.BeginUpdate();
			try {
				List<ChangeInfo> forChange = GetChangeInfo(addBefore);
				RemoveChangedRuns(forChange);
				int pI;
				int rI;
				DrawingTextCharacterProperties etalonRun;
				// Nothing matched, so text is appended after the last run of the last paragraph,
				// copying that run's or the end mark's formatting.
				if (forChange.Count == 0) {
					if (paragraphs.Count == 0) {
						DrawingTextParagraph p = new DrawingTextParagraph(DocumentModel) {
							ApplyParagraphProperties = true,
							ApplyEndRunProperties = true
						};
						paragraphs.Add(p);
						etalonRun = p.EndRunProperties;
						pI = 0;
						rI = 0;
					}
					else {
						pI = paragraphs.Count - 1;
						rI = paragraphs[pI].Runs.Count;
						etalonRun = rI == 0 ? paragraphs[pI].EndRunProperties : paragraphs[pI].Runs[rI - 1].RunProperties;
					}
				}
				else {
					pI = forChange[0].ParagraphIndex;
					// Only a paragraph break was matched, so writing starts at the end of that
					// paragraph and uses its end-mark formatting.
					if (forChange[0].RunIndices.Count == 0) {
						rI = paragraphs[pI].Runs.Count;
						// When not inserting before, an empty run is added at slot rI and the
						// following paragraph is pulled in, which removes the break; UpdateText
						// then writes the first line into that empty run.
						if (!addBefore && pI != paragraphs.Count - 1) {
							DrawingTextRun emptyRun = new DrawingTextRun(DocumentModel);
							paragraphs[pI].Runs.Add(emptyRun);
							MoveRunsFromPreviousParagraph(pI);
						}
						etalonRun = paragraphs[pI].EndRunProperties;
					}
					else {
						rI = forChange[0].RunIndices[0];
						etalonRun = paragraphs[forChange[0].ParagraphIndex].Runs[forChange[0].RunIndices[0]].RunProperties;
					}
				}
				UpdateText(value, pI, rI, etalonRun);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}

		/// <summary>
		/// Writes each line of value into its own paragraph starting at paragraph pI, run rI,
		/// reusing existing runs where present. It creates new runs with etalonRun's formatting
		/// otherwise. It then sets End to start plus the written length, counting one position per
		/// line break.
		/// </summary>
		void UpdateText(string value, int pI, int rI, DrawingTextCharacterProperties etalonRun) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			// "\r\n" is listed first so a CRLF pair counts as one break rather than two.
			string[] values = value.Split(new[] {
				"\r\n", "\r", "\n"
			}, StringSplitOptions.None);
			// For several lines, the runs from rI onward move into the last new paragraph, so the
			// first line is appended to pI and the last line reuses the moved slot at index 0.
			if (values.Length > 1) {
				SplitParagraph(values.Length, pI, rI);
				rI = paragraphs[pI].Runs.Count;
			}
			for (int i = 0; i < values.Length; i++) {
				string v = values[i];
				// An empty line writes no run. If it is the last line, the leftover slot run is
				// removed; with value "" (as in Delete) this removes the kept run and End becomes
				// start.
				if (string.IsNullOrEmpty(v)) {
					if (i == values.Length - 1 && rI < paragraphs[pI].Runs.Count)
						paragraphs[pI].Runs.RemoveAt(rI);
					pI++;
					rI = 0;
					continue;
				}
				// Once the paragraph holds text, its end-mark formatting is no longer applied on
				// its own.
				paragraphs[pI].ApplyEndRunProperties = false;
				DrawingTextRun run;
				if (rI >= paragraphs[pI].Runs.Count) {
					run = new DrawingTextRun(DocumentModel, v);
					if (etalonRun != null) {
						run.RunProperties.CopyFrom(etalonRun);
					}
					paragraphs[pI].Runs.Add(run);
				}
				else {
					run = paragraphs[pI].Runs[rI] as DrawingTextRun;
				}
				if (run == null)
					return;
				run.Text = v;
				pI++;
				rI = 0;
			}
			// Example: "ab\r\ncd" splits into "ab" and "cd", giving 2 + 1 + 2 = 5.
			int valueLenght = 0;
			for (int i = 0; i < values.Length; i++) {
				valueLenght += values[i].Length;
				if (i != values.Length - 1)
					valueLenght++;
			}
			End = start + valueLenght;
		}

		/// <summary>
		/// Inserts newEmptyParagraphsCount - 1 paragraphs after paragraphIndex with copied
		/// paragraph properties. It moves runs from runIndex onward into the last inserted one. The
		/// count must be at least 2, otherwise no paragraph exists to receive the runs; UpdateText
		/// only calls it with two or more lines.
		/// </summary>
		void SplitParagraph(int newEmptyParagraphsCount, int paragraphIndex, int runIndex) {
			DrawingTextParagraphCollection paragraphs = NativeShapeText.ModelShapeText.Paragraphs;
			DrawingTextParagraph emptyParagraph = null;
			for (int i = 0; i < newEmptyParagraphsCount - 1; i++) {
				emptyParagraph = new DrawingTextParagraph(DocumentModel);
				emptyParagraph.ParagraphProperties.CopyFrom(paragraphs[paragraphIndex].ParagraphProperties);
				emptyParagraph.ApplyParagraphProperties = true;
				emptyParagraph.ApplyEndRunProperties = true;
				paragraphs.Insert(paragraphIndex + i + 1, emptyParagraph);
			}
			for (int i = runIndex; i < paragraphs[paragraphIndex].Runs.Count; i++) {
				emptyParagraph.Runs.Add(paragraphs[paragraphIndex].Runs[i]);
			}
			for (int i = paragraphs[paragraphIndex].Runs.Count - 1; i >= runIndex; i--) {
				paragraphs[paragraphIndex].Runs.RemoveAt(i);
			}
		}
		#endregion
		#region ShapeTextFont
		/// <summary>
		/// The range implements the font interface directly, so font settings affect the same span.
		/// </summary>
		public ShapeTextFont Font {
			get {
				CheckValid();
				return this;
			}
		}
		/// <summary>
		/// Compares the first run or end mark found against every later one; end marks count only
		/// when ApplyEndRunProperties is set.
		/// </summary>
		public bool IsMixedFont {
			get {
				CheckValid();
				bool result = false;
				DrawingTextCharacterProperties etalon = null;
				CollectInfoFromRuns((run, position) => {
					if(etalon == null)
						etalon = run.RunProperties;
					else
						result |= !IsSameFont(etalon, run.RunProperties);
				}, (paragraph, position) => {
					if(!paragraph.ApplyEndRunProperties)
						return;
					if(etalon == null)
						etalon = paragraph.EndRunProperties;
					else
						result |= !IsSameFont(etalon, paragraph.EndRunProperties);
				});
				return result;
			}
		}
		/// <summary>
		/// True when there are no properties to read or the first character's properties are
		/// default.
		/// </summary>
		bool ShapeTextFont.Auto {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				return firstProperties == null || firstProperties.IsDefault;
			}
		}
		string ShapeTextFont.Name {
			get {
				CheckValid();
				return DrawingTextCharacterPropertiesHelper.GetFontTypeFace(GetFirstProperties(), ((NativeShape)NativeShapeText.Shape).ModelShape.ShapeStyle);
			}
			set {
				CheckValid();
				ForEveryRunForChange(c => c.Latin.Typeface = value);
			}
		}
		/// <summary>
		/// Returns 11 when no size is set, otherwise the model value converted back, so 1100 gives
		/// 11.
		/// </summary>
		double ShapeTextFont.Size {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				return firstProperties == null || !firstProperties.Options.HasFontSize ? 11 : ConvertModelPointsToPoints(firstProperties.FontSize);
			}
			set {
				CheckValid();
				int modelPoints = ConvertPointsToModelPoints(value);
				ForEveryRunForChange(c => c.FontSize = modelPoints);
			}
		}
		bool ShapeTextFont.Bold {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				return firstProperties != null && firstProperties.Options.HasBold && firstProperties.Bold;
			}
			set {
				CheckValid();
				ForEveryRunForChange(c => c.Bold = value);
			}
		}
		bool ShapeTextFont.Italic {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				return firstProperties != null && firstProperties.Options.HasItalic && firstProperties.Italic;
			}
			set {
				CheckValid();
				ForEveryRunForChange(c => c.Italic = value);
			}
		}
		ScriptType ShapeTextFont.Script {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				return firstProperties != null && firstProperties.Options.HasBaseline ? XlsCharacterPropertiesHelper.ConvertBaselineToModelScriptType(firstProperties.Baseline) : ScriptType.None;
			}
			set {
				CheckValid();
				int modelValue = XlsCharacterPropertiesHelper.ConvertModelScriptTypeToBaseline(value);
				ForEveryRunForChange(c => c.Baseline = modelValue);
			}
		}
		ShapeTextUnderlineType ShapeTextFont.UnderlineType {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				if (firstProperties != null && firstProperties.Options.HasUnderline) {
					return firstProperties.Underline;
				}
				return ShapeTextUnderlineType.None;
			}
			set {
				CheckValid();
				DrawingTextUnderlineType modelValue = value;
				ForEveryRunForChange(c => c.Underline = modelValue);
			}
		}
		ShapeTextStrikeType ShapeTextFont.StrikeType {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				if (firstProperties != null && firstProperties.Options.HasStrikethrough) {
					return firstProperties.Strikethrough;
				}
				return ShapeTextStrikeType.None;
			}
			set {
				CheckValid();
				DrawingTextStrikeType modelValue = value;
				ForEveryRunForChange(c => c.Strikethrough = modelValue);
			}
		}
		ShapeTextCapsType ShapeTextFont.CapsType {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				if (firstProperties != null && firstProperties.Options.HasCaps) {
					return firstProperties.Caps;
				}
				return ShapeTextCapsType.None;
			}
			set {
				CheckValid();
				DrawingTextCapsType modelValue = value;
				ForEveryRunForChange(c => c.Caps = modelValue);
			}
		}
		/// <summary>
		/// Without a fill, it uses the shape style's font color and falls back to white if that is
		/// empty. A solid fill gives its color, and any other fill type gives white.
		/// </summary>
		Color ShapeTextFont.Color {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = GetFirstProperties();
				if (firstProperties == null || firstProperties.Fill.FillType == DrawingFillType.None) {
					NativeShape nativeShape = (NativeShape)NativeShapeText.Shape;
					return !nativeShape.ModelShape.ShapeStyle.FontColor.IsEmpty ? 
						nativeShape.ModelShape.ShapeStyle.FontColor.FinalColor : 
						DXColor.White;
				}
				return firstProperties.Fill.FillType == DrawingFillType.Solid ? ((DrawingSolidFill)firstProperties.Fill).Color.FinalColor : DXColor.White;
			}
			set {
				CheckValid();
				ForEveryRunForChange(c => SetTextColor(c, value));
			}
		}

		/// <summary>
		/// Recolors an existing solid fill in place; any other fill is replaced with a new solid
		/// fill of that color.
		/// </summary>
		void SetTextColor(DrawingTextCharacterProperties properties, Color value) {
			if (properties == null)
				return;
			var sFill = properties.Fill as DrawingSolidFill;
			if (sFill != null) {
				sFill.Color.OriginalColor.SetColorFromRGB(value);
			}
			else {
				DrawingSolidFill fill = new DrawingSolidFill(DocumentModel);
				fill.Color.OriginalColor.SetColorFromRGB(value);
				properties.Fill = fill;
			}
		}

		void ShapeTextFont.SetAuto() {
			CheckValid();
			ForEveryRunForChange(c => c.ResetToStyle());
		}
		#endregion
		#region ShapeTextParagraphFormat
		public ShapeTextParagraphFormat ParagraphFormat {
			get {
				CheckValid();
				return paragraphFormat ?? (paragraphFormat = new NativeShapeTextParagraphFormat(this));
			}
		}
		/// <summary>
		/// An optional attribute matches only when both sides leave it unset, or both set it to the
		/// same value. Typeface and fill are compared with Equals.
		/// </summary>
		bool IsSameFont(DrawingTextCharacterProperties a, DrawingTextCharacterProperties b) {
			return
				Equals(a.Latin, b.Latin) && 
				Equals(a.Fill, b.Fill) && 
				(!a.Options.HasFontSize && !b.Options.HasFontSize || (a.Options.HasFontSize && b.Options.HasFontSize && a.FontSize == b.FontSize)) &&
				(!a.Options.HasBold && !b.Options.HasBold || (a.Options.HasBold && b.Options.HasBold && a.Bold == b.Bold)) &&
				(!a.Options.HasItalic && !b.Options.HasItalic || (a.Options.HasItalic && b.Options.HasItalic && a.Italic == b.Italic)) &&
				(!a.Options.HasBaseline && !b.Options.HasBaseline || (a.Options.HasBaseline && b.Options.HasBaseline && a.Baseline == b.Baseline)) &&
				(!a.Options.HasUnderline && !b.Options.HasUnderline || (a.Options.HasUnderline && b.Options.HasUnderline && a.Underline == b.Underline)) &&
				(!a.Options.HasStrikethrough && !b.Options.HasStrikethrough || (a.Options.HasStrikethrough && b.Options.HasStrikethrough && a.Strikethrough == b.Strikethrough)) &&
				(!a.Options.HasCaps && !b.Options.HasCaps || (a.Options.HasCaps && b.Options.HasCaps && a.Caps == b.Caps));
		}
		#endregion
		#region ShapeFormat

		/// <summary>
		/// Compares the fill of each covered run, and of each end mark that applies its own
		/// properties, against the first one found.
		/// </summary>
		public bool IsMixedFill {
			get {
				CheckValid();
				bool result = false;
				IDrawingFill etalon = null;
				CollectInfoFromRuns((run, position) => {
					if(etalon == null)
						etalon = run.RunProperties.Fill;
					else
						result |= !etalon.Equals(run.RunProperties.Fill);
				}, (paragraph, position) => {
					if(!paragraph.ApplyEndRunProperties)
						return;
					if(etalon == null)
						etalon = paragraph.EndRunProperties.Fill;
					else
						result |= !etalon.Equals(paragraph.EndRunProperties.Fill);
				});
				return result;
			}
		}

		public bool IsMixedOutline {
			get {
				CheckValid();
				bool result = false;
				Outline etalon = null;
				CollectInfoFromRuns((run, position) => {
					if(etalon == null)
						etalon = run.RunProperties.Outline;
					else
						result |= !etalon.Equals(run.RunProperties.Outline);
				}, (paragraph, position) => {
					if(!paragraph.ApplyEndRunProperties)
						return;
					if(etalon == null)
						etalon = paragraph.EndRunProperties.Outline;
					else
						result |= !etalon.Equals(paragraph.EndRunProperties.Outline);
				});
				return result;
			}
		}

		/// <summary>
		/// Paragraphs are taken from CollectInfoFromParagraphs and compared with IsSameParagraph
		/// against the first.
		/// </summary>
		public bool IsMixedParagraph {
			get {
				CheckValid();
				bool result = false;
				DrawingTextParagraphProperties etalon = null;
				CollectInfoFromParagraphs(paragraph => {
					if(etalon == null)
						etalon = paragraph.ParagraphProperties;
					else
						result |= !IsSameParagraph(etalon, paragraph.ParagraphProperties);
				});
				return result;
			}
		}
		/// <summary>
		/// Uses the same set-on-both-or-neither rule for optional attributes; margins and spacing
		/// type and value are compared directly.
		/// </summary>
		bool IsSameParagraph(DrawingTextParagraphProperties a, DrawingTextParagraphProperties b) {
			return
				(!a.Options.HasTextAlignment && !b.Options.HasTextAlignment || (a.Options.HasTextAlignment && b.Options.HasTextAlignment && a.TextAlignment == b.TextAlignment)) &&
				(!a.Options.HasIndent && !b.Options.HasIndent || (a.Options.HasIndent && b.Options.HasIndent && a.Indent == b.Indent)) &&
				(!a.Options.HasTextIndentLevel && !b.Options.HasTextIndentLevel || (a.Options.HasTextIndentLevel && b.Options.HasTextIndentLevel && a.TextIndentLevel == b.TextIndentLevel)) &&
				(!a.Options.HasRightToLeft && !b.Options.HasRightToLeft || (a.Options.HasRightToLeft && b.Options.HasRightToLeft && a.RightToLeft == b.RightToLeft)) &&
				a.Margin.Left == b.Margin.Left &&
				a.Margin.Right == b.Margin.Right &&
				(a.Spacings.SpaceBefore.Type == b.Spacings.SpaceBefore.Type && a.Spacings.SpaceBefore.Value == b.Spacings.SpaceBefore.Value) &&
				(a.Spacings.SpaceAfter.Type == b.Spacings.SpaceAfter.Type && a.Spacings.SpaceAfter.Value == b.Spacings.SpaceAfter.Value) &&
				(a.Spacings.Line.Type == b.Spacings.Line.Type && a.Spacings.Line.Value == b.Spacings.Line.Value);
		}
		#endregion
		/// <summary>
		/// Writes an empty string, which removes the covered runs and breaks and leaves this range
		/// empty at start.
		/// </summary>
		public void Delete() {
			Text = "";
		}

		/// <summary>
		/// Inserts at this range's End through a new empty range and returns that range; this
		/// range's bounds stay the same.
		/// </summary>
		public ShapeTextRange AddAfter(string text) {
			DocumentModel.BeginUpdate();
			NativeShapeTextRange range = (NativeShapeTextRange)NativeShapeText.Characters(End, 0);
			range.SetText(text, false);
			DocumentModel.EndUpdate();
			return range;
		}

		/// <summary>
		/// Inserts at Start through a new empty range, then moves this range right by the inserted
		/// length so it still covers the same characters.
		/// </summary>
		public ShapeTextRange AddBefore(string text) {
			DocumentModel.BeginUpdate();
			NativeShapeTextRange range = (NativeShapeTextRange)NativeShapeText.Characters(Start, 0);
			range.SetText(text, true);
			// Text.Length counts each break as '\n', which matches the one position per break that
			// UpdateText adds to End.
			int textLenth = range.Text.Length;
			Start += textLenth;
			End += textLenth;
			DocumentModel.EndUpdate();
			return range;
		}

		/// <summary>
		/// Returns one range per run slice inside this range and one single-character range per
		/// covered paragraph break.
		/// </summary>
		public ShapeTextRange[] GetRuns() {
			CheckValid();
			List<ShapeTextRange> result = new List<ShapeTextRange>();
			CollectInfoFromRuns((run, position) => {
				int startPos = Math.Max(0, start - position);
				int endPos = Math.Min(run.Text.Length - 1, End - position - 1);
				result.Add(NativeShapeText.Characters(position + startPos, endPos - startPos + 1));
			}, (paragraph, position) => {
				result.Add(NativeShapeText.Characters(position, 1));
			});
			return result.ToArray();
		}

		/// <summary>
		/// Builds one range per paragraph, clipped to this range. Each range ends just after its
		/// break, so for "ab"|"cd" over [0,5) the results are [0,3) and [3,5).
		/// </summary>
		public ShapeTextRange[] GetParagraphs() {
			CheckValid();
			List<ShapeTextRange> result = new List<ShapeTextRange>();
			int paragraphLeft = -1;
			int paragraphRight = 0;
			CollectInfoFromRuns((run, position) => {
				int startPos = Math.Max(0, start - position) + position;
				int endPos = Math.Min(run.Text.Length, End - position) + position;
				paragraphRight = endPos;
				if (paragraphLeft == -1)
					paragraphLeft = startPos;
			}, (paragraph, position) => {
				if (paragraphLeft == -1)
					paragraphLeft = position;
				paragraphRight = position + 1;
				result.Add(new NativeShapeTextRange(NativeShapeText, paragraphLeft, paragraphRight));
				paragraphLeft = -1;
			});
			// Text after the last covered break, or a range with no breaks, forms a final
			// paragraph range without a break.
			if (paragraphLeft != -1)
				result.Add(new NativeShapeTextRange(NativeShapeText, paragraphLeft, paragraphRight));
			return result.ToArray();
		}
		#endregion
	}
	#endregion
}
