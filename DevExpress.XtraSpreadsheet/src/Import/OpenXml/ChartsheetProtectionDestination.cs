/*
 * Reads the attributes of a chartsheet protection element into protection options inside a single
 * batched update.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class ChartsheetProtectionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ChartsheetProtectionOptions protectionOptions;
		public ChartsheetProtectionDestination(SpreadsheetMLBaseImporter importer, ChartsheetProtectionOptions protectionOptions)
			: base(importer) {
			this.protectionOptions = protectionOptions;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// EndUpdate sits in finally, so the batch is closed even if reading an attribute
			// throws.
			protectionOptions.BeginUpdate();
			try {
				protectionOptions.ObjectsLocked = Importer.GetWpSTOnOffValue(reader, "objects", false);
				protectionOptions.ContentLocked = Importer.GetWpSTOnOffValue(reader, "content", false);
				ProtectionCredentials credential = Importer.ReadProtection(reader);
				// For example, objects on and no password gives true, while objects and content
				// both off with empty credentials gives false.
				protectionOptions.SheetLocked = protectionOptions.ObjectsLocked || protectionOptions.ContentLocked || !credential.IsEmpty;
				protectionOptions.Credentials = credential;
			} finally {
				protectionOptions.EndUpdate();
			}
		}
	}
}
