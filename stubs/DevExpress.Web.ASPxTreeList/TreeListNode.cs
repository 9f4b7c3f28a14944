// Stand-in for DevExpress.Web (outside code that can't be had): the rest of ASPxTreeList — the node model and
// the data helper that builds the node tree from a data source by key and parent fields. Compiled into 002.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using DevExpress.Data;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Data;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList {
	/// <summary>One node: its key, data item, parent and children; expansion and selection live in the data helper.</summary>
	public class TreeListNode {
		readonly TreeListNodeCollection childNodes = new TreeListNodeCollection();
		internal TreeListNode(TreeListDataHelper owner, string key, object dataItem) { Owner = owner; Key = key; DataItem = dataItem; }
		internal TreeListDataHelper Owner { get; private set; }
		public string Key { get; private set; }
		public string NodeKey { get { return Key; } }
		public object DataItem { get; private set; }
		public TreeListNode ParentNode { get; internal set; }
		public TreeListNodeCollection ChildNodes { get { return childNodes; } }
		public bool HasChildren { get { return childNodes.Count > 0; } }
		public int Level { get { int l = 0; for(var p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
		public bool Expanded { get { return Owner.IsNodeExpanded(Key); } set { Owner.SetNodeExpanded(Key, value); } }
		public bool Selected { get { return Owner.IsNodeSelected(Key); } set { Owner.SetNodeSelected(Key, value); } }
		public bool AllowSelect { get; set; } = true;
		public bool IsFit { get; internal set; } = true;
		public bool IsFitByChild { get; internal set; }
		public bool IsFirstChild { get; internal set; }
		public bool IsLastChild { get; internal set; }
		internal IWebTreeListData TreeListData { get { return Owner; } }
		public object this[string fieldName] { get { return GetValue(fieldName); } }
		public object GetValue(string fieldName) {
			if(DataItem == null || string.IsNullOrEmpty(fieldName)) return null;
			var drv = DataItem as DataRowView;
			if(drv != null) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
			var pd = TypeDescriptor.GetProperties(DataItem).Find(fieldName, true);
			return pd == null ? null : pd.GetValue(DataItem);
		}
		public Hashtable Values { get { var h = new Hashtable(); foreach(var f in Owner.FieldNames) h[f] = GetValue(f); return h; } }
		public static string PrepareKey(object key) { return key == null || key == DBNull.Value ? "" : Convert.ToString(key, CultureInfo.InvariantCulture); }
		public override string ToString() { return Key; }
	}
	public class TreeListNodeDataItem {
		public TreeListNodeDataItem(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; private set; }
	}
	public class TreeListNodeInfo {
		public TreeListNodeInfo() { Values = new Dictionary<string, string>(); ChildNodes = new List<TreeListNodeInfo>(); }
		public string NodeKey { get; set; }
		public string ParentNodeKey { get; set; }
		public Dictionary<string, string> Values { get; private set; }
		public List<TreeListNodeInfo> ChildNodes { get; private set; }
	}
	public class ASPxTreeListInsertNodeInfo {
		public ASPxTreeListInsertNodeInfo(ASPxDataInsertValues values) { InsertValues = values; ChildNodes = new List<ASPxTreeListInsertNodeInfo>(); }
		public ASPxDataInsertValues InsertValues { get; private set; }
		public OrderedDictionary NewValues { get { return InsertValues.NewValues; } }
		public List<ASPxTreeListInsertNodeInfo> ChildNodes { get; private set; }
	}
}
namespace DevExpress.Web.ASPxTreeList.Internal {
	/// <summary>A rendered row: the node, its indent cells (tree lines) and check state.</summary>
	public class TreeListRowInfo {
		internal TreeListRowInfo(TreeListNode node, List<TreeListRowIndentType> indents, CheckState checkState) { Node = node; Indents = indents; CheckState = checkState; }
		public TreeListNode Node { get; private set; }
		public string NodeKey { get { return Node == null ? null : Node.Key; } }
		public List<TreeListRowIndentType> Indents { get; private set; }
		public CheckState CheckState { get; internal set; }
		public bool Expanded { get { return Node != null && Node.Expanded; } }
		public bool HasChildren { get { return Node != null && Node.HasChildren; } }
		public int Level { get { return Indents.Count; } }
		public object GetValue(string fieldName) { return Node == null ? null : Node.GetValue(fieldName); }
		public object DataItem { get { return Node == null ? null : Node.DataItem; } }
	}

	/// <summary>Builds the nodes from the tree list's data source (KeyFieldName/ParentFieldName), keeps expanded,
	/// selected, focused and editing state, pages and lists the visible rows.</summary>
	public class TreeListDataHelper : IWebTreeListData {
		readonly ASPxTreeList treeList;
		readonly Dictionary<string, TreeListNode> nodes = new Dictionary<string, TreeListNode>();
		readonly HashSet<string> expanded = new HashSet<string>(), selected = new HashSet<string>();
		readonly Dictionary<string, object> editingValues = new Dictionary<string, object>();
		readonly Dictionary<string, Type> fieldTypes = new Dictionary<string, Type>();
		PropertyDescriptorCollection properties;
		List<TreeListRowInfo> rows;
		TreeListNode root;
		public TreeListDataHelper(ASPxTreeList treeList) { this.treeList = treeList; PageSize = 10; }
		public TreeListNode RootNode { get { EnsureNodes(); return root; } }
		public int PageIndex { get; set; }
		public int PageSize { get; set; }
		public int PageCount { get { int n = AllVisibleNodes().Count(); return PageSize <= 0 || PageIndex < 0 ? 1 : Math.Max(1, (n + PageSize - 1) / PageSize); } }
		public bool PagerIsValidPageSize(int size) { return size > 0; }
		public bool PagerIsValidPageIndex(int index) { return index >= -1 && index < PageCount; }
		public string FocusedNodeKey { get; set; }
		public bool AutoFocusFirstNode { get { return false; } }
		public string EditingKey { get; set; }
		public bool IsEditing { get { return EditingKey != null; } }
		public bool IsNewNodeEditing { get; set; }
		public TreeListRowsCreationFlags RowsCreationFlags { get; set; }
		/// <summary>
		/// Fixed at false here, and this data helper never filters nodes, whereas ASPxTreeList
		/// hides nodes that fail its filter expression. Criteria stored in the filter helper's
		/// ColumnFilterInfo leave Rows and PageCount unchanged.
		/// </summary>
		public bool IsFilterApplied { get { return false; } }
		public TreeListFilterMode FilterMode { get { return TreeListFilterMode.Extended; } }
		internal IEnumerable<string> FieldNames { get { return properties == null ? Enumerable.Empty<string>() : properties.Cast<PropertyDescriptor>().Select(p => p.Name); } }
		internal HashSet<string> ExpandedKeys { get { return expanded; } }
		internal HashSet<string> SelectedKeys { get { return selected; } }
		public int NodeCount { get { EnsureNodes(); return nodes.Count; } }
		public IEnumerable<TreeListNode> AllNodes { get { EnsureNodes(); return nodes.Values; } }

		public void Reset() { root = null; rows = null; nodes.Clear(); properties = null; }
		public void ResetVisibleData() { rows = null; }
		void EnsureNodes() {
			if(root != null) return;
			root = new TreeListNode(this, "", null);
			nodes.Clear();
			var data = treeList.GetDataItems();
			if(data == null) return;
			var items = data.Cast<object>().ToList();
			var view = data as DataView;
			if(view != null) properties = ((ITypedList)view).GetItemProperties(null);
			else if(items.Count > 0) properties = TypeDescriptor.GetProperties(items[0]);
			string keyField = treeList.KeyFieldName, parentField = treeList.ParentFieldName;
			var byKey = new List<Tuple<TreeListNode, string>>();
			int i = 0;
			foreach(var item in items) {
				string key = string.IsNullOrEmpty(keyField) ? (i++).ToString(CultureInfo.InvariantCulture) : TreeListNode.PrepareKey(GetField(item, keyField));
				var node = new TreeListNode(this, key, item);
				if(nodes.ContainsKey(key)) continue;
				nodes[key] = node;
				byKey.Add(Tuple.Create(node, string.IsNullOrEmpty(parentField) ? null : TreeListNode.PrepareKey(GetField(item, parentField))));
			}
			foreach(var t in byKey) {
				TreeListNode parent;
				if(t.Item2 == null || t.Item2 == t.Item1.Key || !nodes.TryGetValue(t.Item2, out parent)) parent = root;
				t.Item1.ParentNode = parent == root ? null : parent;
				parent.ChildNodes.Add(t.Item1);
			}
			SortNodes(root);
			MarkFirstLast(root);
		}
		void SortNodes(TreeListNode parent) {
			var sorted = treeList.DataColumns.Where(c => c.SortOrder != ColumnSortOrder.None && c.SortIndex >= 0).OrderBy(c => c.SortIndex).ToList();
			if(sorted.Count > 0) parent.ChildNodes.Sort(Comparer<TreeListNode>.Create((a, b) => {
				foreach(var c in sorted) {
					int r = Comparer<object>.Default.Compare(Norm(a.GetValue(c.FieldName)), Norm(b.GetValue(c.FieldName)));
					if(r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
				}
				return 0;
			}));
			foreach(TreeListNode child in parent.ChildNodes) SortNodes(child);
		}
		static object Norm(object v) { return v == DBNull.Value ? null : v; }
		void MarkFirstLast(TreeListNode parent) {
			for(int i = 0; i < parent.ChildNodes.Count; i++) {
				var n = parent.ChildNodes[i];
				n.IsFirstChild = i == 0;
				n.IsLastChild = i == parent.ChildNodes.Count - 1;
				MarkFirstLast(n);
			}
		}
		static object GetField(object item, string field) {
			var drv = item as DataRowView;
			if(drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
			var pd = TypeDescriptor.GetProperties(item).Find(field, true);
			return pd == null ? null : pd.GetValue(item);
		}
		public TreeListNode GetNodeByKey(string key) { EnsureNodes(); TreeListNode n; return key != null && nodes.TryGetValue(key, out n) ? n : null; }
		public bool IsNodeExpanded(string key) { return expanded.Contains(key); }
		public void SetNodeExpanded(string key, bool value) { if(value) expanded.Add(key); else expanded.Remove(key); rows = null; }
		public bool IsNodeSelected(string key) { return selected.Contains(key); }
		public void SetNodeSelected(string key, bool value, bool filterAware = false) { if(value) selected.Add(key); else selected.Remove(key); }
		public CheckState GetNodeCheckState(string key, bool filterAware = false) {
			if(string.IsNullOrEmpty(key)) {
				EnsureNodes();
				if(nodes.Count == 0 || selected.Count == 0) return CheckState.Unchecked;
				return nodes.Keys.All(selected.Contains) ? CheckState.Checked : CheckState.Indeterminate;
			}
			// For a single key this stub gives only Checked or Unchecked, read from the selected
			// set. ASPxTreeList with recursive selection shows a parent whose children are partly
			// selected as indeterminate. Here only the empty key, meaning the whole tree, can give
			// Indeterminate, when some but not all nodes are selected.
			return selected.Contains(key) ? CheckState.Checked : CheckState.Unchecked;
		}
		public void RegisterUsedFieldName(string fieldName) { }
		public void RegisterFieldType(string name, Type type) { fieldTypes[name] = type; }
		public void PageToNode(string key) { }
		public object GetEditingValue(string fieldName, object defaultValue) { object v; return editingValues.TryGetValue(fieldName, out v) ? v : defaultValue; }
		public void SetEditingValue(string fieldName, object value) { editingValues[fieldName] = value; }
		internal void ClearEditingValues() { editingValues.Clear(); }
		internal Dictionary<string, object> EditingValues { get { return editingValues; } }
		/// <summary>
		/// This stub never supplies a value, so unbound columns read nothing. ASPxTreeList instead
		/// fills unbound columns through its CustomUnboundColumnData event.
		/// </summary>
		public bool TryGetUnboundValue(TreeListNodeDataItem dataItem, string fieldName, out object value) { value = null; return false; }
		public PropertyDescriptor FindPropertyDescriptor(string fieldName) { EnsureNodes(); return properties == null ? null : properties.Find(fieldName, true); }
		public Type GetFieldType(string fieldName) {
			Type t;
			if(fieldTypes.TryGetValue(fieldName, out t)) return t;
			var pd = FindPropertyDescriptor(fieldName);
			return pd == null ? typeof(object) : pd.PropertyType;
		}
		public object ConvertKeyValue(string key) {
			var t = GetFieldType(treeList.KeyFieldName);
			return ConvertEditingValue(key, treeList.KeyFieldName) ?? key;
		}
		public object ConvertEditingValue(object value, string fieldName) {
			if(value == null || value is DBNull) return null;
			var t = GetFieldType(fieldName);
			t = Nullable.GetUnderlyingType(t) ?? t;
			if(t == typeof(object) || t.IsInstanceOfType(value)) return value;
			if(value is string && (string)value == "") return null;
			try { return Convert.ChangeType(value, t, CultureInfo.InvariantCulture); } catch { return value; }
		}
		public TreeListNodeIterator CreateNodeIterator(TreeListNode startNode, bool filterAware) { return filterAware ? new TreeListFilterNodeIterator(startNode) : new TreeListNodeIterator(startNode); }
		public TreeListRowInfo GetPopupEditFormRowInfo() { return new TreeListRowInfo(GetNodeByKey(EditingKey), new List<TreeListRowIndentType>(), CheckState.Unchecked); }
		public IOrderedDictionary GetDataSourceParameters(DataSourceView view, GetDataSourceParametersMode mode) { return null; }
		public void InsertNodeDataCore(ASPxDataInsertingEventArgs args) { treeList.InsertNodeData(args); }
		public void UpdateNodeDataCore(ASPxDataUpdatingEventArgs args) { treeList.UpdateNodeData(args); }

		IEnumerable<TreeListNode> AllVisibleNodes() {
			bool all = (RowsCreationFlags & TreeListRowsCreationFlags.ExpandAll) != 0;
			var stack = new Stack<IEnumerator>();
			var result = new List<TreeListNode>();
			Action<TreeListNode> walk = null;
			walk = n => { foreach(TreeListNode c in n.ChildNodes) { result.Add(c); if(c.HasChildren && (all || c.Expanded)) walk(c); } };
			walk(RootNode);
			return result;
		}
		/// <summary>The rows to render (one per visible node of the current page) with their indent cells.</summary>
		public List<TreeListRowInfo> Rows {
			get {
				if(rows != null) return rows;
				var visible = AllVisibleNodes().ToList();
				bool ignorePaging = (RowsCreationFlags & TreeListRowsCreationFlags.IgnorePaging) != 0 || PageIndex < 0 || treeList.SettingsPager.Mode == TreeListPagerMode.ShowAllNodes;
				if(!ignorePaging && PageSize > 0) visible = visible.Skip(Math.Min(PageIndex, PageCount - 1) * PageSize).Take(PageSize).ToList();
				rows = visible.Select(n => new TreeListRowInfo(n, GetIndents(n), GetNodeCheckState(n.Key))).ToList();
				return rows;
			}
		}
		List<TreeListRowIndentType> GetIndents(TreeListNode node) {
			var list = new List<TreeListRowIndentType>();
			var chain = new List<TreeListNode>();
			for(var p = node.ParentNode; p != null; p = p.ParentNode) chain.Insert(0, p);
			foreach(var a in chain) list.Add(a.IsLastChild ? TreeListRowIndentType.None : TreeListRowIndentType.Middle);
			list.Add(node.ParentNode == null && node.IsFirstChild && node.IsLastChild ? TreeListRowIndentType.Root
				: node.IsLastChild ? TreeListRowIndentType.Last : node.IsFirstChild && node.ParentNode == null ? TreeListRowIndentType.First : TreeListRowIndentType.Middle);
			return list;
		}
		public int MaxVisibleLevel { get { return Rows.Count == 0 ? 1 : Rows.Max(r => r.Indents.Count); } }
	}
}
