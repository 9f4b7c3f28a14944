/*
 * Imports a locked canvas as a group shape. It reuses the group-shape property handlers and the
 * common drawing-object handlers, and also accepts txSp children. Each txSp becomes a
 * SimpleTextBox that is attached to the canvas before its contents are parsed.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region LockedCanvasDestination
	public class LockedCanvasDestination : GroupShapeDestinationBase<LockedCanvas> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			AddGroupShapePropertiesHandlers(result);
			CommonDrawingObjectsDestination.AddCommonHandlers(result);
			result.Add("txSp", OnTextShape);
			return result;
		}
		public LockedCanvasDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject)
			: base(importer, drawingObject) {
		}
		protected override LockedCanvas CreateInstance(DrawingObject drawingObject) {
			return new LockedCanvas(drawingObject);
		}
		static LockedCanvasDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (LockedCanvasDestination)importer.PeekDestination();
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// KeepGraphicFrameTransform is set on the canvas before the base open handling runs.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			this.GroupShape.KeepGraphicFrameTransform();
			base.ProcessElementOpen(reader);
		}
		/// <summary>
		/// The text box shares the canvas's DrawingObject. It is added to the canvas first, and its
		/// content is then filled by the returned destination.
		/// </summary>
		static Destination OnTextShape(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			LockedCanvas parent = GetThis(importer).GroupShape;
			SimpleTextBox simpleTextBox = new SimpleTextBox(GetThis(importer).DrawingObject);
			parent.DrawingObjects.Add(simpleTextBox);
			return new SimpleTextShapeDestination(importer, simpleTextBox);
		}
	}
	#endregion
}
