/*
 * Defines the common tree-list popup style on top of the grid popup style. It re-exposes the
 * shared popup appearance with persistence attributes and appends a "MainArea" style entry, just
 * as the header filter style does.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Collections.Generic;
	using System.ComponentModel;
	using DevExpress.Utils;
	using DevExpress.Web.Internal;
	using System.Web.UI;

	public class TreeListPopupControlStyle : GridPopupControlStyle {
		public TreeListPopupControlStyle(ASPxTreeList treeList) : base(treeList) { }
		[
		Description("Gets the general style settings of popup elements within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AppearanceStyle PopupControl { get { return base.PopupControl; } }
		/// <summary>
		/// The base list is filled first, then one "MainArea" entry whose factory makes a new
		/// GridViewPopupMainAreaStyle is appended.
		/// </summary>
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo("MainArea", () => new GridViewPopupMainAreaStyle()));
		}
	}
}
