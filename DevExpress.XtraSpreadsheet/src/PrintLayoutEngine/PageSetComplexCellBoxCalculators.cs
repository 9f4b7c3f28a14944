/*
 * Defines page-local clip indexes and the calculators that copy long-text and merged-cell boxes
 * from the preliminary page onto printed pages. TryCreateClipBounds rebases a box's preliminary
 * clip indexes onto one page's grid and rejects pages where the box starts past the last item.
 * CreateBounds shifts the box rectangle by the page's offsets, and AddPageSetBox adds a new box
 * carrying the rebased bounds and clip to the page. Both calculators share this logic, except that
 * a long-text box is clipped to its first row while a merged-cells box keeps its full row span.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region ClipGridIndexes
	public struct ClipGridIndexes {
		/// <summary>
		/// IsInvalid is true only when all four edges equal this value.
		/// </summary>
		const int invalidIndex = -1;

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public bool IsInvalid { get { return Left == invalidIndex && Top == invalidIndex && Right == invalidIndex && Bottom == invalidIndex; } }

		public static readonly ClipGridIndexes Invalid = new ClipGridIndexes { Left = invalidIndex, Bottom = invalidIndex, Right = invalidIndex, Top = invalidIndex };

		public static ClipGridIndexes FromLTRB(int left, int top, int right, int bottom) {
			return new ClipGridIndexes { Bottom = bottom, Left = left, Right = right, Top = top };
		}
	}
	#endregion

	#region PageSetLongTextCellBoxCalculator
	/// <summary>
	/// Setup does nothing for this type; per-page work uses only the box and the page's offsets and
	/// grids.
	/// </summary>
	public class PageSetLongTextCellBoxCalculator : IPageSetComplexCellBoxCalculator<LongTextCellBox> {
		#region IBoxCalculator Members

		public void Setup(LongTextCellBox preliminaryBox, PreliminaryDocumentLayout preliminaryLayout) {
		}

		public PageRangeBuilderBase<LongTextCellBox> CreatePageRangeBuilder() {
			return new LongTextCellBoxPageRangeBuilder();
		}

		/// <summary>
		/// Indexes are rebased by subtracting the page's first preliminary grid index, then clamped
		/// to the page. With ClipFirstColumnIndex 12, ClipLastColumnIndex 20,
		/// FirstPreliminaryGridIndex 10 and 5 columns, first is max(0, 2) = 2 and last is min(4,
		/// 10) = 4. A box starting at 8 gets first 0. A first index at or beyond the count means
		/// the box begins after this page, so Invalid is returned.
		/// </summary>
		public ClipGridIndexes TryCreateClipBounds(LongTextCellBox preliminaryBox, PageGridOffset columnOffset, PageGridOffset rowOffset, PageGrid columnGrid, PageGrid rowGrid) {
			int columnGridCount = columnGrid.Count;
			int rowGridCount = rowGrid.Count;

			// calculate column
			int columnClipIndex = columnOffset.FirstPreliminaryGridIndex;
			short clipColumnFirstIndex = (short)Math.Max(0, preliminaryBox.ClipFirstColumnIndex - columnClipIndex);
			if (clipColumnFirstIndex >= columnGridCount)
				return ClipGridIndexes.Invalid;
			short clipColumnLastIndex = (short)Math.Min(columnGridCount - 1, preliminaryBox.ClipLastColumnIndex - columnClipIndex);

			// calculate row
			int rowClipIndex = rowOffset.FirstPreliminaryGridIndex;
			int clipRowFirstIndex = Math.Max(0, preliminaryBox.ClipFirstRowIndex - rowClipIndex);
			if (clipRowFirstIndex >= rowGridCount)
				return ClipGridIndexes.Invalid;
			// The row range is the first row only; the box's last row index isn't read.
			int clipRowLastIndex = clipRowFirstIndex;

			return ClipGridIndexes.FromLTRB(clipColumnFirstIndex, clipRowFirstIndex, clipColumnLastIndex, clipRowLastIndex);
		}

		public Rectangle CreateBounds(LongTextCellBox preliminaryBox, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, PageGridOffset columnOffset, PageGridOffset rowOffset) {
			// Rectangle is a value type, so Offset changes this local copy and not the preliminary
			// box. An X of 500 with FirstPreliminaryGridOffset 400 becomes 100.
			Rectangle bounds = preliminaryBox.Bounds;
			bounds.Offset(-columnOffset.FirstPreliminaryGridOffset, -rowOffset.FirstPreliminaryGridOffset);
			return bounds;
		}

		public IEnumerable<LongTextCellBox> GetPreliminaryEnumerable(PreliminaryDocumentLayout preliminaryLayout) {
			return preliminaryLayout.PreliminaryPage.Content.LongTextCellBoxes;
		}

		public void AddPageSetBox(LongTextCellBox preliminaryBox, System.Drawing.Rectangle bounds, ClipGridIndexes clipBounds, PageContent pageSetContent) {
			// A new box is made for each page, and TextWidth is copied separately because it isn't
			// passed to the constructor.
			LongTextCellBox box = new LongTextCellBox(preliminaryBox.HostPosition, preliminaryBox.DisplayFormatIndex, bounds, clipBounds, preliminaryBox.HasPivotIndent) { TextWidth = preliminaryBox.TextWidth };
			pageSetContent.LongTextCellBoxes.Add(box);
		}
		#endregion
	}
	#endregion

	#region PageSetMergedCellsTextBoxCalculator
	public class PageSetMergedCellsTextBoxCalculator : IPageSetComplexCellBoxCalculator<MergedCellsTextBox> {
		#region IBoxCalculator Members

		public void Setup(MergedCellsTextBox preliminaryBox, PreliminaryDocumentLayout preliminaryLayout) {
		}

		public PageRangeBuilderBase<MergedCellsTextBox> CreatePageRangeBuilder() {
			return new MergedCellsTextBoxPageRangeBuilder();
		}

		/// <summary>
		/// Same rebasing as the long-text calculator, but the row range is clamped like the column
		/// range, so the box keeps every row it spans on this page.
		/// </summary>
		public ClipGridIndexes TryCreateClipBounds(MergedCellsTextBox preliminaryBox, PageGridOffset columnOffset, PageGridOffset rowOffset, PageGrid columnGrid, PageGrid rowGrid) {
			int columnGridCount = columnGrid.Count;
			int rowGridCount = rowGrid.Count;

			// calculate column
			int columnClipIndex = columnOffset.FirstPreliminaryGridIndex;
			short clipColumnFirstIndex = (short)Math.Max(0, preliminaryBox.ClipFirstColumnIndex - columnClipIndex);
			if (clipColumnFirstIndex >= columnGridCount)
				return ClipGridIndexes.Invalid;
			short clipColumnLastIndex = (short)Math.Min(columnGridCount - 1, preliminaryBox.ClipLastColumnIndex - columnClipIndex);

			// calculate row
			int rowClipIndex = rowOffset.FirstPreliminaryGridIndex;
			int clipRowFirstIndex = Math.Max(0, preliminaryBox.ClipFirstRowIndex - rowClipIndex);
			if (clipRowFirstIndex >= rowGridCount)
				return ClipGridIndexes.Invalid;
			// With ClipFirstRowIndex 3, ClipLastRowIndex 9, a page starting at row 5 and 3 rows,
			// the first row is max(0, -2) = 0 and the last is min(2, 4) = 2.
			int clipRowLastIndex = Math.Min(rowGridCount - 1, preliminaryBox.ClipLastRowIndex - rowClipIndex);

			return ClipGridIndexes.FromLTRB(clipColumnFirstIndex, clipRowFirstIndex, clipColumnLastIndex, clipRowLastIndex);
		}

		public Rectangle CreateBounds(MergedCellsTextBox preliminaryBox, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows, PageGridOffset columnOffset, PageGridOffset rowOffset) {
			Rectangle bounds = preliminaryBox.Bounds;
			bounds.Offset(-columnOffset.FirstPreliminaryGridOffset, -rowOffset.FirstPreliminaryGridOffset);
			return bounds;
		}

		public IEnumerable<MergedCellsTextBox> GetPreliminaryEnumerable(PreliminaryDocumentLayout preliminaryLayout) {
			return preliminaryLayout.PreliminaryPage.Content.MergedCellsTextBoxes;
		}

		/// <summary>
		/// Copies the same fields as the long-text calculator, setting TextWidth after
		/// construction.
		/// </summary>
		public void AddPageSetBox(MergedCellsTextBox preliminaryBox, System.Drawing.Rectangle bounds, ClipGridIndexes clipGridBounds, PageContent pageSetContent) {
			MergedCellsTextBox box = new MergedCellsTextBox(preliminaryBox.HostPosition, preliminaryBox.DisplayFormatIndex, bounds, clipGridBounds, preliminaryBox.HasPivotIndent);
			box.TextWidth = preliminaryBox.TextWidth;
			pageSetContent.MergedCellsTextBoxes.Add(box);
		}
		#endregion
	}
	#endregion
}
