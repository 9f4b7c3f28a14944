using System.Xml;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
#if OPENXML_SUPPORTED
using DocumentFormat.OpenXml;
#endif
using DevExpress.Data;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region CellProtectionDestination
	public class CellProtectionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportCellFormatInfo info;
		public CellProtectionDestination(SpreadsheetMLBaseImporter importer, ImportCellFormatInfo info)
			: base(importer) {
			Guard.ArgumentNotNull(info, "info");
			this.info = info;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			info.IsHidden = Importer.GetWpSTOnOffValue(reader, "hidden", info.FormatFlagsInfo.Hidden);
			info.IsLocked = Importer.GetWpSTOnOffValue(reader, "locked", info.FormatFlagsInfo.Locked);
		}
	}
	#endregion
}
