using DevExpress.Office;
using DevExpress.SyvoRia.Internal;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.Import.OpenXml {
	#region ChartsheetPageSetupDestination
	public class ChartsheetPageSetupDestination : PageSetupDestinationBase {
		/// <summary>
		/// All page setup reading comes from the base class; chart sheets add nothing here.
		/// </summary>
		public ChartsheetPageSetupDestination(SpreadsheetMLBaseImporter importer, ChartsheetPrintSetup printSetup)
			: base(importer, printSetup) {
		}
	}
	#endregion
}
