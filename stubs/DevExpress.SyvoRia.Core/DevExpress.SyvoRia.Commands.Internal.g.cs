// Stand-in for namespace DevExpress.SyvoRia.Commands.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Commands.Internal {
	public partial class DefaultValueBasedCommandUIState<T> : DevExpress.Utils.Commands.ICommandUIState {
		public DefaultValueBasedCommandUIState() { }
		public virtual DevExpress.SyvoRia.Commands.IMoveChartInfo Value { get; set; }
	}
	public partial class ExternalDefinedNameDestination : DevExpress.Office.Destination {
		public ExternalDefinedNameDestination() { }
		public ExternalDefinedNameDestination(DevExpress.SyvoRia.Internal.SpreadsheetMLBaseImporter p0, DevExpress.SyvoRia.Model.IModelWorkbook p1) { }
	}
}
