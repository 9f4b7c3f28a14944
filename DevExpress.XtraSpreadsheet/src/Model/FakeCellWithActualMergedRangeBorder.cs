/*
 * Works out one side's displayed border for a placeholder cell at Position inside a merged range
 * whose content belongs to the host cell at HostPosition. CreateBorderElement hides sides that the
 * accessor reports as inside the range, caches the host cell and its value, then hands over to the
 * base class, which calls CreateBorderElementCore. That method looks for a border in the host's
 * format (when Position is the host), or else in the row or column format at Position, and then in
 * the default cell format. Along the way it gathers visible fill from the host's conditional
 * formatting and formats.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FakeCellWithActualMergedRangeBorder
	public class FakeCellWithActualMergedRangeBorder : FakeCellWithActualBorderBase {
		#region Fields
		CellPosition topLeftMergedRange;
		CellPosition bottomRightMergedRange;
		CellPosition hostPosition;
		ICell hostCell;
		VariantValue cellValue;
		#endregion
		public FakeCellWithActualMergedRangeBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		protected internal CellPosition TopLeftMergedRange { get { return topLeftMergedRange; } set { topLeftMergedRange = value; } }
		protected internal CellPosition BottomRightMergedRange { get { return bottomRightMergedRange; } set { bottomRightMergedRange = value; } }
		protected internal CellPosition HostPosition { get { return hostPosition; } set { hostPosition = value; } }
		protected internal override ActualBorderElementInfo CreateBorderElement(ActualCellBorderAccessor accessor) {
			// A side that the accessor reports as inside the range between the two corners gets an
			// empty line style, so no border is drawn inside the merged block.
			if(accessor.CheckInsideBorder(Position, topLeftMergedRange, bottomRightMergedRange))
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			// hostCell and cellValue must be set before the base call, because
			// CreateBorderElementCore, GetHostConditionalFormatAccumulator and CellValue read them
			// during that call.
			hostCell = TryGetCell(HostPosition);
			cellValue = hostCell != null ? hostCell.Value : VariantValue.Empty;
			return base.CreateBorderElement(accessor);
		}
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			CellFormat cellFormat = TryGetHostCellFormat();
			// For a non-host position, the host's conditional formatting and format only add fill;
			// the border itself is then taken from the row or column format at Position.
			if (!Position.EqualsPosition(HostPosition)) {
				IConditionalFormattingFormatAccumulator accumulator = GetHostConditionalFormatAccumulator();
				if (!accumulator.IsEmpty) {
					accumulator.Update(Worksheet, HostPosition, CellValue);
					if (accumulator.PatternFillAssigned)
						hasVisibleFill |= accumulator.HasVisibleFill;
				}
				if(cellFormat != null)
					hasVisibleFill |= cellFormat.HasVisibleActualFill;
				// This replaces the host format and can be null when neither a styled row nor a
				// column exists at Position.
				cellFormat = TryGetCellFormat(Position);
			}
			if (cellFormat != null) {
				ActualBorderElementInfo actualBorderElementInfo = accessor.CreateActualBorder(cellFormat);
				if (!actualBorderElementInfo.IsEmpty)
					return actualBorderElementInfo;
				hasVisibleFill |= cellFormat.HasVisibleActualFill;
			}
			ActualBorderElementInfo defaultActualBorderElementInfo = accessor.CreateActualBorder(DefaultCellFormat);
			hasVisibleFill |= DefaultCellFormat.HasVisibleActualFill;
			return CreateBorderElementCore(defaultActualBorderElementInfo, hasVisibleFill);
		}
		IConditionalFormattingFormatAccumulator GetHostConditionalFormatAccumulator() {
			if (hostCell != null)
				return hostCell.ConditionalFormatAccumulator;
			// With no host cell but a conditional formatting covering HostPosition, a new
			// accumulator is returned so the caller can evaluate it; otherwise the shared Empty
			// one is returned.
			if(Worksheet.ConditionalFormattings.CheckCell(HostPosition))
				return new ConditionalFormattingFormatAccumulator();
			return ConditionalFormattingFormatAccumulator.Empty; 
		}
		CellFormat TryGetHostCellFormat() {
			if (hostCell != null)
				return hostCell.FormatInfo;
			return TryGetCellFormat(HostPosition);
		}
		/// <summary>
		/// A row format is used only when the row applies its own style; otherwise the column's
		/// format is used; null when neither is found.
		/// </summary>
		CellFormat TryGetCellFormat(CellPosition position) {
			Row row = Worksheet.Rows.TryGetRow(position.Row);
			if (row != null && row.ApplyStyle)
				return row.FormatInfo;
			Column column = Worksheet.Columns.TryGetColumn(position.Column);
			if (column != null)
				return column.FormatInfo;
			return null;
		}
		ICell TryGetCell(CellPosition position) {
			ICell cell = Worksheet.TryGetCell(position.Column, position.Row);
			return cell;
		}
		protected override VariantValue CellValue { get { return cellValue; } }
	}
	#endregion
}
