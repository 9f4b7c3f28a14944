/*
 * Reads a chartsheet's page setup using the shared page-setup base, which receives the chartsheet
 * print setup unchanged.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region ChartsheetPageSetupDestination
	public class ChartsheetPageSetupDestination : PageSetupDestinationBase {
		/// <summary>
		/// The importer and print setup go straight to the base constructor; this class keeps no
		/// state of its own.
		/// </summary>
		public ChartsheetPageSetupDestination(SpreadsheetMLBaseImporter importer, ChartsheetPrintSetup printSetup)
			: base(importer, printSetup) {
		}
	}
	#endregion
}
