/*
 * Base for tree indent cells: all four borders are hidden and no border class name is added.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	public abstract class TreeListIndentCellBase : TreeListDataCellBase {
		public TreeListIndentCellBase(TreeListRenderHelper helper, int rowIndex) : base(helper, rowIndex) { }
		protected override bool NeedBorderClassName {
			get {
				return false;
			}
		}
		protected override bool BorderTopVisible { get { return false; } }
		protected override bool BorderRightVisible { get { return false; } }
		protected override bool BorderBottomVisible { get { return false; } }
		protected override bool BorderLeftVisible { get { return false; } }
	}
}
