// Stand-in for DevExpress.Web (outside code that can't be had): the rest of ASPxTreeList — the command base
// of DevExpress.Web.ASPxTreeList's callback/postback commands, the event args DevExpress.Web.ASPxTreeList names but did not ship, the export link and small
// helpers. Compiled into 002.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using DevExpress.XtraPrinting;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList.Internal {
	/// <summary>A tree list command read from a callback/postback argument; its result goes back to the client.</summary>
	public abstract class TreeListCommand {
		public const string SendCallbackArgPrefix = "|";
		protected TreeListCommand(ASPxTreeList treeList) { TreeList = treeList; }
		protected TreeListCommand(ASPxTreeList treeList, string args) : this(treeList) { ReadArguments(args ?? ""); }
		protected ASPxTreeList TreeList { get; private set; }
		protected TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		protected TreeListDataHelper TreeDataHelper { get { return TreeList.TreeDataHelper; } }
		protected abstract void ReadArguments(string args);
		public abstract void Execute();
		public virtual bool PartialUpdatePossible { get { return false; } }
		public virtual bool IsPartialUpdateNodeSingle { get { return false; } }
		public virtual string GetPartialUpdateNodeKey() { return null; }
		public virtual IDictionary GetCallbackResult() {
			var h = new Hashtable();
			h[TreeListCallbackResultProperties.Data] = DevExpress.Web.Internal.RenderUtils.GetRenderResult(TreeList);
			h[TreeListCallbackResultProperties.FocusedNodeKey] = TreeDataHelper.FocusedNodeKey;
			h[TreeListCallbackResultProperties.PageIndex] = TreeDataHelper.PageIndex;
			h[TreeListCallbackResultProperties.PageCount] = TreeDataHelper.PageCount;
			return h;
		}
		protected IDictionary CreatePartialCallbackResult(string nodeKey, string html, int removeCount) {
			var h = new Hashtable();
			h[TreeListCallbackResultProperties.PartialUpdateNodeKey] = nodeKey;
			h[TreeListCallbackResultProperties.Data] = html;
			h[TreeListCallbackResultProperties.RowCountToRemove] = removeCount;
			return h;
		}
		protected IDictionary CreateCustomDataCallbackResult(int handlerIndex, string argument, object result) {
			var h = new Hashtable();
			h[TreeListCallbackResultProperties.IsCustomData] = true;
			h[TreeListCallbackResultProperties.CustomDataHandlerIndex] = handlerIndex;
			h[TreeListCallbackResultProperties.CustomCallbackArgument] = argument;
			h[TreeListCallbackResultProperties.Data] = result;
			return h;
		}
	}
	public abstract class TreeListNodeCommand : TreeListCommand {
		string nodeKey;
		protected TreeListNodeCommand(ASPxTreeList treeList, string args) : base(treeList, args) { }
		protected string NodeKey { get { return nodeKey; } }
		protected override void ReadArguments(string args) { nodeKey = TreeListUtils.UnescapeNodeKey(args); }
	}
	/// <summary>Collapses a node (NodeCollapsing may cancel; NodeCollapsed follows).</summary>
	public class TreeListCollapseCommand : TreeListNodeCommand {
		public TreeListCollapseCommand(ASPxTreeList treeList, string args) : base(treeList, args) { }
		public override void Execute() {
			var node = TreeDataHelper.GetNodeByKey(NodeKey);
			if(node == null) return;
			var e = new TreeListNodeCancelEventArgs(node);
			TreeList.RaiseNodeCollapsing(e);
			if(e.Cancel) return;
			TreeDataHelper.SetNodeExpanded(NodeKey, false);
			TreeList.RaiseNodeCollapsed(new TreeListNodeEventArgs(node));
		}
	}
	public class SearchPanelPreviewColumnInfoWrapper : SearchPanelColumnInfoWrapperBase {
		public SearchPanelPreviewColumnInfoWrapper(ASPxTreeList treeList) { TreeList = treeList; }
		public ASPxTreeList TreeList { get; private set; }
	}
}
namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNodeCancelEventArgs : TreeListNodeEventArgs {
		public TreeListNodeCancelEventArgs(TreeListNode node) : base(node) { }
		public bool Cancel { get; set; }
	}
	public class TreeListNodeDragEventArgs : TreeListNodeCancelEventArgs {
		public TreeListNodeDragEventArgs(TreeListNode node, TreeListNode newParentNode) : base(node) { NewParentNode = newParentNode; }
		public TreeListNode NewParentNode { get; private set; }
		public bool Handled { get; set; }
	}
	public class TreeListColumnEditorEventArgs : EventArgs {
		public TreeListColumnEditorEventArgs(TreeListDataColumn column, ASPxEditBase editor, string nodeKey, object value) { Column = column; Editor = editor; NodeKey = nodeKey; Value = value; }
		public TreeListDataColumn Column { get; private set; }
		public ASPxEditBase Editor { get; private set; }
		public string NodeKey { get; private set; }
		public object Value { get; private set; }
	}
	public class TreeListCustomNodeSortEventArgs : EventArgs {
		public TreeListCustomNodeSortEventArgs(TreeListDataColumn column, TreeListNode node1, TreeListNode node2) { Column = column; Node1 = node1; Node2 = node2; }
		public TreeListDataColumn Column { get; private set; }
		public TreeListNode Node1 { get; private set; }
		public TreeListNode Node2 { get; private set; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}
	public class TreeListCustomSummaryEventArgs : EventArgs {
		public TreeListNode Node { get; set; }
		public object Value { get; set; }
	}
	/// <summary>Args of HtmlDataCellPrepared: the cell, its column and node.</summary>
	public class TreeListHtmlDataCellEventArgs : EventArgs {
		readonly TreeListRowInfo row;
		internal TreeListHtmlDataCellEventArgs(TableCell cell, TreeListDataColumn column, TreeListRowInfo row) { Cell = cell; Column = column; this.row = row; }
		public TableCell Cell { get; private set; }
		public TreeListDataColumn Column { get; private set; }
		public string NodeKey { get { return row.NodeKey; } }
		public int Level { get { return row.Level; } }
		public object CellValue { get { return GetValue(Column.FieldName); } }
		public object GetValue(string fieldName) { return row.GetValue(fieldName); }
	}
	public class TreeListVirtualNodeEventArgs : EventArgs {
		public TreeListVirtualNodeEventArgs(object nodeObject) { NodeObject = nodeObject; }
		public object NodeObject { get; private set; }
	}
	public class TreeListVirtualModeNodeCreatingEventArgs : TreeListVirtualNodeEventArgs {
		public TreeListVirtualModeNodeCreatingEventArgs(object nodeObject) : base(nodeObject) { }
		public object NodeKeyValue { get; set; }
		public bool IsLeaf { get; set; }
	}
	public class ASPxTreeListExportRenderBrickEventArgs : EventArgs {
		public ASPxTreeListExportRenderBrickEventArgs(string nodeKey, TreeListDataColumn column, object value) { NodeKey = nodeKey; Column = column; Value = value; }
		public string NodeKey { get; private set; }
		public TreeListDataColumn Column { get; private set; }
		public object Value { get; private set; }
		public string Text { get; set; }
	}
}
namespace DevExpress.Web.ASPxTreeList.Data { internal static class NamespaceHolder { } }
namespace DevExpress.Web.ASPxTreeList.Rendering { internal static class NamespaceHolder { } }
namespace DevExpress.Web.ASPxTreeList.Export {
	/// <summary>The printable link of a tree list: its visible columns and all nodes (expanded) as rows.</summary>
	public class ASPxTreeListLink : IDisposable {
		readonly TreeListExportHelper helper;
		public ASPxTreeListLink(TreeListExportHelper helper) { this.helper = helper; }
		public PrintingSystemBase PrintingSystemBase { get; set; }
		public System.Drawing.Printing.PaperKind PaperKind { get; set; }
		public string PaperName { get; set; }
		public bool RightToLeftLayout { get; set; }
		/// <summary>
		/// This stub writes each visible data column as plain text, indenting nodes by two spaces
		/// per level, and passes the headers and rows to SetContent. A real printing link draws its
		/// bricks in CreateArea, but here CreateArea, InitializePrintableLink and
		/// FinalizePrintableLink do nothing.
		/// </summary>
		public void CreateDocument() {
			var tl = helper.TreeList;
			var columns = tl.RenderHelper.VisibleColumns.OfType<TreeListDataColumn>().ToList();
			var headers = columns.Select(c => c.GetCaption()).ToList();
			var rows = new List<IList<string>>();
			var iterator = new TreeListNodeIterator(tl.RootNode);
			foreach(var node in iterator.All)
				rows.Add(columns.Select(c => {
					var v = node.GetValue(c.FieldName);
					var e = new ASPxTreeListExportRenderBrickEventArgs(node.Key, c, v) { Text = new string(' ', 2 * node.Level) + tl.RenderHelper.GetDisplayText(node, c) };
					helper.RaiseRenderBrick(e);
					return e.Text;
				}).ToList());
			PrintingSystemBase.SetContent(headers, rows);
		}
		public void InitializePrintableLink() { }
		public void CreateArea(string areaName, IBrickGraphics graph) { }
		public void FinalizePrintableLink() { }
		public void Dispose() { }
	}
}
