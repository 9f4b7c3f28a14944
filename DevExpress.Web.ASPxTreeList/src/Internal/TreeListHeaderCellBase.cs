/*
 * Shared base for header-row cells. It applies the header style, wrapping and border class. It
 * chooses th or td by accessibility mode and text.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web;
	using DevExpress.Web.Internal;

	public abstract class TreeListHeaderCellBase : TreeListCellBase {
		public TreeListHeaderCellBase(TreeListRenderHelper helper) : base(helper) { }
		protected override HtmlTextWriterTag TagKey {
			get {
				// Outside accessibility mode every header cell is a th; in that mode only cells
				// reporting HasText stay th and the rest render as td.
				if(!RenderHelper.TreeList.IsAccessibilityCompliantRender() || HasText)
					return HtmlTextWriterTag.Th;
				else
					return HtmlTextWriterTag.Td;
			}
		}
		protected override bool NeedBorderClassName {
			get {
				return true;
			}
		}
		protected override bool BorderTopVisible {
			get { return !RenderHelper.SuppressOuterGridLines; }
		}
		protected override bool BorderBottomVisible {
			get {
				return true;
			}
		}
		/// <summary>
		/// False by default, so derived cells that don't override it render as td in accessibility
		/// mode.
		/// </summary>
		protected virtual bool HasText { get { return false; } }
		protected override void PrepareControlHierarchy() {
			TreeListHeaderStyle style = GetStyle();
			style.AssignToControl(this, true);
			RenderUtils.SetWrap(this, style.Wrap);
			AppendBorderClassName();
		}
		protected virtual TreeListHeaderStyle GetStyle() {
			// Passing null requests the header style without a column.
			return RenderHelper.GetHeaderStyle(null);
		}
	}
}
