/*
 * Two direction strategies let shared border-layout code handle horizontal and vertical borders
 * with one algorithm. Each maps "primary" to the axis the line runs along and "secondary" to the
 * axis it sits on. For horizontal borders the primary axis is columns, with Left/Right accessors,
 * column indexes and the column grid. The secondary axis is rows, with Top/Bottom and the row
 * grid. The vertical strategy swaps every pair. The grid offset comes from the secondary axis.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class HorizontalBorderDirection : BorderDirectionBase {
		#region Properties
		public override BorderSideAccessor NearPrimaryBorderAccessor { get { return BorderSideAccessor.Left; } }
		public override BorderSideAccessor FarPrimaryBorderAccessor { get { return BorderSideAccessor.Right; } }
		public override BorderSideAccessor NearSecondaryBorderAccessor { get { return BorderSideAccessor.Top; } }
		public override BorderSideAccessor FarSecondaryBorderAccessor { get { return BorderSideAccessor.Bottom; } }
		#endregion
		public override int GetPrimaryDirectionModelIndex(ICell cell) {
			return cell.ColumnIndex;
		}
		/// <summary>
		/// A column with no explicit column range in the worksheet counts as visible, so only a
		/// range whose IsVisible is false hides the cell.
		/// </summary>
		public override bool IsPrimaryContainerVisible(ICell cell) {
			IColumnRange column = cell.Worksheet.Columns.TryGetColumnRange(cell.ColumnIndex);
			return column == null || column.IsVisible;
		}
 		public override PageGrid GetPrimaryGrid(Page page) {
			return page.GridColumns;
		}
		public override PageGrid GetSecondaryGrid(Page page) {
			return page.GridRows;
		}
		public override int GetGridOffset(Page page) {
			return page.RowGridOffset;
		}
	}
	public class VerticalBorderDirection : BorderDirectionBase {
		#region Properties
		public override BorderSideAccessor NearPrimaryBorderAccessor { get { return BorderSideAccessor.Top; } }
		public override BorderSideAccessor FarPrimaryBorderAccessor { get { return BorderSideAccessor.Bottom; } }
		public override BorderSideAccessor NearSecondaryBorderAccessor { get { return BorderSideAccessor.Left; } }
		public override BorderSideAccessor FarSecondaryBorderAccessor { get { return BorderSideAccessor.Right; } }
		#endregion
		public override int GetPrimaryDirectionModelIndex(ICell cell) {
			return cell.RowIndex;
		}
		/// <summary>
		/// Row visibility is asked of the worksheet directly, unlike the column case, which looks
		/// up a column range first.
		/// </summary>
		public override bool IsPrimaryContainerVisible(ICell cell) {
			return cell.Worksheet.IsRowVisible(cell.RowIndex);
		}
 		public override PageGrid GetPrimaryGrid(Page page) {
			return page.GridRows;
		}
		public override PageGrid GetSecondaryGrid(Page page) {
			return page.GridColumns;
		}
		public override int GetGridOffset(Page page) {
			return page.ColumnGridOffset;
		}
	}
}
