/*
 * Reads one drawing from an OpenXml package passed as a clipboard stream and places it on the
 * first worksheet of the document model. Import opens the package, prepares the relation stack and
 * the part caches, and pushes the package-level relations. ImportDrawing then reads a fixed
 * drawing part, pushes that part's relations and hands its "graphic" root to a GraphicDestination.
 * After the drawing, the first theme relation in DocumentRelations, if there is one, is imported.
 * Every relation collection pushed here is popped in a finally block, so the stack stays balanced
 * when parsing throws.
 */
using System;
using System.IO;
using System.Xml;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
using DevExpress.Utils.Zip;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.NumberConverters.CustomNumberConverters;
using DevExpress.Data.Utils;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Services;
using DevExpress.Services.Implementation;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml { 
	public class ClipboardDrawingImporter : OpenXmlImporter {
		public ClipboardDrawingImporter(DevExpress.Office.IDocumentModel documentModel)
			: base(documentModel, new OpenXmlDocumentImporterOptions()) {
		}
		public override void Import(Stream stream) {
			// Only a non-null stream is rewound; a null stream is still passed on to OpenPackage.
			if (stream != null)
				stream.Seek(0, SeekOrigin.Begin);
			OpenPackage(stream);
			CreateDocumentRelationsStack();
			CreatePackageFileStreams();
			CreatePackageImages();
			// Relation targets are resolved against this root folder, for example by
			// CalculateRelationTargetCore in ImportClipboardTheme, so it must be set before any
			// target is looked up.
			DocumentRootFolder ="clipboard";
			DocumentRelationsStack.Push(ImportRelations("/_rels/.rels"));
			try {
				ImportDrawing();
			}
			finally {
				DocumentRelationsStack.Pop();
			}
		}
		void ImportDrawing() {
			string path = "/clipboard/drawings/drawing1.xml";
			XmlReader xml = GetPackageFileXmlReaderChain(path);
			// If the drawing part is absent, nothing is imported and no drawing relations are
			// pushed.
			if (xml == null)
				return;
			string drawingFileFolder = Path.GetDirectoryName(path);
			string drawingFileName = Path.GetFileName(path);
			// Builds the relations part path for the drawing: a "_rels" folder beside the part,
			// with ".rels" appended to the part's file name.
			string relationsPath = drawingFileFolder + "/_rels/" + drawingFileName + ".rels";
			DocumentRelationsStack.Push(GetRelations(relationsPath));
			try {
				ImportDrawingCore(xml);
				// The theme is read while the drawing's relations are still on the stack, so
				// DocumentRelations in ImportClipboardTheme refers to them.
				ImportClipboardTheme();
			}
			finally {
				DocumentRelationsStack.Pop();
			}
		}
		private void ImportDrawingCore(XmlReader reader) {
			if (!ReadToRootElement(reader, "graphic", DrawingMLNamespace))
				return;
			// The drawing always goes to the first sheet, which is also used as the container for
			// the new drawing objects.
			Worksheet sheet = DocumentModel.Sheets.First;
			CurrentSheet = sheet;
			CurrentDrawingObjectsContainer = sheet;
			try {
				Destination destination = new GraphicDestination(this, CreateDrawingObject(sheet));
				destination.ProcessElementOpen(reader);
				ImportContent(reader, destination);
			}
			finally {
				// The cached images and part streams are cleared, and the current sheet and
				// container are reset, even when parsing fails.
				PackageImages.Clear();
				PackageFileStreams.Clear();
				CurrentSheet = null;
				CurrentDrawingObjectsContainer = null;
			}
		}
		DrawingObject CreateDrawingObject(InternalSheetBase sheet) {
			return new DrawingObject(sheet);
		}
		void ImportClipboardTheme() {
			// Only the first relation of the theme type is processed; the break at the end of the
			// loop body stops the search.
			foreach (OpenXmlRelation relation in DocumentRelations) {
				if (relation.Type != RelsThemeNamespace)
					continue;
				string path = CalculateRelationTargetCore(relation, DocumentRootFolder, string.Empty);
				string relationsPath = Path.GetDirectoryName(path) + "/_rels/" + Path.GetFileName(path) + ".rels";
				OpenXmlRelationCollection relations = GetRelations(relationsPath);
				// The theme's own relations are pushed only when there are any, and the same flag
				// decides the pop in the finally block.
				bool hasRelations = relations.Count > 0;
				if (hasRelations)
					DocumentRelationsStack.Push(relations);
				try {
					XmlReader xml = GetPackageFileXmlReader(path);
					// The theme is imported only when its part exists and its root element is
					// "clipboardTheme" in the DrawingML namespace.
					if (xml != null && ReadToRootElement(xml, "clipboardTheme", DrawingMLNamespace)) {
						ImportThemeCore(xml);
					}
				}
				finally {
					if (hasRelations)
						DocumentRelationsStack.Pop();
				}
				break;
			}
		}
	}
}
