/*
 * Specializes the shared grid toolbar classes for the tree list: a toolbar collection, a toolbar,
 * an item collection and an item. Their indexers, finders and Items properties re-declare base
 * members with `new` and cast results to the tree-list types. The known-type overrides and the
 * CreateRootItem and CreateItemsCollection factories make the base build TreeListToolbar and
 * TreeListToolbarItem instances, which keeps those casts valid. Items keep their command in the
 * base CommandInternal, expose it as TreeListToolbarCommand and default to Custom.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList.Data;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxTreeList {
	public class TreeListToolbarCollection : GridToolbarCollection {
		public TreeListToolbarCollection(ASPxTreeList treeList) : base(treeList) { }
		/// <summary>
		/// A direct cast that depends on GetKnownType limiting the collection to TreeListToolbar.
		/// </summary>
		public new TreeListToolbar this[int index] { get { return (TreeListToolbar)GetItem(index); } }
		public new TreeListToolbar FindByName(string name) { return (TreeListToolbar)base.FindByName(name); }
		protected override Type GetKnownType() {
			return typeof(TreeListToolbar);
		}
	}
	public class TreeListToolbar : GridToolbar {
		[PersistenceMode(PersistenceMode.InnerProperty), MergableProperty(false), NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), AutoFormatDisable]
		[DescriptionAttribute("Gets the collection of items within the toolbar and provides indexed access to them.")]
		public new TreeListToolbarItemCollection Items { get { return (TreeListToolbarItemCollection)base.Items; } }
		/// <summary>
		/// The root item is created with this toolbar as its owner, through the item's protected
		/// internal constructor.
		/// </summary>
		protected override GridToolbarItem CreateRootItem() {
			return new TreeListToolbarItem(this);
		}
	}
	public class TreeListToolbarItemCollection : GridToolbarItemCollection {
		public TreeListToolbarItemCollection() { }
		public TreeListToolbarItemCollection(GridToolbarItem menuItem) : base(menuItem) { }
		public new TreeListToolbarItem this[int index] { get { return (TreeListToolbarItem)GetItem(index); } }
		public new TreeListToolbarItem FindByName(string name) { return (TreeListToolbarItem)base.FindByName(name); }
		public new TreeListToolbarItem FindByText(string text) { return (TreeListToolbarItem)base.FindByText(text); }
		protected override Type[] GetKnownTypes() {
			return new Type[] { typeof(TreeListToolbarItem) };
		}
	}
	public class TreeListToolbarItem : GridToolbarItem {
		public TreeListToolbarItem() { }
		protected internal TreeListToolbarItem(TreeListToolbar owner) : base(owner) { }
		[DefaultValue(TreeListToolbarCommand.Custom), NotifyParentProperty(true)]
		[DescriptionAttribute("Gets or sets the name of a command executed when clicking a toolbar item.")]
		public new TreeListToolbarCommand Command {
			// Reads the command stored in the base's CommandInternal as the tree-list enum, and
			// the setter stores the enum value back there.
			get { return (TreeListToolbarCommand)CommandInternal; }
			set { CommandInternal = value; }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), MergableProperty(false), NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), AutoFormatDisable]
		[DescriptionAttribute("Gets a collection that contains the toolbar items of the current toolbar item.")]
		public new TreeListToolbarItemCollection Items { get { return (TreeListToolbarItemCollection)base.Items; } }
		/// <summary>
		/// Yields null when the owning grid is not an ASPxTreeList, and ToolbarHelper then returns
		/// null as well.
		/// </summary>
		protected internal new ASPxTreeList Grid { get { return base.Grid as ASPxTreeList; } }
		protected override object DefaultCommand { get { return TreeListToolbarCommand.Custom; } }
		protected override GridToolbarHelperBase ToolbarHelper { get { return Grid == null ? null : Grid.ToolbarHelper; } }
		/// <summary>
		/// The child collection is created with this item as its parent, so nested items also come
		/// out as tree-list toolbar items.
		/// </summary>
		protected override MenuItemCollection CreateItemsCollection() {
			return new TreeListToolbarItemCollection(this);
		}
	}
}
