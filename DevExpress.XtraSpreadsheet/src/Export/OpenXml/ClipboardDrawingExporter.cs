/*
 * Writes a set of drawing objects as a small OpenXML package in memory: a package relations part,
 * one drawing part, a content-types part, a theme part and the drawing's relations part. The
 * drawing part wraps everything in a DrawingML graphic holding a locked canvas. Its group
 * transform covers the bounding box of all objects, and each object's offset is measured from that
 * box's top-left corner. The box is computed once in InitializeExport. Objects are then visited
 * one at a time, and currentDrawingObject lets the shared shape-property writer know which object
 * it is positioning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Internal;
using DevExpress.Office.Model;
using DevExpress.Office.Printing;
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Office.Utils;
using DevExpress.Utils.Zip;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Export;
using DevExpress.Office.Design;
using DevExpress.XtraSpreadsheet.Export;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Xml;
	using DevExpress.Office.Design;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Internal;
	using DevExpress.Office.Model;
	using DevExpress.Office.Services;
	using DevExpress.Office.Services.Implementation;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet.Export.OpenXml;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Export;

	public class ClipboardDrawingExporter : OpenXmlExporter, IDrawingObjectVisitor {
		/// <summary>
		/// The slash forms are part names used in relations and content-type overrides, which get a
		/// leading "/". The backslash forms are the entry names handed to AddPackageContent.
		/// </summary>
		const string DrawingFileLocation = "clipboard/drawings/drawing1.xml";
		const string ThemeFileLocation = "clipboard/theme/theme1.xml";
		const string DrawingFilePath = "clipboard\\drawings\\drawing1.xml";
		const string ThemeFilePath = "clipboard\\theme\\theme1.xml";
		/// <summary>
		/// Objects are exported in list order; only pictures produce markup.
		/// </summary>
		readonly List<IDrawingObject> drawingObjects;
		/// <summary>
		/// Bounding box of all drawing objects in model units. It is set by
		/// CalculateDrawingDimension and read by both the group and the per-object transforms.
		/// </summary>
		RectangleF dimension;
		/// <summary>
		/// Non-null only while ExportDrawingCore is visiting an object.
		/// </summary>
		IDrawingObject currentDrawingObject;
		public ClipboardDrawingExporter(DocumentModel workbook, List<IDrawingObject> drawingObjects)
			: base(workbook, new OpenXmlDocumentExporterOptions()) {
			this.drawingObjects = drawingObjects;
		}
		/// <summary>
		/// Writes the whole package into a new in-memory stream and returns it.
		/// </summary>
		public MemoryStream ExportDrawings() {
			MemoryStream result = new MemoryStream();
			Export(result);
			return result;
		}
		/// <summary>
		/// BeginExport runs outside the try, so EndExport is called only after export has begun,
		/// and it runs even when writing fails.
		/// </summary>
		public override void Export(Stream outputStream) {
			this.BeginExport(outputStream);
			try {
				this.InitializeExport();
				this.WriteContent();
			}
			finally {
				this.EndExport();
			}
		}
		/// <summary>
		/// The bounding box is computed before any content is written, because every object's
		/// offset depends on it.
		/// </summary>
		protected internal override void InitializeExport() {
			this.CalculateDrawingDimension();
			this.CreateExportedImages();
			this.CreateExportedImageTable();
			this.CreateExternalImageTable();
			this.CreateExportedPictureHyperlinkTable();
			this.CreateDrawingRelationsTable();
			this.CreateDrawingRelationPathTable();
			this.PopulateUsedContentTypesTable();
			this.PopulateOverriddenContentTypesTable();
		}
		/// <summary>
		/// Only the xml default is registered here; the rels default is added when the package
		/// relations part is generated.
		/// </summary>
		protected internal override void PopulateUsedContentTypesTable() {
			((OfficePackageBuilder)Builder).UsedContentTypes.Clear();
			((OfficePackageBuilder)Builder).UsedContentTypes.Add("xml", XmlContentType);
		}
		protected internal override void PopulateOverriddenContentTypesTable() {
			((OfficePackageBuilder)Builder).OverriddenContentTypes.Clear();
			((OfficePackageBuilder)Builder).OverriddenContentTypes.Add("/" + DrawingFileLocation, DrawingContentType);
			((OfficePackageBuilder)Builder).OverriddenContentTypes.Add("/" + ThemeFileLocation, ThemeContentType);
		}
		/// <summary>
		/// The drawing part must come before the theme, because it creates CurrentRelations and the
		/// theme relation is added to it. The drawing relations part comes last, so it includes
		/// that theme relation.
		/// </summary>
		void WriteContent() {
			AddPackageContent("_rels\\.rels", ExportPackageRelations());
			AddClipboardDrawingPackageContent();
			AddPackageContent("[Content_Types].xml", ExportContentTypes());
			AddClipboardThemePackageContent();
			AddDrawingRelationsPackageContent();
		}
		void AddClipboardThemePackageContent() {
			this.AddRelation(CurrentRelations, "../theme/theme1.xml", RelsThemeNamespace);
			AddPackageContent(ThemeFilePath, ExportThemes());
		}
		void AddClipboardDrawingPackageContent() {
			// Key shared by DrawingRelationsTable and DrawingRelationPathTable; it links the
			// drawing's relation collection to the path of its .rels part.
			string relId = "drawing1.xml";
			CurrentRelations = new OpenXmlRelationCollection();
			this.DrawingRelationsTable.Add(relId, CurrentRelations);
			this.DrawingRelationPathTable.Add(relId, "clipboard\\drawings\\_rels\\" + relId + ".rels");
			AddPackageContent(DrawingFilePath, ExportClipboardDrawing());
		}
		protected internal override void GeneratePackageRelationsContent(XmlWriter writer) {
			((OfficePackageBuilder)Builder).UsedContentTypes.Add("rels", RelsContentType);
			OpenXmlRelationCollection relations = new OpenXmlRelationCollection();
			AddRelation(relations, DrawingFileLocation, RelsDrawingNamespace);
			((OfficePackageBuilder)Builder).GenerateRelationsContent(writer, relations);
		}
		protected override ThemesExporter CreateThemesExporter() {
			return new ClipboardThemesExporter(Workbook, DocumentContentWriter, this);
		}
		protected override string RootImagePath { get { return "clipboard"; } }
		protected internal virtual CompressedStream ExportClipboardDrawing() {
			return CreateXmlContent(GenerateClipboardDrawingXmlContent);
		}
		/// <summary>
		/// Replaces the object's own position with one relative to the bounding box. The xfrm
		/// writer is built as a delegate and passed to the shared helper along with the properties.
		/// </summary>
		protected internal override void ExportShapeProperties(ShapeProperties shapeProperties, string ns) {
			Action action = delegate() {
				WriteStartElement("xfrm", DrawingMLNamespace);
				try {
					DocumentModelUnitConverter converter = Workbook.UnitConverter;
					Transform2D transform = shapeProperties.Transform2D;
					// Flips are written only when set, and rotation only when it is non-zero, so
					// default transforms carry no extra attributes.
					if (transform.FlipV)
						WriteBoolValue("flipV", transform.FlipV);
					if (transform.FlipH)
						WriteBoolValue("flipH", transform.FlipH);
					if (transform.Rotation != 0)
						WriteIntValue("rot", converter.ModelUnitsToAdjAngle(transform.Rotation));
					// For example, with a bounding box at (10,5) and an object at (10,20), the
					// offset is (0,15) model units, converted to EMU.
					int x = converter.ModelUnitsToEmuF(currentDrawingObject.CoordinateX - dimension.X);
					int y = converter.ModelUnitsToEmuF(currentDrawingObject.CoordinateY - dimension.Y);
					int cx = converter.ModelUnitsToEmuF(currentDrawingObject.Width);
					int cy = converter.ModelUnitsToEmuF(currentDrawingObject.Height);
					ExportOffset("off", x, y);
					ExportExtent("ext", cx, cy);
				}
				finally { 
					WriteEndElement();
				}
			};
			OpenXmlDrawingExportHelper.ExportShapeProperties(DocumentContentWriter, shapeProperties, ns, this, action);
		}
		/// <summary>
		/// Subsequent Write calls target this writer, so it has to be assigned before the canvas
		/// markup is written.
		/// </summary>
		void GenerateClipboardDrawingXmlContent(XmlWriter writer) {
			DocumentContentWriter = writer;
			ExportFakeLockedCanvas();
		}
		/// <summary>
		/// Writes a:graphic / a:graphicData (uri set to the locked canvas namespace) /
		/// lockedCanvas. Each level is closed in a finally block, so the elements stay nested even
		/// if an object's export throws.
		/// </summary>
		void ExportFakeLockedCanvas() {
			WriteStartElement(DrawingMLPrefix, "graphic", DrawingMLNamespace);
			try {
				WriteStringAttr("xmlns", DrawingMLPrefix, null, DrawingMLNamespace);
				WriteStartElement("graphicData", DrawingMLNamespace);
				try {
					WriteStringAttr(null, "uri", null, LockedCanvasNamespace);
					WriteStartElement(LockedCanvasPrefix, "lockedCanvas", LockedCanvasNamespace);
					try {
						WriteStringAttr("xmlns", LockedCanvasPrefix, null, LockedCanvasNamespace);
						// The group's non-visual and shape properties must precede the child
						// objects inside the canvas.
						ExportEmptyNonVisualGroupShapeProperties();
						ExportGroupShapeProperties();
						ExportDrawingsCore();
					}
					finally {
						WriteEndElement();
					}
				}
				finally { 
					WriteEndElement();
				}
			}
			finally {
				WriteEndElement();
			}
		}
		void ExportDrawingsCore() {
			foreach (IDrawingObject drawingObject in drawingObjects) {
				ExportDrawingCore(drawingObject);
			}
		}
		void ExportDrawingCore(IDrawingObject drawingObject) {
			// Set before Visit so that ExportShapeProperties can read the object's position, and
			// cleared afterward.
			currentDrawingObject = drawingObject;
			currentDrawingObject.Visit(this);
			currentDrawingObject = null;
		}
		void ExportEmptyNonVisualGroupShapeProperties() {
			WriteStartElement("nvGrpSpPr", DrawingMLNamespace);
			try {
				ExportEmptyNonVisualDrawingProperties();
				ExportEmptyNonVisualGroupShapeDrawingProperties();
			}
			finally {
				WriteEndElement();
			}
		}
		void ExportEmptyNonVisualDrawingProperties() {
			WriteStartElement("cNvPr", DrawingMLNamespace);
			try {
				// The group carries a placeholder identity: id 0 and an empty name.
				WriteIntValue("id", 0);
				WriteStringValue("name", string.Empty);
			}
			finally {
				WriteEndElement();
			}
		}
		void ExportEmptyNonVisualGroupShapeDrawingProperties() {
			WriteStartElement("cNvGrpSpPr", DrawingMLNamespace);
			WriteEndElement();
		}
		void ExportGroupShapeProperties() {
			WriteStartElement("grpSpPr", DrawingMLNamespace);
			try {
				ExportXfrm();
			}
			finally {
				WriteEndElement();
			}
		}
		/// <summary>
		/// Offsets are zero and the child extent equals the extent, so child coordinates map one to
		/// one onto the group. That matches the per-object offsets, which are measured from the box
		/// origin.
		/// </summary>
		void ExportXfrm() {
			WriteStartElement("xfrm", DrawingMLNamespace);
			try {
				DocumentModelUnitConverter converter = Workbook.UnitConverter;
				int cx = converter.ModelUnitsToEmuF(dimension.Width);
				int cy = converter.ModelUnitsToEmuF(dimension.Height);
				ExportEmptyOffset("off");
				ExportExtent("ext", cx, cy);
				ExportEmptyOffset("chOff");
				ExportExtent("chExt", cx, cy);
			}
			finally {
				WriteEndElement();
			}
		}
		void ExportEmptyOffset(string tag) {
			ExportOffset(tag, 0, 0);
		}
		void ExportOffset(string tag, int x, int y) {
			WriteStartElement(tag, DrawingMLNamespace);
			try {
				WriteIntValue("x", x);
				WriteIntValue("y", y);
			}
			finally {
				WriteEndElement();
			}
		}
		void ExportExtent(string tag, int cx, int cy) {
			WriteStartElement(tag, DrawingMLNamespace);
			try {
				WriteIntValue("cx", cx);
				WriteIntValue("cy", cy);
			}
			finally {
				WriteEndElement();
			}
		}
		void CalculateDrawingDimension() {
			dimension = CalculateDrawingDimensionCore();
		}
		RectangleF CalculateDrawingDimensionCore() {
			// An empty list yields a zero-size box at the origin.
			if (drawingObjects.Count == 0)
				return Rectangle.Empty;
			IDrawingObject first = (drawingObjects[0]);
			float minX = first.CoordinateX;
			float minY = first.CoordinateY;
			float maxX = minX + first.Width;
			float maxY = minY + first.Height;
			// Starts at index 1 because the first object seeds the minimum and maximum values.
			for (int i = 1; i < drawingObjects.Count; i++) {
				IDrawingObject drawing = (drawingObjects[i]);
				float curMinX = drawing.CoordinateX;
				float curMinY = drawing.CoordinateY;
				float curMaxX = curMinX + drawing.Width;
				float curMaxY = curMinY + drawing.Height;
				if (curMinX < minX)
					minX = curMinX;
				if (curMinY < minY)
					minY = curMinY;
				if (curMaxX > maxX)
					maxX = curMaxX;
				if (curMaxY > maxY)
					maxY = curMaxY;
			}
			// For example, objects at (10,20) sized 30x40 and at (50,5) sized 10x10 give left 10,
			// top 5, right 60 and bottom 60, so the box is 50 wide and 55 tall.
			return RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}
		/// <summary>
		/// Pictures are the only objects written to the clipboard drawing; every other kind is
		/// visited and produces nothing.
		/// </summary>
		void IDrawingObjectVisitor.Visit(Picture picture) {
			ExportPictureCore(picture, DrawingMLNamespace);
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
	}
}
