/*
 * Header cell holding the select-all checkbox. The cell acts as the owner of the internal checkbox
 * control. It supplies the check state from the root row info, the enabled flag, the image for
 * that state, the fixed input ID, the style, and accessibility attributes when that mode is on.
 * Its padding is removed and its content centered.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using DevExpress.Web.Internal;
	using System.Collections.Generic;
	using System.Web.UI.WebControls;
	using InternalCheckBox = DevExpress.Web.Internal.InternalCheckBox;

	public class TreeListHeaderSelectAllCell : TreeListHeaderCellBase, InternalCheckBox.IInternalCheckBoxOwner {
		InternalCheckBox.InternalCheckboxControl check;
		public TreeListHeaderSelectAllCell(TreeListRenderHelper helper) : base(helper) { }
		protected InternalCheckBox.InternalCheckboxControl Check { get { return check; } }
		protected override bool BorderRightVisible { get { return false; } }
		protected override bool BorderLeftVisible {
			get { return RenderHelper.IsRootIndentVisible || !RenderHelper.SuppressOuterGridLines; }
		}
		protected override void CreateControlHierarchy() {
			// The checkbox exists only after CreateControlHierarchy runs; before that Check is
			// null.
			this.check = new InternalCheckBox.InternalCheckboxControl(this);
			this.Controls.Add(Check);
		}
		protected override void PrepareControlHierarchy() {
			base.PrepareControlHierarchy();
			RenderUtils.SetPadding(this, Unit.Pixel(0));
			RenderUtils.SetHorizontalAlign(this, HorizontalAlign.Center);
			AppendSystemIndentClassName();
		}
		Dictionary<string, string> GetAccessibilityCheckBoxAttributes() {
			if (!RenderHelper.TreeList.IsAccessibilityCompliantRender())
				return null;
			CheckState checkState = ((InternalCheckBox.IInternalCheckBoxOwner)this).CheckState;
			// Attributes derived from the current check state, extended with a tabindex so the
			// checkbox can be reached by keyboard.
			var htmlAttributes = AccessibilityUtils.CreateCheckBoxAttributes("checkbox", checkState);
			htmlAttributes.Add("tabindex", "0");
			// The label offers "deselect all" only when fully checked; any other state,
			// indeterminate included, offers "select all".
			htmlAttributes.Add("aria-label", checkState == CheckState.Checked ? 
				AccessibilityUtils.TreeListDeselectAllCheckBoxText : AccessibilityUtils.TreeListSelectAllCheckBoxText);
			return htmlAttributes;
		}
		#region IInternalCheckBoxOwner impl
		/// <summary>
		/// The checkbox mirrors the root row info's check state, and the image and aria-label are
		/// chosen from this same value.
		/// </summary>
		CheckState InternalCheckBox.IInternalCheckBoxOwner.CheckState { get { return RenderHelper.RootRowInfo.CheckState; } }
		bool InternalCheckBox.IInternalCheckBoxOwner.ClientEnabled { get { return RenderHelper.IsEnabled; } }
		InternalCheckBoxImageProperties InternalCheckBox.IInternalCheckBoxOwner.GetCurrentCheckableImage() { 
			return RenderHelper.GetCheckBoxImage(((InternalCheckBox.IInternalCheckBoxOwner)this).CheckState); 
		}
		bool InternalCheckBox.IInternalCheckBoxOwner.IsInputElementRequired { get { return true; } }
		/// <summary>
		/// Fixed input ID used for the select-all checkbox.
		/// </summary>
		string InternalCheckBox.IInternalCheckBoxOwner.GetCheckBoxInputID() { return "SelAll"; }
		AppearanceStyleBase InternalCheckBox.IInternalCheckBoxOwner.InternalCheckBoxStyle { get { return RenderHelper.GetICBStyle(); } }
		/// <summary>
		/// Switch mode is always off for this checkbox.
		/// </summary>
		bool InternalCheckBox.IInternalCheckBoxOwner.IsSwitchModeEnabled { get { return false; } }
		Dictionary<string, string> InternalCheckBox.IInternalCheckBoxOwner.AccessibilityCheckBoxAttributes { get { return GetAccessibilityCheckBoxAttributes(); } }
		#endregion
	}
}
