/*
 * Defines spreadsheet model commands that edit drawing objects on a worksheet: moving a drawing by
 * pixel or layout-unit offsets, setting its independent width and height, changing which drawings
 * are selected, and attaching one end of a connector to a connection site on a shape. Each command
 * does its work in ExecuteCore. The drawing-editing commands share a base class that resolves
 * their target index either in the selection's current container or in the worksheet's drawing
 * collection. Offsets and sizes arrive in pixels or layout units and are converted to model units
 * before the drawing is changed, while the selection commands read and rewrite
 * Worksheet.Selection.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Model {
	#region SpreadsheetModelDrawingCommandBase (abstract class)
	/// <summary>
	/// Holds a drawing index and a flag that chooses where that index is resolved; subclasses call
	/// GetDrawingObject inside ExecuteCore rather than holding an object reference.
	/// </summary>
	public abstract class SpreadsheetModelDrawingCommandBase : SpreadsheetModelCommand {
		readonly int drawingIndex;
		readonly bool useCurrentContainer;
		protected SpreadsheetModelDrawingCommandBase(Worksheet worksheet, int drawingIndex, bool useCurrentContainer)
			: base(worksheet) {
			// Only a lower bound is checked here, so an index past the end of the collection is
			// not caught by the constructor.
			Guard.ArgumentNonNegative(drawingIndex, "drawingIndex");
			this.drawingIndex = drawingIndex;
			this.useCurrentContainer = useCurrentContainer;
		}
		protected int DrawingIndex { get { return drawingIndex; } }
		protected bool UseCurrentContainer { get { return useCurrentContainer; } }
		/// <summary>
		/// With the flag set, the index is relative to the selection's current container; otherwise
		/// it indexes the worksheet's DrawingObjects. The lookup runs at call time, so it reflects
		/// the selection as it is when the command executes, not when it was built.
		/// </summary>
		protected IDrawingObject GetDrawingObject() {
			if (UseCurrentContainer) {
				SheetViewSelection selection = Worksheet.Selection;
				return selection.CurrentContainer.GetDrawingObject(DrawingIndex);
			}
			else
				return Worksheet.DrawingObjects[DrawingIndex];
		}
	}
	#endregion
	#region MoveDrawingInPixelCommand
	public class MoveDrawingInPixelCommand : SpreadsheetModelDrawingCommandBase {
		int offsetX;
		int offsetY;
		public MoveDrawingInPixelCommand(Worksheet worksheet, int drawingIndex, int offsetX, int offsetY, bool useCurrentContainer)
			: base(worksheet, drawingIndex, useCurrentContainer) {
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}
		protected internal override void ExecuteCore() {
			DocumentModelUnitConverter modelUnitConverter = DocumentModel.UnitConverter;
			// Each axis uses its own DPI, so on a display where DpiX and DpiY differ the same
			// pixel count gives different model offsets horizontally and vertically.
			int modelOffsetX = modelUnitConverter.PixelsToModelUnits(offsetX, DocumentModel.DpiX);
			int modelOffsetY = modelUnitConverter.PixelsToModelUnits(offsetY, DocumentModel.DpiY);
			IDrawingObject drawingObject = GetDrawingObject();
			// MoveOnDrag takes the vertical offset before the horizontal one, so the Y, X order
			// here is required: a 10-pixel move right passes 0 as the first offset and the
			// converted 10 as the second.
			drawingObject.MoveOnDrag(drawingObject.GetRotationAngleInDegrees(), modelOffsetY, modelOffsetX);
		}
	}
	#endregion
	#region MoveDrawingInLayoutUnits
	public class MoveDrawingInLayoutUnitsCommand : SpreadsheetModelDrawingCommandBase {
		int offsetX;
		int offsetY;
		public MoveDrawingInLayoutUnitsCommand(Worksheet worksheet, int drawingIndex, int offsetX, int offsetY, bool useCurrentContainer)
			: base(worksheet, drawingIndex, useCurrentContainer) {
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}
		protected internal override void ExecuteCore() {
			DocumentModelUnitToLayoutUnitConverter converter = DocumentModel.ToDocumentLayoutUnitConverter;
			// Layout units convert without a DPI argument, unlike the pixel command above; the
			// same Y-then-X argument order applies below.
			int modelOffsetX = converter.ToModelUnits(offsetX);
			int modelOffsetY = converter.ToModelUnits(offsetY);
			IDrawingObject drawingObject = GetDrawingObject();
			drawingObject.MoveOnDrag(drawingObject.GetRotationAngleInDegrees(), modelOffsetY, modelOffsetX);
		}
	}
	#endregion
	#region SetDrawingSizeIndependentCommand
	public class SetDrawingSizeIndependentCommand : SpreadsheetModelDrawingCommandBase {
		int width;
		int height;
		public SetDrawingSizeIndependentCommand(Worksheet worksheet, int drawingIndex, Size size, bool useCurrentContainer)
			: this(worksheet, drawingIndex, size.Width, size.Height, useCurrentContainer) {
		}
		public SetDrawingSizeIndependentCommand(Worksheet worksheet, int drawingIndex, int width, int height, bool useCurrentContainer)
			: base(worksheet, drawingIndex, useCurrentContainer) {
			// Zero is accepted; only negative sizes are rejected.
			Guard.ArgumentNonNegative(width, "width");
			Guard.ArgumentNonNegative(height, "height");
			this.width = width;
			this.height = height;
		}
		protected internal override void ExecuteCore() {
			DocumentModelUnitToLayoutUnitConverter converter = DocumentModel.ToDocumentLayoutUnitConverter;
			IDrawingObject drawingObject = GetDrawingObject();
			// Width and height are converted from layout units and applied by two separate calls.
			drawingObject.SetIndependentWidth(converter.ToModelUnits(width));
			drawingObject.SetIndependentHeight(converter.ToModelUnits(height));
		}
	}
	#endregion
	#region SelectAllShapesCommand
	public class SelectAllShapesCommand : SpreadsheetModelCommand {
		public SelectAllShapesCommand(Worksheet worksheet)
			: base(worksheet) {
		}
		protected internal override void ExecuteCore() {
			SheetViewSelection selection = Worksheet.Selection;
			// Resetting the container first means the indexes added below refer to the worksheet's
			// top-level drawings.
			selection.ResetDrawingContainer();
			selection.ClearDrawingSelection();
			SelectAllDrawings(selection);
		}
		void SelectAllDrawings(SheetViewSelection selection) {
			DrawingObjectsCollection drawingObjects = Worksheet.DrawingObjects;
			int drawingObjectsCount = drawingObjects.Count;
			// An empty drawing collection leaves the selection cleared with nothing added.
			for (int i = 0; i < drawingObjectsCount; i++)
				selection.AddSelectedDrawingIndex(drawingObjects[i].IndexInCollection);
		}
	}
	#endregion
	#region DeselectAllShapesCommand
	public class DeselectAllShapesCommand : SpreadsheetModelCommand {
		public DeselectAllShapesCommand(Worksheet worksheet)
			: base(worksheet) {
		}
		protected internal override void ExecuteCore() {
			SheetViewSelection selection = Worksheet.Selection;
			selection.ResetDrawingContainer();
			selection.ClearDrawingSelection();
			// Listeners are notified explicitly after the selection is emptied.
			selection.RaiseSelectionChanged();
		}
	}
	#endregion
	#region SelectShapeCommandBase
	public abstract class SelectShapeCommandBase : SpreadsheetModelCommand {
		protected SelectShapeCommandBase(Worksheet worksheet)
			: base(worksheet) {
		}
		protected internal override void ExecuteCore() {
			SheetViewSelection selection = Worksheet.Selection;
			// Without a selected drawing there is no active index to step from, so the command
			// does nothing.
			if (!selection.IsDrawingSelected)
				return;
			List<int> indexes = selection.SelectedDrawingIndexes;
			// The most recently added entry in the selection list is treated as the active
			// drawing.
			int activeIndex = indexes[indexes.Count - 1];
			int lastIndex = Worksheet.DrawingObjects.Last.IndexInCollection;
			int newIndex = CalculateNewIndex(activeIndex, lastIndex);
			selection.SetSelectedDrawingIndex(newIndex);
		}
		protected abstract int CalculateNewIndex(int activeIndex, int lastIndex);
	}
	#endregion
	#region SelectNextShapeCommand
	public class SelectNextShapeCommand : SelectShapeCommandBase {
		public SelectNextShapeCommand(Worksheet worksheet)
			: base(worksheet) {
		}
		/// <summary>
		/// Steps forward and wraps around: with lastIndex 4, active 2 gives 3 and active 4 gives 0.
		/// </summary>
		protected override int CalculateNewIndex(int activeIndex, int lastIndex) {
			if (activeIndex == lastIndex)
				return 0;
			return activeIndex + 1;
		}
	}
	#endregion
	#region SelectPreviousShapeCommand
	public class SelectPreviousShapeCommand : SelectShapeCommandBase {
		public SelectPreviousShapeCommand(Worksheet worksheet)
			: base(worksheet) {
		}
		/// <summary>
		/// Steps backward and wraps around: with lastIndex 4, active 3 gives 2 and active 0 gives
		/// 4.
		/// </summary>
		protected override int CalculateNewIndex(int activeIndex, int lastIndex) {
			if (activeIndex == 0)
				return lastIndex;
			return activeIndex - 1;
		}
	}
	#endregion
	#region ConnectShapeCommand
	/// <summary>
	/// Attaches either the start or the end of a connector to a numbered connection site on another
	/// drawing. The target is recorded by its shape Id rather than by its collection index.
	/// </summary>
	public class ConnectShapeCommand : SpreadsheetModelCommand {
		readonly ConnectionShape connectionShape;
		readonly int connectedShapeDrawingIndex;
		readonly int connectedShapeConnectionSiteId;
		readonly bool startConnection;
		public ConnectShapeCommand(Worksheet worksheet, ConnectionShape connectionShape, int connectedShapeDrawingIndex, int connectedShapeConnectionSiteId, bool startConnection)
			: base(worksheet) {
			Guard.ArgumentNotNull(connectionShape, "connectionShape");
			Guard.ArgumentNonNegative(connectedShapeDrawingIndex, "connectedShapeDrawingIndex");
			Guard.ArgumentNonNegative(connectedShapeConnectionSiteId, "connectedShapeConnectionSiteId");
			this.connectionShape = connectionShape;
			this.connectedShapeDrawingIndex = connectedShapeDrawingIndex;
			this.connectedShapeConnectionSiteId = connectedShapeConnectionSiteId;
			this.startConnection = startConnection;
		}
		protected internal override void ExecuteCore() {
			// The index is resolved only in the worksheet's top-level DrawingObjects, never in the
			// selection's current container.
			IDrawingObject drawing = Worksheet.DrawingObjects[connectedShapeDrawingIndex];
			int shapeId = drawing.DrawingObject.Properties.Id;
			// The flag picks which end of the connector is attached, and in each branch the
			// connect call is followed by the matching register call for that same end.
			if (startConnection) {
				connectionShape.StartConnect(shapeId, connectedShapeConnectionSiteId);
				connectionShape.RegisterStartConnection();
			}
			else {
				connectionShape.EndConnect(shapeId, connectedShapeConnectionSiteId);
				connectionShape.RegisterEndConnection();
			}
		}
	}
	#endregion
}
