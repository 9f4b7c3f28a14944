// Stand-in for namespace DevExpress.XtraSpreadsheet.Utils.Trees (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Utils.Trees {
	public partial interface IRTree2DModifier<T> {
		DevExpress.XtraSpreadsheet.Utils.Trees.Entry<DevExpress.XtraSpreadsheet.Model.CellRange> ModifyNode(DevExpress.XtraSpreadsheet.Utils.Trees.Entry<DevExpress.XtraSpreadsheet.Model.CellRange> p0);
	}
}
