/*
 * Sets or reads the DiagonalDownLineStyle of a cell's border. ModifyFormat writes the style given
 * to the constructor, while Modify writes the style passed in. Reads from a cell go through
 * ActualBorder, while reads from a CellFormatBase use its Border.
 */
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.Model {
	public class DiagonalDownBorderLineStylePropertyModifier : BorderPropertyModifier<XlBorderLineStyle> {
		public DiagonalDownBorderLineStylePropertyModifier(XlBorderLineStyle val) : base(val) { }
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) { cell.Border.DiagonalDownLineStyle = this.NewValue; }
		public override void Modify(IFormatBaseBatchUpdateable cell, XlBorderLineStyle value) { cell.Border.DiagonalDownLineStyle = value; }
		public override XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ActualBorder.DiagonalDownLineStyle; }
		public override XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) { return format.Border.DiagonalDownLineStyle; }
	}
}
