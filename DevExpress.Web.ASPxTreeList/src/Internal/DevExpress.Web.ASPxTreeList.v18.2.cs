/*
 * Holds the server-side commands that a tree list runs for client callbacks, such as expanding
 * nodes, paging, sorting, moving columns, editing, exporting and filtering. Each command that
 * takes input parses its raw argument string in ReadArguments, mostly by splitting on spaces, and
 * throws ArgumentException when the shape is wrong. Execute then applies the change through the
 * ASPxTreeList, its TreeDataHelper and its RenderHelper. The node-level commands decide in Execute
 * whether a full re-render is needed and store a node key and a removeCount. GetCallbackResult
 * reads those fields, so Execute must run first; it returns either a partial result for that node
 * or the base full result.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils.Serializing;
    using DevExpress.Utils.Text;
    using DevExpress.Utils.Zip;
    using DevExpress.Web;
    using DevExpress.Web.Internal;
    using DevExpress.XtraPrinting;
    
    /// <summary>
    /// Expands one node and, when it can, answers with only that node's re-rendered rows instead of
    /// a full update.
    /// </summary>
    public class TreeListExpandCommand : TreeListNodeCommand {
        /// <summary>
        /// Count of client rows the partial result replaces: the node's own row plus its auxiliary
        /// rows.
        /// </summary>
        private int removeCount;
        /// <summary>
        /// Set by Execute when a partial update cannot describe the change; GetCallbackResult then
        /// falls back to the base result.
        /// </summary>
        private bool requireFullUpdate;
        public TreeListExpandCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
            this.requireFullUpdate = false;
        }
        private bool RequireFullUpdate {
            get { return requireFullUpdate; }
        }
        public override bool PartialUpdatePossible {
            get { return !RequireFullUpdate; }
        }
        public override void Execute() {
            // This is counted before the node's expanded state changes, so it reflects the rows
            // rendered for the node as it was. For example, 2 auxiliary rows give a removeCount of
            // 3.
            this.removeCount = 1 + TreeListBuilderHelper.GetAuxRowCount(RenderHelper, NodeKey);
            // An already expanded node gets no expand events and no partial fragment; a full
            // update is requested instead.
            if(TreeDataHelper.IsNodeExpanded(NodeKey)) {
                this.requireFullUpdate = true;
                return;
            }
            TreeListNode node = TreeDataHelper.GetNodeByKey(NodeKey);
            // The key may not resolve to a node, for example after the data changed; a full update
            // is then used.
            if(node == null) {
                this.requireFullUpdate = true;
                return;
            }
            TreeListNodeCancelEventArgs args;
            args = new TreeListNodeCancelEventArgs(node);
            TreeList.RaiseNodeExpanding(args);
            // If a NodeExpanding handler cancels, the node stays collapsed and no NodeExpanded is
            // raised, but the partial re-render of the node still goes ahead.
            if(!args.Cancel) {
                TreeDataHelper.SetNodeExpanded(NodeKey, true);
                TreeListNodeEventArgs ea = new TreeListNodeEventArgs(node);
                TreeList.RaiseNodeExpanded(ea);
            }
            // With the popup edit form rendered, the whole control is refreshed even after a
            // normal expand.
            if(RenderHelper.RenderPopupEditForm) requireFullUpdate = true;
        }
        public override IDictionary GetCallbackResult() {
            // The base result is used when Execute requested a full update or the tree list
            // reports that partial callbacks are not possible.
            if(RequireFullUpdate || !TreeList.IsPartialCallbackPossible())
                return base.GetCallbackResult();
            string result = RenderHelper.GetPartialRenderResult(NodeKey);
            // An empty partial render falls back to the full result rather than sending an empty
            // fragment.
            if(string.IsNullOrEmpty(result))
                return base.GetCallbackResult();
            return CreatePartialCallbackResult(
                NodeKey, result, removeCount);
        }
    }
    /// <summary>
    /// Changes the page index or page size from a pager argument, and raises the matching events
    /// after all paging state is set.
    /// </summary>
    public class TreeListPagerCommand : TreeListCommand {
        private string pagerArgs;
        /// <summary>
        /// Set when the argument has more than one space-separated token; it only affects focus
        /// after paging backward.
        /// </summary>
        private bool fromKbd;
        public TreeListPagerCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        protected override void ReadArguments(string args) {
            // The first token is the pager command. Any second token, whatever its value, sets
            // fromKbd.
            string[] parts = args.Split(' ');
            this.pagerArgs = parts[0];
            if(parts.Length > 1)
                this.fromKbd = true;
        }
        public override void Execute() {
            int oldPageIndex = TreeDataHelper.PageIndex;
            int oldPageSize = TreeDataHelper.PageSize;
            int newPageIndex = oldPageIndex;
            int newPageSize = oldPageSize;
            // Event raisers are queued and invoked at the end, so handlers see the final PageIndex
            // and PageSize together.
            var actions = new List<Action>();
            if(ASPxPagerBase.IsChangePageSizeCommand(pagerArgs)) {
                newPageSize = ASPxPagerBase.GetNewPageSize(pagerArgs, oldPageSize);
                // A page size of zero or less switches to the state where PageIndex is -1, which
                // isAllPage treats as showing all rows. The stored size then stays at its old
                // value.
                if(newPageSize <= 0) {
                    TreeDataHelper.PageIndex = -1; 
                    newPageSize = oldPageSize;
                }
                else if(oldPageIndex == -1) {
                    TreeDataHelper.PageIndex = 0;
                }
                // True when the change enters or leaves the -1 state. For example, old index -1
                // with a new size of 20 sets PageIndex to 0, makes isAllPage true and raises both
                // events.
                var isAllPage = new int[] { oldPageIndex, TreeDataHelper.PageIndex }.Any(x => x == -1);
                // A size change counts only if the size differs and the pager accepts it; entering
                // or leaving the -1 state always counts, even with the same size.
                if((oldPageSize != newPageSize && TreeDataHelper.PagerIsValidPageSize(newPageSize)) || isAllPage) {
                    TreeDataHelper.PageSize = newPageSize;
                    actions.Add(TreeList.RaisePageSizeChanged);
                    if(isAllPage)
                        actions.Add(TreeList.RaisePageIndexChanged);
                }
            } else {
                // The new index is worked out from the pager argument, the current index and
                // PageCount.
                newPageIndex = ASPxPagerBase.GetNewPageIndex(pagerArgs, TreeDataHelper.PageIndex, TreeDataHelper.PageCount);
                if(oldPageIndex != newPageIndex && TreeDataHelper.PagerIsValidPageIndex(newPageIndex)) {
                    TreeDataHelper.PageIndex = newPageIndex;
                    actions.Add(TreeList.RaisePageIndexChanged);
                    // Moving between a real page and index -1 also changes the effective page
                    // size, so PageSizeChanged is queued too.
                    if(new int[] { oldPageIndex, newPageIndex }.Any(x => x == -1))
                        actions.Add(TreeList.RaisePageSizeChanged);
                    // When paging backward with fromKbd set, focus goes to the node of the last
                    // entry in RenderHelper.Rows; this expects Rows to be non-empty.
                    if(fromKbd && newPageIndex < oldPageIndex)
                        TreeDataHelper.FocusedNodeKey = RenderHelper.Rows[RenderHelper.Rows.Count - 1].NodeKey;
                }
            }
            actions.ForEach(x => x());
        }
    }
    /// <summary>
    /// Passes the whole argument string unchanged to the CustomCallback event.
    /// </summary>
    public class TreeListCustomCallbackCommand : TreeListCommand {
        private string argument;
        public TreeListCustomCallbackCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        protected string Argument { get { return argument; } }
        protected override void ReadArguments(string args) {
            this.argument = args;
        }
        public override void Execute() {
            TreeListCustomCallbackEventArgs args;
            args = new TreeListCustomCallbackEventArgs(Argument);
            TreeList.RaiseCustomCallback(args);
        }
    }
    /// <summary>
    /// Hands the argument to the CustomDataCallback event and returns the Result its handlers set,
    /// alongside the original argument.
    /// </summary>
    public class TreeListCustomDataCallbackCommand : TreeListCommand {
        private TreeListCustomDataCallbackEventArgs eventArgs;
        public TreeListCustomDataCallbackCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        protected TreeListCustomDataCallbackEventArgs EventArgs {
            get { return eventArgs; }
        }
        protected override void ReadArguments(string args) {
            // The event args object is created here and kept so that GetCallbackResult can read
            // the Result a handler assigned during Execute.
            this.eventArgs = new TreeListCustomDataCallbackEventArgs(args);
        }
        public override void Execute() {
            TreeList.RaiseCustomDataCallback(EventArgs);
        }
        public override IDictionary GetCallbackResult() {
            return CreateCustomDataCallbackResult(-1,
                EventArgs.Argument,
                EventArgs.Result);
        }
    }
    /// <summary>
    /// Shows, hides or reorders a column in response to a client drag, from the arguments
    /// "sourceIndex targetIndex before".
    /// </summary>
    public class TreeListMoveColumnCommand : TreeListCommand {
        private int sourceIndex;
        private int targetIndex;
        private bool before;
        public TreeListMoveColumnCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        protected int SourceIndex { get { return sourceIndex; } }
        protected int TargetIndex { get { return targetIndex; } }
        protected bool Before { get { return before; } }
        /// <summary>
        /// Exactly three space-separated tokens are required. int.Parse and bool.Parse throw on
        /// malformed values.
        /// </summary>
        protected override void ReadArguments(string args) {
            string[] argsArr = args.Split(' ');
            if(argsArr.Length != 3) {
                throw new ArgumentException();
            }
            this.sourceIndex = int.Parse(argsArr[0]);
            this.targetIndex = int.Parse(argsArr[1]);
            this.before = bool.Parse(argsArr[2]);
        }
        /// <summary>
        /// Both indexes refer to positions in TreeList.Columns, not visible positions. A negative
        /// target index means hide the source column, and an already hidden column is left as it
        /// is.
        /// </summary>
        public override void Execute() {
            TreeListColumn sourceColumn = TreeList.Columns[SourceIndex];
            if(TargetIndex < 0) {
                if(sourceColumn.Visible) {
                    HideColumn(sourceColumn);
                }
            } else {
                int visibleIndex = PrepareIndex(sourceColumn);
                if(!sourceColumn.Visible)
                    ShowColumn(sourceColumn, visibleIndex);
                else MoveColumn(sourceColumn, visibleIndex);
            }
        }
        /// <summary>
        /// Turns the target column's visible index into the visible index the moved column should
        /// take. A visible source column placed before the target is removed from the sequence
        /// first, so the slot shifts down by one; dropping after the target adds one. Example:
        /// target at 4, source at 1, before=true gives 3; with before=false it gives 4.
        /// </summary>
        private int PrepareIndex(TreeListColumn column) {
            int index = TreeList.Columns[TargetIndex].VisibleIndex;
            if(column.VisibleIndex > -1 && column.VisibleIndex < index)
                index--;
            if(!Before)
                index++;
            return index;
        }
        private void MoveColumn(TreeListColumn column, int index) {
            column.VisibleIndex = index;
            TreeList.ResetVisibleColumns();
        }
        /// <summary>
        /// Showing a column also resets the visible data, unlike a move or a hide, which only reset
        /// the visible columns.
        /// </summary>
        private void ShowColumn(TreeListColumn column, int visibleIndex) {
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            TreeList.ResetVisibleColumns();
            TreeDataHelper.ResetVisibleData();
        }
        private void HideColumn(TreeListColumn column) {
            column.Visible = false;
            TreeList.ResetVisibleColumns();
        }
    }
    /// <summary>
    /// Sets a data column's sort order from the arguments "column order reset", optionally clearing
    /// existing sorting first.
    /// </summary>
    public class TreeListSortCommand : TreeListCommand {
        private TreeListDataColumn column;
        private ColumnSortOrder sortOrder;
        private bool reset;
        public TreeListSortCommand(ASPxTreeList treeList, string args) : base(treeList, args) {
        }
        protected internal TreeListDataColumn Column { get { return column; } }
        protected internal ColumnSortOrder SortOrder { get { return sortOrder; } }
        protected internal bool Reset { get { return reset; } }
        /// <summary>
        /// Exactly three space-separated tokens are required. The column is read first because the
        /// default sort order depends on its current order.
        /// </summary>
        protected override void ReadArguments(string args) {
            string[] argsArr = args.Split(' ');
            if(argsArr.Length != 3)
                throw new ArgumentException();
            ReadColumn(argsArr[0]);
            ReadSortOrder(argsArr[1]);
            ReadReset(argsArr[2]);
        }
        public override void Execute() {
            // Columns the render helper reports as not sortable are ignored silently, and existing
            // sorting is not reset for them.
            if(!RenderHelper.IsColumnSortable(Column))
                return;
            // With reset set, all other sorting is cleared, so this column becomes the only sorted
            // one.
            if(Reset) TreeList.KillSortingInfo();
            Column.SortOrder = SortOrder;
        }
        /// <summary>
        /// A numeric token is taken as an index into Columns; any other token is looked up as a
        /// column name. A column that is missing or is not a data column throws ArgumentException.
        /// </summary>
        private void ReadColumn(string value) {
            int index;
            if(int.TryParse(value, out index))
                this.column = TreeList.Columns[index] as TreeListDataColumn;
            else this.column = TreeList.Columns[value] as TreeListDataColumn;
            if(Column == null)
                throw new ArgumentException();
        }
        private void ReadSortOrder(string value) {
            // Matching ignores case. Any other token toggles the order: Ascending becomes
            // Descending, while None or Descending becomes Ascending.
            switch(value.ToLower()) {
                case "desc":
                    this.sortOrder = ColumnSortOrder.Descending;
                    break;
                case "none":
                    this.sortOrder = ColumnSortOrder.None;
                    break;
                case "asc":
                    this.sortOrder = ColumnSortOrder.Ascending;
                    break;
                default:
                    this.sortOrder = Column.SortOrder != ColumnSortOrder.Ascending 
                        ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
                    break;
            }
        }
        /// <summary>
        /// An empty token or one that is not a valid boolean leaves reset false, because TryParse
        /// writes false on failure.
        /// </summary>
        private void ReadReset(string value) {
            this.reset = false;
            if(!string.IsNullOrEmpty(value))
                bool.TryParse(value, out reset);
        }
    }
    /// <summary>
    /// Base for commands with no arguments; ReadArguments is sealed as a no-op, so subclasses
    /// cannot parse input.
    /// </summary>
    public abstract class TreeListNoArgsCommand : TreeListCommand {
        public TreeListNoArgsCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        protected sealed override void ReadArguments(string args) {
        }
    }
    /// <summary>
    /// Runs no action at all.
    /// </summary>
    public class TreeListDummyCommand : TreeListNoArgsCommand {
        public TreeListDummyCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        public override void Execute() {
        }
    }
    public class TreeListExpandAllCommand : TreeListNoArgsCommand {
        public TreeListExpandAllCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        public override void Execute() {
            TreeList.ExpandAll();
        }
    }
    public class TreeListCollapseAllCommand : TreeListNoArgsCommand {
        public TreeListCollapseAllCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        public override void Execute() {
            TreeList.CollapseAll();
        }
    }
    public class TreeListClearSortingCommand : TreeListNoArgsCommand {
        public TreeListClearSortingCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        public override void Execute() {
            TreeList.ClearSort();
        }
    }
    public class TreeListRefreshCommand : TreeListNoArgsCommand {
        public TreeListRefreshCommand(ASPxTreeList treeList)
            : base(treeList) {
        }
        public override void Execute() {
            TreeList.DataBind();
        }
    }
    /// <summary>
    /// Deletes the selected nodes, only the visible ones when VisibleOnly is set.
    /// </summary>
    public class TreeListDeleteSelectedNodesCommand : TreeListNoArgsCommand {
        bool VisibleOnly { get; set; }
        public TreeListDeleteSelectedNodesCommand(ASPxTreeList treeList, bool visibleOnly)
            : base(treeList) {
            VisibleOnly = visibleOnly;
        }
        public override void Execute() {
            List<TreeListNode> selectedNodes;
            // The selection is read into a list before any deletion, and each node is then deleted
            // by its key.
            selectedNodes = TreeList.GetSelectedNodes(VisibleOnly);
            foreach(TreeListNode node in selectedNodes)
                TreeList.DeleteNodeInternal(node.Key);
        }
    }
    public class TreeListShowFooterCommand : TreeListCommand {
        bool ShowFooter { get; set; }
        public TreeListShowFooterCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        /// <summary>
        /// Any non-zero integer turns the footer on and zero turns it off. Non-numeric input makes
        /// int.Parse throw.
        /// </summary>
        protected override void ReadArguments(string args) {
            ShowFooter = int.Parse(args) != 0;
        }
        public override void Execute() {
            TreeList.Settings.ShowFooter = ShowFooter;
        }
    }
    public class TreeListShowFilterRowCommand : TreeListCommand {
        bool ShowFilterRow { get; set; }
        public TreeListShowFilterRowCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        /// <summary>
        /// Any non-zero integer shows the filter row and zero hides it; non-numeric input throws.
        /// </summary>
        protected override void ReadArguments(string args) {
            ShowFilterRow = int.Parse(args) != 0;
        }
        public override void Execute() {
            TreeList.Settings.ShowFilterRow = ShowFilterRow;
        }
    }
    public class TreeListShowFilterRowMenuCommand : TreeListCommand {
        bool ShowFilterRowMenu { get; set; }
        public TreeListShowFilterRowMenuCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        /// <summary>
        /// Any non-zero integer shows the filter row menu and zero hides it; non-numeric input
        /// throws.
        /// </summary>
        protected override void ReadArguments(string args) {
            ShowFilterRowMenu = int.Parse(args) != 0;
        }
        public override void Execute() {
            TreeList.Settings.ShowFilterRowMenu = ShowFilterRowMenu;
        }
    }
    /// <summary>
    /// Opens a node for editing and, when possible, re-renders just that node's rows.
    /// </summary>
    public class TreeListStartEditCommand : TreeListNodeCommand {
        private bool requireFullUpdate;
        private int removeCount;
        public TreeListStartEditCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
            this.requireFullUpdate = false;
        }
        private bool RequireFullUpdate {
            get { return requireFullUpdate; }
        }
        public override bool IsPartialUpdateNodeSingle {
            get { return true; }
        }
        public override bool PartialUpdatePossible {
            get { return !RequireFullUpdate; }
        }
        public override void Execute() {
            // If another node is already being edited or the popup edit form is used, the whole
            // control must be redrawn. removeCount is then left at zero, since it is never read.
            if(TreeDataHelper.IsEditing || TreeList.SettingsEditing.IsPopupEditForm)
                this.requireFullUpdate = true;
            else
                this.removeCount = TreeListBuilderHelper.GetAuxRowCount(RenderHelper, NodeKey);
            // Editing starts after the row count is taken, so the count reflects the rows rendered
            // before editing.
            TreeList.StartEdit(NodeKey);
        }
        public override IDictionary GetCallbackResult() {
            if(RequireFullUpdate || !TreeList.IsPartialCallbackPossible())
                return base.GetCallbackResult();
            string result = RenderHelper.GetPartialRenderResult(NodeKey);
            return CreatePartialCallbackResult(
                NodeKey, result, removeCount);
        }
    }
    /// <summary>
    /// Commits the current edit. A partial update is used only when the same node is still being
    /// edited afterward.
    /// </summary>
    public class TreeListUpdateEditCommand : TreeListNoArgsCommand {
        private bool requireFullUpdate;
        private string partialUpdateKey;
        private int removeCount;
        public TreeListUpdateEditCommand(ASPxTreeList treeList)
            : base(treeList) {
            this.partialUpdateKey = null;
            this.requireFullUpdate = false;
        }
        private bool RequireFullUpdate {
            get { return requireFullUpdate; }
        }
        public override bool IsPartialUpdateNodeSingle {
            get { return true; }
        }
        public override bool PartialUpdatePossible {
            get { return !RequireFullUpdate; }
        }
        public override void Execute() {
            // The editing key is captured before UpdateEdit because UpdateEdit can end editing or
            // change which node is edited.
            string key = TreeList.EditingNodeKey;
            TreeList.UpdateEdit();
            // partialUpdateKey is set only when editing continues on the same key; otherwise it
            // stays null and forces a full update below.
            if(TreeList.IsEditing && TreeList.EditingNodeKey == key) {
                this.partialUpdateKey = key;
                this.removeCount = TreeListBuilderHelper.GetAuxRowCount(RenderHelper, key);
            }
            if(string.IsNullOrEmpty(partialUpdateKey) || TreeList.SettingsEditing.IsPopupEditForm)
                this.requireFullUpdate = true;
        }
        public override IDictionary GetCallbackResult() {
            if(RequireFullUpdate || !TreeList.IsPartialCallbackPossible())
                return base.GetCallbackResult();
            string result = RenderHelper.GetPartialRenderResult(partialUpdateKey);
            return CreatePartialCallbackResult(partialUpdateKey, result, removeCount);
        }
        /// <summary>
        /// Returns null when Execute chose a full update.
        /// </summary>
        public override string GetPartialUpdateNodeKey() {
            return partialUpdateKey;
        }
    }
    /// <summary>
    /// Cancels the current edit and re-renders the node that was being edited.
    /// </summary>
    public class TreeListCancelEditCommand : TreeListNoArgsCommand {
        private string editedKey;
        private int removeCount;
        private bool requireFullUpdate;
        public TreeListCancelEditCommand(ASPxTreeList treeList)
            : base(treeList) {
            this.requireFullUpdate = false;
        }
        public override bool IsPartialUpdateNodeSingle {
            get { return true; }
        }
        private bool RequireFullUpdate {
            get { return requireFullUpdate; }
        }
        public override bool PartialUpdatePossible {
            get { return !RequireFullUpdate; }
        }
        protected string EditedKey {
            get { return editedKey; }
        }
        public override void Execute() {
            // The key is read before CancelEdit so the partial render can still target that node
            // after editing ends.
            string key = TreeDataHelper.EditingKey;
            this.editedKey = key;
            // With no node being edited, no rows are counted and a full update is requested below.
            if(!string.IsNullOrEmpty(key))
                this.removeCount = TreeListBuilderHelper.GetAuxRowCount(RenderHelper, key);
            TreeList.CancelEdit();
            if(string.IsNullOrEmpty(EditedKey) || TreeList.SettingsEditing.IsPopupEditForm)
                this.requireFullUpdate = true;
        }
        public override IDictionary GetCallbackResult() {
            if(RequireFullUpdate || !TreeList.IsPartialCallbackPossible())
                return base.GetCallbackResult();
            var result = RenderHelper.GetPartialRenderResult(EditedKey);
            return CreatePartialCallbackResult(EditedKey, result, removeCount);
        }
        public override string GetPartialUpdateNodeKey() {
            return EditedKey;
        }
    }
    /// <summary>
    /// Moves a node under a new parent, from two escaped node keys separated by a space.
    /// </summary>
    public class TreeListMoveNodeCommand : TreeListCommand {
        private string nodeKey;
        private string parentNodeKey;
        public TreeListMoveNodeCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        protected string NodeKey {
            get { return nodeKey; }
        }
        protected string ParentNodeKey {
            get { return parentNodeKey; }
        }
        /// <summary>
        /// Exactly two tokens are required; each is unescaped separately, so escaped keys must not
        /// contain a raw space.
        /// </summary>
        protected override void ReadArguments(string args) {
            string[] argsArr = args.Split(' ');
            if(argsArr.Length != 2) {
                throw new ArgumentException();
            }
            this.nodeKey = TreeListUtils.UnescapeNodeKey(argsArr[0]);
            this.parentNodeKey = TreeListUtils.UnescapeNodeKey(argsArr[1]);
        }
        public override void Execute() {
            TreeList.MoveNodeInternal(NodeKey, ParentNodeKey);
        }
    }
    public class TreeListDeleteNodeCommand : TreeListNodeCommand {
        public TreeListDeleteNodeCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        public override void Execute() {
            TreeList.DeleteNodeInternal(NodeKey);
        }
    }
    public class TreeListStartEditNewNodeCommand : TreeListNodeCommand {
        public TreeListStartEditNewNodeCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        public override void Execute() {
            TreeList.StartEditNewNode(NodeKey);
        }
    }
	/// <summary>
	/// Streams an export of the tree list to the response in the format named by the single
	/// argument.
	/// </summary>
	public class TreeListExportCommand : TreeListCommand {
		public TreeListExportCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		protected string ExportFormat { get; private set; }
		protected override void ReadArguments(string args) {
			string[] argsArr = args.Split(' ');
			// The argument must be a single non-empty token, with no spaces.
			if(argsArr.Length != 1 || string.IsNullOrEmpty(argsArr[0])) {
				throw new ArgumentException();
			}
			ExportFormat = argsArr[0];
		}
		public override void Execute() {
			// The export fails with an exception unless client-side export is enabled in
			// SettingsExport.
			if(!TreeList.SettingsExport.EnableClientSideExportAPI)
				throw new Exception("Exporting is not allowed. To enable it, set the SettingsExport.EnableClientSideExportAPI property to true.");
			// Format names must match exactly, with case: "Pdf", "Docx", "Rtf", "Xls" or "Xlsx".
			// Anything else throws ArgumentException.
			switch(ExportFormat) {
				case "Pdf":
					TreeList.ExportPdfToResponse();
					break;
				case "Docx":
					TreeList.ExportDocxToResponse();
					break;
				case "Rtf":
					TreeList.ExportRtfToResponse();
					break;
				case "Xls":
					TreeList.ExportXlsToResponse();
					break;
				case "Xlsx":
					TreeList.ExportXlsxToResponse();
					break;
				default:
					throw new ArgumentException();
			}
		}
	}
    /// <summary>
    /// Applies an auto filter value to one data column, from "columnIndex value".
    /// </summary>
    public class TreeListApplyAutoFilterCommand : TreeListCommand {
        public TreeListApplyAutoFilterCommand(ASPxTreeList treeList, string args) : base(treeList, args) { }
        public string Value { get; private set; }
        public int ColumnIndex { get; private set; }
        public override void Execute() {
            var dataColumn = TreeList.FindDataColumn(ColumnIndex);
            // An index that does not resolve to a data column makes the command do nothing.
            if(dataColumn != null)
                TreeList.AutoFilterByColumn(dataColumn, Value);
        }
        /// <summary>
        /// The text before the first space is the column index and everything after it, spaces
        /// included, is the filter value. The argument must contain a space for Substring to
        /// succeed.
        /// </summary>
        protected override void ReadArguments(string args) {
            int delmiterIndex = args.IndexOf(' ');
            ColumnIndex = Convert.ToInt32(args.Substring(0, delmiterIndex));
            Value = args.Substring(delmiterIndex + 1);
        }
    }
    /// <summary>
    /// Applies auto filters to several data columns at once from a JSON array and rebuilds the
    /// filter expression from the per-column filters.
    /// </summary>
    public class TreeListApplyMultiColumnAutoFilterCommand : TreeListCommand {
        public TreeListApplyMultiColumnAutoFilterCommand(ASPxTreeList treeList, string args) : base(treeList, args) { }
        /// <summary>
        /// One parsed entry: the target column, its auto filter condition and its filter text.
        /// </summary>
        public class MultiAutoFilterModel {
            public TreeListDataColumn Column { get; set; }
            public AutoFilterCondition Condition { get; set; }
            public string Value { get; set; }
        }
        public List<MultiAutoFilterModel> Filters { get; private set; }
        protected TreeListFilterHelper FilterHelper {
            get { return TreeList.FilterHelper; }
        }
        public override void Execute() {
            // Conditions are assigned to the columns before the combined filter is built, so they
            // are in place when CreateMultiColumnAutoFilter runs.
            foreach(var filter in Filters) {
                filter.Column.AutoFilterCondition = filter.Condition;
            }
            var result = FilterHelper.CreateMultiColumnAutoFilter(Filters.ToDictionary(c => c.Column, c => c.Value));
            // Each returned criterion replaces the stored entry for its column, keyed by an
            // OperandProperty on that column; filters on other columns are kept.
            foreach(var resultColumn in result.Keys) {
                FilterHelper.ColumnFilterInfo[new OperandProperty(resultColumn)] = result[resultColumn];
            }
            // All stored column filters are joined with And into a single criteria string.
            TreeList.FilterExpression = CriteriaOperator.ToString(CriteriaOperator.And(FilterHelper.ColumnFilterInfo.Values));
        }
        protected override void ReadArguments(string args) {
            Filters = new List<MultiAutoFilterModel>();
            // The JSON array is a flat list of triples: column index, value, condition name. For
            // example, six elements describe two columns, and a length that is not a multiple of
            // three throws.
            ArrayList array = (ArrayList)HtmlConvertor.FromJSON(args);
            if(array.Count % 3 != 0)
                throw new ArgumentException();
            for(int i = 0; i < array.Count; i += 3) {
                MultiAutoFilterModel filter = new MultiAutoFilterModel();
                filter.Column = TreeList.FindDataColumn(Convert.ToInt32(array[i]));
                filter.Value = array[i + 1].ToString();
                AutoFilterCondition condition;
                // A condition name that does not parse falls back to the column's default auto
                // filter condition.
                if(!Enum.TryParse<AutoFilterCondition>(array[i + 2].ToString(), out condition))
                    condition = GridFilterUtils.GetDefaultAutoFilterCondition(filter.Column, false);
                filter.Condition = condition;
                Filters.Add(filter);
            }
        }
    }
    /// <summary>
    /// Changes a column's auto filter condition and reapplies that column's current filter text
    /// under the new condition.
    /// </summary>
    public class TreeListChangeFilterConditionCommand : TreeListCommand {
        public TreeListChangeFilterConditionCommand(ASPxTreeList treeList, string args)
            : base(treeList, args) {
        }
        public AutoFilterCondition AutoFilterCondition { get; private set; }
        public int ColumnIndex { get; private set; }
        public override void Execute() {
            TreeListDataColumn dataColumn = TreeList.FindDataColumn(ColumnIndex);
            if(dataColumn == null) return;
            // The existing filter text is read before the condition changes, so the same text is
            // reapplied with the new condition.
            string text = TreeList.FilterHelper.GetProcessedColumnAutoFilterText(dataColumn);
            dataColumn.AutoFilterCondition = AutoFilterCondition;
            TreeList.AutoFilterByColumn(dataColumn, text);
        }
        protected override void ReadArguments(string args) {
            string[] strArray = args.Split(' ');
            // The argument must be "columnIndex conditionName". Enum.Parse throws on an unknown
            // condition name.
            if(strArray.Length != 2) throw new ArgumentException();
            ColumnIndex = Convert.ToInt32(strArray[0]);
            AutoFilterCondition = (AutoFilterCondition)Enum.Parse(typeof(AutoFilterCondition), strArray[1]);
        }
    }
    /// <summary>
    /// Replaces the tree list's whole filter expression with the text sent by the client.
    /// </summary>
    public class TreeListApplyFilterCommand : TreeListCommand {
        public TreeListApplyFilterCommand(ASPxTreeList treeList, string args) : base(treeList, args) {
        }
        public string FilterExpression { get; private set; }
        public override void Execute() {
            TreeList.FilterExpression = this.FilterExpression;
        }
        protected override void ReadArguments(string args) {
            // The leading SendCallbackArgPrefix is stripped; the rest of the string becomes the
            // filter expression unchanged.
            this.FilterExpression = args.Substring(SendCallbackArgPrefix.Length);
        }
    }
}
