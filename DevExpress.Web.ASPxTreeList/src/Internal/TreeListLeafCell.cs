/*
 * Indent cell at a node's own level that shows its node image, if there is one. In accessibility
 * mode with the control enabled, the image sits inside a hyperlink that toggles expansion and gets
 * a button role and label.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Data;
	using DevExpress.Web;
	using DevExpress.Web.Internal;

	public class TreeListLeafCell : TreeListTreeLineCell {
		Image imageControl;
		HyperLink link;
		public TreeListLeafCell(TreeListRenderHelper helper, int rowIndex, TreeListRowIndentType indent) : base(helper, rowIndex, indent) { }
		protected override bool IsLeaf { get { return true; } }
		protected bool Accessible {
			get {
				return RenderHelper.TreeList.IsAccessibilityCompliantRender();
			}
		}
		protected override void CreateControlHierarchy() {
			if(RenderHelper.HasNodeImage(RowInfo)) {
				imageControl = RenderUtils.CreateImage();
				// The link wrapper is only added when accessible rendering is on and the control
				// is enabled; otherwise the image goes straight into the cell.
				if(Accessible && RenderHelper.IsEnabled) {
					link = RenderUtils.CreateHyperLink();
					Controls.Add(link);
					link.Controls.Add(imageControl);
				}
				else
					Controls.Add(imageControl);
			}
		}
		protected override void PrepareControlHierarchy() {
			// Base preparation applies the tree-line style and writes a non-breaking space only
			// when the cell has no child controls.
			base.PrepareControlHierarchy();
			if(imageControl != null) {
				RenderHelper.GetNodeImage(RowInfo).AssignToControl(imageControl, DesignMode);
				if(RenderHelper.IsEnabled) {
					// An expanded node gets the collapse class and a collapsed one the expand
					// class.
					string newClass = RowInfo.Expanded ? "dxtl__Collapse" : "dxtl__Expand";
					imageControl.CssClass = RenderUtils.CombineCssClasses(imageControl.CssClass, newClass);
				}
			}
			if(link != null) {
				RenderHelper.AssignToggleExpansionHandlerToLink(link, RowInfo);
				if(RenderUtils.IsHtml5Mode(this) && Accessible) {
					RenderUtils.SetStringAttribute(link, "role", "button");
					// The label's row number is RowIndex + 1, so row index 0 is announced as row
					// 1.
					RenderUtils.SetStringAttribute(link, "aria-label", string.Format(AccessibilityUtils.TreeListCollapseExpandButtonFormatString, (RenderHelper.Rows[RowIndex].Expanded ? AccessibilityUtils.TreeListCollapseText : AccessibilityUtils.TreeListExpandText), RowIndex + 1));
				}
			}
		}
	}
}
