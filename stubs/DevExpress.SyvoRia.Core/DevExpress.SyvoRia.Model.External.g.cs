// Stand-in for namespace DevExpress.SyvoRia.Model.External (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.External {
	public partial class DefinedNamesDestinationBase<T> {
		public DefinedNamesDestinationBase() { }
		public DefinedNamesDestinationBase(DevExpress.SyvoRia.Internal.SpreadsheetMLBaseImporter p0, DevExpress.SyvoRia.Model.IModelWorkbook p1) { }
		protected internal virtual DevExpress.Office.Destination GetDefinedNameDestination(DevExpress.SyvoRia.Internal.SpreadsheetMLBaseImporter p0, DevExpress.SyvoRia.Model.IModelWorkbook p1) { return default; }
	}
}
