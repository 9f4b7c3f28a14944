/*
 * Gives export code access to the tree list's render helper, its rows-creation flags and its
 * column captions.
 */
using System.Web.UI;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListExportPrinterHelper {
		ASPxTreeList treeList;
		public TreeListExportPrinterHelper(ASPxTreeList treeList) {
			this.treeList = treeList;
		}
		public TreeListRenderHelper RenderHelper { get { return treeList.RenderHelper; } }
		/// <summary>
		/// Reads and writes the flags on the tree's data helper, so a change persists after the
		/// export.
		/// </summary>
		public TreeListRowsCreationFlags RowsCreationFlags { get { return treeList.TreeDataHelper.RowsCreationFlags; } set { treeList.TreeDataHelper.RowsCreationFlags = value; } }
		public static string GetColumnCaption(TreeListColumn column) { return column.GetCaption(); }
	}
}
