/*
 * Reads a fills collection element. The shared static handler table has a single entry, which
 * hands each fill child to a new FillDestination.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class FillsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("fill", OnFill);
			return result;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		/// <summary>
		/// A fresh FillDestination is returned for every fill element, so no state carries over
		/// from one fill to the next.
		/// </summary>
		static Destination OnFill(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new FillDestination(importer);
		}
		public FillsDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
}
