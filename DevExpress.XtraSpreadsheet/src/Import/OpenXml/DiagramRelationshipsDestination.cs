/*
 * Destinations that read SmartArt diagram markup during OpenXml import.
 * DiagramRelationshipsDestination handles the element that carries the four relation ids (dm, qs,
 * lo, cs). It creates a SmartArtDiagram in the current drawing container and records the resolved
 * part paths in the importer's SmartArtRelations map. The part destinations each store the outer
 * XML of their element as a string on the diagram. DiagramDataModelDestination stores the data
 * model's child elements by name. On extLst it descends through the extension list, then ext, then
 * dataModelExt, where the relId is resolved to a part path mapped back to the diagram.
 */
using System;
using System.Xml;
using DevExpress.Office;
using DevExpress.Office.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml { 
	public class DiagramRelationshipsDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly DrawingObject drawingObject;
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public DiagramRelationshipsDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject) : base(importer) {
			this.drawingObject = drawingObject;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			string dataRelationId = Importer.ReadAttribute(reader, "dm", Importer.RelationsNamespace);
			string sytleRelationId = Importer.ReadAttribute(reader, "qs", Importer.RelationsNamespace);
			string layoutRelationId = Importer.ReadAttribute(reader, "lo", Importer.RelationsNamespace);
			string colorsRelationId = Importer.ReadAttribute(reader, "cs", Importer.RelationsNamespace);
			// All four relation ids must be non-empty; if any one is missing, ThrowInvalidFile is
			// called before a diagram is created.
			if (string.IsNullOrEmpty(dataRelationId) || string.IsNullOrEmpty(sytleRelationId) || string.IsNullOrEmpty(layoutRelationId) || string.IsNullOrEmpty(colorsRelationId))
			{
				Importer.ThrowInvalidFile("Part of SmartArt is absent");
			}
			SmartArtDiagram instance = new SmartArtDiagram(drawingObject);
			// The diagram is added to the current container before its parts are located; the part
			// contents are filled in later through the SmartArtRelations entry.
			Importer.CurrentDrawingObjectsContainer.DrawingObjects.Add(instance);
			
			// Each id is resolved against DocumentRelations and DocumentRootFolder, so the
			// relations of the part being read must be the current ones when this element is
			// opened.
			string dataPath = Importer.LookupRelationTargetById(Importer.DocumentRelations, dataRelationId, Importer.DocumentRootFolder, string.Empty);
			string stylePath = Importer.LookupRelationTargetById(Importer.DocumentRelations, sytleRelationId, Importer.DocumentRootFolder, string.Empty);
			string layoutPath = Importer.LookupRelationTargetById(Importer.DocumentRelations, layoutRelationId, Importer.DocumentRootFolder, string.Empty);
			string colorsPath = Importer.LookupRelationTargetById(Importer.DocumentRelations, colorsRelationId, Importer.DocumentRootFolder, string.Empty);
			SmartArtPartsImportExportInfo partsInfo = new SmartArtPartsImportExportInfo(dataPath, stylePath, layoutPath, colorsPath);
			// Keyed by the four part paths, so whatever later reads those parts can find the
			// diagram they belong to.
			Importer.SmartArtRelations.Add(partsInfo, instance);
		}
	}
	public class SmartArtColorsPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		public SmartArtColorsPartDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
				this.smartArt = smartArt;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// ReadOuterXml returns the whole element, including its children, as a string and
			// moves the reader past it, so the element is not parsed further.
			smartArt.ColorsPart = reader.ReadOuterXml();
		}
	}
	public class SmartArtLayoutPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		public SmartArtLayoutPartDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
				this.smartArt = smartArt;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			smartArt.LayoutPart = reader.ReadOuterXml();
		}
	}
	public class SmartArtStylesPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		public SmartArtStylesPartDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
				this.smartArt = smartArt;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			smartArt.StylesPart = reader.ReadOuterXml();
		}
	}
	public class SmartArtDataModelExtensionPartDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		public SmartArtDataModelExtensionPartDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
				this.smartArt = smartArt;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			smartArt.DataModelExtensionPart = reader.ReadOuterXml();
		}
	}
	public class DiagramDataModelDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		public DiagramDataModelDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
				this.smartArt = smartArt;
		}
		
		protected override Destination ProcessCurrentElement(XmlReader reader) {
			// Each ReadOuterXml call consumes one child element and leaves the reader on the next
			// node. The loop therefore walks the siblings until it reaches the dataModel end tag
			// or an extLst element. For example, a ptLst child is stored under the key "ptLst".
			while(reader.LocalName != "dataModel" && reader.LocalName != "extLst") {
				smartArt.DataParts.Add(reader.LocalName, reader.ReadOuterXml());
			}
			// Only extLst gets a child destination; when the loop stops on the dataModel end tag,
			// null is returned.
			if(reader.LocalName == "extLst")
				return new DiagramExtensionsDestination(Importer, smartArt);
			return null;
		}
	}
	public class DiagramExtensionsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("ext", OnExt);
			return result;
		}
		/// <summary>
		/// The static handlers get their instance back from the top of the importer's destination
		/// stack, where this destination sits while its children are dispatched.
		/// </summary>
		static DiagramExtensionsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (DiagramExtensionsDestination)importer.PeekDestination();
		}
		#endregion
		public DiagramExtensionsDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt) : base(importer) {
			this.smartArt = smartArt;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DiagramExtensionDestination(importer, GetThis(importer).smartArt);
		}
	}
	public class DiagramExtensionDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly SmartArtDiagram smartArt;
		const string Uri = "http://schemas.microsoft.com/office/drawing/2008/diagram";
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("dataModelExt", OnDataModelExt);
			return result;
		}
		static DiagramExtensionDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (DiagramExtensionDestination)importer.PeekDestination();
		}
		#endregion
		public DiagramExtensionDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt)
			: base(importer) {
			this.smartArt = smartArt;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnDataModelExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DiagramDataModelExtensionDestination(importer, GetThis(importer).smartArt);
		}
	}
	public class DiagramDataModelExtensionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		readonly SmartArtDiagram smartArt;
		public DiagramDataModelExtensionDestination(SpreadsheetMLBaseImporter importer, SmartArtDiagram smartArt) 
			: base(importer) {
				this.smartArt = smartArt;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// minVer is stored exactly as read, which may be null if the attribute is absent.
			smartArt.DataModelExtensionMinVersion = Importer.ReadAttribute(reader, "minVer");
			string rId = Importer.ReadAttribute(reader, "relId");
			string path;
			// The part path is recorded only when relId is non-empty and present in
			// SmartArtDataModelExtensionRelations; otherwise the extension is skipped without
			// error.
			if(!string.IsNullOrEmpty(rId) && Importer.SmartArtDataModelExtensionRelations.TryGetValue(rId, out path))
				Importer.SmartArtDataModelExtensionPaths.Add(path, smartArt);
		}
	}
}
