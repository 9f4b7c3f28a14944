/*
 * Adapts the grid search panel settings to ASPxTreeList by re-declaring two inherited properties
 * with tree-list designer attributes and by forwarding filter changes to the owning control once
 * it is initialized.
 */
#pragma warning disable 1591

namespace DevExpress.Web.ASPxTreeList {
	using System.ComponentModel;
	using System.Web.UI;
	using DevExpress.Web;

	public class TreeListSettingsSearchPanel : ASPxGridSearchPanelSettings {
		public TreeListSettingsSearchPanel(IPropertiesOwner treeList) : base(treeList) { }
		protected ASPxTreeList TreeList { get { return Owner as ASPxTreeList; } }
		[
		DefaultValue("*"), NotifyParentProperty(true), Localizable(false),
		Description("Specifies the columns to which the search panel filter should be applied.")
		]
		public new string ColumnNames {
			get { return base.ColumnNames; }
			set { base.ColumnNames = value; }
		}
		[
		DefaultValue(true), Description("Specifies whether the search panel can be used to search text in the preview."),
		NotifyParentProperty(true)
		]
		public new bool SearchInPreview {
			get { return base.SearchInPreview; }
			set { base.SearchInPreview = value; }
		}
		protected override void FilterChanged() {
			base.FilterChanged();
			// Owner is cast with as, so an owner of another type yields null; the Initialized
			// check keeps changes made before initialization from reaching OnFilterChanged.
			if(TreeList != null && TreeList.Initialized)
				TreeList.OnFilterChanged(false);
		}
	}
}
