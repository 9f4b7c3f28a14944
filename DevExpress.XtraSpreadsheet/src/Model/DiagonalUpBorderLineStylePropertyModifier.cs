/*
 * Handles the diagonal-up line style the same way: ModifyFormat applies the NewValue held since
 * construction, and Modify applies its argument, both through cell.Border. The cell read uses
 * ActualBorder rather than Border, so the value read comes from a different property than the one
 * written.
 */
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.Model {
	public class DiagonalUpBorderLineStylePropertyModifier : BorderPropertyModifier<XlBorderLineStyle> {
		public DiagonalUpBorderLineStylePropertyModifier(XlBorderLineStyle val) : base(val) { }
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) { cell.Border.DiagonalUpLineStyle = this.NewValue; }
		public override void Modify(IFormatBaseBatchUpdateable cell, XlBorderLineStyle value) { cell.Border.DiagonalUpLineStyle = value; }
		public override XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ActualBorder.DiagonalUpLineStyle; }
		public override XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) { return format.Border.DiagonalUpLineStyle; }
	}
}
