// Stand-in for namespace DevExpress.SyvoRia.Utils.Trees (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Utils.Trees {
	public partial interface IRTree2DModifier<T> {
		DevExpress.SyvoRia.Utils.Trees.Entry<DevExpress.SyvoRia.Model.CellRange> ModifyNode(DevExpress.SyvoRia.Utils.Trees.Entry<DevExpress.SyvoRia.Model.CellRange> p0);
	}
}
