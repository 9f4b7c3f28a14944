// Stand-in for namespace DevExpress.XtraSpreadsheet.Import.OpenXml (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public partial class ElementHandler<T> {
		public ElementHandler() { }
		public ElementHandler(System.Func<DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter, System.Xml.XmlReader, DevExpress.Office.Destination> p0) { }
	}
	public partial class EmptyDestination<T> : DevExpress.Office.Destination {
		public EmptyDestination() { }
		public EmptyDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0) { }
		public EmptyDestination(DevExpress.XtraSpreadsheet.Import.OpenXmlImporter p0) { }
	}
	public partial interface IStyleIndexInfo {
	}
	public enum SlicerStyleElementType {
		UnselectedItemWithData,
	}
}
