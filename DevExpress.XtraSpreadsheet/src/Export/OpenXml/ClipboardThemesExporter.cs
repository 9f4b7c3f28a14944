/*
 * Writes the theme as an a:clipboardTheme root in the DrawingML main namespace, then the drawing
 * namespace attributes, then the theme elements. The root is closed in a finally block, so it is
 * ended even if element generation throws.
 */
using System.Xml;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using System.Xml;
	using DevExpress.Office;

	public class ClipboardThemesExporter : ThemesExporter {
		public ClipboardThemesExporter(IDocumentModel documentModel, XmlWriter documentContentWriter, IThemeOpenXmlExporter openXmlExporter)
			: base(documentModel, documentContentWriter, openXmlExporter) {
		}
		public override void GenerateThemesContent() {
			WriteStartElement("a", "clipboardTheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
			try {
				GenerateDrawingNamespaceAttributes();
				GenerateThemeElementsContent();
			}
			finally {
				WriteEndElement();
			}
		}
	}
}
