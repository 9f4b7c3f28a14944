// Stand-in for DevExpress.Web (outside code that can't be had): the rest of ASPxTreeList — the control itself.
// It shows a tree from a data source by KeyFieldName and ParentFieldName, using DevExpress.Web.ASPxTreeList's columns, settings,
// commands and events; expand/collapse, paging, sorting, selection and custom callbacks post back to it.
// Compiled into 002.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Data;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList {
	/// <summary>
	/// Turns the bound data into a node tree and keeps that tree's view state between requests. The
	/// data items come from DataSource or, when that is null, from the view of the IDataSource
	/// control named by DataSourceID, found by searching up the naming containers. Expanded,
	/// selected, page, focused and editing keys travel in control state. Each postback or callback
	/// argument of the form "NAME|args" goes to CreateCommand, which builds a command object to
	/// run. Edits go first to the NodeInserting, NodeUpdating and NodeDeleting handlers and then,
	/// unless a handler cancels, to the data source view.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxTreeList : ASPxWebControl, INamingContainer, IWebColumnsOwner, IFilterHelperOwner, IBatchEditHelperOwner, ITreeListExportOwner,
		IPostBackDataHandler, IPostBackEventHandler, ICallbackEventHandler {
		readonly TreeListColumnCollection columns;
		readonly TreeListDataHelper treeDataHelper;
		readonly TreeListRenderHelper renderHelper;
		readonly TreeListFilterHelper filterHelper;
		readonly TreeListSettings settings;
		readonly TreeListSettingsBehavior settingsBehavior;
		readonly TreeListSettingsEditing settingsEditing;
		readonly TreeListSettingsSelection settingsSelection;
		readonly TreeListSettingsPager settingsPager;
		readonly TreeListSettingsLoadingPanel settingsLoadingPanel;
		readonly TreeListSettingsDataSecurity settingsDataSecurity;
		readonly TreeListSettingsExport settingsExport;
		readonly TreeListSettingsText settingsText;
		readonly TreeListSettingsSearchPanel settingsSearchPanel;
		readonly TreeListTemplates templates = new TreeListTemplates();
		readonly TreeListStyles styles;
		readonly TreeListImages images = new TreeListImages();
		readonly TreeListToolbarCollection toolbars;
		readonly MenuStyles stylesToolbar;
		readonly EditorImages imagesEditors;
		readonly EditorStyles stylesEditors;
		readonly TreeListExportHelper exportHelper;
		readonly ASPxTreeListPrintSettings printSettings = new ASPxTreeListPrintSettings();
		readonly TreeListExportStyles exportStyles = new TreeListExportStyles();
		readonly TreeListEditorRegistrator editorRegistrator = new TreeListEditorRegistrator { ID = "DXEditors" };
		readonly ClientSideEvents clientSideEvents = new ClientSideEvents();
		readonly Dictionary<string, Control> cellContainers = new Dictionary<string, Control>();
		TreeListToolbarHelper toolbarHelper;
		object dataSource;
		string callbackResult;
		bool dataBound;

		public ASPxTreeList() : base(HtmlTextWriterTag.Div) {
			columns = new TreeListColumnCollection(this);
			treeDataHelper = new TreeListDataHelper(this);
			renderHelper = new TreeListRenderHelper(this);
			filterHelper = new TreeListFilterHelper(this);
			settings = new TreeListSettings(this);
			settingsBehavior = new TreeListSettingsBehavior(this);
			settingsEditing = new TreeListSettingsEditing(this);
			settingsSelection = new TreeListSettingsSelection(this);
			settingsPager = new TreeListSettingsPager(this);
			settingsLoadingPanel = new TreeListSettingsLoadingPanel(this);
			settingsDataSecurity = new TreeListSettingsDataSecurity(this);
			settingsExport = new TreeListSettingsExport(this);
			settingsText = new TreeListSettingsText(this);
			settingsSearchPanel = new TreeListSettingsSearchPanel(this);
			styles = new TreeListStyles(this);
			toolbars = new TreeListToolbarCollection(this);
			stylesToolbar = new MenuStyles(this);
			imagesEditors = new EditorImages(this);
			stylesEditors = new EditorStyles(this);
			exportHelper = new TreeListExportHelper(this);
		}

		#region properties
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListColumnCollection Columns { get { return columns; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettings Settings { get { return settings; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsBehavior SettingsBehavior { get { return settingsBehavior; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsEditing SettingsEditing { get { return settingsEditing; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsSelection SettingsSelection { get { return settingsSelection; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsPager SettingsPager { get { return settingsPager; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsLoadingPanel SettingsLoadingPanel { get { return settingsLoadingPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsDataSecurity SettingsDataSecurity { get { return settingsDataSecurity; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsExport SettingsExport { get { return settingsExport; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsText SettingsText { get { return settingsText; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsSearchPanel SettingsSearchPanel { get { return settingsSearchPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListTemplates Templates { get { return templates; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListStyles Styles { get { return styles; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListImages Images { get { return images; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public TreeListToolbarCollection Toolbars { get { return toolbars; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ClientSideEvents ClientSideEvents { get { return clientSideEvents; } }
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public MenuStyles StylesToolbar { get { return stylesToolbar; } }
		public EditorImages ImagesEditors { get { return imagesEditors; } }
		public EditorStyles StylesEditors { get { return stylesEditors; } }
		public string KeyFieldName { get { return (string)ViewState["KeyFieldName"] ?? ""; } set { ViewState["KeyFieldName"] = value; treeDataHelper.Reset(); } }
		public string ParentFieldName { get { return (string)ViewState["ParentFieldName"] ?? ""; } set { ViewState["ParentFieldName"] = value; treeDataHelper.Reset(); } }
		public string PreviewFieldName { get; set; }
		public bool AutoGenerateColumns { get { return (bool)(ViewState["AutoGenerateColumns"] ?? true); } set { ViewState["AutoGenerateColumns"] = value; } }
		public string FilterExpression { get { return (string)ViewState["FilterExpression"] ?? ""; } set { ViewState["FilterExpression"] = value; OnFilterChanged(true); } }
		public bool FilterEnabled { get { return (bool)(ViewState["FilterEnabled"] ?? true); } set { ViewState["FilterEnabled"] = value; } }
		public string SearchPanelFilter { get { return (string)ViewState["SearchPanelFilter"] ?? ""; } set { ViewState["SearchPanelFilter"] = value; } }
		public string DataSourceID { get; set; }
		public object DataSource { get { return dataSource; } set { dataSource = value; treeDataHelper.Reset(); } }
		public new bool ChildControlsCreated { get { return base.ChildControlsCreated; } set { base.ChildControlsCreated = value; } }
		public TreeListNode RootNode { get { return treeDataHelper.RootNode; } }
		public TreeListNode FocusedNode { get { return treeDataHelper.GetNodeByKey(treeDataHelper.FocusedNodeKey); } }
		public string EditingNodeKey { get { return treeDataHelper.EditingKey; } }
		public bool IsEditing { get { return treeDataHelper.IsEditing; } }
		public bool IsNewNodeEditing { get { return treeDataHelper.IsNewNodeEditing; } }
		public int PageIndex { get { return treeDataHelper.PageIndex; } set { treeDataHelper.PageIndex = value; } }
		public int PageCount { get { return treeDataHelper.PageCount; } }
		public bool IsExported { get; private set; }
		public bool Initialized { get; private set; }
		public object DataSourceViewSchema { get { return null; } }
		public List<TreeListDataColumn> DataColumns { get { return columns.OfType<TreeListDataColumn>().ToList(); } }
		public ReadOnlyTreeListColumnCollection<TreeListColumn> VisibleColumns { get { return new ReadOnlyTreeListColumnCollection<TreeListColumn>(columns.GetVisible<TreeListColumn>()); } }
		protected internal TreeListDataHelper TreeDataHelper { get { return treeDataHelper; } }
		protected internal TreeListRenderHelper RenderHelper { get { return renderHelper; } }
		protected internal TreeListFilterHelper FilterHelper { get { return filterHelper; } }
		protected internal TreeListToolbarHelper ToolbarHelper { get { return toolbarHelper ?? (toolbarHelper = new TreeListToolbarHelper(this)); } }
		protected internal TreeListEditorRegistrator EditorRegistrator { get { return editorRegistrator; } }
		protected internal TreeListDataGuard DataGuard { get { return dataGuard ?? (dataGuard = new TreeListDataGuard()); } }
		TreeListDataGuard dataGuard;
		Control IFilterHelperOwner.Control { get { return this; } }
		Control IBatchEditHelperOwner.Control { get { return this; } }
		ASPxTreeList ITreeListExportOwner.ExportTreeList { get { return this; } }
		ASPxTreeListPrintSettings ITreeListExportOwner.ExportSettings { get { return printSettings; } }
		TreeListExportStyles ITreeListExportOwner.ExportStyles { get { return exportStyles; } }
		#endregion

		#region events
		public event TreeListNodeEventHandler NodeExpanded, NodeCollapsed, FocusedNodeChanged;
		public event TreeListNodeCancelEventHandler NodeExpanding, NodeCollapsing;
		public event TreeListCustomCallbackEventHandler CustomCallback;
		public event TreeListCustomDataCallbackEventHandler CustomDataCallback;
		public event TreeListHtmlDataCellEventHandler HtmlDataCellPrepared;
		public event TreeListHtmlRowEventHandler HtmlRowPrepared;
		public event TreeListHtmlCommandCellEventHandler HtmlCommandCellPrepared;
		public event TreeListColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event TreeListNodeValidationEventHandler NodeValidating;
		public event ASPxTreeListBatchUpdateEventHandler BatchUpdate;
		public event ASPxTreeListEditorCreateEventHandler AutoFilterCellEditorCreate;
		public event ASPxTreeListEditorEventHandler AutoFilterCellEditorInitialize;
		public event ASPxTreeListAutoFilterEventHandler ProcessColumnAutoFilter;
		public event ASPxTreeListOnClickRowFilterEventHandler ProcessOnClickRowFilter;
		public event EventHandler PageIndexChanged, PageSizeChanged, SelectionChanged;
		public event TreeListCustomJSPropertiesEventHandler CustomJSProperties;
		public event ASPxDataInsertingEventHandler NodeInserting;
		public event ASPxDataUpdatingEventHandler NodeUpdating;
		public event ASPxDataDeletingEventHandler NodeDeleting;
		public event TreeListNodeEditingEventHandler StartNodeEditing, CancelNodeEditing;
		protected internal void RaiseNodeExpanding(TreeListNodeCancelEventArgs e) { if(NodeExpanding != null) NodeExpanding(this, e); }
		protected internal void RaiseNodeExpanded(TreeListNodeEventArgs e) { if(NodeExpanded != null) NodeExpanded(this, e); }
		protected internal void RaiseCustomCallback(TreeListCustomCallbackEventArgs e) { if(CustomCallback != null) CustomCallback(this, e); }
		protected internal void RaiseCustomDataCallback(TreeListCustomDataCallbackEventArgs e) { if(CustomDataCallback != null) CustomDataCallback(this, e); }
		protected internal void RaiseNodeValidating(TreeListNodeValidationEventArgs e) { if(NodeValidating != null) NodeValidating(this, e); }
		protected internal void RaiseBatchUpdate(ASPxTreeListBatchUpdateEventArgs e) { if(BatchUpdate != null) BatchUpdate(this, e); }
		protected internal void RaiseAutoFilterEditorCreate(ASPxTreeListEditorCreateEventArgs e) { if(AutoFilterCellEditorCreate != null) AutoFilterCellEditorCreate(this, e); }
		protected internal void RaiseAutoFilterEditorInitialize(ASPxTreeListEditorEventArgs e) { if(AutoFilterCellEditorInitialize != null) AutoFilterCellEditorInitialize(this, e); }
		protected internal void RaiseProcessColumnAutoFilter(ASPxTreeListAutoFilterEventArgs e) { if(ProcessColumnAutoFilter != null) ProcessColumnAutoFilter(this, e); }
		protected internal void RaiseProcessOnClickRowFilter(ASPxTreeListOnClickRowFilterEventArgs e) { if(ProcessOnClickRowFilter != null) ProcessOnClickRowFilter(this, e); }
		protected internal void RaisePageIndexChanged() { if(PageIndexChanged != null) PageIndexChanged(this, EventArgs.Empty); }
		protected internal void RaisePageSizeChanged() { if(PageSizeChanged != null) PageSizeChanged(this, EventArgs.Empty); }
		internal void RaiseNodeCollapsing(TreeListNodeCancelEventArgs e) { if(NodeCollapsing != null) NodeCollapsing(this, e); }
		internal void RaiseNodeCollapsed(TreeListNodeEventArgs e) { if(NodeCollapsed != null) NodeCollapsed(this, e); }
		internal void RaiseHtmlDataCellPrepared(TreeListHtmlDataCellEventArgs e) { if(HtmlDataCellPrepared != null) HtmlDataCellPrepared(this, e); }
		internal void RaiseHtmlRowPrepared(TreeListHtmlRowEventArgs e) { if(HtmlRowPrepared != null) HtmlRowPrepared(this, e); }
		internal string RaiseCustomColumnDisplayText(TreeListDataColumn column, TreeListNode node, object value, string text) {
			if(CustomColumnDisplayText == null) return text;
			var e = new TreeListColumnDisplayTextEventArgs(column, node.Key, value) { DisplayText = text };
			CustomColumnDisplayText(this, e);
			return e.DisplayText;
		}
		#endregion

		#region data
		internal IEnumerable GetDataItems() {
			object ds = dataSource;
			if(ds == null && !string.IsNullOrEmpty(DataSourceID)) {
				var view = GetDataSourceView();
				if(view != null) { IEnumerable result = null; view.Select(DataSourceSelectArguments.Empty, d => result = d); return result; }
			}
			if(ds is DataTable) return ((DataTable)ds).DefaultView;
			if(ds is DataSet) return ((DataSet)ds).Tables.Count > 0 ? ((DataSet)ds).Tables[0].DefaultView : null;
			if(ds is IListSource) return ((IListSource)ds).GetList();
			return ds as IEnumerable;
		}
		protected internal DataSourceView GetDataSourceView() {
			if(string.IsNullOrEmpty(DataSourceID)) return null;
			for(Control c = NamingContainer; c != null; c = c.NamingContainer) { var d = c.FindControl(DataSourceID) as IDataSource; if(d != null) return d.GetView(""); }
			return null;
		}
		/// <summary>Builds the nodes from the data source (and the columns when auto-generated).</summary>
		public override void DataBind() {
			OnDataBinding(EventArgs.Empty);
			treeDataHelper.Reset();
			EnsureAutoColumns();
			var root = treeDataHelper.RootNode;
			if(settingsBehavior.AutoExpandAllNodes && !dataBound) ExpandAll();
			dataBound = true;
			ChildControlsCreated = false;
			EnsureChildControls();
			OnDataBound(EventArgs.Empty);
		}
		void EnsureAutoColumns() {
			if(!AutoGenerateColumns || columns.Count > 0) return;
			var data = GetDataItems();
			if(data == null) return;
			var view = data as DataView;
			IEnumerable<PropertyDescriptor> props = view != null ? ((ITypedList)view).GetItemProperties(null).Cast<PropertyDescriptor>()
				: data.Cast<object>().Take(1).SelectMany(o => TypeDescriptor.GetProperties(o).Cast<PropertyDescriptor>());
			foreach(var p in props.ToList()) {
				if(p.Name == KeyFieldName || p.Name == ParentFieldName) continue;
				var c = TreeListDataColumn.CreateInstance(p.PropertyType);
				c.FieldName = p.Name;
				c.AutoGenerated = true;
				columns.Add(c);
			}
		}
		public void EnsureNodesCreated() { var r = treeDataHelper.RootNode; }
		public TreeListNode FindNodeByKeyValue(string keyValue) { return treeDataHelper.GetNodeByKey(keyValue); }
		public TreeListNode FindNodeByFieldValue(string fieldName, object value) { return treeDataHelper.AllNodes.FirstOrDefault(n => Equals(n.GetValue(fieldName), value)); }
		public TreeListNodeIterator CreateNodeIterator() { return new TreeListNodeIterator(RootNode); }
		public List<TreeListNode> GetVisibleNodes() { return renderHelper.Rows.Select(r => r.Node).ToList(); }
		public List<TreeListNode> GetSelectedNodes() { return GetSelectedNodes(false); }
		public List<TreeListNode> GetSelectedNodes(bool visibleOnly) {
			var all = visibleOnly ? GetVisibleNodes() : treeDataHelper.AllNodes.ToList();
			return all.Where(n => n.Selected).ToList();
		}
		public List<TreeListNode> GetAllNodes() { return treeDataHelper.AllNodes.ToList(); }
		public void ExpandAll() { foreach(var n in treeDataHelper.AllNodes) if(n.HasChildren) treeDataHelper.SetNodeExpanded(n.Key, true); }
		public void CollapseAll() { foreach(var n in treeDataHelper.AllNodes) treeDataHelper.SetNodeExpanded(n.Key, false); }
		public void ExpandToLevel(int level) { foreach(var n in treeDataHelper.AllNodes) if(n.HasChildren && n.Level < level) treeDataHelper.SetNodeExpanded(n.Key, true); }
		public void ClearSort() { KillSortingInfo(); treeDataHelper.Reset(); }
		protected internal void KillSortingInfo() { foreach(var c in DataColumns) { c.SetSortIndex(-1); c.SetSortOrder(ColumnSortOrder.None); } }
		protected internal void UpdateDataColumnSortIndex(TreeListDataColumn column, int value) { column.SetSortIndex(value); OnSortChanged(); }
		protected internal void UpdateDataColumnSortOrder(TreeListDataColumn column, ColumnSortOrder value) {
			column.SetSortOrder(value);
			if(value != ColumnSortOrder.None && column.SortIndex < 0) column.SetSortIndex(DataColumns.Count(c => c.SortIndex >= 0));
			if(value == ColumnSortOrder.None) column.SetSortIndex(-1);
			OnSortChanged();
		}
		protected internal void OnSortChanged() { treeDataHelper.Reset(); ChildControlsCreated = false; }
		protected internal void OnFilterChanged(bool resetPage) { treeDataHelper.ResetVisibleData(); }
		protected internal void ResetVisibleColumns() { ChildControlsCreated = false; }
		protected internal IEnumerable<TreeListDataColumn> GetSortableColumns() { return DataColumns.Where(c => renderHelper.IsColumnSortable(c)); }
		public TreeListDataColumn FindDataColumn(int index) { return index >= 0 && index < columns.Count ? columns[index] as TreeListDataColumn : null; }
		public TreeListDataColumn FindDataColumn(string fieldName) { return DataColumns.FirstOrDefault(c => c.FieldName == fieldName); }
		protected internal int GetColumnGlobalIndex(TreeListColumn column) { return columns.IndexOf(column); }
		public void AutoFilterByColumn(TreeListDataColumn column, string value) {
			filterHelper.ApplyColumnAutoFilter(column, value);
			ViewState["FilterExpression"] = DevExpress.Data.Filtering.CriteriaOperator.ToString(DevExpress.Data.Filtering.CriteriaOperator.And(filterHelper.ColumnFilterInfo.Values));
			OnFilterChanged(true);
		}
		/// <summary>
		/// Empty body in this stub, so no filter control is shown; in DevExpress the method shows
		/// the tree list's filter control.
		/// </summary>
		public void ShowFilterControl() { }
		/// <summary>
		/// Empty body in this stub, so nothing changes; in DevExpress the method hides the filter
		/// control.
		/// </summary>
		public void HideFilterControl() { }
		protected internal bool IsPartialCallbackPossible() { return false; }
		public bool IsAccessibilityCompliantRender() { return false; }
		protected internal bool IsRightToLeftInternal { get { return RightToLeft == DevExpress.Utils.DefaultBoolean.True; } }
		public Table GetDataTable() { return renderedTable; }
		Table renderedTable;
		protected internal object UpdateClientValue(object value, IWebGridDataColumnBase column, bool isNew, string nodeKey) { return value; }
		#endregion

		#region editing
		public void StartEdit(string nodeKey) {
			var e = new TreeListNodeEditingEventArgs(nodeKey);
			if(StartNodeEditing != null) StartNodeEditing(this, e);
			if(e.Cancel) return;
			treeDataHelper.EditingKey = nodeKey; treeDataHelper.IsNewNodeEditing = false; treeDataHelper.ClearEditingValues();
		}
		public void StartEditNewNode(string parentNodeKey) { treeDataHelper.EditingKey = parentNodeKey ?? ""; treeDataHelper.IsNewNodeEditing = true; treeDataHelper.ClearEditingValues(); }
		public void CancelEdit() {
			if(treeDataHelper.EditingKey != null && CancelNodeEditing != null) CancelNodeEditing(this, new TreeListNodeEditingEventArgs(treeDataHelper.EditingKey));
			treeDataHelper.EditingKey = null; treeDataHelper.IsNewNodeEditing = false; treeDataHelper.ClearEditingValues();
		}
		/// <summary>Writes the edited values (validation, then NodeUpdating/NodeInserting or the data source).</summary>
		public void UpdateEdit() {
			if(!IsEditing) return;
			var v = new TreeListNodeValidationEventArgs(IsNewNodeEditing);
			foreach(var p in treeDataHelper.EditingValues) v.NewValues[p.Key] = p.Value;
			RaiseNodeValidating(v);
			if(v.HasErrors) return;
			if(IsNewNodeEditing) {
				var ins = new ASPxDataInsertValues(null);
				foreach(DictionaryEntry e in v.NewValues) ins.NewValues[e.Key] = e.Value;
				if(!string.IsNullOrEmpty(ParentFieldName) && !string.IsNullOrEmpty(EditingNodeKey)) ins.NewValues[ParentFieldName] = treeDataHelper.ConvertKeyValue(EditingNodeKey);
				InsertNodeData(new ASPxDataInsertingEventArgs(ins));
			} else {
				var upd = new ASPxDataUpdateValues(EditingNodeKey);
				upd.Keys[KeyFieldName] = treeDataHelper.ConvertKeyValue(EditingNodeKey);
				var node = FindNodeByKeyValue(EditingNodeKey);
				foreach(DictionaryEntry e in v.NewValues) { upd.NewValues[e.Key] = e.Value; upd.OldValues[e.Key] = node == null ? null : node.GetValue((string)e.Key); }
				UpdateNodeData(new ASPxDataUpdatingEventArgs(upd));
			}
			treeDataHelper.EditingKey = null; treeDataHelper.IsNewNodeEditing = false; treeDataHelper.ClearEditingValues();
			treeDataHelper.Reset();
		}
		internal void InsertNodeData(ASPxDataInsertingEventArgs args) {
			if(NodeInserting != null) NodeInserting(this, args);
			if(args.Cancel) return;
			var view = GetDataSourceView();
			if(view != null && view.CanInsert) view.Insert(args.NewValues, (n, ex) => ex == null);
			else if(NodeInserting == null) throw new NotSupportedException("Inserting needs a NodeInserting handler or an insertable data source.");
		}
		internal void UpdateNodeData(ASPxDataUpdatingEventArgs args) {
			if(NodeUpdating != null) NodeUpdating(this, args);
			if(args.Cancel) return;
			var view = GetDataSourceView();
			if(view != null && view.CanUpdate) view.Update(args.Keys, args.NewValues, args.OldValues, (n, ex) => ex == null);
			else if(NodeUpdating == null) throw new NotSupportedException("Updating needs a NodeUpdating handler or an updatable data source.");
		}
		protected internal void DeleteNodeInternal(string nodeKey) {
			var node = FindNodeByKeyValue(nodeKey);
			if(node == null) return;
			var del = new ASPxDataDeleteValues(nodeKey);
			del.Keys[KeyFieldName] = treeDataHelper.ConvertKeyValue(nodeKey);
			foreach(var f in treeDataHelper.FieldNames) del.Values[f] = node.GetValue(f);
			var args = new ASPxDataDeletingEventArgs(del);
			if(NodeDeleting != null) NodeDeleting(this, args);
			if(args.Cancel) return;
			var view = GetDataSourceView();
			if(view != null && view.CanDelete) view.Delete(args.Keys, args.Values, (n, ex) => ex == null);
			treeDataHelper.Reset();
		}
		protected internal void MoveNodeInternal(string nodeKey, string parentNodeKey) {
			var node = FindNodeByKeyValue(nodeKey);
			if(node == null || string.IsNullOrEmpty(ParentFieldName)) return;
			var upd = new ASPxDataUpdateValues(nodeKey);
			upd.Keys[KeyFieldName] = treeDataHelper.ConvertKeyValue(nodeKey);
			upd.OldValues[ParentFieldName] = node.GetValue(ParentFieldName);
			upd.NewValues[ParentFieldName] = string.IsNullOrEmpty(parentNodeKey) ? null : treeDataHelper.ConvertKeyValue(parentNodeKey);
			UpdateNodeData(new ASPxDataUpdatingEventArgs(upd));
			treeDataHelper.Reset();
		}
		#endregion

		#region export
		public void ExportPdfToResponse() { IsExported = true; try { exportHelper.WritePdfToResponse(ExportFileName, true, null); } finally { IsExported = false; } }
		public void ExportXlsToResponse() { IsExported = true; try { exportHelper.WriteXlsToResponse(ExportFileName, true, null); } finally { IsExported = false; } }
		public void ExportXlsxToResponse() { IsExported = true; try { exportHelper.WriteXlsxToResponse(ExportFileName, true, null); } finally { IsExported = false; } }
		public void ExportRtfToResponse() { IsExported = true; try { exportHelper.WriteRtfToResponse(ExportFileName, true, null); } finally { IsExported = false; } }
		public void ExportDocxToResponse() { IsExported = true; try { exportHelper.WriteDocxToResponse(ExportFileName, true, null); } finally { IsExported = false; } }
		public void WriteXls(Stream stream) { IsExported = true; try { exportHelper.WriteXlsCore(stream, null); } finally { IsExported = false; } }
		public void WritePdf(Stream stream) { IsExported = true; try { exportHelper.WritePdfCore(stream, null); } finally { IsExported = false; } }
		string ExportFileName { get { return string.IsNullOrEmpty(settingsExport.FileName) ? (ID ?? "TreeList") : settingsExport.FileName; } }
		#endregion

		#region hierarchy, state, postback and callbacks
		protected override void OnInit(EventArgs e) { base.OnInit(e); if(Page != null) Page.RegisterRequiresControlState(this); Initialized = true; }
		protected override object SaveControlState() {
			return new object[] { base.SaveControlState(), treeDataHelper.ExpandedKeys.ToArray(), treeDataHelper.SelectedKeys.ToArray(), treeDataHelper.PageIndex, treeDataHelper.FocusedNodeKey, treeDataHelper.EditingKey, dataBound };
		}
		protected override void LoadControlState(object savedState) {
			var s = savedState as object[];
			if(s == null) { base.LoadControlState(savedState); return; }
			base.LoadControlState(s[0]);
			foreach(var k in (string[])s[1]) treeDataHelper.ExpandedKeys.Add(k);
			foreach(var k in (string[])s[2]) treeDataHelper.SelectedKeys.Add(k);
			treeDataHelper.PageIndex = (int)s[3];
			treeDataHelper.FocusedNodeKey = (string)s[4];
			treeDataHelper.EditingKey = (string)s[5];
			dataBound = (bool)s[6];
		}
		protected override void CreateChildControls() {
			Controls.Clear();
			cellContainers.Clear();
			Controls.Add(editorRegistrator);
			if(GetDataItems() == null) return;
			EnsureAutoColumns();
			treeDataHelper.PageSize = settingsPager.PageSize;
			foreach(var row in renderHelper.Rows) {
				foreach(var col in renderHelper.VisibleColumns.OfType<TreeListDataColumn>()) {
					var template = col.DataCellTemplate ?? templates.DataCell;
					if(template == null) continue;
					var c = new TreeListDataCellTemplateContainer(this, row.Node, col) { ID = "dc" + Controls.Count };
					template.InstantiateIn(c);
					Controls.Add(c);
					c.DataBind();
					cellContainers[CellKey(row.NodeKey, col)] = c;
				}
			}
		}
		internal static string CellKey(string nodeKey, TreeListColumn column) { return nodeKey + "\u001f" + column.Index; }
		internal Control GetCellContainer(string nodeKey, TreeListColumn column) { Control c; return cellContainers.TryGetValue(CellKey(nodeKey, column), out c) ? c : null; }
		public Control FindDataCellTemplateControl(string nodeKey, TreeListDataColumn column, string id) {
			EnsureChildControls();
			var c = GetCellContainer(nodeKey, column);
			return c == null ? null : c.FindControl(id);
		}
		/// <summary>
		/// Always null in this stub, whatever the column or id; DevExpress returns the control with
		/// that id from the column's edit cell template while a node is edited.
		/// </summary>
		public Control FindEditCellTemplateControl(TreeListDataColumn column, string id) { return null; }
		/// <summary>
		/// Always null in this stub; DevExpress looks the id up in the edit form template of the
		/// node being edited.
		/// </summary>
		public Control FindEditFormTemplateControl(string id) { return null; }
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if(Page != null) Page.RegisterRequiresPostBack(this); }
		internal string SelectionInputName { get { return UniqueID + "$DXSel"; } }
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			string shown = postCollection[SelectionInputName + "$present"];
			if(shown == null) return false;
			var posted = new HashSet<string>(postCollection.GetValues(SelectionInputName) ?? new string[0]);
			bool changed = false;
			foreach(var k in shown.Split(new[] { '\u001f' }, StringSplitOptions.RemoveEmptyEntries)) {
				bool want = posted.Contains(k);
				if(want != treeDataHelper.IsNodeSelected(k)) { treeDataHelper.SetNodeSelected(k, want); changed = true; }
			}
			return changed;
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() { if(SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) { var cmd = CreateCommand(eventArgument); if(cmd != null) { cmd.Execute(); ChildControlsCreated = false; } }
		/// <summary>Callback: a command by name ("NAME|args"); the result is the command's result as JSON.</summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) {
			var cmd = CreateCommand(eventArgument);
			if(cmd == null) { callbackResult = ""; return; }
			cmd.Execute();
			ChildControlsCreated = false;
			var result = cmd.GetCallbackResult();
			callbackResult = result == null ? "" : new JavaScriptSerializer().Serialize(result.Cast<DictionaryEntry>().ToDictionary(d => d.Key.ToString(), d => d.Value));
		}
		string ICallbackEventHandler.GetCallbackResult() { return callbackResult ?? ""; }
		/// <summary>Runs a callback as the client would (for server code and tests); returns the JSON result.</summary>
		public string PerformCallback(string eventArgument) { var h = (ICallbackEventHandler)this; h.RaiseCallbackEvent(eventArgument); return h.GetCallbackResult(); }
		protected internal TreeListCommand CreateCommand(string eventArgument) {
			if(string.IsNullOrEmpty(eventArgument)) return null;
			int bar = eventArgument.IndexOf('|');
			string name = bar < 0 ? eventArgument : eventArgument.Substring(0, bar), args = bar < 0 ? "" : eventArgument.Substring(bar + 1);
			switch(name.ToUpperInvariant()) {
				case "EXPAND": return new TreeListExpandCommand(this, args);
				case "COLLAPSE": return new TreeListCollapseCommand(this, args);
				case "EXPANDALL": return new TreeListExpandAllCommand(this);
				case "COLLAPSEALL": return new TreeListCollapseAllCommand(this);
				case "PAGER": return new TreeListPagerCommand(this, args);
				case "SORT": return new TreeListSortCommand(this, args);
				case "CLEARSORT": return new TreeListClearSortingCommand(this);
				case "CUSTOMCALLBACK": case "CUSTOM": return new TreeListCustomCallbackCommand(this, args);
				case "CUSTOMDATACALLBACK": case "DATA": return new TreeListCustomDataCallbackCommand(this, args);
				case "MOVECOLUMN": return new TreeListMoveColumnCommand(this, args);
				case "STARTEDIT": return new TreeListStartEditCommand(this, args);
				case "UPDATEEDIT": return new TreeListUpdateEditCommand(this);
				case "CANCELEDIT": return new TreeListCancelEditCommand(this);
				case "MOVENODE": return new TreeListMoveNodeCommand(this, args);
				case "DELETENODE": return new TreeListDeleteNodeCommand(this, args);
				case "NEWNODE": return new TreeListStartEditNewNodeCommand(this, args);
				case "APPLYAUTOFILTER": return new TreeListApplyAutoFilterCommand(this, args);
				case "APPLYFILTER": return new TreeListApplyFilterCommand(this, args);
				case "REFRESH": return new TreeListRefreshCommand(this);
				case "EXPORT": return new TreeListExportCommand(this, args);
				default: return new TreeListDummyCommand(this);
			}
		}
		void IWebColumnsOwner.OnColumnCollectionChanged() { ChildControlsCreated = false; }
		protected override void Render(HtmlTextWriter writer) { EnsureChildControls(); base.Render(writer); RenderClientObject(writer); }
		protected override void RenderContents(HtmlTextWriter writer) {
			renderedTable = renderHelper.CreateTable();
			renderedTable.RenderControl(writer);
			renderHelper.RenderSelectionState(writer);
			renderHelper.RenderPager(writer);
		}
		protected override void RenderChildren(HtmlTextWriter writer) { }
		#endregion
	}
	public class TreeListDataGuard {
		public void SetEditorVisible(IWebGridDataColumnBase column, bool visible) { }
	}
}
