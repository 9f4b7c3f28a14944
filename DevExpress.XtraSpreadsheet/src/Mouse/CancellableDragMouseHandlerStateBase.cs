/*
 * Base for cancellable mouse states that drag something. StartCore creates the drag's data object
 * once, and later mouse moves pass it to ContinueDrag while HandleDragDropManually is true.
 * Committing calls CommitDrag with no data object. After the base handles a wheel event,
 * ContinueDrag runs again with null data. Opening a popup menu ends the drag by switching the
 * handler back to its default state.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Office.Utils;
using DevExpress.Office.Internal;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Mouse {
	#region CancellableDragMouseHandlerStateBase
	public abstract class CancellableDragMouseHandlerStateBase : CancellableMouseHandlerStateBase {
		private DataObject dataObject;
		protected CancellableDragMouseHandlerStateBase(SpreadsheetMouseHandler mouseHandler, SpreadsheetHitTestResult hitTestResult)
			: base(mouseHandler, hitTestResult) {
		}
		/// <summary>
		/// Defaults to true; a subclass returning false makes mouse moves in this state do nothing.
		/// </summary>
		protected internal virtual bool HandleDragDropManually { get { return true; } }
		protected internal DataObject DataObject { get { return dataObject; } }
		protected internal override void StartCore() {
			// Until StartCore runs, dataObject is null, and OnMouseMove would pass that null to
			// ContinueDrag.
			this.dataObject = CreateDataObject();
		}
		protected internal override void CommitChanges(Point point) {
			// Commits at the given point without a data object, and the bool result of CommitDrag
			// is discarded.
			CommitDrag(point, null);
		}
		protected internal abstract DataObject CreateDataObject();
		#region CommitDrag
		protected internal abstract bool CommitDrag(Point point, IDataObject dataObject);
		#endregion 
		#region ContinueDrag
		protected internal abstract DragDropEffects ContinueDrag(Point point, DragDropEffects allowedEffects, IDataObject dataObject);
		#endregion 
		#region OnMouseMove
		public override void OnMouseMove(MouseEventArgs e) {
			if (HandleDragDropManually)
				ContinueDrag(new Point(e.X, e.Y), DragDropEffects.Copy | DragDropEffects.Move, DataObject);
		}
		#endregion
		public override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			// Both copy and move are offered, as in OnMouseMove, but the stored data object is not
			// passed here.
			ContinueDrag(new Point(e.X, e.Y), DragDropEffects.Copy | DragDropEffects.Move, null);
		}
		public override bool OnPopupMenu(MouseEventArgs e) {
			MouseHandler.SwitchToDefaultState();
			return false;
		}
	}
	#endregion
}
