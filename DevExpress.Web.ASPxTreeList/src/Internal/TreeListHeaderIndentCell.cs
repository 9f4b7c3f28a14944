/*
 * Header cell filling the root indent or selection position with a non-breaking space and the
 * system indent class; it never draws a right border.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListHeaderIndentCell : TreeListHeaderCellBase {
		bool isLeft;
		public TreeListHeaderIndentCell(TreeListRenderHelper helper, bool isLeft) : base(helper) {
			this.isLeft = isLeft;
		}
		protected bool IsLeft { get { return isLeft; } }
		protected override bool BorderLeftVisible {
			get {
				// Only the leftmost cell follows outer-grid-line suppression; others always keep
				// their left border.
				return !IsLeft || !RenderHelper.SuppressOuterGridLines; 
			}
		}
		protected override bool BorderRightVisible { get { return false; } }
		protected override void CreateControlHierarchy() {
			this.Controls.Add(TreeListRenderHelper.CreateNbsp());
		}
		protected override void PrepareControlHierarchy() {
			base.PrepareControlHierarchy();
			AppendSystemIndentClassName();
		}
	}
}
