// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.External (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.External {
	public partial class DefinedNamesDestinationBase<T> {
		public DefinedNamesDestinationBase() { }
		public DefinedNamesDestinationBase(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.IModelWorkbook p1) { }
		protected internal virtual DevExpress.Office.Destination GetDefinedNameDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.IModelWorkbook p1) { return default; }
	}
}
