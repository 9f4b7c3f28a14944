/*
 * Serves as a base for tree list settings groups: it reaches the owning ASPxTreeList through the
 * properties owner and gives subclasses helpers to raise a change and to reset the tree's visible
 * data.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Design;
using DevExpress.Web;
using DevExpress.Web.Internal;
using DevExpress.Web.Rendering;
using DevExpress.Web.ASPxTreeList.Rendering;

namespace DevExpress.Web.ASPxTreeList {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class TreeListSettingsBase : PropertiesBase {
		internal TreeListSettingsBase(IPropertiesOwner treeList)
			: base(treeList) {
		}
#pragma warning disable 219, 169
		/// <summary>
		/// Null when the owner is not an ASPxTreeList.
		/// </summary>
		protected ASPxTreeList TreeList { get { return Owner as ASPxTreeList; } }
		protected void LayoutChanged() {
			Changed();
		}
#pragma warning restore 219, 169
		/// <summary>
		/// Does nothing when there is no tree list owner.
		/// </summary>
		protected void ResetVisibleData() {
			if(TreeList != null)
				TreeList.TreeDataHelper.ResetVisibleData();
		}
		public virtual void Assign(TreeListSettingsBase source) {
			base.Assign(source);
		}
	}
}
