using DevExpress.Office;
using DevExpress.SyvoRia.Internal;

namespace DevExpress.SyvoRia.Import.OpenXml {
	#region DestinationCustomViews
	/// <summary>
	/// Reader for custom views; it adds no element handlers of its own.
	/// </summary>
	public class DestinationCustomViews : EmptyDestination<SpreadsheetMLBaseImporter> {
		public DestinationCustomViews(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
	}
	#endregion
}
