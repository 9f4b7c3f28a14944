/*
 * Records a template container with its optional column and node key; each shorter constructor
 * passes through to the full one, leaving omitted fields null.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public struct TreeListTemplateRegistration {
		public Control Container;
		public TreeListColumn Column;
		public string NodeKey;
		public TreeListTemplateRegistration(Control container) : this(container, (TreeListColumn)null, (string)null) { }
		public TreeListTemplateRegistration(Control container, string nodeKey) : this(container, (TreeListColumn)null, nodeKey) { }
		public TreeListTemplateRegistration(Control container, TreeListColumn column) : this(container, column, (string)null) { }
		public TreeListTemplateRegistration(Control container, TreeListColumn column, string nodeKey) {
			Container = container;
			Column = column;
			NodeKey = nodeKey;
		}
	}
}
