// Stand-in for namespace DevExpress.XtraSpreadsheet.Utils.Trees (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Utils.Trees {
	public partial interface IRTree2DModifier<T> {
		DevExpress.XtraSpreadsheet.Utils.Trees.Entry<DevExpress.XtraSpreadsheet.Model.CellRange> ModifyNode(DevExpress.XtraSpreadsheet.Utils.Trees.Entry<DevExpress.XtraSpreadsheet.Model.CellRange> p0);
	}
}
