/*
 * Imports an Open XML group shape element into the spreadsheet model. A subclass creates the
 * concrete group shape, and registered handlers send its properties and non-visual properties
 * child elements to their own destinations. While the element is open, the importer's current
 * drawing-objects container is the group shape, so nested drawing objects land inside it. On
 * close, the previous container is restored and the finished group is added to it.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region GroupShapeDestinationBase
	public abstract class GroupShapeDestinationBase<T> : CommonDrawingObjectsDestination where T : Model.GroupShape {
		readonly T groupShape;
		/// <summary>
		/// Captured at construction and restored on close, so the group goes back into the outer
		/// container.
		/// </summary>
		readonly Model.IDrawingObjectsContainer previousContainer;
		#region Properties
		public T GroupShape { get { return groupShape; } }
		/// <summary>
		/// Returns the drawing object of the group shape.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get { return GroupShape.DrawingObject; } }
		protected override Model.AnchorType AnchorType { get { return Model.AnchorType.TwoCell; } }
		#endregion
		/// <summary>
		/// Both handlers find this destination through GetThis, which casts the importer's top
		/// destination, so they work only while this destination is on top.
		/// </summary>
		protected static void AddGroupShapePropertiesHandlers(Office.ElementHandlerTable<Internal.SpreadsheetMLBaseImporter> result) {
			result.Add("grpSpPr", OnGroupShapeProperties);
			result.Add("nvGrpSpPr", OnNonVisualGroupShapeProperties);
		}
		protected GroupShapeDestinationBase(Internal.SpreadsheetMLBaseImporter importer, Model.DrawingObject drawingObject)
			: base(importer, null) {
			// This virtual call runs before the derived constructor body, so CreateInstance must
			// not rely on derived fields.
			this.groupShape = CreateInstance(drawingObject);
			this.previousContainer = importer.CurrentDrawingObjectsContainer;
		}
		protected abstract T CreateInstance(Model.DrawingObject drawingObject);
		static Office.Destination OnGroupShapeProperties(Internal.SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			return new Office.Import.OpenXml.GroupShapePropertiesDestination(importer, GetThis(importer).GroupShape.GroupShapeProperties);
		}
		static Office.Destination OnNonVisualGroupShapeProperties(Internal.SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			return new NonVisualGroupShapePropertiesDestination(importer, GetThis(importer).GroupShape);
		}
		static GroupShapeDestinationBase<T> GetThis(Internal.SpreadsheetMLBaseImporter importer) {
			return (GroupShapeDestinationBase<T>)importer.PeekDestination();
		}
		Model.DrawingObject CreateDrawingObject() {
			Model.DrawingObject drawingObject = new Model.DrawingObject(Importer.CurrentSheet, GroupShape);
			drawingObject.BeginUpdate();
			return drawingObject;
		}
		#region Overrides
		#region ProcessElementOpen
		public override void ProcessElementOpen(System.Xml.XmlReader reader) {
			// Nested opens only raise the count: the first open (count 1) does setup, and a second
			// open (count 2) returns early.
			this.CallsCount++;
			if (CallsCount != 1)
				return;
			this.groupShape.BeginUpdate();
			this.groupShape.DrawingObject.BeginUpdate();
			Importer.CurrentDrawingObjectsContainer = this.GroupShape;
			Importer.DrawingObjectsTotalCount++;
		}
		#endregion
		#region ProcessElementClose
		public override void ProcessElementClose(System.Xml.XmlReader reader) {
			this.CallsCount--;
			// Finalizing runs only when the matching close brings the count back to zero.
			if (CallsCount != 0)
				return;
			// The box is adjusted before EndUpdate, and the updates end in reverse order of
			// BeginUpdate.
			this.groupShape.CheckRotationAndSwapBox();
			Importer.CorrectGroupShapeName(this.groupShape.DrawingObject.Properties);
			this.groupShape.DrawingObject.EndUpdate();
			this.groupShape.EndUpdate();
			// The container is restored before Add, so the group joins the outer container and not
			// itself.
			Importer.CurrentDrawingObjectsContainer = this.previousContainer;
			Importer.CurrentDrawingObjectsContainer.DrawingObjects.Add(groupShape);
		}
		#endregion
		#endregion
	}
	#endregion
}
