/*
 * Handles an alternate-content wrapper around a differential format. A Fallback child is handled
 * by this same destination, so a dxf inside it is still found. A dxf child starts a
 * DifferentialFormatDestination that gets this wrapper's processor.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class DxfAlternateContentDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static member
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			// Only Fallback and dxf are in this table; other child elements get no handler from
			// it.
			table.Add("Fallback", OnFallback);
			table.Add("dxf", OnDxf);
			return table;
		}
		/// <summary>
		/// The handlers are static, so they find the active instance from the importer's
		/// destination stack, where this destination is expected on top.
		/// </summary>
		static DxfAlternateContentDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (DxfAlternateContentDestination)importer.PeekDestination();
		}
		#endregion
		readonly IDifferentialFormatProcessor processor;
		public DxfAlternateContentDestination(SpreadsheetMLBaseImporter importer, IDifferentialFormatProcessor processor)
			: base(importer) {
			this.processor = processor;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnFallback(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// Returning this same destination means the Fallback's children are matched against
			// this table too.
			return GetThis(importer);
		}
		static Destination OnDxf(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			DxfAlternateContentDestination destination = GetThis(importer);
			return new DifferentialFormatDestination(importer, destination.processor);
		}		
	}
}
