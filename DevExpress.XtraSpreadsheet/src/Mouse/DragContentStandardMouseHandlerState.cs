/*
 * Mouse-handler states for dragging content onto the spreadsheet through standard Windows Forms
 * drag-and-drop. The base state sends DragOver to ContinueDrag and reports the returned effect. It
 * sends DragDrop to CommitDrag when dropping is allowed, then goes back to the default state.
 * QueryContinueDrag cancels the drag on Escape or when dragging is disabled. The external-content
 * state hit-tests each point to a cell and asks a PasteExternalContentCommand whether it can run,
 * which gives Copy or None, and runs the command on drop. SpreadsheetDataObjectPasteSource adapts
 * the Office data-object paste source to ISpreadsheetPasteSource by forwarding every call.
 */
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
#region DragContentStandardMouseHandlerStateBase
using DevExpress.XtraSpreadsheet.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Mouse {
	public abstract class DragContentStandardMouseHandlerStateBase : CancellableDragMouseHandlerStateBase {
		protected DragContentStandardMouseHandlerStateBase(SpreadsheetMouseHandler mouseHandler)
			: base(mouseHandler, new SpreadsheetHitTestResult(mouseHandler.Control.InnerControl.DesignDocumentLayout)) {
		}
		protected internal override bool HandleDragDropManually { get { return false; } }
		public override void OnDragOver(DragEventArgs e) {
			// The drag source sees whatever ContinueDrag returns for this screen point; for
			// external content that is Copy or None.
			e.Effect = ContinueDrag(new Point(e.X, e.Y), e.AllowedEffect, e.Data);
		}
		protected internal abstract DragDropEffects CalculateDragDropEffects();
		protected internal abstract IDataObject GetDataObject(DragEventArgs e);
		public override void OnDragDrop(DragEventArgs e) {
			base.OnDragDrop(e);
			OnDragDropCore(e);
			// The return to the default state happens after the drop even when DropAllowed kept
			// CommitDrag from running.
			MouseHandler.SwitchToDefaultState();
		}
		protected virtual void OnDragDropCore(DragEventArgs e) {
			// With DropAllowed off, the drop is swallowed: nothing is pasted, yet the state still
			// ends.
			if (Control.InnerControl.Options.InnerBehavior.DropAllowed)
				CommitDrag(new Point(e.X, e.Y), GetDataObject(e));
		}
		public override void OnQueryContinueDrag(QueryContinueDragEventArgs e) {
			// When dragging is disabled in options, the next query cancels the drag even without
			// Escape.
			bool empty = !Control.InnerControl.Options.InnerBehavior.DragAllowed;
			if (e.EscapePressed || empty) {
				e.Action = DragAction.Cancel;
				MouseHandler.SwitchToDefaultState();
			}
		}
		/// <summary>
		/// Empty override: the cursor computed by CalculateMouseCursor is not applied through this
		/// state.
		/// </summary>
		protected internal override void SetMouseCursor(SpreadsheetCursor cursor) {
		}
		protected internal override SpreadsheetCursor CalculateMouseCursor() {
			return SpreadsheetCursors.GetCursor(CalculateDragDropEffects());
		}
		protected internal override void ShowVisualFeedback() {
		}
		protected internal override void HideVisualFeedback() {
		}
	}
	#endregion
	#region DragExternalContentMouseHandlerState
	public class DragExternalContentMouseHandlerState : DragContentStandardMouseHandlerStateBase {
		public DragExternalContentMouseHandlerState(SpreadsheetMouseHandler mouseHandler)
			: base(mouseHandler) {
		}
		protected internal override DocumentLayoutDetailsLevel HitTestDetailsLevel { get { return DocumentLayoutDetailsLevel.None; } }
		/// <summary>
		/// Leaving the control ends this state, so a drop made after that is not handled here.
		/// </summary>
		public override void OnDragLeave() {
			MouseHandler.SwitchToDefaultState();
		}
		protected internal override DragDropEffects CalculateDragDropEffects() {
			return DragDropEffects.Copy;
		}
		protected internal override IDataObject GetDataObject(DragEventArgs e) {
			return e.Data;
		}
		/// <summary>
		/// No data object is built here; GetDataObject takes the dragged data straight from e.Data.
		/// </summary>
		protected internal override DataObject CreateDataObject() {
			return null;
		}
		protected internal override DragDropEffects ContinueDrag(Point point, DragDropEffects allowedEffects, IDataObject dataObject) {
			// Stays InvalidValue when the point misses a page or the hit is not resolved down to a
			// cell; the command still receives it and CanExecute decides.
			CellPosition position = CellPosition.InvalidValue;
			DragDropEffects result = DragDropEffects.None;
			SpreadsheetHitTestResult hitResult = Control.InnerControl.ActiveView.CalculatePageHitTest(point);
			if (hitResult != null && hitResult.IsValid(DocumentLayoutDetailsLevel.Cell))
				position = hitResult.CellPosition;
			SpreadsheetDataObjectPasteSource source = new SpreadsheetDataObjectPasteSource(new DevExpress.Office.Commands.Internal.DataObjectPasteSource(dataObject));
			PasteExternalContentCommand command = new PasteExternalContentCommand(Control, source, position);
			// Copy when the data can be pasted at this position, otherwise None, so the drag
			// source shows no-drop.
			if (((Command)command).CanExecute())
				result = CalculateDragDropEffects();
			return result;
		}
		/// <summary>
		/// The hit test and command are rebuilt at drop time because nothing is kept from
		/// ContinueDrag; the method returns true whatever Execute does.
		/// </summary>
		protected internal override bool CommitDrag(Point point, IDataObject dataObject) {
			CellPosition position = CellPosition.InvalidValue;
			SpreadsheetHitTestResult hitResult = Control.InnerControl.ActiveView.CalculatePageHitTest(point);
			if (hitResult != null && hitResult.IsValid(DocumentLayoutDetailsLevel.Cell))
				position = hitResult.CellPosition;
			SpreadsheetDataObjectPasteSource source = new SpreadsheetDataObjectPasteSource(new DevExpress.Office.Commands.Internal.DataObjectPasteSource(dataObject));
			PasteExternalContentCommand command = new PasteExternalContentCommand(Control, source, position);
			((Command)command).Execute();
			return true;
		}
	}
	#endregion
	#region SpreadsheetDataObjectPasteSource
	public class SpreadsheetDataObjectPasteSource : ISpreadsheetPasteSource {
		/// <summary>
		/// Never null, since the constructor guards it.
		/// </summary>
		DevExpress.Office.Commands.Internal.DataObjectPasteSource inner;
		public SpreadsheetDataObjectPasteSource(DevExpress.Office.Commands.Internal.DataObjectPasteSource inner) {
			Guard.ArgumentNotNull(inner, "inner");
			this.inner = inner;
		}
		public bool ContainsData(string format, bool autoConvert) {
			return this.inner.ContainsData(format, autoConvert);
		}
		public bool ContainsData(string format) {
			return this.inner.ContainsData(format);
		}
		public object GetData(string format, bool autoConvert) {
			return this.inner.GetData(format, autoConvert);
		}
	}
	#endregion
}
