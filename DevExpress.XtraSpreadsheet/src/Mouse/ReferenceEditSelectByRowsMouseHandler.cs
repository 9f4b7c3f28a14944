/*
 * Mouse handling that picks whole rows or whole columns into a reference-edit selection. Each
 * handler's default state is the row or column variant of a shared abstract state, which turns a
 * hit test into an interval index. A header box of the matching kind gives its model index
 * directly; otherwise a hit that is valid at cell level gives the cell's row or column. Hovering
 * where an index exists shows the row or column cursor. Pressing there selects that single row or
 * column in the active sheet's ReferenceEditSelection and switches to the matching
 * continue-selection state.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Commands.Selection;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Mouse {
	#region ReferenceEditSelectByRowsMouseHandler
	public class ReferenceEditSelectByRowsMouseHandler : SpreadsheetMouseHandler {
		#region Initialization
		public ReferenceEditSelectByRowsMouseHandler(ISpreadsheetControl control)
			: base(control) {
		}
		#endregion
		protected internal override MouseHandlerState CreateDefaultState() {
			return new ReferenceEditSelectByRowsMouseHandlerState(this);
		}
	}
	#endregion
	#region ReferenceEditSelectByColumnsMouseHandler
	public class ReferenceEditSelectByColumnsMouseHandler : SpreadsheetMouseHandler {
		#region Initialization
		public ReferenceEditSelectByColumnsMouseHandler(ISpreadsheetControl control)
			: base(control) {
		}
		#endregion
		protected internal override MouseHandlerState CreateDefaultState() {
			return new ReferenceEditSelectByColumnsMouseHandlerState(this);
		}
	}
	#endregion
	#region ReferenceEditSelectByIntervalsMouseHandlerState
	public abstract class ReferenceEditSelectByIntervalsMouseHandlerState : SpreadsheetMouseHandlerState {
		protected ReferenceEditSelectByIntervalsMouseHandlerState(SpreadsheetMouseHandler mouseHandler)
			: base(mouseHandler) {
		}
		protected abstract SpreadsheetCursor Cursor { get; }
		protected abstract bool IsValidHeaderBox(HeaderTextBox headerBox);
		protected abstract int GetIntervalIndex(CellPosition position);
		protected abstract CellIntervalRange CreateInterval(Worksheet sheet, int intervalIndex);
		protected abstract ContinueSelectionMouseHandlerStateBase CreateIntervalMouseHandlerState();
		/// <summary>
		/// Sentinel meaning the hit test gave no usable row or column.
		/// </summary>
		protected static int InvalidIntervalIndex = -1;
		protected override void OnMouseMoveCore(MouseEventArgs e, Point physicalPoint, SpreadsheetHitTestResult hitTest) {
			base.OnMouseMoveCore(e, physicalPoint, hitTest);
			// The base move handling runs first. The cursor then falls back to the default
			// wherever no interval lies under the mouse, and otherwise shows the subclass's row or
			// column cursor.
			if (CalculateIntervalIndex(hitTest) == InvalidIntervalIndex) {
				SetMouseCursor(SpreadsheetCursors.Default);
				return;
			}
			SetMouseCursor(Cursor);
		}
		public override void OnMouseDown(MouseEventArgs e) {
			// No hit test comes with the event, so one is computed from the click location;
			// CalculateIntervalIndex treats a null result as no interval.
			SpreadsheetHitTestResult hitTest = Control.InnerControl.ActiveView.CalculatePageHitTest(e.Location);
			int intervalIndex = CalculateIntervalIndex(hitTest);
			// A press outside any matching header or valid cell leaves the selection and the state
			// unchanged.
			if (intervalIndex == InvalidIntervalIndex)
				return;
			// The selection change and the state switch share one model update batch, and
			// EndUpdate in finally closes the batch even if either step throws.
			DocumentModel.BeginUpdate();
			try {
				Worksheet sheet = DocumentModel.ActiveSheet;
				CellIntervalRange interval = CreateInterval(sheet, intervalIndex);
				// Replaces the reference-edit selection with the single interval; for example,
				// pressing on row index 4 selects just that row.
				sheet.ReferenceEditSelection.SetSelection(interval);
				MouseHandlerState nextState = CreateIntervalMouseHandlerState();
				// The press location becomes the starting point of the continue-selection state.
				MouseHandler.SwitchStateCore(nextState, e.Location);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Header boxes are checked before cells. A header of the other kind, such as a column
		/// header in row mode, falls through to the cell test instead of being rejected outright.
		/// </summary>
		private int CalculateIntervalIndex(SpreadsheetHitTestResult hitTest) {
			if (hitTest == null)
				return InvalidIntervalIndex;
			HeaderTextBox headerBox = hitTest.HeaderBox;
			if (headerBox != null && IsValidHeaderBox(headerBox))
				return headerBox.ModelIndex;
			if (!hitTest.IsValid(DocumentLayoutDetailsLevel.Cell))
				return InvalidIntervalIndex;
			return GetIntervalIndex(hitTest.CellPosition);
		}
	}
	#endregion
	#region ReferenceEditSelectByRowsMouseHandlerState
	public class ReferenceEditSelectByRowsMouseHandlerState : ReferenceEditSelectByIntervalsMouseHandlerState {
		public ReferenceEditSelectByRowsMouseHandlerState(ReferenceEditSelectByRowsMouseHandler mouseHandler)
			: base(mouseHandler) {
		}
		protected override SpreadsheetCursor Cursor {
			get { return SpreadsheetCursors.SelectRow; }
		}
		protected override bool IsValidHeaderBox(HeaderTextBox headerBox) {
			return headerBox.BoxType == HeaderBoxType.RowHeader;
		}
		protected override int GetIntervalIndex(CellPosition position) {
			return position.Row;
		}
		protected override CellIntervalRange CreateInterval(Worksheet sheet, int intervalIndex) {
			// Start and end use the same index, both absolute, so the range is one row; index 4
			// gives rows 4 to 4.
			return CellIntervalRange.CreateRowInterval(sheet, intervalIndex, PositionType.Absolute, intervalIndex, PositionType.Absolute);
		}
		protected override ContinueSelectionMouseHandlerStateBase CreateIntervalMouseHandlerState() {
			return new ContinueSelectionByRowsMouseHandlerState(MouseHandler);
		}
	}
	#endregion
	#region ReferenceEditSelectByColumnsMouseHandlerState
	public class ReferenceEditSelectByColumnsMouseHandlerState : ReferenceEditSelectByIntervalsMouseHandlerState {
		public ReferenceEditSelectByColumnsMouseHandlerState(ReferenceEditSelectByColumnsMouseHandler mouseHandler)
			: base(mouseHandler) {
		}
		protected override SpreadsheetCursor Cursor {
			get { return SpreadsheetCursors.SelectColumn; }
		}
		protected override bool IsValidHeaderBox(HeaderTextBox headerBox) {
			return headerBox.BoxType == HeaderBoxType.ColumnHeader;
		}
		protected override int GetIntervalIndex(CellPosition position) {
			return position.Column;
		}
		protected override CellIntervalRange CreateInterval(Worksheet sheet, int intervalIndex) {
			// Same shape as the row case: one absolute column, from intervalIndex to
			// intervalIndex.
			return CellIntervalRange.CreateColumnInterval(sheet, intervalIndex, PositionType.Absolute, intervalIndex, PositionType.Absolute);
		}
		protected override ContinueSelectionMouseHandlerStateBase CreateIntervalMouseHandlerState() {
			return new ContinueSelectionByColumnsMouseHandlerState(MouseHandler);
		}
	}
	#endregion
}
