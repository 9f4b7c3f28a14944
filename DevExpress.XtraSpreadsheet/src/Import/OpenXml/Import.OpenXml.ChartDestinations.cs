/*
 * Maps OpenXml chart-related elements onto the document model during import, each class being a
 * destination for one element. The chartEx part classes keep their element whole as an outer-XML
 * string on a ChartEx. For user shapes, UserShapesDestination creates one DrawingObject per anchor
 * element and hands it to an absolute- or relative-size anchor destination. Those anchor
 * destinations fill the object's ChartAnchor through small child destinations for positions and
 * extents. The static handlers reach their instance state through PeekDestination, so each one
 * runs while its own destination is on top of the importer. The data-model classes add a table
 * entry to DocumentModel.DataModel for each modelTable element.
 */
using System;
using System.Xml;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Import.OpenXml.Utils;
using DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region  ChartExPartDestination
	/// <summary>
	/// Stores the chartEx element, children included, as raw XML on the ChartEx rather than parsing
	/// it.
	/// </summary>
	public class ChartExPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ChartEx chartEx;
		public ChartExPartDestination(SpreadsheetMLBaseImporter importer, ChartEx chartEx)
			: base(importer) {
			this.chartEx = chartEx;
		}
		#region ProcessElementOpen
		public override void ProcessElementOpen(XmlReader reader) {
			// Reads from the importer's InternalReader instead of the reader argument, so the
			// importer must be an OpenXmlImporter or the cast throws; ReadOuterXml consumes the
			// whole element and its subtree.
			string xml = ((OpenXmlImporter)Importer).InternalReader.ReadOuterXml();
			chartEx.ChartPart = xml;
		}
		#endregion
	}
	#endregion
	#region ChartExColorsPartDestination
	public class ChartExColorsPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ChartEx chartEx;
		public ChartExColorsPartDestination(SpreadsheetMLBaseImporter importer, ChartEx chartEx)
			: base(importer) {
			this.chartEx = chartEx;
		}
		#region ProcessElementOpen
		public override void ProcessElementOpen(XmlReader reader) {
			// Same approach as the chart part: the colors element is kept verbatim as a string.
			chartEx.ColorsPart = reader.ReadOuterXml();
		}
		#endregion
	}
	#endregion
	#region ChartExStylePartDestination
	public class ChartExStylePartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ChartEx chartEx;
		public ChartExStylePartDestination(SpreadsheetMLBaseImporter importer, ChartEx chartEx)
			: base(importer) {
			this.chartEx = chartEx;
		}
		#region ProcessElementOpen
		public override void ProcessElementOpen(XmlReader reader) {
			chartEx.StylesPart = reader.ReadOuterXml();
		}
		#endregion
	}
	#endregion
	#region UserShapesRelationDestination
	/// <summary>
	/// Handles the element that links a chart to its user-shapes part by relationship id; it
	/// records the link and does not read the shapes themselves.
	/// </summary>
	public class UserShapesRelationDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly Chart chart;
		OpenXmlImporter Importer {
			get { return (OpenXmlImporter)base.Importer; }
		}
		public UserShapesRelationDestination(SpreadsheetMLBaseImporter importer, Chart chart)
			: base(importer) {
			this.chart = chart;
		}
		#region ProcessElementOpen
		public override void ProcessElementOpen(XmlReader reader) {
			// The id attribute sits in the relationships namespace, so a plain GetAttribute("id")
			// would not find it.
			string providedId = reader.GetAttribute("id", Importer.RelationsNamespace);
			// Resolves the id against the document relations and root folder into the target
			// part's uri; the last argument is passed as string.Empty.
			string uri = Importer.LookupRelationTargetById(Importer.DocumentRelations, providedId, Importer.DocumentRootFolder, string.Empty);
			// Records the uri with its owning chart so that the user-shapes part at that uri can
			// be matched back to this chart.
			Importer.ChartUserShapesRelations.Add(uri, chart);
		}
		#endregion
	}
	#endregion
	#region UserShapesDestination
	/// <summary>
	/// Root of a user-shapes part: each absSizeAnchor or relSizeAnchor child becomes a separate
	/// drawing object bound to the chart given here.
	/// </summary>
	public class UserShapesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Fields
		readonly Chart chart;
		#endregion
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("absSizeAnchor", OnAbsoluteSizeAnchor);
			result.Add("relSizeAnchor", OnRelativeSizeAnchor);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		/// <summary>
		/// The static handlers below have no instance, so they take this destination from the top
		/// of the importer's stack; the cast throws if another type is on top.
		/// </summary>
		static UserShapesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (UserShapesDestination)importer.PeekDestination();
		}
		public UserShapesDestination(SpreadsheetMLBaseImporter importer, Chart chart)
			: base(importer) {
			this.chart = chart;
		}
		/// <summary>
		/// Called once per anchor element, so every anchor gets a fresh DrawingObject on the
		/// current sheet, tied to the chart held by the enclosing UserShapesDestination.
		/// </summary>
		static DrawingObject CreateDrawingObject(SpreadsheetMLBaseImporter importer) {
			DrawingObject result = new DrawingObject(importer.CurrentSheet, GetThis(importer).chart);
			return result;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnAbsoluteSizeAnchor(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new UserShapesAbsoluteSizeAnchorDestination(importer, CreateDrawingObject(importer));
		}
		static Destination OnRelativeSizeAnchor(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new UserShapesRelativeSizeAnchorDestination(importer, CreateDrawingObject(importer));
		}
	}
	#endregion
	#region  UserShapesAbsoluteSizeAnchorDestination
	/// <summary>
	/// Anchor with a start point plus a fixed extent: "from" sets FromX and FromY, "ext" sets Cx
	/// and Cy, and AddCommonHandlers supplies the handlers for the shape content.
	/// </summary>
	public class UserShapesAbsoluteSizeAnchorDestination : CommonDrawingObjectsDestination {
		#region Fields		
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("from", OnFrom);
			result.Add("ext", OnExt);
			AddCommonHandlers(result);
			return result;
		}
		static UserShapesAbsoluteSizeAnchorDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (UserShapesAbsoluteSizeAnchorDestination)importer.PeekDestination();
		}
		#endregion
		public UserShapesAbsoluteSizeAnchorDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject)
			: base(importer, drawingObject) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// One start point plus a size, so the anchor type is OneCell; the relative variant, with
		/// two points, uses TwoCell.
		/// </summary>
		protected override AnchorType AnchorType { get { return AnchorType.OneCell; } }
		/// <summary>
		/// The lambdas capture the local drawingObject, so the x and y values reach that object
		/// even after this destination is no longer on top.
		/// </summary>
		static Destination OnFrom(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			DrawingObject drawingObject = GetThis(importer).DrawingObject;
			return new ChartAnchorSizeDestination(importer, x => drawingObject.ChartAnchor.FromX = x, y => drawingObject.ChartAnchor.FromY = y);
		}
		static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new ChartAnchorExtentDestination(importer, GetThis(importer).DrawingObject.ChartAnchor);
		}
	}
	#endregion
	#region  UserShapesRelativeSizeAnchorDestination
	/// <summary>
	/// Anchor given by two points, "from" and "to", each written through a
	/// ChartAnchorSizeDestination into the From or To coordinates of the ChartAnchor.
	/// </summary>
	public class UserShapesRelativeSizeAnchorDestination : CommonDrawingObjectsDestination {
		#region Fields		
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("from", OnFrom);
			result.Add("to", OnTo);
			AddCommonHandlers(result);
			return result;
		}
		static UserShapesRelativeSizeAnchorDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (UserShapesRelativeSizeAnchorDestination)importer.PeekDestination();
		}
		#endregion
		public UserShapesRelativeSizeAnchorDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject)
			: base(importer, drawingObject) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		protected override AnchorType AnchorType { get { return AnchorType.TwoCell; } }
		static Destination OnFrom(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			DrawingObject drawingObject = GetThis(importer).DrawingObject;
			return new ChartAnchorSizeDestination(importer, x => drawingObject.ChartAnchor.FromX = x, y => drawingObject.ChartAnchor.FromY = y);
		}
		/// <summary>
		/// Same as OnFrom but the setters target ToX and ToY, which makes this the second corner of
		/// the anchor.
		/// </summary>
		static Destination OnTo(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			DrawingObject drawingObject = GetThis(importer).DrawingObject;
			return new ChartAnchorSizeDestination(importer, x => drawingObject.ChartAnchor.ToX = x, y => drawingObject.ChartAnchor.ToY = y);
		}
	}
	#endregion
	#region ChartAnchorSizeDestination
	/// <summary>
	/// Generic x/y reader: the owner passes one setter per axis, so the same class fills
	/// from-points and to-points alike.
	/// </summary>
	public class ChartAnchorSizeDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly Action<float> setterX;
		readonly Action<float> setterY;
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("x", OnX);
			result.Add("y", OnY);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ChartAnchorSizeDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartAnchorSizeDestination)importer.PeekDestination();
		}
		public ChartAnchorSizeDestination(SpreadsheetMLBaseImporter importer, Action<float> setterX, Action<float> setterY)
			: base(importer) {
			this.setterX = setterX;
			this.setterY = setterY;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnX(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// The setter is copied to a local before the delegate is built, so the delegate does
			// not depend on this destination staying on top of the stack.
			var setter = GetThis(importer).setterX;
			// The child element's float value goes to the setter; the delegate returns true
			// regardless of the value.
			return new FloatValueTagDestination(importer, delegate(float x) { setter(x); return true; });
		}
		static Destination OnY(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			var setter = GetThis(importer).setterY;
			return new FloatValueTagDestination(importer, delegate(float y) { setter(y); return true; });
		}
	}
	#endregion
	#region ChartAnchorExtentDestination
	/// <summary>
	/// Reads the extent from the cx and cy attributes of the element itself, which has no children
	/// to handle.
	/// </summary>
	public class ChartAnchorExtentDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ChartAnchor chartAnchor;
		public ChartAnchorExtentDestination(SpreadsheetMLBaseImporter importer, ChartAnchor chartAnchor)
			: base(importer) {
			this.chartAnchor = chartAnchor;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// cx and cy are in EMU; for example cx = 914400 is one inch, and it is then turned
			// into a float in model units.
			int cxEmu = Importer.GetIntegerValue(reader, "cx");
			int cyEmu = Importer.GetIntegerValue(reader, "cy");
			DocumentModelUnitConverter modelUnits = Importer.DocumentModel.UnitConverter;
			// The converter comes from the document model, so the result is in whatever unit that
			// model uses, kept as float.
			chartAnchor.Cx = modelUnits.EmuToModelUnitsF(cxEmu);
			chartAnchor.Cy = modelUnits.EmuToModelUnitsF(cyEmu);
		}
	}
	#endregion
	#region CustomDataDestination
	/// <summary>
	/// Keeps each custom-data element as its raw outer XML and adds one CustomData entry per
	/// element to the document model.
	/// </summary>
	public class CustomDataDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public CustomDataDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		public override void ProcessElementOpen(XmlReader reader) {
			DevExpress.XtraSpreadsheet.Model.CustomData customData = new DevExpress.XtraSpreadsheet.Model.CustomData(reader.ReadOuterXml());
			Importer.DocumentModel.CustomData.Add(customData);
		}
	}
	#endregion
	#region DataModelDestination
	/// <summary>
	/// Dispatches the data-model element's two children, the tables list and the relationships
	/// list, to their own destinations.
	/// </summary>
	public class DataModelDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("modelTables", OnModelTables);
			result.Add("modelRelationships", OnModelRelationships);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		public DataModelDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnModelTables(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DataModelTablesDestination(importer);
		}
		static Destination OnModelRelationships(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DataModelRelationshipsDestination(importer);
		}
	}
	#endregion
	#region DataModelTablesDestination
	/// <summary>
	/// Container for modelTable elements; every child of that name gets its own
	/// DataModelTableDestination.
	/// </summary>
	public class DataModelTablesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("modelTable", OnModelTable);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		public DataModelTablesDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnModelTable(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DataModelTableDestination(importer);
		}
	}
	#endregion
	#region DataModelTableDestination
	/// <summary>
	/// Builds one DataModelTable from the id, name and connection attributes of a modelTable
	/// element.
	/// </summary>
	public class DataModelTableDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public DataModelTableDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// The base processing runs before the attributes are read.
			base.ProcessElementOpen(reader);
			string id = Importer.GetWpSTXString(reader, "id");
			string name = Importer.GetWpSTXString(reader, "name");
			string connection = Importer.GetWpSTXString(reader, "connection");
			DataModelTable modelTable = new DataModelTable(id, name, connection);
			// Tables are added in the order their elements are read.
			Importer.DocumentModel.DataModel.Tables.Add(modelTable);
		}
	}
	#endregion
	#region DataModelRelationshipsDestination
	/// <summary>
	/// Container for modelRelationship elements; every child of that name gets its own
	/// DataModelRelationshipDestination.
	/// </summary>
	public class DataModelRelationshipsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("modelRelationship", OnModelRelationship);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		public DataModelRelationshipsDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnModelRelationship(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DataModelRelationshipDestination(importer);
		}
	}
	#endregion
}
