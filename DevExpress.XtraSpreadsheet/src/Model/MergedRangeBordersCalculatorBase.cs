/*
 * Computes one merged border description for a cell range. Each side ends up with a single agreed
 * style and color, Mixed when the cells disagree, None, or null when nothing was recorded. A
 * derived Calculate should call PopulateRowFormatIndexes and PopulateColumnFormatIndexes before
 * GetActualInfo, so that cells without their own record can still resolve row or column
 * formatting. Calculate then feeds each cell's effective borders to the Set*Border methods, which
 * accumulate into the shared borderInfo and optionsInfo. PrepareResult then normalizes the sides,
 * diagonals and inside lines and resolves color indexes against the workbook.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Model {
	#region MergedRangeBordersCalculatorBase
	public abstract class MergedRangeBordersCalculatorBase {
		readonly CellRange range;
		readonly MergedBorderInfo borderInfo;
		readonly MergedBorderOptionsInfo optionsInfo;
		/// <summary>
		/// Maps a column index to the format index of a border-formatted column record. The first
		/// record seen for an index wins. It is filled by PopulateColumnFormatIndexes and read by
		/// GetActualInfo.
		/// </summary>
		readonly Dictionary<int, int> columnFormatIndexes;
		readonly Dictionary<int, int> rowFormatIndexes;
		/// <summary>
		/// When false, SetInsideBorder records only the apply flag, with a None style, instead of
		/// the cell's own inside line and color.
		/// </summary>
		bool contentCellIsHostCell;
		public abstract MergedBorderInfo Calculate();
		protected MergedRangeBordersCalculatorBase(CellRange range, bool contentCellIsHostCell) {
			this.range = range;
			this.borderInfo = new MergedBorderInfo();
			this.optionsInfo = new MergedBorderOptionsInfo();
			this.columnFormatIndexes = new Dictionary<int, int>();
			this.rowFormatIndexes = new Dictionary<int, int>();
			this.contentCellIsHostCell = contentCellIsHostCell;
		}
		Worksheet Sheet { get { return (Worksheet)range.Worksheet; } }
		protected CellRange Range { get { return range; } }
		/// <summary>
		/// A side needs more work only while it is visible and not yet Mixed. Once it is Mixed,
		/// SetOutsideBorder returns early, so further cells cannot change it.
		/// </summary>
		protected bool ShouldProcessLeftBorder { get { return borderInfo.HasVisibleLeftStyle && borderInfo.LeftLineStyle != XlBorderLineStyle.Mixed; } }
		protected bool ShouldProcessRightBorder { get { return borderInfo.HasVisibleRightStyle && borderInfo.RightLineStyle != XlBorderLineStyle.Mixed; } }
		protected bool ShouldProcessTopBorder { get { return borderInfo.HasVisibleTopStyle && borderInfo.TopLineStyle != XlBorderLineStyle.Mixed; } }
		protected bool ShouldProcessBottomBorder { get { return borderInfo.HasVisibleBottomStyle && borderInfo.BottomLineStyle != XlBorderLineStyle.Mixed; } }
		protected bool ShouldProcessDiagonalOrInsideBorder { get { return borderInfo.HasVisibleDiagonalStyle || borderInfo.HasVisibleInsideStyle; } }
		/// <summary>
		/// Adjoining cells share an edge, so the current cell's left side is compared with the
		/// neighbor's right side. Inside lines are then reset if the merged left side is visible.
		/// </summary>
		protected void SetLeftBorder(IActualBorderInfo currentInfo, IActualBorderInfo leftInfo) {
			SetOutsideBorder(currentInfo, leftInfo, MergedBorderInfoAccessor.Left, BorderSideAccessor.Left, BorderSideAccessor.Right);
			CorrectInsideBorders(borderInfo.HasVisibleLeftStyle);
		}
		protected void SetRightBorder(IActualBorderInfo currentInfo, IActualBorderInfo rightInfo) {
			SetOutsideBorder(currentInfo, rightInfo, MergedBorderInfoAccessor.Right, BorderSideAccessor.Right, BorderSideAccessor.Left);
			CorrectInsideBorders(borderInfo.HasVisibleRightStyle);
		}
		protected void SetTopBorder(IActualBorderInfo currentInfo, IActualBorderInfo topInfo) {
			SetOutsideBorder(currentInfo, topInfo, MergedBorderInfoAccessor.Top, BorderSideAccessor.Top, BorderSideAccessor.Bottom);
			CorrectInsideBorders(borderInfo.HasVisibleTopStyle);
		}
		protected void SetBottomBorder(IActualBorderInfo info, IActualBorderInfo bottomInfo) {
			SetOutsideBorder(info, bottomInfo, MergedBorderInfoAccessor.Bottom, BorderSideAccessor.Bottom, BorderSideAccessor.Top);
			CorrectInsideBorders(borderInfo.HasVisibleBottomStyle);
		}
		/// <summary>
		/// Picks one style for the edge between firstInfo and secondInfo, where secondInfo may be
		/// null and is then treated as None. If the second is None or both match, the first wins.
		/// If the first is None, the second wins. Otherwise the style that
		/// BorderInfo.CompareLineWeight favors wins, keeping the color of the same cell. Example:
		/// first None, second Thin blue gives Thin blue.
		/// </summary>
		void SetOutsideBorder(IActualBorderInfo firstInfo, IActualBorderInfo secondInfo, MergedBorderInfoAccessor mergedAccessor, BorderSideAccessor firstAccessor, BorderSideAccessor secondAccessor) {
			XlBorderLineStyle? mergedStyle = mergedAccessor.GetLineStyle(borderInfo);
			if (mergedStyle == XlBorderLineStyle.Mixed)
				return;
			XlBorderLineStyle firstStyle = firstAccessor.GetLineStyle(firstInfo);
			Color firstColor = firstAccessor.GetLineColor(firstInfo);
			XlBorderLineStyle secondStyle = XlBorderLineStyle.None;
			Color secondColor = Color.Empty;
			if (secondInfo != null) {
				secondStyle = secondAccessor.GetLineStyle(secondInfo);
				secondColor = secondAccessor.GetLineColor(secondInfo);
			}
			if (secondStyle == XlBorderLineStyle.None || firstStyle == secondStyle) {
				SetOutsideBorderCore(mergedAccessor, mergedStyle, firstStyle, firstColor);
				return;
			}
			if (firstStyle == XlBorderLineStyle.None) {
				SetOutsideBorderCore(mergedAccessor, mergedStyle, secondStyle, secondColor);
				return;
			}
			if (BorderInfo.CompareLineWeight(firstStyle, secondStyle))
				SetOutsideBorderCore(mergedAccessor, mergedStyle, firstStyle, firstColor);
			else
				SetOutsideBorderCore(mergedAccessor, mergedStyle, secondStyle, secondColor);
		}
		/// <summary>
		/// The first recorded style that is not None stores it with apply true. A later style or
		/// color that differs turns the side Mixed with apply false. Example: accumulated Thin red,
		/// then new Thin blue gives Mixed. A None with nothing recorded yet stores None with apply
		/// false. A matching style and color leaves the side unchanged.
		/// </summary>
		void SetOutsideBorderCore(MergedBorderInfoAccessor mergedAccessor, XlBorderLineStyle? currrentStyle, XlBorderLineStyle newStyle, Color newColor) {
			bool hasCurrentStyle = currrentStyle.HasValue;
			if (!hasCurrentStyle && newStyle != XlBorderLineStyle.None) {
				SetBorder(mergedAccessor, newStyle, newColor, true);
				return;
			}
			Color? currentColor = mergedAccessor.GetLineColor(borderInfo);
			if (hasCurrentStyle && (newStyle != currrentStyle.Value || newColor != currentColor)) {
				SetBorder(mergedAccessor, XlBorderLineStyle.Mixed, Color.Empty, false);
				return;
			}
			if (!hasCurrentStyle && newStyle == XlBorderLineStyle.None)
				SetNoBorder(mergedAccessor);
		}
		/// <summary>
		/// A negative search result is the bitwise complement of an insertion point. ~index turns
		/// it back into that position, so callers always get a non-negative start index for their
		/// scan.
		/// </summary>
		int FindIndex<T>(IList<T> items, IComparable<T> comparable) {
			int index = DevExpress.Utils.Algorithms.BinarySearchReverseOrder(items, comparable);
			if (index < 0)
				index = ~index;
			return index;
		}
		/// <summary>
		/// The bounds may come in either order. Only rows that exist between them and carry border
		/// formatting are cached, and an index already in the map keeps its first value.
		/// </summary>
		protected void PopulateRowFormatIndexes(int firstRow, int secondRow) {
			int minRow = Math.Min(firstRow, secondRow);
			int maxRow = Math.Max(firstRow, secondRow);
			IRowCollection rows = Sheet.Rows;
			foreach (Row row in ((IRowCollectionGeneric<Row>)rows).GetExistingRows(minRow, maxRow, false)) {
				int index = row.Index;
				if (RangeBordersFormattingHelper.HasBorderFormatting(row) && !rowFormatIndexes.ContainsKey(index))
					rowFormatIndexes.Add(index, row.FormatIndex);
			}
		}
		/// <summary>
		/// One column record can span StartIndex..EndIndex, so each covered index is mapped to that
		/// record's format. The scan starts at the position found by FindIndex and stops at the
		/// first record past maxColumn. An empty collection returns before the search.
		/// </summary>
		protected void PopulateColumnFormatIndexes(int firstColumn, int secondColumn) {
			IList<Column> columns = Sheet.Columns.InnerList;
			int columnsCount = columns.Count;
			if (columnsCount == 0)
				return;
			int minColumn = Math.Min(firstColumn, secondColumn);
			int maxColumn = Math.Max(firstColumn, secondColumn);
			int minColumnIndex = FindIndex(columns, new ColumnComparable(minColumn));
			for (int i = minColumnIndex; i < columnsCount; i++) {
				Column column = columns[i];
				if (column.Index > maxColumn)
					break;
				if (RangeBordersFormattingHelper.HasBorderFormatting(column))
					for (int k = column.StartIndex; k <= column.EndIndex; k++)
						if (!columnFormatIndexes.ContainsKey(k))
							columnFormatIndexes.Add(k, column.FormatIndex);
			}
		}
		/// <summary>
		/// Resolution order is the cell itself, then row formatting, then column formatting, then
		/// the Normal style. A row format therefore overrides a column format for cells that do not
		/// exist.
		/// </summary>
		protected IActualBorderInfo GetActualInfo(int columnIndex, int rowIndex) {
			ICell cell = Sheet.TryGetCell(columnIndex, rowIndex);
			if (cell != null)
				return cell;
			DocumentModel workbook = Sheet.Workbook;
			CellFormatCache cache = workbook.Cache.CellFormatCache;
			if (rowFormatIndexes.ContainsKey(rowIndex))
				return cache[rowFormatIndexes[rowIndex]];
			if (columnFormatIndexes.ContainsKey(columnIndex))
				return cache[columnFormatIndexes[columnIndex]];
			return workbook.StyleSheet.CellStyles.Normal;
		}
		/// <summary>
		/// Intended to run after all cells are processed. Outside sides are finalized first,
		/// because the inside-line step reads their state and may move inside lines onto the right
		/// and bottom sides.
		/// </summary>
		protected MergedBorderInfo PrepareResult() {
			FinalizeOutsideBorder(MergedBorderInfoAccessor.Left);
			FinalizeOutsideBorder(MergedBorderInfoAccessor.Right);
			FinalizeOutsideBorder(MergedBorderInfoAccessor.Top);
			FinalizeOutsideBorder(MergedBorderInfoAccessor.Bottom);
			FinalizeDiagonalBorders();
			FinalizeInsideBorders();
			borderInfo.SetColorIndexes(Sheet.Workbook);
			return borderInfo;
		}
		/// <summary>
		/// A None diagonal whose apply flag is false becomes null, which means unset. The diagonal
		/// color is cleared once neither diagonal is set.
		/// </summary>
		void FinalizeDiagonalBorders() {
			if (borderInfo.DiagonalUpLineStyle == XlBorderLineStyle.None && optionsInfo.ApplyDiagonalUpBorder == false)
				borderInfo.DiagonalUpLineStyle = null;
			if (borderInfo.DiagonalDownLineStyle == XlBorderLineStyle.None && optionsInfo.ApplyDiagonalDownBorder == false)
				borderInfo.DiagonalDownLineStyle = null;
			if (borderInfo.DiagonalUpLineStyle == null && borderInfo.DiagonalDownLineStyle == null)
				borderInfo.DiagonalColor = Color.Empty;
		}
		/// <summary>
		/// Acts only when the side's apply flag is false: None becomes null and Mixed becomes None.
		/// SetOutsideBorderCore always stores Mixed with apply false, so a Mixed side always ends
		/// up as None here.
		/// </summary>
		void FinalizeOutsideBorder(MergedBorderInfoAccessor mergedAccessor) {
			XlBorderLineStyle? styleValue = mergedAccessor.GetLineStyle(borderInfo);
			bool? applyValue = mergedAccessor.GetApplyBorder(optionsInfo);
			if (applyValue == false)
				if (styleValue == XlBorderLineStyle.None)
					SetNullBorder(mergedAccessor);
				else if (styleValue == XlBorderLineStyle.Mixed)
					SetNoBorder(mergedAccessor);
		}
		void FinalizeInsideBorders() {
			// True when none of the four outside sides has a border line.
			bool hasOnlyInsideBorderlines = !borderInfo.HasLeftBorderLine && !borderInfo.HasRightBorderLine && !borderInfo.HasTopBorderLine && !borderInfo.HasBottomBorderLine;
			FinalizeInsideBorder(MergedBorderInfoAccessor.Vertical, MergedBorderInfoAccessor.Right, hasOnlyInsideBorderlines);
			FinalizeInsideBorder(MergedBorderInfoAccessor.Horizontal, MergedBorderInfoAccessor.Bottom, hasOnlyInsideBorderlines);
		}
		/// <summary>
		/// A visible inside line is moved onto its paired outside side (vertical to right,
		/// horizontal to bottom), and the inside slot is cleared. A None inside line with apply
		/// true turns an invisible paired side into None without apply. Otherwise a None inside
		/// line becomes null when no outside lines exist. A null inside style is left as is.
		/// </summary>
		void FinalizeInsideBorder(MergedBorderInfoAccessor insideAccessor, MergedBorderInfoAccessor outsideAccessor, bool hasOnlyInsideBorderlines) {
			XlBorderLineStyle? style = insideAccessor.GetLineStyle(borderInfo);
			Color? color = insideAccessor.GetLineColor(borderInfo);
			if (style == null)
				return;
			if (style == XlBorderLineStyle.None) {
				if (insideAccessor.GetApplyBorder(optionsInfo) == true && !outsideAccessor.HasVisibleBorder(borderInfo))
					SetNoBorder(outsideAccessor);
				else if (hasOnlyInsideBorderlines)
					SetNullBorder(insideAccessor);
				return;
			}
			SetBorder(outsideAccessor, style, color, true);
			SetNullBorder(insideAccessor);
		}
		/// <summary>
		/// Style, color and the apply flag are always written together, so the merged info and the
		/// options stay consistent per side.
		/// </summary>
		void SetBorder(MergedBorderInfoAccessor mergedAccessor, XlBorderLineStyle? style, Color? color, bool? apply) {
			mergedAccessor.SetBorderLine(borderInfo, style, color);
			mergedAccessor.SetApplyBorder(optionsInfo, apply);
		}
		void SetNoBorder(MergedBorderInfoAccessor mergedAccessor) {
			SetNoBorder(mergedAccessor, false);
		}
		void SetNoBorder(MergedBorderInfoAccessor mergedAccessor, bool apply) {
			SetBorder(mergedAccessor, XlBorderLineStyle.None, Color.Empty, apply);
		}
		protected void SetNullBorder(MergedBorderInfoAccessor mergedAccessor) {
			SetBorder(mergedAccessor, null, Color.Empty, null);
		}
		/// <summary>
		/// Apply is true for any style other than None.
		/// </summary>
		protected void SetInsideBorder(IActualBorderInfo actualInfo, BorderSideAccessor accessor, MergedBorderInfoAccessor mergedAccessor) {
			XlBorderLineStyle style = accessor.GetLineStyle(actualInfo);
			bool apply = style != XlBorderLineStyle.None;
			if (contentCellIsHostCell)
				SetBorder(mergedAccessor, style, accessor.GetLineColor(actualInfo), apply);
			else
				SetNoBorder(mergedAccessor, apply);
		}
		/// <summary>
		/// Once a visible outside side is recorded, any visible inside lines are reset to None with
		/// apply true.
		/// </summary>
		void CorrectInsideBorders(bool shouldCorrect) {
			if (shouldCorrect) {
				if (borderInfo.HasVisibleVerticalStyle)
					SetNoBorder(MergedBorderInfoAccessor.Vertical, true);
				if (borderInfo.HasVisibleHorizontalStyle)
					SetNoBorder(MergedBorderInfoAccessor.Horizontal, true);
			}
		}
		/// <summary>
		/// The first diagonal seen is stored as is, with apply set for each direction whose style
		/// is not None. A later cell with identical down and up styles and color changes nothing.
		/// Any difference resets both diagonals to None with apply true and also resets the inside
		/// lines.
		/// </summary>
		protected void SetDiagonalBorder(IActualBorderInfo actualInfo) {
			XlBorderLineStyle downStyle = actualInfo.DiagonalDownLineStyle;
			XlBorderLineStyle upStyle = actualInfo.DiagonalUpLineStyle;
			Color color = actualInfo.DiagonalColor;
			bool hasDiagonalBorderLines = borderInfo.HasDiagonalDownBorderLine || borderInfo.HasDiagonalUpBorderLine;
			if (!hasDiagonalBorderLines) {
				SetDiagonalBorder(downStyle, upStyle, color, downStyle != XlBorderLineStyle.None, upStyle != XlBorderLineStyle.None);
				return;
			}
			if (borderInfo.DiagonalDownLineStyle == downStyle && borderInfo.DiagonalUpLineStyle == upStyle && borderInfo.DiagonalColor == color)
				return;
			SetDiagonalBorder(XlBorderLineStyle.None, XlBorderLineStyle.None, Color.Empty, true, true);
			CorrectInsideBorders(true);
		}
		/// <summary>
		/// Writes both diagonal styles, their shared color and both apply flags in one step.
		/// </summary>
		void SetDiagonalBorder(XlBorderLineStyle downStyle, XlBorderLineStyle upStyle, Color color, bool applyDown, bool applyUp) {
			borderInfo.DiagonalDownLineStyle = downStyle;
			borderInfo.DiagonalUpLineStyle = upStyle;
			borderInfo.DiagonalColor = color;
			optionsInfo.ApplyDiagonalDownBorder = applyDown;
			optionsInfo.ApplyDiagonalUpBorder = applyUp;
		}
	}
	#endregion
}
