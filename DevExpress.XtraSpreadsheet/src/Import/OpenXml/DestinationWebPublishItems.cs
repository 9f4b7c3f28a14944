/*
 * Gives the web publish items element a destination derived from EmptyDestination and adds no
 * handlers or state of its own.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region DestinationWebPublishItems
	public class DestinationWebPublishItems : EmptyDestination<SpreadsheetMLBaseImporter> {
		public DestinationWebPublishItems(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
	}
	#endregion
}
