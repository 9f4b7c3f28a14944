/*
 * Reads the hidden and locked attributes of a protection element into a differential format's
 * protection settings, setting only the attributes that are present.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region DifferentialProtectionDestination
	public class DifferentialProtectionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly DifferentialFormat differentialFormat;
		public DifferentialProtectionDestination(SpreadsheetMLBaseImporter importer, DifferentialFormat differentialFormat)
			: base(importer) {
			DevExpress.Utils.Guard.ArgumentNotNull(differentialFormat, "differentialFormat");
			this.differentialFormat = differentialFormat;
		}
		#region Element Handlers 
		public override void ProcessElementOpen(XmlReader reader) {
			// Batches both property changes in one update; the finally block makes sure EndUpdate
			// runs even if reading an attribute throws.
			differentialFormat.BeginUpdate();
			try {
				bool? value = Importer.GetWpSTOnOffNullValue(reader, "hidden");
				// A missing attribute yields null, so the existing Hidden or Locked value is kept.
				if (value.HasValue)
					differentialFormat.Protection.Hidden = value.Value;
				value = Importer.GetWpSTOnOffNullValue(reader, "locked");
				if (value.HasValue)
					differentialFormat.Protection.Locked = value.Value;
			}
			finally {
				differentialFormat.EndUpdate();
			}
		}
		#endregion
	}
	#endregion
}
