/*
 * Defines abstract bases for drawing-object commands, each tying a command family to one drawing
 * capability from the document's behavior options: change z-order, resize, move or rotate. Only
 * the z-order base adds behavior. It resolves the drawing by index, finds that drawing's parent
 * container, and defers the actual reordering to a subclass through ModifyZOrder.
 */
using DevExpress.Data.Utils;
using DevExpress.Office;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils.Commands;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SpreadsheetDrawingZOrderCommandBase (abstract class)
	public abstract class SpreadsheetDrawingZOrderCommandBase : SpreadsheetDrawingCommand {
		protected SpreadsheetDrawingZOrderCommandBase(ISpreadsheetControl control) : base(control) { }
		/// <summary>
		/// Z-order commands are governed by the ChangeZOrder option, separately from move, resize
		/// and rotate, so reordering can be allowed or blocked on its own.
		/// </summary>
		protected override DocumentCapability Capability { get { return DocumentModel.BehaviorOptions.Drawing.ChangeZOrder; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// Reordering happens in the container that owns the drawing, not in a sheet-wide list,
			// so subclasses receive the container that actually holds it.
			IDrawingObjectsContainer container = drawing.DrawingObject.ParentContainer;
			ModifyZOrder(container, drawing);
		}
		/// <summary>
		/// Subclasses implement only the direction of the move (to front, to back, backward)
		/// against the container's z-order collections.
		/// </summary>
		protected abstract void ModifyZOrder(IDrawingObjectsContainer container, IDrawingObject drawing);
	}
	#endregion
	#region SpreadsheetDrawingResizeCommandBase (abstract class)
	public abstract class SpreadsheetDrawingResizeCommandBase : SpreadsheetDrawingCommand {
		protected SpreadsheetDrawingResizeCommandBase(ISpreadsheetControl control) : base(control) { }
		/// <summary>
		/// The resize, move and rotate bases add no behavior; each only binds its family of
		/// commands to the matching drawing option.
		/// </summary>
		protected override DocumentCapability Capability { get { return DocumentModel.BehaviorOptions.Drawing.Resize; } }
	}
	#endregion
	#region SpreadsheetDrawingMoveCommandBase (abstract class)
	public abstract class SpreadsheetDrawingMoveCommandBase : SpreadsheetDrawingCommand {
		protected SpreadsheetDrawingMoveCommandBase(ISpreadsheetControl control) : base(control) { }
		protected override DocumentCapability Capability { get { return DocumentModel.BehaviorOptions.Drawing.Move; } }
	}
	#endregion
	#region SpreadsheetDrawingRotateCommandBase (abstract class)
	public abstract class SpreadsheetDrawingRotateCommandBase : SpreadsheetDrawingCommand {
		protected SpreadsheetDrawingRotateCommandBase(ISpreadsheetControl control) : base(control) { }
		protected override DocumentCapability Capability { get { return DocumentModel.BehaviorOptions.Drawing.Rotate; } }
	}
	#endregion
}
