/*
 * Holds rich text as one StringBuilder plus a list of runs, each giving a start position and a
 * font. A run reaches up to the next run's start, or to the end of the text for the last run.
 * GetTextRunEnumerable slices the text into NativeRichTextRun objects along those bounds. Equality
 * compares the run count, the whole text and then each run's position and font in order.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.Spreadsheet;
	using System;
	using System.Collections.Generic;
	using System.Text;
	class TextRunInfo : IEquatable<TextRunInfo> {
		public TextRunInfo() {
		}
		public TextRunInfo(int position, RichTextRunFont font) {
			Position = position;
			Font = font;
		}
		public int Position { get; set; }
		public RichTextRunFont Font { get; set; }
		public bool Equals(TextRunInfo other) {
			if (other == null)
				return false;
			return Position == other.Position && RichTextRunFont.Equals(this.Font, other.Font);
		}
	}
	class TextRunInterval {
		public TextRunInterval(int firstIndex, int lastIndex) {
			FirstIndex = firstIndex;
			LastIndex = lastIndex;
		}
		public int FirstIndex { get; private set; }
		public int LastIndex { get; private set; }
	}
	class NativeRichTextRun : RichTextRun, IEquatable<RichTextRun> {
		public NativeRichTextRun(string text, RichTextRunFont font) {
			Text = text;
			Font = font;
		}
		public string Text { get; private set; }
		public RichTextRunFont Font { get; private set; }
		public bool Equals(RichTextRun other) {
			if (other == null)
				return false;
			return string.Equals(Text, other.Text) && RichTextRunFont.Equals(Font, other.Font);
		}
	}
	class NativeRichTextString : IEquatable<NativeRichTextString> {
		readonly StringBuilder text = new StringBuilder();
		readonly List<TextRunInfo> runs = new List<TextRunInfo>();
		public StringBuilder Text { get { return text; } }
		public IList<TextRunInfo> Runs { get { return runs; } }
		public int Length { get { return text.Length; } }
		public bool IsEmpty { get { return text.Length == 0; } }
		/// <summary>
		/// Plain text means empty, or exactly one run with a null font. Two runs count as rich even
		/// when both fonts are null.
		/// </summary>
		public bool IsPlainText { get { return IsEmpty || runs.Count == 1 && runs[0].Font == null; } }
		public void Clear() {
			text.Clear();
			runs.Clear();
		}
		public bool Equals(NativeRichTextString other) {
			if (other == null)
				return false;
			// The run count is compared first because it is cheaper than building both strings for
			// the text comparison.
			if (runs.Count != other.runs.Count)
				return false;
			if (!string.Equals(text.ToString(), other.text.ToString()))
				return false;
			for (int i = 0; i < runs.Count; i++) {
				if (!runs[i].Equals(other.runs[i]))
					return false;
			}
			return true;
		}
		/// <summary>
		/// The iterator is lazy: the run count is taken when enumeration starts, and the text is
		/// read as each run is yielded.
		/// </summary>
		public IEnumerable<RichTextRun> GetTextRunEnumerable() {
			int count = runs.Count;
			for (int i = 0; i < count; i++) {
				TextRunInfo tri = runs[i];
				// For example, with text "Hello world" (11 characters) and runs at 0 and 6, the
				// first run has length 6 - 0 = 6 ("Hello ") and the last has length 11 - 6 = 5
				// ("world"). Runs must be in ascending position order, or ToString gets a negative
				// length and throws.
				int length = (i < count - 1 ? runs[i + 1].Position : text.Length) - tri.Position;
				yield return new NativeRichTextRun(text.ToString(tri.Position, length), RichTextUtils.Clone(tri.Font));
			}
		}
	}
}
