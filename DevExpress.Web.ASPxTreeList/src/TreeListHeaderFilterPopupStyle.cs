/*
 * Defines the tree-list style for the header filter popup. It builds on the grid header filter
 * popup style and adds one extra named entry, "MainArea", to the style list. It also re-exposes
 * the inherited popup and button-panel styles so they are persisted as inner markup of the tree
 * list.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Utils;
	using DevExpress.Web;
	using DevExpress.Web.Internal;

	public class TreeListHeaderFilterPopupStyle : GridHeaderFilterPopupStyle {
		public TreeListHeaderFilterPopupStyle(ASPxTreeList grid) : base(grid) { }

		[
		Description("Gets the general style settings of popup elements within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AppearanceStyle PopupControl { get { return base.PopupControl; } }

		[
		Description("Gets the style settings defining a Header Filter‘s button panel appearance.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public HeaderFilterButtonPanelStyles ButtonPanel { get { return base.ButtonPanel; } }
		
		/// <summary>
		/// The base entries are added first and the tree-list "MainArea" entry is appended after
		/// them, so the base order stays unchanged.
		/// </summary>
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo("MainArea", () => new GridViewPopupMainAreaStyle()));
		}
	}
}
