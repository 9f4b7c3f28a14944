/*
 * Reads pieces of an Open XML spreadsheet package into the model: table style flags, XML column
 * mappings, a worksheet's VML drawing relationship, and the VML drawing itself (shape types,
 * shapes, rectangles, groups, shape layout and id map). Each class is a destination that the
 * importer keeps on a stack; an element handler table maps a child element's local name to a
 * static factory, which finds its parent through PeekDestination and returns the child
 * destination. VmlDrawingDestination creates the importer's current VML drawing when constructed
 * and registers it on close, and every nested destination writes into that shared drawing. A group
 * destination swaps the importer's current drawing objects container while it is open, so nested
 * content lands in the group, and restores the previous container on close.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region TableStyleInfoDestination
	/// <summary>
	/// Copies the tableStyleInfo attributes onto tableInfo; each on/off flag that is absent becomes
	/// false.
	/// </summary>
	public class TableStyleInfoDestination : Office.LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly TableInfo tableInfo;
		public TableStyleInfoDestination(SpreadsheetMLBaseImporter importer, TableInfo tableInfo): base(importer) {
			Guard.ArgumentNotNull(tableInfo, "tableInfo");
			this.tableInfo = tableInfo;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// The style name goes through the importer's style sheet instead of being set directly
			// on tableInfo.
			Importer.StyleSheet.SetTableStyleName(tableInfo, Importer.ReadAttribute(reader, "name"));
			tableInfo.ShowColumnStripes = Importer.GetWpSTOnOffValue(reader, "showColumnStripes", false);
			tableInfo.ShowRowStripes = Importer.GetWpSTOnOffValue(reader, "showRowStripes", false);
			tableInfo.ShowFirstColumn = Importer.GetWpSTOnOffValue(reader, "showFirstColumn", false);
			tableInfo.ShowLastColumn = Importer.GetWpSTOnOffValue(reader, "showLastColumn", false);
		}
	}
	#endregion
	#region TableColumnXmlProperties
	public class TableColumnXmlProperties : Office.LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly TableColumn column;
		public TableColumnXmlProperties(SpreadsheetMLBaseImporter importer, TableColumn column)
			: base(importer) {
			Guard.ArgumentNotNull(column, "column");
			this.column = column;
		}
		/// <summary>
		/// Builds a new XmlColumnProperties on every call and replaces column.XmlProperties; mapId
		/// falls back to XmlColumnProperties.DefaultMapId when the attribute is absent.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			XmlColumnProperties xmlColumnProperties = new XmlColumnProperties();
			xmlColumnProperties.Denormalized = Importer.GetWpSTOnOffValue(reader, "denormalized", false);
			xmlColumnProperties.MapId = Importer.GetIntegerValue(reader, "mapId", XmlColumnProperties.DefaultMapId);
			xmlColumnProperties.Xpath = Importer.ReadAttribute(reader, "xpath");
			xmlColumnProperties.XmlDataType = Importer.ReadAttribute(reader, "xmlDataType");
			column.XmlProperties = xmlColumnProperties;
		}
	}
	#endregion
	public class VmlDrawingRelationDestination : Office.LeafElementDestination<SpreadsheetMLBaseImporter> {
		public VmlDrawingRelationDestination(SpreadsheetMLBaseImporter importer) : base(importer) { }
		/// <summary>
		/// Narrows the base importer by cast, so this destination only works when the importer is
		/// an OpenXmlImporter.
		/// </summary>
		internal virtual OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// The id lives in the relationships namespace, so it is read with that namespace
			// rather than through ReadAttribute.
			string vmlDrawingId = reader.GetAttribute("id", Importer.RelationsNamespace);
			string relationPath = Importer.LookupRelationTargetById(Importer.DocumentRelations, vmlDrawingId, Importer.DocumentRootFolder, string.Empty);
			AddRelation(relationPath);
		}
		/// <summary>
		/// Overridable hook; by default it maps the resolved part path to the sheet being read, so
		/// the VML part can later be tied back to this worksheet.
		/// </summary>
		protected virtual void AddRelation(string relationPath) {
			Importer.WorksheetVmlDrawingRelations.Add(relationPath, Importer.CurrentSheet);
		}
	}
	public abstract class VmlDrawingDestinationBase : Office.ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// Both the root drawing and groups share these child handlers, so groups can nest shapes
		/// and further groups.
		/// </summary>
		protected static void AddCommonHandlers(Office.ElementHandlerTable<SpreadsheetMLBaseImporter> table) {
			table.Add("shapetype", OnShapeType);
			table.Add("shape", OnShape);
			table.Add("rect", OnRectangle);
			table.Add("roundrect", OnRoundRectangle);
			table.Add("group", OnGroup);
		}
		/// <summary>
		/// Handlers run while the parent destination is on top of the stack, which is why the top
		/// can be cast to this type.
		/// </summary>
		static VmlDrawingDestinationBase GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlDrawingDestinationBase)importer.PeekDestination();
		}
		protected VmlDrawingDestinationBase(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public VmlDrawing Drawing { get { return Importer.CurrentVmlDrawing; } }
		/// <summary>
		/// Per-destination shape counter; each instance starts at 0, so shapes inside a group are
		/// counted separately from top-level ones.
		/// </summary>
		protected int ShapesCount { get; set; }
		static Office.Destination OnShapeType(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlDrawing drawing = GetThis(importer).Drawing;
			return new VmlDrawingShapeTypeDestination(importer, drawing.ShapeTypes);
		}
		static Office.Destination OnShape(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlShapeCollection shapes = GetThis(importer).Drawing.Shapes;
			// The post-increment hands the current count to the new shape and then advances it:
			// the first shape gets 0, the next 1.
			return new VmlShapeDestination(importer, shapes, GetThis(importer).ShapesCount++);
		}
		static Office.Destination OnRectangle(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlShapeCollection shapes = GetThis(importer).Drawing.Shapes;
			return new VmlRectangleDestination(importer, shapes, GetThis(importer).ShapesCount++);
		}
		static Office.Destination OnRoundRectangle(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlShapeCollection shapes = GetThis(importer).Drawing.Shapes;
			return new VmlRoundRectangleDestination(importer, shapes, GetThis(importer).ShapesCount++);
		}
		/// <summary>
		/// Groups do not consume a shape index.
		/// </summary>
		static Office.Destination OnGroup(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new VmlGroupDestination(importer);
		}
	}
	public class VmlGroupDestination : VmlDrawingDestinationBase {
		static readonly Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static Office.ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new Office.ElementHandlerTable<SpreadsheetMLBaseImporter>();
			AddCommonHandlers(handlerTable);
			handlerTable.Add("ClientData", OnClientData);
			return handlerTable;
		}
		/// <summary>
		/// Filled from the style attribute on open and reused on close when no ClientData was read.
		/// </summary>
		readonly Office.Import.OpenXml.VmlShapeStyleProperties styleProperties = new Office.Import.OpenXml.VmlShapeStyleProperties();
		readonly GroupShape groupShape;
		/// <summary>
		/// Set only by OnClientData; stays null when the group has no ClientData child.
		/// </summary>
		VmlClientData clientData;
		/// <summary>
		/// Captured in the constructor, before ProcessElementOpen replaces the importer's container
		/// with this group.
		/// </summary>
		readonly IDrawingObjectsContainer previousContainer;
		/// <summary>
		/// Both updates opened here are closed in ProcessElementClose, in reverse order.
		/// </summary>
		public VmlGroupDestination(SpreadsheetMLBaseImporter importer) : base(importer) {
			DrawingObject drawingObject = new DrawingObject(Importer.CurrentSheet);
			drawingObject.BeginUpdate();
			this.groupShape = new GroupShape(drawingObject);
			this.groupShape.BeginUpdate();
			this.previousContainer = importer.CurrentDrawingObjectsContainer;
		}
		protected override Office.ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(XmlReader reader) {
			// From here on, nested shapes and groups add themselves to this group instead of the
			// outer container.
			Importer.CurrentDrawingObjectsContainer = this.groupShape;
			string id = Importer.ReadAttribute(reader, "id");
			string officeId = Importer.ReadAttribute(reader, "spid", Importer.VmlDrawingOfficeNamespace);
			// The o:spid attribute takes precedence over id when deriving the numeric id; -1 is
			// the fallback handed to GetIdFromVmlId.
			int groupId = FormControlHelper.GetIdFromVmlId(!string.IsNullOrEmpty(officeId) ? officeId : id, -1);
			this.groupShape.DrawingObject.Properties.Id = groupId;
			// With an o:spid, the id attribute serves as the name with _x0020_ turned into spaces;
			// without one the name is built from the number, e.g. groupId 5 gives "Group 5".
			this.groupShape.DrawingObject.Properties.Name = !string.IsNullOrEmpty(officeId) ? id.Replace("_x0020_", " ") : "Group" + " " + groupId.ToString();
			// Child coordinate size starts at 1000 by 1000 and the child origin at the default,
			// before the coordsize and coordorigin attributes are applied.
			Office.Drawing.VmlCoordUnit size = new Office.Drawing.VmlCoordUnit(1000, 1000);
			Office.Import.OpenXml.VmlDrawingImportHelper.PrepareCoordSize(Importer.ReadAttribute(reader, "coordsize"), size);
			Office.Drawing.VmlCoordUnit offset = new Office.Drawing.VmlCoordUnit();
			Office.Import.OpenXml.VmlDrawingImportHelper.PrepareCoordOrigin(Importer.ReadAttribute(reader, "coordorigin"), offset);
			Office.Import.OpenXml.VmlDrawingImportHelper.PrepareShapeStyleProperties(styleProperties, Importer.ReadAttribute(reader, "style"));
			Office.Drawing.GroupShapeProperties groupProperties = this.groupShape.GroupShapeProperties;
			Office.DocumentModelUnitConverter converter = Importer.DocumentModel.UnitConverter;
			Office.Drawing.Transform2D childTransform = groupProperties.ChildTransform2D;
			// The child coordinate space is converted as EMU values into model units.
			childTransform.SetCxCore(converter.EmuToModelUnitsF(size.X));
			childTransform.SetCyCore(converter.EmuToModelUnitsF(size.Y));
			childTransform.SetOffsetXCore(converter.EmuToModelUnitsF(offset.X));
			childTransform.SetOffsetYCore(converter.EmuToModelUnitsF(offset.Y));
			Office.Drawing.Transform2D transform = groupProperties.Transform2D;
			Office.Import.OpenXml.VmlDrawingImportHelper.SetupShapeTransform(transform, styleProperties);
		}
		public override void ProcessElementClose(XmlReader reader) {
			// Anchoring applies only when the group sits directly in an AnchorData container; a
			// ClientData anchor wins over the style-derived margins and size.
			AnchorData anchorData = this.groupShape.Container as AnchorData;
			if (anchorData != null) {
				if (this.clientData != null)
					anchorData.CopyFrom(this.clientData.Anchor.AnchorData);
				else
					SetupAnchorDataFromVmlShapeStyle(anchorData, this.styleProperties);
				Office.Drawing.Transform2D transform = this.groupShape.GroupShapeProperties.Transform2D;
				// The outer offset set from the style on open is overwritten with the final anchor
				// position.
				transform.SetOffsetXCore(anchorData.CoordinateX);
				transform.SetOffsetYCore(anchorData.CoordinateY);
			}
			this.groupShape.EndUpdate();
			this.groupShape.DrawingObject.EndUpdate();
			// The previous container must be restored before the add; otherwise the group would be
			// added into itself.
			Importer.CurrentDrawingObjectsContainer = this.previousContainer;
			Importer.CurrentDrawingObjectsContainer.DrawingObjects.Add(groupShape);
		}
		/// <summary>
		/// Turns the CSS-like margin-left, margin-top, width and height style values into model
		/// units for the anchor.
		/// </summary>
		internal static void SetupAnchorDataFromVmlShapeStyle(AnchorData anchorData, Office.Import.OpenXml.VmlShapeStyleProperties styleProperties) {
			string marginLeft = styleProperties.GetProperty("margin-left");
			string marginTop = styleProperties.GetProperty("margin-top");
			string width = styleProperties.GetProperty("width");
			string height = styleProperties.GetProperty("height");
			Office.DocumentModelUnitConverter converter = anchorData.DocumentModel.UnitConverter;
			anchorData.CoordinateX = Office.Import.OpenXml.VmlDrawingImportHelper.GetModelUnitValue(marginLeft, converter);
			anchorData.CoordinateY = Office.Import.OpenXml.VmlDrawingImportHelper.GetModelUnitValue(marginTop, converter);
			anchorData.Width = Office.Import.OpenXml.VmlDrawingImportHelper.GetModelUnitValue(width, converter);
			anchorData.Height = Office.Import.OpenXml.VmlDrawingImportHelper.GetModelUnitValue(height, converter);
		}
		static VmlGroupDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlGroupDestination)importer.PeekDestination();
		}
		/// <summary>
		/// Move and size with cells start as true before the ClientData content is read; a second
		/// ClientData element replaces the stored one.
		/// </summary>
		static Office.Destination OnClientData(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlClientData value = new VmlClientData(importer.CurrentSheet);
			value.MoveWithCells = true;
			value.SizeWithCells = true;
			GetThis(importer).clientData = value;
			return new VmlClientDataDestination(importer, value);
		}
	}
	public class VmlDrawingDestination : VmlDrawingDestinationBase {
		static readonly Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static Office.ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new Office.ElementHandlerTable<SpreadsheetMLBaseImporter>();
			// The root drawing also accepts shapelayout; only groups accept ClientData.
			handlerTable.Add("shapelayout", OnShapeLayout);
			AddCommonHandlers(handlerTable);
			return handlerTable;
		}
		static VmlDrawingDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlDrawingDestination)importer.PeekDestination();
		}
		public VmlDrawingDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
			// Creating the drawing here makes the Drawing property refer to it for every child
			// handler that follows.
			Importer.CreateNewVmlDrawing();
		}
		protected override Office.ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
			// Registration happens after the base close, once all child elements have been read
			// into the drawing.
			Importer.RegisterCurrentVmlDrawing();
		}
		static Office.Destination OnShapeLayout(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlDrawing drawing = GetThis(importer).Drawing;
			return new VmlDrawingShapeLayoutDestination(importer, drawing.ShapeLayout);
		}
	}
	public class VmlDrawingShapeLayoutDestination : Office.ElementDestination<SpreadsheetMLBaseImporter> {
		readonly VmlShapeLayout shapeLayout;
		static readonly Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		/// <summary>
		/// Borrows the exporter's enum-to-text table so that import and export agree on the text
		/// for each ext value.
		/// </summary>
		static Dictionary<Office.Drawing.VmlExtensionHandlingBehavior, string> vmlExtensionHandlingBehaviorTable = Export.OpenXml.OpenXmlExporter.VmlExtensionHandlingBehaviorTable;
		static Office.ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			Office.ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new Office.ElementHandlerTable<SpreadsheetMLBaseImporter>();
			handlerTable.Add("idmap", OnIdmap);
			return handlerTable;
		}
		static VmlDrawingShapeLayoutDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlDrawingShapeLayoutDestination)importer.PeekDestination();
		}
		public VmlDrawingShapeLayoutDestination(SpreadsheetMLBaseImporter importer, VmlShapeLayout shapeLayout)
			: base(importer) {
			this.shapeLayout = shapeLayout;
		}
		protected override Office.ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public VmlShapeLayout ShapeLayout { get { return this.shapeLayout; } }
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public override void ProcessElementOpen(XmlReader reader) {
			// The ext attribute is read in the VML namespace; a missing or unknown value gives the
			// enum's default.
			ShapeLayout.ExtensionHandlingBehavior = Importer.GetWpEnumValue(reader, "ext", vmlExtensionHandlingBehaviorTable, default(Office.Drawing.VmlExtensionHandlingBehavior), Importer.VmlDrawingNamespace);
		}
		static Office.Destination OnIdmap(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			VmlShapeLayout layout = GetThis(importer).ShapeLayout;
			// Each idmap element installs a fresh map, replacing any map already on the layout.
			layout.Idmap = new VmlShapeIdMap();
			return new VmlDrawingShapeIdMapDestination(importer, layout.Idmap);
		}
	}
	public class VmlDrawingShapeIdMapDestination : Office.LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly VmlShapeIdMap shapeIdMap;
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public VmlDrawingShapeIdMapDestination(SpreadsheetMLBaseImporter importer, VmlShapeIdMap shapeIdMap)
			: base(importer) {
			this.shapeIdMap = shapeIdMap;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			this.shapeIdMap.ExtensionHandlingBehavior = Importer.GetWpEnumValue<Office.Drawing.VmlExtensionHandlingBehavior>(reader, "ext", Export.OpenXml.OpenXmlExporter.VmlExtensionHandlingBehaviorTable, default(Office.Drawing.VmlExtensionHandlingBehavior), Importer.VmlDrawingNamespace);
			// The data attribute is kept as the raw string and is not parsed here.
			shapeIdMap.Data = Importer.ReadAttribute(reader, "data");
		}
	}
}
