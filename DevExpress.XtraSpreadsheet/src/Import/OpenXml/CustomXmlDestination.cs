/*
 * Routes custom XML root elements to their own destinations: MailMerge to a mail-merge destination
 * and datastoreItem to a datastore-item destination. It keeps no state of its own.
 */
using System.Xml;
using System.Linq;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region CustomXmlDestination
	internal class CustomXmlDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("MailMerge", MailMergeCustomXmlDestination);
			// The bare name and the ds-prefixed name are both registered, so either spelling
			// reaches the same handler.
			result.Add("datastoreItem", DatastoreItemCustomXmlDestination);
			result.Add("ds:datastoreItem", DatastoreItemCustomXmlDestination);
			return result;
		}
		public CustomXmlDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Builds a new array of the registered element names on every call, so callers can see
		/// which roots this destination accepts.
		/// </summary>
		public string[] GetKeys { get { return handlerTable.Keys.ToArray(); } }
		static Destination MailMergeCustomXmlDestination(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new MailMergeCustomXmlDestination(importer);
		}
		static Destination DatastoreItemCustomXmlDestination(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new DatastoreItemCustomXmlDestination(importer);
		}
	}
	#endregion
}
