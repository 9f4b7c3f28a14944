/*
 * Adapts the shared batch-edit pipeline to a tree list. LoadClientState turns the client's flat
 * insert state into a tree of TreeListNodeInfo, and InsertRecords walks that tree depth-first so
 * that each parent is written before its children. BeginInsertNode and EndInsertNode bracket each
 * insert, so SetInsertedNodeKeyValue can map a client-generated key to the real key; later
 * children use that map to resolve their parent. Updates, deletes and validation read the edited
 * values from the base class's client dictionaries and pass them to the tree list's data helper
 * and events. A second class supplies the tree-list cell and indent styles for client-side batch
 * editing.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Data;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.Web.Data;
	using DevExpress.Web.Internal;
	using DevExpress.Web.Localization;

	public class TreeListBatchEditHelper : BatchEditHelper {
		/// <summary>
		/// Sentinel that marks an unresolved parent, kept apart from null, which means the root;
		/// GetInsertedNodeParentNodeKeyValue throws if the sentinel is still in place.
		/// </summary>
		internal static readonly object EmptyParentNodeKey = new object();

		/// <summary>
		/// Fields in which the client sends a new node's parent key and its own key;
		/// CheckEditDictionary removes both before the values reach the data source.
		/// </summary>
		public const string ParentRecordKeyName = "DX_ParentRecordKey_DX";
		public const string ClientRecordKeyName = "DX_RecordKey_DX";
		/// <summary>
		/// Prefix of client-generated keys for nodes that do not exist in the data source yet.
		/// </summary>
		private const string DXClientGuidKey = "DXGUID";

		/// <summary>
		/// True only between BeginInsertNode and EndInsertNode, so SetInsertedNodeKeyValue records
		/// a key only while a node is being inserted.
		/// </summary>
		bool nodeInsertProcessing;
		string insertingNodeKey;

		public TreeListBatchEditHelper(IBatchEditHelperOwner owner) : base(owner) {
			this.InsertedNodesKeyHash = new Dictionary<string, object>();
			this.ClientInsertNodeState = new List<TreeListNodeInfo>();
		}
		public ASPxTreeList TreeList { get { return Control as ASPxTreeList; } }
		protected internal List<TreeListNodeInfo> ClientInsertNodeState { get; set; }
		protected TreeListDataHelper DataHelper { get { return TreeList.TreeDataHelper; } }
		protected internal TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		/// <summary>
		/// Maps each client-generated key to the key value reported through
		/// SetInsertedNodeKeyValue, so a child inserted later can find its new parent.
		/// </summary>
		protected Dictionary<string, object> InsertedNodesKeyHash { get; private set; }

		public override void LoadClientState(Hashtable state) {
			base.LoadClientState(state);
			// Cleared first so that loading the state again does not add the same nodes twice.
			this.ClientInsertNodeState.Clear();
			LoadInsertNodesState(ClientInsertState, ClientInsertNodeState);
		}
		protected override void OnBatchUpdate(ASPxDataBatchUpdateEventArgs args) {
			ASPxTreeListBatchUpdateEventArgs treeListBatchUpdateEventArgs = CreateBatchUpdateArgs(args);
			TreeList.RaiseBatchUpdate(treeListBatchUpdateEventArgs);
			args.Handled = treeListBatchUpdateEventArgs.Handled;
		}
		protected virtual ASPxTreeListBatchUpdateEventArgs CreateBatchUpdateArgs(ASPxDataBatchUpdateEventArgs source) {
			ASPxTreeListBatchUpdateEventArgs result = new ASPxTreeListBatchUpdateEventArgs();
			result.UpdateValues.AddRange(source.UpdateValues);
			result.DeleteValues.AddRange(source.DeleteValues);
			List<ASPxDataInsertValues> validNodeValues = new List<ASPxDataInsertValues>();
			// Keeps only the nodes that passed validation and have values, then replaces
			// source.InsertValues with them; invalid nodes and every descendant of an invalid node
			// are dropped.
			PopulateInsertNodeInfo(this.ClientInsertNodeState, result.InsertNodes, source.InsertValues, validNodeValues);
			source.InsertValues.Clear();
			source.InsertValues.AddRange(validNodeValues);
			return result;
		}
		/// <summary>
		/// A node's children are visited only when the node itself was accepted. For example, an
		/// invalid parent drops its valid child. Values are matched by comparing
		/// RecordKey.ToString() with NodeKey.
		/// </summary>
		protected void PopulateInsertNodeInfo(List<TreeListNodeInfo> source, List<ASPxTreeListInsertNodeInfo> target, List<ASPxDataInsertValues> values, List<ASPxDataInsertValues> validNodeValues) {
			foreach(TreeListNodeInfo clientNodeInfo in source) {
				// A key with no validation entry counts as invalid.
				bool isValid = InsertRecordValidationState.ContainsKey(clientNodeInfo.NodeKey) && InsertRecordValidationState[clientNodeInfo.NodeKey];
				ASPxDataInsertValues nodeValues = values.FirstOrDefault(v => v.RecordKey.ToString() == clientNodeInfo.NodeKey);
				if(isValid && nodeValues != null) {
					var nodeInfo = new ASPxTreeListInsertNodeInfo(nodeValues);
					target.Add(nodeInfo);
					validNodeValues.Add(nodeValues);
					PopulateInsertNodeInfo(clientNodeInfo.ChildNodes, nodeInfo.ChildNodes, values, validNodeValues);
				}
			}
		}
		protected override void InsertRecords() {
			if(AllowInsert) {
				InsertTreeListNodes(this.ClientInsertNodeState);
			}
		}
		/// <summary>
		/// Depth-first with the parent first, so a parent's key is in InsertedNodesKeyHash before
		/// its children resolve their parent in CheckEditDictionary.
		/// </summary>
		protected virtual void InsertTreeListNodes(List<TreeListNodeInfo> nodes) {
			foreach(TreeListNodeInfo node in nodes) {
				bool isValid = InsertRecordValidationState.ContainsKey(node.NodeKey) && InsertRecordValidationState[node.NodeKey];
				if(isValid) {
					SafeExecuteAction(InsertRecord, node.NodeKey);
					InsertedRecordKeys.Add(node.NodeKey);
					InsertTreeListNodes(node.ChildNodes);
				}
			}
		}
		protected override void InsertRecord(object key) {
			var args = new ASPxDataInsertingEventArgs(CreateDataInsertValues(key));
			// For inserts, CheckEditDictionary resolves the parent key, which requires the parent
			// to have been inserted already.
			CheckEditDictionary(args.NewValues, GetDataSourceParametersMode.Insert);
			// Begins before InsertNodeDataCore so that any key reported during the insert is
			// stored under this node's client key.
			BeginInsertNode(key as string);
			this.DataHelper.InsertNodeDataCore(args);
			// The parent key is read after CheckEditDictionary, so it is already the resolved
			// value; a non-null parent is then expanded.
			object parentKey = (args.NewValues.Contains(TreeList.ParentFieldName)) ? args.NewValues[TreeList.ParentFieldName] : null;
			EndInsertNode(parentKey);
		}
		/// <summary>
		/// A string value goes through ConvertKeyValue; other values are stored as they are. Calls
		/// made outside an insert are ignored.
		/// </summary>
		public void SetInsertedNodeKeyValue(object value) {
			if(nodeInsertProcessing && !string.IsNullOrEmpty(insertingNodeKey)) {
				object key = (value is string) ? this.DataHelper.ConvertKeyValue(value as string) : value;
				InsertedNodesKeyHash[insertingNodeKey] = key;
			}
		}
		protected void BeginInsertNode(string nodeKey) {
			this.nodeInsertProcessing = true;
			this.insertingNodeKey = nodeKey;
		}
		protected void EndInsertNode(object parentKey) {
			this.nodeInsertProcessing = false;
			this.insertingNodeKey = null;
			if(parentKey != null) {
				this.DataHelper.SetNodeExpanded(GetNodeKey(parentKey), true);
			}
		}
		/// <summary>
		/// The root client key yields null. A key with the client-generated prefix is looked up in
		/// InsertedNodesKeyHash. Any other key is converted as an existing key. For example, a
		/// prefixed parent key that has no recorded value leaves the sentinel in place, and the
		/// method throws.
		/// </summary>
		protected virtual object GetInsertedNodeParentNodeKeyValue(OrderedDictionary orderedDictionary) {
			object parentNodeKey = EmptyParentNodeKey;
			string parentClientNodeKeyValue = orderedDictionary[ParentRecordKeyName].ToString();
			if(parentClientNodeKeyValue == TreeListRenderHelper.RootNodeClientKey) return null;
			if(parentClientNodeKeyValue.StartsWith(DXClientGuidKey)) {
				if(this.InsertedNodesKeyHash.ContainsKey(parentClientNodeKeyValue))
					parentNodeKey = this.InsertedNodesKeyHash[parentClientNodeKeyValue];
			} else {
				parentNodeKey = this.DataHelper.ConvertKeyValue(parentClientNodeKeyValue);
			}
			if(parentNodeKey == EmptyParentNodeKey)
				throw new ArgumentException("The parent node key is undefined. Use the approach described at http://help.devexpress.com/#AspNet/CustomDocument120226 to specify the key value for a newly inserted parent node.");
			return parentNodeKey;
		}
		protected override void UpdateRecord(object key) {
			var args = new ASPxDataUpdatingEventArgs(CreateDataUpdateValues(key, null));
			CheckEditDictionary(args.OldValues, GetDataSourceParametersMode.Update);
			CheckEditDictionary(args.NewValues, GetDataSourceParametersMode.Update);
			this.DataHelper.UpdateNodeDataCore(args);
		}
		protected override void DeleteRecord(ASPxDataDeleteValues deleteRowValues) {
			var key = GetNodeKey(deleteRowValues.RecordKey);
			TreeList.DeleteNodeInternal(key);
		}
		protected override ASPxDataInsertValues CreateDataInsertValues(object key) {
			var insertValues = new ASPxDataInsertValues(key);
			FillEditDictionaries(null, insertValues.NewValues, null, key);
			return insertValues;
		}
		protected override ASPxDataUpdateValues CreateDataUpdateValues(object key, ParameterCollection updateParams) {
			var updateValues = new ASPxDataUpdateValues(key);
			FillEditDictionaries(updateValues.OldValues, updateValues.NewValues, updateValues.Keys, key);
			return updateValues;
		}
		protected override ASPxDataDeleteValues CreateDataDeleteValues(object key) {
			var deleteValues = new ASPxDataDeleteValues(key);
			foreach(var column in RenderHelper.AllDataColumns)
				deleteValues.Values[column.FieldName] = GetRecordValue(key, column.FieldName);
			FillEditKeys(deleteValues.Keys, key);
			return deleteValues;
		}
		/// <summary>
		/// Returns false only for a field that is neither a data column nor the parent field; a new
		/// node's parent key passes through raw so it can be resolved later.
		/// </summary>
		protected override bool ParseEditorValue(object recordKey, string fieldName, string valueFromClient, bool isNew, out object parsedValue) {
			parsedValue = null;
			bool fieldExists = true;
			if(isNew && fieldName == ParentRecordKeyName) {
				parsedValue = valueFromClient;
			} else {
				IWebGridDataColumnBase gridColumn = GetDataColumnByKey(fieldName);
				if(gridColumn != null) {
					var parsedValueFromClient = TreeList.UpdateClientValue(valueFromClient, gridColumn, isNew, TreeListNode.PrepareKey(recordKey));
					parsedValue = this.DataHelper.ConvertEditingValue(parsedValueFromClient, fieldName);
				} else if (!string.IsNullOrEmpty(TreeList.ParentFieldName) && fieldName == TreeList.ParentFieldName) {
					parsedValue = this.DataHelper.ConvertEditingValue(valueFromClient, fieldName);
				} else {
					fieldExists = false;
				}
			}
			return fieldExists;
		}
		protected override bool ValidateInsertedRecordCore(object key) { return ValidateNode(key, true); }
		protected override bool ValidateUpdatedRecordCore(object key) { return ValidateNode(key, false); }
		/// <summary>
		/// Collects every node reachable from the root through the iterator and converts each
		/// string key to the key field's type.
		/// </summary>
		protected override IEnumerable<object> GetCurrentPageRecordKeys() {
			IEnumerable<TreeListNode> nodes = this.DataHelper.CreateNodeIterator(TreeList.RootNode, false).All;
			return nodes.Select(n => this.DataHelper.ConvertKeyValue(n.Key));
		}
		protected override object GetRecordValue(object key, string fieldName) {
			TreeListNode node = GetNode(key);
			if(node == null)
				return null;
			return node.GetValue(fieldName);
		}
		protected override string GetRecordKeyForScript(object key) { return GetNodeKey(key); }
		/// <summary>
		/// Client-generated keys of new nodes stay strings so that they match ClientInsertNodeState
		/// and InsertedNodesKeyHash.
		/// </summary>
		protected override object ConvertClientKeyValue(string value, bool isNew) {
			if(isNew && value.StartsWith(DXClientGuidKey)) {
				return value;
			}
			return this.DataHelper.ConvertKeyValue(value);
		}
		protected override bool CanDeleteRecord(object itemKey) {
			var node = GetNode(itemKey);
			return node != null;
		}
		TreeListNode GetNode(object key) {
			return DataHelper.GetNodeByKey(GetNodeKey(key));
		}
		string GetNodeKey(object key) { return TreeListNode.PrepareKey(key); }
		/// <summary>
		/// A null oldValues selects insert mode. If the key has no client entry, the dictionaries
		/// are left unchanged. Old values come from the node's current data.
		/// </summary>
		void FillEditDictionaries(OrderedDictionary oldValues, OrderedDictionary newValues, OrderedDictionary keys, object key) {
			bool isInsert = (oldValues == null);
			Dictionary<object, Dictionary<string, object>> dictionary = isInsert ? (Dictionary<object, Dictionary<string, object>>)ClientInsertedValues : (Dictionary<object, Dictionary<string, object>>)ClientUpdatedValues;
			if(!dictionary.ContainsKey(key))
				return;
			Dictionary<string, object> values = dictionary[key];
			foreach(var pair in values) {
				string name = pair.Key;
				if(!isInsert)
					oldValues[name] = GetRecordValue(key, name);
				newValues[name] = pair.Value;
			}
			if(keys != null)
				FillEditKeys(keys, key);
		}
		/// <summary>
		/// Narrows the values to the data source's parameters, rewriting the given dictionary in
		/// place because the caller's event args hold that same instance.
		/// </summary>
		void CheckEditDictionary(OrderedDictionary orderedDictionary, GetDataSourceParametersMode mode) {
			var dataSourceParameters = DataHelper.GetDataSourceParameters(TreeList.GetDataSourceView(), mode);
			// An empty parameter collection is treated like no collection, so every field passes.
			if(dataSourceParameters != null && dataSourceParameters.Count == 0)
				dataSourceParameters = null;
			Dictionary<string, object> updatedRowValues = new Dictionary<string, object>();
			if(mode == GetDataSourceParametersMode.Insert) {
				// If the edits also contain ParentFieldName, the loop below overwrites this
				// resolved value.
				updatedRowValues[TreeList.ParentFieldName] = GetInsertedNodeParentNodeKeyValue(orderedDictionary);
				orderedDictionary.Remove(ParentRecordKeyName);
				orderedDictionary.Remove(ClientRecordKeyName);
			}
			foreach(DictionaryEntry entry in orderedDictionary) {
				string name = entry.Key.ToString();
				if(dataSourceParameters == null || dataSourceParameters[name] != null) {
					updatedRowValues[name] = entry.Value;
				}
			}
			orderedDictionary.Clear();
			foreach(var pair in updatedRowValues) {
				object value = pair.Value;
				// DBNull from the data is passed on as null.
				if(value == DBNull.Value) value = null;
				orderedDictionary.Add(pair.Key, value);
			}
		}
		void FillEditKeys(OrderedDictionary keys, object key) {
			string keyFieldName = TreeList.KeyFieldName;
			keys.Add(keyFieldName, key);
		}
		/// <summary>
		/// Raises NodeValidating with the same value dictionaries used for the update or insert,
		/// stores the errors by client node key and returns true only when there are no errors.
		/// </summary>
		bool ValidateNode(object key, bool isNew) {
			var e = new TreeListNodeValidationEventArgs(isNew);
			if(isNew) {
				FillEditDictionaries(null, e.NewValues, null, key);
			} else {
				FillEditDictionaries(e.OldValues, e.NewValues, e.Keys, key);
			}
			TreeList.RaiseNodeValidating(e);
			LoadNodeValidationErrors(GetNodeKey(key), e);
			return !e.HasErrors;
		}
		/// <summary>
		/// Errors for fields that have no matching edit column are dropped; the node-level error is
		/// always kept.
		/// </summary>
		void LoadNodeValidationErrors(string nodekey, TreeListNodeValidationEventArgs e) {
			var errors = new Dictionary<IWebGridDataColumnBase, string>();
			foreach(string fieldName in e.Errors.Keys) {
				IWebGridDataColumnBase column = EditColumns.FirstOrDefault(c => c.FieldName == fieldName);
				if(column != null) {
					errors[column] = e.Errors[fieldName];
				}
			}
			LoadValidationErrorsCore(new BatchEditRecordValidationErrors(nodekey, e.NodeError, errors));
		}
		/// <summary>
		/// Top-level inserted nodes are those whose parent key lacks the client-generated prefix,
		/// meaning an existing node or the root. For example, A with parent 5 and B with A's
		/// generated key as parent gives A at the top and B as A's child.
		/// </summary>
		public static void LoadInsertNodesState(Dictionary<string, Dictionary<string, string>> insertState, List<TreeListNodeInfo> insertNodeState) {
			List<Dictionary<string,string>> storage = insertState.Where(i=> !i.Value[ParentRecordKeyName].StartsWith(DXClientGuidKey)).Select(i=>i.Value).ToList();
			LoadNodesInsertState(insertNodeState, storage, insertState);
		}
		protected static void LoadNodesInsertState(List<TreeListNodeInfo> nodes, List<Dictionary<string, string>> values, Dictionary<string, Dictionary<string, string>> state) {
			foreach(Dictionary<string, string> dict in values) {
				TreeListNodeInfo node = new TreeListNodeInfo { NodeKey = dict[ClientRecordKeyName], ParentNodeKey = dict[ParentRecordKeyName] };
				nodes.Add(node);
				foreach(var pair in dict) {
					node.Values.Add(pair.Key, pair.Value);
				}
				// Children are found by scanning the whole state for entries whose parent key
				// equals this node's client key.
				var nestedChildren = state.Where(i => i.Value[ParentRecordKeyName] == node.NodeKey).Select(i => i.Value).ToList();
				LoadNodesInsertState(node.ChildNodes, nestedChildren, state);
			}
		}
	}
}
namespace DevExpress.Web.ASPxTreeList.Internal {
	using DevExpress.Web.Internal;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Supplies tree-list styles for client-side batch editing by delegating the shared style hooks
	/// to the render helper, and adds one indent-cell style for each row indent type.
	/// </summary>
	public class BatchEditClientStylesInfo : GridClientStylesInfoBase {
		internal const string IndentCellItemKey = "tlic_";

		public BatchEditClientStylesInfo(ASPxTreeList treeList) : base(treeList) { }
		protected ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
		protected TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }

		protected override WebControl CreateErrorItemControl() { return new TreeListErrorRow(RenderHelper, -2147483547); }
		protected override AppearanceStyleBase GetFocusedCellStyle() { return RenderHelper.GetFocusedCellStyle(); }
		protected override AppearanceStyleBase GetBatchEditCellStyle() { return RenderHelper.GetBatchEditCellStyle(); }
		protected override AppearanceStyleBase GetBatchEditModifiedCellStyle() { return RenderHelper.GetBatchEditModifiedCellStyle(); }
		protected override AppearanceStyleBase GetBatchEditMergedModifiedCellStyle() { return RenderHelper.GetBatchEditMergedModifiedCellStyle(); }
		protected override AppearanceStyleBase GetBatchEditDeletedItemStyle() { return RenderHelper.GetBatchEditDeletedItemStyle(); }

		protected override void AppendOwnerControlCssClassName(WebControl control) { RenderHelper.AppendGridCssClassName(control); }
		protected override Dictionary<int, AppearanceStyleBase> GetColumnBatchEditModifiedCellStyles() {
			var columns = RenderHelper.EditColumns.Where(c => !c.BatchEditModifiedCellStyle.IsEmpty);
			// Only columns with a non-empty modified-cell style are included, keyed by the
			// column's global index.
			var styles = columns.ToDictionary(c => TreeList.GetColumnGlobalIndex(c), c => (AppearanceStyleBase)c.BatchEditModifiedCellStyle);
			return styles;
		}
		protected override AppearanceStyleBase MergeStyles(AppearanceStyleBase style1, AppearanceStyleBase style2) {
			return RenderHelper.MergeStyle<AppearanceStyle>(style1, style2);
		}
		protected override void PopulateStyleInfo(Dictionary<string, object> styleInfo) {
			base.PopulateStyleInfo(styleInfo);
			// One entry for each TreeListRowIndentType value, keyed by IndentCellItemKey followed
			// by the enum name.
			foreach(TreeListRowIndentType indentType in Enum.GetValues(typeof(TreeListRowIndentType)))
				styleInfo[IndentCellItemKey + indentType] = GetStyleInfo(GetIndentStyle(indentType));
		}
		protected AppearanceStyleBase GetIndentStyle(TreeListRowIndentType indentType) {
			// Sets a fixed CSS class, then copies in the tree-line cell style for the given indent
			// type.
			var indentStyle = new AppearanceStyle { CssClass = "dxtl__IM" };
			indentStyle.CopyFrom(RenderHelper.GetTreeLineCellStyle(indentType, false));
			return indentStyle;
		}
	}
}
