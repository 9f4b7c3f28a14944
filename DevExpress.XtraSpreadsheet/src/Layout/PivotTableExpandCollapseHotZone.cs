/*
 * Hot zone over a pivot table's expand/collapse button. Clicking it flips the collapsed state of
 * one item of one field in the pivot table found at the zone's cell on the active sheet.
 */
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Mouse;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class PivotTableExpandCollapseHotZone : HotZone {
		readonly InnerSpreadsheetControl control;
		CellPosition position;
		int fieldIndex;
		int itemIndex;
		bool isCollapsed;
		public PivotTableExpandCollapseHotZone(InnerSpreadsheetControl control, CellPosition position, int fieldIndex, int itemIndex, bool isCollapsed)
			: base(control) {
			this.control = control;
			this.position = position;
			this.fieldIndex = fieldIndex;
			this.itemIndex = itemIndex;
			this.isCollapsed = isCollapsed;
		}
		public override SpreadsheetCursor Cursor { get { return SpreadsheetCursors.Default; } }
		public bool IsCollapsed { get { return isCollapsed; } }
		/// <summary>
		/// The flip uses the state captured when the zone was built. If no pivot table is found at
		/// the position nothing happens, and failures go to the control's error handler.
		/// </summary>
		public override void Activate(SpreadsheetMouseHandler handler, SpreadsheetHitTestResult result) {
			PivotTable pivotTable = control.DocumentModel.ActiveSheet.TryGetPivotTable(position);
			if (pivotTable == null)
				return;
			pivotTable.SetItemIsCollapsed(fieldIndex, itemIndex, !isCollapsed, control.ErrorHandler);
		}
		public override void Visit(IHotZoneVisitor visitor) {
			visitor.Visit(this);
		}
	}
}
