/*
 * Imports a chartsheet's views element by sending each sheetView child to a
 * ChartsheetViewDestination. Every such destination is built on the one ChartsheetView passed to
 * this constructor.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class ChartsheetViewsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static Members
		/// <summary>
		/// A static table shared by all instances that maps only sheetView, so the static handler
		/// finds its instance through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("sheetView", OnSheetView);
			return result;
		}
		/// <summary>
		/// Valid only while this destination is on top of the importer's stack, as it is while its
		/// children are handled.
		/// </summary>
		static ChartsheetViewsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartsheetViewsDestination)importer.PeekDestination();
		}
		#endregion
		readonly ChartsheetView chartsheetView;
		public ChartsheetViewsDestination(SpreadsheetMLBaseImporter importer, ChartsheetView chartsheetView)
			: base(importer) {
			this.chartsheetView = chartsheetView;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Several sheetView elements all write into the same chartsheetView object, so a later one
		/// can overwrite values set by an earlier one.
		/// </summary>
		static Destination OnSheetView(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new ChartsheetViewDestination(importer, GetThis(importer).chartsheetView);
		}
	}
}
