/*
 * Gives the custom views element a destination derived from EmptyDestination and adds no handlers
 * or state of its own.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region DestinationCustomViews
	public class DestinationCustomViews : EmptyDestination<SpreadsheetMLBaseImporter> {
		public DestinationCustomViews(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
	}
	#endregion
}
