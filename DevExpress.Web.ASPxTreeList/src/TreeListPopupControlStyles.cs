/*
 * Holds the tree list's set of popup styles: common, edit form, customization window, filter
 * builder and header filter. The grid base class owns each style, and the protected Create
 * overrides here supply tree-list subclasses built with the owning ASPxTreeList. The public
 * properties then downcast the base instances with "as" to those tree-list types. This keeps the
 * designer and markup persistence working with the tree-list style classes.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.ComponentModel;
	using System.Web.UI;

	public class TreeListPopupControlStyles : GridPopupControlStyles {
		public TreeListPopupControlStyles(ASPxTreeList treeList) : base(treeList) { }
		[Description("For internal use only.")]
		public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
		
		[
		Description("Gets the style settings defining the common appearance of popup elements within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListPopupControlStyle Common { get { return base.Common as TreeListPopupControlStyle; } }
		[
		Description("Gets the style settings defining the appearance of the Popup Edit Form within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListEditFormPopupStyle EditForm { get { return base.EditForm as TreeListEditFormPopupStyle; } }
		[
		Description("Gets the style settings defining the appearance of the Customization Window within a grid.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCustomizationWindowPopupStyle CustomizationWindow { get { return base.CustomizationWindow as TreeListCustomizationWindowPopupStyle; } }
		[
		Description("Gets the style settings defining the appearance of the Filter Control within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListFilterBuilderPopupStyle FilterBuilder { get { return base.FilterBuilder as TreeListFilterBuilderPopupStyle; } }
		[
		Description("Gets the style settings defining the appearance of the header filter within a tree list.")
		]
		[AutoFormatEnable(), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListHeaderFilterPopupStyle HeaderFilter { get { return base.HeaderFilter as TreeListHeaderFilterPopupStyle; } }
		
		/// <summary>
		/// Each factory below builds the tree-list variant of one style and hands it TreeList.
		/// Changing the type one returns must match the cast in the property for that style, or the
		/// property returns null.
		/// </summary>
		protected override GridPopupControlStyle CreateCommonStyle() {
			return new TreeListPopupControlStyle(TreeList);
		}
		protected override GridPopupControlStyle CreateCustomizationWindowStyle() {
			return new TreeListCustomizationWindowPopupStyle(TreeList);
		}
		protected override GridPopupControlStyle CreateEditFormStyle() {
			return new TreeListEditFormPopupStyle(TreeList);
		}
		protected override GridFilterBuilderPopupStyle CreateFilterBuilderStyle() {
			return new TreeListFilterBuilderPopupStyle(TreeList);
		}
		/// <summary>
		/// The object built here is the TreeListHeaderFilterPopupStyle that appends "MainArea" to
		/// its style list.
		/// </summary>
		protected override GridHeaderFilterPopupStyle CreateHeaderFilterStyle() {
			return new TreeListHeaderFilterPopupStyle(TreeList);
		}
	}
}
