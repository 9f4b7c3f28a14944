/*
 * Applies one conditional formatting rule to one layout cell by acting as the rule's visitor.
 * ApplyConditionalFormatting stores the cell, its position and its format key in properties, then
 * lets the rule dispatch to the matching Visit overload, which reads that stored state. Formula
 * rules apply the helper's format index through the builder and report true when they match. Color
 * scale, data bar and icon set rules write a back color or painted formatting to the builder and
 * always report false. The stored state is overwritten on each call, so one instance handles one
 * cell at a time.
 */
using System;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class ConditionalFormattingHelper : IConditionalFormattingVisitor {
		Worksheet sheet;
		ConditionalFormatting conditionalFormatting;
		int formatIndex;
		LayoutCellFormatBuilder displayFormatsBuilder;
		/// <summary>
		/// Stays -1 unless the rule is a data bar or icon set; then it holds the rule's index in
		/// the sheet's list, which is passed on with the painted formatting.
		/// </summary>
		int inSheetCFIndex = -1;

		public ConditionalFormattingHelper(ConditionalFormatting conditionalFormatting, int formatIndex, LayoutCellFormatBuilder displayFormatsBuilder) {
			this.sheet = conditionalFormatting.Sheet;
			this.conditionalFormatting = conditionalFormatting;
			this.formatIndex = formatIndex;
			this.displayFormatsBuilder = displayFormatsBuilder;
			if (conditionalFormatting.Type == ConditionalFormattingType.DataBar || conditionalFormatting.Type == ConditionalFormattingType.IconSet)
				inSheetCFIndex = sheet.ConditionalFormattings.IndexOf(conditionalFormatting);
		}
		LayoutTileCell TileCell { get; set; }
		CellPosition CellPosition { get; set; }
		PrecalculatedFormattingKey FormatKey { get; set; }
		/// <summary>
		/// The Visit methods read TileCell, CellPosition and FormatKey, which are set only here, so
		/// calls must come through this method rather than straight to Visit.
		/// </summary>
		public bool ApplyConditionalFormatting(LayoutTileCell tileCell, PrecalculatedFormattingKey formatKey, CellPosition cellPosition) {
			this.TileCell = tileCell;
			this.CellPosition = cellPosition;
			this.FormatKey = formatKey;
			return conditionalFormatting.Visit(this);
		}
		#region IConditionalFormattingVisitor Members
		public bool Visit(FormulaConditionalFormatting formatting) {
			if (formatting.Evaluate(CellPosition, TileCell.Value)) {
				displayFormatsBuilder.ApplyCFFormat(FormatKey, formatIndex);
				return true;
			}
			return false;
		}
		public bool Visit(ColorScaleConditionalFormatting formatting) {
			Color backColor = formatting.EvaluateColor(CellPosition, TileCell.Value);
			// An empty or transparent evaluated color leaves the cell's back color as it was.
			if (!DevExpress.Utils.DXColor.IsTransparentOrEmpty(backColor)) {
				displayFormatsBuilder.ApplyBackColor(FormatKey, backColor);
			}
			return false;
		}
		public bool Visit(DataBarConditionalFormatting formatting) {
			// A bar length of zero still passes the test, so painting happens for any length that
			// is not negative.
			if (formatting.Evaluate(TileCell.Value).Length >= 0d)
				displayFormatsBuilder.ApplyPaintedConditionalFormatting(TileCell, formatting, inSheetCFIndex);
			return false;
		}
		public bool Visit(IconSetConditionalFormatting formatting) {
			// Only a non-negative icon index leads to painting.
			if (formatting.EvaluateIconIndex(sheet, CellPosition, TileCell.Value) >= 0)
				displayFormatsBuilder.ApplyPaintedConditionalFormatting(TileCell, formatting, inSheetCFIndex);
			return false;
		}
		#endregion
	}
}
