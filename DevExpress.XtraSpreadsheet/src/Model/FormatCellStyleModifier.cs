/*
 * Assigns a cell style through the format modifier interface; an accessor that is not an
 * IStyleOwner is left unchanged.
 */
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FormatCellStyleModifier : IFormatModifier<CellStyleBase> {
		#region IFormatModifier Members
		public void Modify(IFormatBaseBatchUpdateable acessor, CellStyleBase value) {
			IStyleOwner cell = acessor as IStyleOwner;
			if (cell != null)
				cell.Style = value;
		}
		#endregion
	}
}
