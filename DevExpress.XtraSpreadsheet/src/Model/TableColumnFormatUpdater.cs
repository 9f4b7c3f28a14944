/*
 * Moves formatting between a table's header or totals cells and the table's columns. When such a
 * row is removed, each cell's actual format becomes a differential format holding only the parts
 * the cell applies. That format is added to the document's differential format cache, and its
 * index is stored on the matching column's header or totals element. When the row is created
 * again, the element's cell style or differential format is put back on the cell and cleared from
 * the column. The firstFlags and secondFlags fields are filled by the Apply and Set helpers during
 * one GetDifferentialFormatIndex call and copied onto the format at its end, and each change runs
 * between BeginUpdate and EndUpdate.
 */
using DevExpress.Export.Xl;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public class TableColumnFormatUpdater {
		readonly Table table;
		/// <summary>
		/// These are the working flags for the differential format being built.
		/// GetDifferentialFormatIndex replaces them with fresh clones for each cell, so values from
		/// the previous cell never carry over.
		/// </summary>
		DifferentialFormatFirstFlags firstFlags;
		DifferentialFormatSecondFlags secondFlags;
		public TableColumnFormatUpdater(Table table) {
			this.table = table;
		}
		DocumentModel DocumentModel { get { return table.DocumentModel; } }
		DocumentCache Cache { get { return this.DocumentModel.Cache; } }
		ITableColumnInfoElementFormat GetHeaderRowFormat(TableColumn column) {
			return column.HeaderRow;
		}
		ITableColumnInfoElementFormat GetTotalsRowFormat(TableColumn column) {
			return column.TotalsRow;
		}
		public void OnRemoveHeaders(CellRange targetRange) {
			OnRemove(targetRange, GetHeaderRowFormat);
		}
		public void OnRemoveTotals(CellRange targetRange) {
			OnRemove(targetRange, GetTotalsRowFormat);
		}
		/// <summary>
		/// The i-th cell enumerated from targetRange is paired with table.Columns[i]. The range
		/// must therefore list its cells in column order and hold no more cells than the table has
		/// columns. A single update batch covers all the cells.
		/// </summary>
		void OnRemove(CellRange targetRange, Func<TableColumn, ITableColumnInfoElementFormat> getElementFormat) {
			DocumentModel.BeginUpdate();
			try {
				int columnIndex = 0;
				foreach (ICell currentCell in targetRange.GetAllCellsEnumerable()) {
					ITableColumnInfoElementFormat format = getElementFormat(table.Columns[columnIndex]);
					int differentialFormatIndex = GetDifferentialFormatIndex(currentCell);
					format.SetDifferentialFormatIndex(differentialFormatIndex);
					columnIndex++;
				}
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Starts from clones of the cache's default item and of its flags, so the default item
		/// itself is never changed. Each part is copied only when the cell's apply info says it
		/// applies; otherwise it gets index 0 or keeps its default. The Apply helpers change only
		/// the flag fields, so the fields must be written back before AddItem, whose returned index
		/// is the result.
		/// </summary>
		int GetDifferentialFormatIndex(IActualFormat actualFormat) {
			DifferentialFormatCache cache = Cache.DifferentialFormatCache;
			DifferentialFormat differentialFormat = cache.DefaultItem.Clone();
			firstFlags = differentialFormat.FirstFlags.Clone();
			secondFlags = differentialFormat.SecondFlags.Clone();
			IActualApplyInfo actualApplyInfo = actualFormat.ActualApplyInfo;
			ApplyAlignment(differentialFormat, actualFormat.ActualAlignment, actualApplyInfo.ApplyAlignment);
			ApplyBorder(differentialFormat, actualFormat.ActualBorder, actualApplyInfo.ApplyBorder);
			ApplyFont(differentialFormat, actualFormat.ActualFont, actualApplyInfo.ApplyFont);
			ApplyFill(differentialFormat, actualFormat.ActualFill, actualApplyInfo.ApplyFill);
			ApplyNumberFormat(differentialFormat, actualFormat.ActualFormatString, actualApplyInfo.ApplyNumberFormat);
			ApplyProtection(actualFormat.ActualProtection, actualApplyInfo.ApplyProtection);
			differentialFormat.FirstFlags = firstFlags;
			differentialFormat.SecondFlags = secondFlags;
			return cache.AddItem(differentialFormat);
		}
		void ApplyAlignment(DifferentialFormat format, IActualCellAlignmentInfo actualAlignment, bool applyAlignment) {
			int alignmentIndex = GetAlignmentIndex(format, actualAlignment, applyAlignment);
			format.AssignAlignmentIndex(alignmentIndex);
		}
		/// <summary>
		/// Without applyAlignment no alignment flags are set and the format gets alignment index 0.
		/// </summary>
		int GetAlignmentIndex(DifferentialFormat format, IActualCellAlignmentInfo actualAlignment, bool applyAlignment) {
			if (applyAlignment) {
				SetAlignmentFlags(actualAlignment);
				CellAlignmentInfo alignmentInfo = format.AlignmentInfo.Clone();
				alignmentInfo.CopyFrom(actualAlignment);
				return Cache.CellAlignmentInfoCache.AddItem(alignmentInfo);
			}
			else
				return 0;
		}
		/// <summary>
		/// Every alignment flag is set except RelativeIndent, which is set only when the cell's
		/// value differs from the cache's default alignment.
		/// </summary>
		void SetAlignmentFlags(IActualCellAlignmentInfo actualAlignment) {
			CellAlignmentInfo defaultItem = Cache.CellAlignmentInfoCache.DefaultItem;
			firstFlags.ApplyAlignmentHorizontal = true;
			firstFlags.ApplyAlignmentIndent = true;
			firstFlags.ApplyAlignmentJustifyLastLine = true;
			firstFlags.ApplyAlignmentReadingOrder = true;
			firstFlags.ApplyAlignmentRelativeIndent = actualAlignment.RelativeIndent != defaultItem.RelativeIndent;
			firstFlags.ApplyAlignmentShrinkToFit = true;
			firstFlags.ApplyAlignmentTextRotation = true;
			firstFlags.ApplyAlignmentVertical = true;
			firstFlags.ApplyAlignmentWrapText = true;
		}
		void ApplyBorder(DifferentialFormat format, IActualBorderInfo actualBorder, bool applyBorder) {
			int borderIndex = GetBorderIndex(format, actualBorder, applyBorder);
			format.AssignBorderIndex(borderIndex);
		}
		/// <summary>
		/// Outline is cleared on the copied border before it goes to the cache; index 0 is used
		/// when borders are not applied.
		/// </summary>
		int GetBorderIndex(DifferentialFormat format, IActualBorderInfo actualBorder, bool applyBorder) {
			if (applyBorder) {
				SetBorderFlags(actualBorder);
				BorderInfo borderInfo = format.BorderInfo.Clone();
				borderInfo.CopyFrom(actualBorder);
				borderInfo.Outline = false;
				return Cache.BorderInfoCache.AddItem(borderInfo);
			}
			else
				return 0;
		}
		/// <summary>
		/// Left, right, top and bottom always get both line style and color flags. The diagonal
		/// pair is flagged only when either diagonal line style is not None. For example, a cell
		/// with only a left border leaves the diagonal style and color flags false, although
		/// ApplyDiagonalUp and ApplyDiagonalDown are still set.
		/// </summary>
		void SetBorderFlags(IActualBorderInfo borderInfo) {
			secondFlags.ApplyOutline = true;
			secondFlags.ApplyDiagonalUp = true;
			secondFlags.ApplyDiagonalDown = true;
			bool applyDiagonal = borderInfo.DiagonalDownLineStyle != XlBorderLineStyle.None || borderInfo.DiagonalUpLineStyle != XlBorderLineStyle.None;
			SetBorderFlagsCore(DifferentialFormatSecondFlags.LeftBorderAccessor, true);
			SetBorderFlagsCore(DifferentialFormatSecondFlags.RightBorderAccessor, true);
			SetBorderFlagsCore(DifferentialFormatSecondFlags.TopBorderAccessor, true);
			SetBorderFlagsCore(DifferentialFormatSecondFlags.BottomBorderAccessor, true);
			SetBorderFlagsCore(DifferentialFormatSecondFlags.DiagonalBorderAccessor, applyDiagonal);
		}
		void SetBorderFlagsCore(BorderOptionsBorderAccessor accessor, bool value) {
			accessor.SetApplyLineStyle(ref secondFlags, value);
			accessor.SetApplyColor(ref secondFlags, value);
		}
		void ApplyFont(DifferentialFormat format, IActualRunFontInfo actualFont, bool applyFont) {
			int fontIndex = GetFontIndex(format, actualFont, applyFont);
			format.AssignFontIndex(fontIndex);
		}
		int GetFontIndex(DifferentialFormat format, IActualRunFontInfo actualFont, bool applyFont) {
			if (applyFont) {
				SetFontFlags(actualFont);
				RunFontInfo fontInfo = format.FontInfo.Clone();
				fontInfo.CopyFrom(actualFont);
				return Cache.FontInfoCache.AddItem(fontInfo);
			}
			return 0;
		}
		/// <summary>
		/// Charset and FontFamily are flagged only when they differ from the cache's default font;
		/// every other font flag is set.
		/// </summary>
		void SetFontFlags(IActualRunFontInfo actualFont) {
			RunFontInfo defaultItem = Cache.FontInfoCache.DefaultItem;
			firstFlags.ApplyFontBold = true;
			firstFlags.ApplyFontCharset = actualFont.Charset != defaultItem.Charset;
			firstFlags.ApplyFontColor = true;
			firstFlags.ApplyFontCondense = true;
			firstFlags.ApplyFontExtend = true;
			firstFlags.ApplyFontFamily = actualFont.FontFamily != defaultItem.FontFamily;
			firstFlags.ApplyFontItalic = true;
			firstFlags.ApplyFontName = true;
			firstFlags.ApplyFontOutline = true;
			firstFlags.ApplyFontSchemeStyle = true;
			firstFlags.ApplyFontScript = true;
			firstFlags.ApplyFontShadow = true;
			firstFlags.ApplyFontSize = true;
			firstFlags.ApplyFontStrikeThrough = true;
			firstFlags.ApplyFontUnderline = true;
		}
		/// <summary>
		/// If the fill does not apply, nothing is set, not even FillType. A pattern fill drops any
		/// gradient. Any other fill type takes the gradient path: fill index 0, cloned gradient
		/// stops and HasVisibleFill forced true.
		/// </summary>
		void ApplyFill(DifferentialFormat format, IActualFillInfo actualFill, bool applyFill) {
			if (!applyFill)
				return;
			secondFlags.FillType = actualFill.FillType;
			if (actualFill.FillType == ModelFillType.Pattern) {
				// SetFillFlags must run before GetFillIndex, because the visible-fill check there
				// reads ApplyFillForeColor and ApplyFillBackColor from secondFlags.
				SetFillFlags(actualFill);
				format.AssignFillIndex(GetFillIndex(format, actualFill));
				format.AssignGradientFillInfoIndex(0);
				format.AssignGradientStopInfoCollection(GradientStopInfoIndexCollection.Empty);
			}
			else {
				format.AssignFillIndex(0);
				format.AssignGradientFillInfoIndex(GetGradientFillIndex(format, actualFill.GradientFill));
				format.AssignGradientStopInfoCollection(actualFill.GradientFill.GradientStops.Clone());
				secondFlags.HasVisibleFill = true;
			}
		}
		int GetFillIndex(DifferentialFormat format, IActualFillInfo actualFill) {
			FillInfo fillInfo = format.FillInfo.Clone();
			fillInfo.PatternType = actualFill.PatternType;
			SetFillColorIndexes(fillInfo, actualFill.ForeColorIndex, actualFill.BackColorIndex);
			secondFlags.HasVisibleFill = fillInfo.CheckDifferentialHasVisibleFill(secondFlags.ApplyFillForeColor, secondFlags.ApplyFillBackColor);
			return Cache.FillInfoCache.AddItem(fillInfo);
		}
		/// <summary>
		/// Copies the type, degree and the four convergence edges onto a clone of the format's
		/// gradient info; the caller assigns the stops separately.
		/// </summary>
		int GetGradientFillIndex(DifferentialFormat format, IActualGradientFillInfo actualGradientFill) {
			GradientFillInfo gradientFillInfo = format.GradientFillInfo.Clone();
			gradientFillInfo.Type = actualGradientFill.Type;
			gradientFillInfo.Degree = actualGradientFill.Degree;
			gradientFillInfo.Left = actualGradientFill.Convergence.Left;
			gradientFillInfo.Right = actualGradientFill.Convergence.Right;
			gradientFillInfo.Top = actualGradientFill.Convergence.Top;
			gradientFillInfo.Bottom = actualGradientFill.Convergence.Bottom;
			return Cache.GradientFillInfoCache.AddItem(gradientFillInfo);
		}
		void SetFillFlags(IActualFillInfo actualFill) {
			this.secondFlags.ApplyFillBackColor = actualFill.ApplyBackColor;
			this.secondFlags.ApplyFillForeColor = actualFill.ApplyForeColor;
			this.secondFlags.ApplyFillPatternType = actualFill.ApplyPatternType;
		}
		/// <summary>
		/// The same value is used as both the number format id and the number format index.
		/// GetNumberFormatIndex sets ApplyNumberFormat to applyNumberFormat either way and returns
		/// 0 when it is false.
		/// </summary>
		void ApplyNumberFormat(DifferentialFormat format, string actualFormatString, bool applyNumberFormat) {
			int numberFormatIndex = GetNumberFormatIndex(actualFormatString, applyNumberFormat);
			format.AssignNumberFormatId(numberFormatIndex);
			format.AssignNumberFormatIndex(numberFormatIndex);
		}
		int GetNumberFormatIndex(string actualFormatString, bool applyNumberFormat) {
			firstFlags.ApplyNumberFormat = applyNumberFormat;
			if (applyNumberFormat)
				return DocumentModel.DataContext.GetNumberFormatIndex(actualFormatString);
			else
				return 0;
		}
		/// <summary>
		/// Without applyProtection, the protection flags and values stay as they were cloned from
		/// the default item.
		/// </summary>
		void ApplyProtection(IActualCellProtectionInfo actualProtection, bool applyProtection) {
			if (applyProtection) {
				firstFlags.ApplyProtectionLocked = true;
				firstFlags.Locked = actualProtection.Locked;
				firstFlags.ApplyProtectionHidden = true;
				firstFlags.Hidden = actualProtection.Hidden;
			}
		}
		public void OnCreateHeaders(ICell cell, TableColumn column) {
			OnCreate(cell, column, this.GetHeaderRowFormat, 0);
		}
		public void OnCreateTotals(ICell cell, TableColumn column) {
			OnCreate(cell, column, this.GetTotalsRowFormat, 1);
		}
		/// <summary>
		/// An elementIndex of 0 selects the column's header differential format and 1 its totals
		/// format. A cell style takes priority over a differential format, and whichever one is
		/// used is then cleared from the column, by setting CellStyle to null or the index to 0, so
		/// the format lives only on the cell. If neither is applied, the cell is left unchanged.
		/// </summary>
		void OnCreate(ICell cell, TableColumn column, Func<TableColumn, ITableColumnInfoElementFormat> getElementFormat, int elementIndex) {
			DocumentModel.BeginUpdate();
			try {
				ITableColumnInfoElementFormat tableRowFormat = getElementFormat(column);
				if (tableRowFormat.ApplyCellStyle) {
					((IStyleOwner)cell).Style = tableRowFormat.CellStyle;
					tableRowFormat.CellStyle = null;
				}
				else if (tableRowFormat.ApplyDifferentialFormat) {
					DifferentialFormat differentialFormat = column.GetDifferentialFormat(elementIndex);
					int cellFormatIndex = GetCellFormatIndex(differentialFormat);
					cell.ApplyFormatIndex(cellFormatIndex);
					tableRowFormat.SetDifferentialFormatIndex(0);
				}
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Works in reverse of GetDifferentialFormatIndex. A clone of the default cell format takes
		/// the differential format's part indexes and protection values, and its apply flags are
		/// rebuilt from the differential flags before the cache returns an index.
		/// </summary>
		int GetCellFormatIndex(DifferentialFormat differentialFormat) {
			CellFormatCache cache = Cache.CellFormatCache;
			CellFormatBase cellFormat = cache.DefaultItem.Clone();
			cellFormat.AssignAlignmentIndex(differentialFormat.AlignmentIndex);
			cellFormat.AssignBorderIndex(differentialFormat.BorderIndex);
			AssignFillIndexes(cellFormat, differentialFormat);
			cellFormat.AssignFontIndex(differentialFormat.FontIndex);
			cellFormat.AssignNumberFormatIndex(differentialFormat.NumberFormatIndex);
			cellFormat.Protection.Hidden = differentialFormat.Protection.Hidden;
			cellFormat.Protection.Locked = differentialFormat.Protection.Locked;
			cellFormat.Flags = CreateFlags(cellFormat, differentialFormat.FirstFlags, differentialFormat.SecondFlags);
			return cache.AddItem(cellFormat);
		}
		/// <summary>
		/// ApplyProtection is true when either protection apply flag is set; the other flags are
		/// copied one to one.
		/// </summary>
		CellFormatBaseFlags CreateFlags(CellFormatBase format, DifferentialFormatFirstFlags firstFlags, DifferentialFormatSecondFlags secondFlags) {
			CellFormatBaseFlags flags = format.Flags.Clone();
			flags.ApplyAlignment = firstFlags.ApplyAlignment;
			flags.ApplyBorder = secondFlags.ApplyBorderFormat;
			flags.ApplyFill = secondFlags.ApplyFillFormat;
			flags.ApplyFont = firstFlags.ApplyFont;
			flags.ApplyNumberFormat = firstFlags.ApplyNumberFormat;
			flags.ApplyProtection = firstFlags.ApplyProtectionHidden || firstFlags.ApplyProtectionLocked;
			flags.FillType = secondFlags.FillType;
			flags.HasVisibleFill = secondFlags.HasVisibleFill;
			return flags;
		}
		/// <summary>
		/// A pattern fill is rebuilt from the default fill, so its colors pass through
		/// SetFillColorIndexes again. Other fill types reuse the gradient index and clone the
		/// stops.
		/// </summary>
		void AssignFillIndexes(CellFormatBase format, DifferentialFormat differentialFormat) {
			ModelFillType fillType = differentialFormat.SecondFlags.FillType;
			if (fillType == ModelFillType.Pattern) {
				format.AssignFillIndex(GetCellFillIndex(differentialFormat.FillInfo));
				format.AssignGradientFillInfoIndex(0);
				format.AssignGradientStopInfoCollection(GradientStopInfoIndexCollection.Empty);
			}
			else {
				format.AssignFillIndex(0);
				format.AssignGradientFillInfoIndex(differentialFormat.GradientFillInfoIndex);
				format.AssignGradientStopInfoCollection(((IGradientFillInfo)differentialFormat).GradientStops.Clone());
			}
		}
		int GetCellFillIndex(FillInfo differentialFillInfo) {
			FillInfo fillInfo = Cache.FillInfoCache.DefaultItem.Clone();
			fillInfo.PatternType = differentialFillInfo.PatternType;
			SetFillColorIndexes(fillInfo, differentialFillInfo.ForeColorIndex, differentialFillInfo.BackColorIndex);
			return Cache.FillInfoCache.AddItem(fillInfo);
		}
		/// <summary>
		/// For Solid patterns the fore and back color indexes are swapped; for other patterns they
		/// are copied as they are. The same swap runs when a cell fill goes into a differential
		/// format and when it comes back, so a round trip restores them. For example, fore 3 and
		/// back 7 become fore 7 and back 3, and then 3 and 7 again.
		/// </summary>
		void SetFillColorIndexes(FillInfo fillInfo, int foreColorIndex, int backColorIndex) {
			if (fillInfo.PatternType == XlPatternType.Solid) {
				fillInfo.ForeColorIndex = backColorIndex;
				fillInfo.BackColorIndex = foreColorIndex;
			}
			else {
				fillInfo.ForeColorIndex = foreColorIndex;
				fillInfo.BackColorIndex = backColorIndex;
			}
		}
	}
}
