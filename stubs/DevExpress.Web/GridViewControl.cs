// Stand-in for DevExpress.Web (outside code that can't be had): the ASPxGridView control and its event args.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.Web {
	public class ASPxGridViewCustomCallbackEventArgs : EventArgs {
		public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
		public string Parameters { get; private set; }
	}
	public class ASPxGridViewCustomDataCallbackEventArgs : ASPxGridViewCustomCallbackEventArgs {
		public ASPxGridViewCustomDataCallbackEventArgs(string parameters) : base(parameters) { }
		public object Result { get; set; }
	}
	public class ASPxGridViewAfterPerformCallbackEventArgs : EventArgs {
		public ASPxGridViewAfterPerformCallbackEventArgs(string callbackName, string[] args) { CallbackName = callbackName; Args = args; }
		public string CallbackName { get; private set; }
		public string[] Args { get; private set; }
	}
	public class ASPxGridViewItemEventArgs : EventArgs {
		readonly ASPxGridView grid; readonly object dataItem;
		internal ASPxGridViewItemEventArgs(ASPxGridView grid, int visibleIndex, object dataItem) { this.grid = grid; VisibleIndex = visibleIndex; this.dataItem = dataItem; }
		public int VisibleIndex { get; private set; }
		public object KeyValue { get { return grid.GetRowKeyValue(dataItem); } }
		public object GetValue(string fieldName) { return ASPxGridView.GetFieldValue(dataItem, fieldName); }
	}
	public class ASPxGridViewTableRowEventArgs : ASPxGridViewItemEventArgs {
		internal ASPxGridViewTableRowEventArgs(ASPxGridView grid, int visibleIndex, object dataItem, TableRow row, GridViewRowType rowType) : base(grid, visibleIndex, dataItem) { Row = row; RowType = rowType; }
		public TableRow Row { get; private set; }
		public GridViewRowType RowType { get; private set; }
	}
	public class ASPxGridViewTableDataCellEventArgs : ASPxGridViewItemEventArgs {
		internal ASPxGridViewTableDataCellEventArgs(ASPxGridView grid, int visibleIndex, object dataItem, TableCell cell, GridViewDataColumn column) : base(grid, visibleIndex, dataItem) { Cell = cell; DataColumn = column; }
		public TableCell Cell { get; private set; }
		public GridViewDataColumn DataColumn { get; private set; }
		public object CellValue { get { return DataColumn == null ? null : GetValue(DataColumn.FieldName); } }
	}
	public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs {
		readonly object dataItem;
		internal ASPxGridViewColumnDisplayTextEventArgs(GridViewDataColumn column, int visibleIndex, object value, object dataItem) { Column = column; VisibleIndex = visibleIndex; Value = value; this.dataItem = dataItem; }
		public GridViewDataColumn Column { get; private set; }
		public int VisibleIndex { get; private set; }
		public object Value { get; private set; }
		public string DisplayText { get; set; }
		public bool EncodeHtml { get; set; } = true;
		public object GetFieldValue(string fieldName) { return ASPxGridView.GetFieldValue(dataItem, fieldName); }
		/// <summary>
		/// The visibleIndex argument is ignored here, so this overload always reads the row whose
		/// text is being formatted; in DevExpress it reads the field of the row at the given
		/// visible index.
		/// </summary>
		public object GetFieldValue(int visibleIndex, string fieldName) { return GetFieldValue(fieldName); }
	}
	/// <summary>A data cell of the grid's table.</summary>
	public class GridViewTableDataCell : TableCell {
		public GridViewTableDataCell(GridViewDataColumn column, int visibleIndex) { DataColumn = column; VisibleIndex = visibleIndex; }
		public GridViewDataColumn DataColumn { get; private set; }
		public int VisibleIndex { get; private set; }
	}
	public class ASPxGridViewBeforeColumnGroupingSortingEventArgs : EventArgs {
		public ASPxGridViewBeforeColumnGroupingSortingEventArgs(GridViewDataColumn column, ColumnSortOrder oldSortOrder, int oldSortIndex, int oldGroupIndex) { Column = column; OldSortOrder = oldSortOrder; OldSortIndex = oldSortIndex; OldGroupIndex = oldGroupIndex; }
		public GridViewDataColumn Column { get; private set; }
		public ColumnSortOrder OldSortOrder { get; private set; }
		public int OldSortIndex { get; private set; }
		public int OldGroupIndex { get; private set; }
	}
	public class ASPxGridViewDetailRowEventArgs : EventArgs {
		public ASPxGridViewDetailRowEventArgs(int visibleIndex, bool expanded) { VisibleIndex = visibleIndex; Expanded = expanded; }
		public int VisibleIndex { get; private set; }
		public bool Expanded { get; private set; }
	}
	public class ASPxGridViewAutoFilterEventArgs : EventArgs {
		public ASPxGridViewAutoFilterEventArgs(GridViewDataColumn column, string value) { Column = column; Value = value; }
		public GridViewDataColumn Column { get; private set; }
		public string Value { get; set; }
		public DevExpress.Data.Filtering.CriteriaOperator Criteria { get; set; }
	}
	public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);
	public delegate void ASPxGridViewCustomDataCallbackEventHandler(object sender, ASPxGridViewCustomDataCallbackEventArgs e);
	public delegate void ASPxGridViewAfterPerformCallbackEventHandler(object sender, ASPxGridViewAfterPerformCallbackEventArgs e);
	public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);
	public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);
	public delegate void ASPxGridViewColumnDisplayTextEventHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e);
	public delegate void ASPxGridViewBeforeColumnGroupingSortingEventHandler(object sender, ASPxGridViewBeforeColumnGroupingSortingEventArgs e);
	public delegate void ASPxGridViewDetailRowEventHandler(object sender, ASPxGridViewDetailRowEventArgs e);
	public delegate void ASPxGridViewAutoFilterEventHandler(object sender, ASPxGridViewAutoFilterEventArgs e);

	/// <summary>The grid: data rows from DataSource (sorted by the columns' sort settings), one page at a time.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxGridView : ASPxWebControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler, ICallbackEventHandler, IWebColumnsOwner {
		readonly GridViewColumnCollection columns;
		readonly GridViewSelection selection;
		readonly ASPxGridViewSettings settings = new ASPxGridViewSettings();
		readonly ASPxGridViewBehaviorSettings settingsBehavior = new ASPxGridViewBehaviorSettings();
		readonly ASPxGridViewPagerSettings settingsPager = new ASPxGridViewPagerSettings();
		readonly ASPxGridViewTextSettings settingsText = new ASPxGridViewTextSettings();
		readonly ASPxGridViewCommandButtonSettings settingsCommandButton = new ASPxGridViewCommandButtonSettings();
		readonly ASPxGridViewEditingSettings settingsEditing = new ASPxGridViewEditingSettings();
		readonly ASPxGridViewDetailSettings settingsDetail = new ASPxGridViewDetailSettings();
		readonly ASPxGridViewLoadingPanelSettings settingsLoadingPanel = new ASPxGridViewLoadingPanelSettings();
		readonly ASPxGridViewCookiesSettings settingsCookies = new ASPxGridViewCookiesSettings();
		readonly ASPxGridViewExportSettings settingsExport = new ASPxGridViewExportSettings();
		readonly ASPxSummaryItemCollection totalSummary;
		readonly GridViewTemplates templates = new GridViewTemplates();
		readonly GridViewStyles styles;
		readonly GridViewPagerStyles stylesPager = new GridViewPagerStyles();
		readonly GridViewImages images = new GridViewImages();
		readonly ASPxGridViewClientSideEvents clientSideEvents = new ASPxGridViewClientSideEvents();
		readonly Dictionary<int, List<Control>> rowContainers = new Dictionary<int, List<Control>>();
		readonly HashSet<string> selectedKeys = new HashSet<string>();
		readonly HashSet<int> expandedDetailRows = new HashSet<int>();
		object dataSource;
		List<object> rows;
		string callbackResult;
		public ASPxGridView() : base(HtmlTextWriterTag.Div) {
			columns = new GridViewColumnCollection(this);
			selection = new GridViewSelection(this);
			styles = new GridViewStyles(this);
			totalSummary = new ASPxSummaryItemCollection(this);
		}
		[PersistenceMode(PersistenceMode.InnerProperty)] public GridViewColumnCollection Columns { get { return columns; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public GridViewTemplates Templates { get { return templates; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxSummaryItemCollection TotalSummary { get { return totalSummary; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewSettings Settings { get { return settings; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewBehaviorSettings SettingsBehavior { get { return settingsBehavior; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewPagerSettings SettingsPager { get { return settingsPager; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewTextSettings SettingsText { get { return settingsText; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewCommandButtonSettings SettingsCommandButton { get { return settingsCommandButton; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewEditingSettings SettingsEditing { get { return settingsEditing; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewDetailSettings SettingsDetail { get { return settingsDetail; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel { get { return settingsLoadingPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewCookiesSettings SettingsCookies { get { return settingsCookies; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewExportSettings SettingsExport { get { return settingsExport; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public GridViewStyles Styles { get { return styles; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public GridViewPagerStyles StylesPager { get { return stylesPager; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public GridViewImages Images { get { return images; } }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewClientSideEvents ClientSideEvents { get { return clientSideEvents; } }
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public GridViewSelection Selection { get { return selection; } }
		public bool AutoGenerateColumns { get { return (bool)(ViewState["AutoGenerateColumns"] ?? true); } set { ViewState["AutoGenerateColumns"] = value; } }
		public string KeyFieldName { get { return (string)ViewState["KeyFieldName"] ?? ""; } set { ViewState["KeyFieldName"] = value; } }
		/// <summary>
		/// This stub stores the expression but never filters the rows with it, so VisibleRowCount
		/// and the rendered rows still include every row of the data source. In DevExpress, setting
		/// FilterExpression hides the rows that do not match.
		/// </summary>
		public string FilterExpression { get { return (string)ViewState["FilterExpression"] ?? ""; } set { ViewState["FilterExpression"] = value; } }
		public bool FilterEnabled { get; set; } = true;
		public string PreviewFieldName { get; set; }
		public string DataSourceID { get; set; }
		public bool EnableRowsCache { get; set; } = true;
		public bool EnableViewState2 { get; set; }
		public string Caption { get; set; }
		public int PageIndex { get { return (int)(ViewState["PageIndex"] ?? 0); } set { ViewState["PageIndex"] = value; } }
		/// <summary>The focused row: the first one where the grid allows a focused row and none was set, else -1.</summary>
		public int FocusedRowIndex { get { return (int)(ViewState["FocusedRowIndex"] ?? (settingsBehavior.AllowFocusedRow ? 0 : -1)); } set { ViewState["FocusedRowIndex"] = value; } }
		public bool IsEditing { get { return EditingRowVisibleIndex >= 0 || IsNewRowEditing; } }
		/// <summary>A new row is edited: set by AddNewRow, kept by its edit form's posted marker (a callback's answer carries no state).</summary>
		public bool IsNewRowEditing { get { return newRowEditing ?? (Page != null && Page.Request.Form[UniqueID + "$DXNewRow"] != null); } private set { newRowEditing = value; } }
		bool? newRowEditing;
		public int EditingRowVisibleIndex { get { return (int)(ViewState["EditingRow"] ?? -1); } private set { ViewState["EditingRow"] = value; } }
		/// <summary>True on the request that first shows the grid (not a postback or callback).</summary>
		public bool IsFirstLoad { get { return Page == null || (!Page.IsPostBack && !Page.IsCallback); } }
		public object DataSource {
			get { return dataSource; }
			set { dataSource = value; rows = null; }
		}
		public int VisibleRowCount { get { EnsureRows(); return rows.Count; } }
		public int VisibleStartIndex { get { return PagerEnabled ? Math.Max(0, PageIndex) * settingsPager.PageSize : 0; } }
		public int PageCount { get { return PagerEnabled && settingsPager.PageSize > 0 ? Math.Max(1, (VisibleRowCount + settingsPager.PageSize - 1) / settingsPager.PageSize) : 1; } }
		public int GroupCount { get { return columns.OfType<GridViewDataColumn>().Count(c => c.GroupIndex >= 0); } }
		public int SortCount { get { return columns.OfType<GridViewDataColumn>().Count(c => c.SortOrder != ColumnSortOrder.None); } }
		bool PagerEnabled { get { return settingsPager.Mode == GridViewPagerMode.ShowPager && PageIndex >= 0; } }
		public List<GridViewColumn> VisibleColumns { get { EnsureAutoColumns(); return columns.GetVisible<GridViewColumn>(); } }
		public List<GridViewDataColumn> DataColumns { get { return columns.OfType<GridViewDataColumn>().ToList(); } }
		internal HashSet<string> SelectedKeys { get { return selectedKeys; } }

		public event ASPxGridViewCustomCallbackEventHandler CustomCallback;
		public event ASPxGridViewCustomDataCallbackEventHandler CustomDataCallback;
		public event ASPxGridViewAfterPerformCallbackEventHandler AfterPerformCallback;
		public event ASPxGridViewTableRowEventHandler HtmlRowCreated;
		public event ASPxGridViewTableRowEventHandler HtmlRowPrepared;
		public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared;
		public event ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event ASPxGridViewBeforeColumnGroupingSortingEventHandler BeforeColumnSortingGrouping;
		public event ASPxGridViewDetailRowEventHandler DetailRowExpandedChanged;
		public event ASPxGridViewAutoFilterEventHandler ProcessColumnAutoFilter;
		public event EventHandler BeforePerformDataSelect;
		public event EventHandler SelectionChanged;
		public event EventHandler FocusedRowChanged;
		public event EventHandler PageIndexChanged;
		public event EventHandler CancelRowEditing;
		public event EventHandler StartRowEditing;
		public event EventHandler BeforeGetCallbackResult;
		/// <summary>
		/// This stub never raises this event, so unbound columns get no values from it; DevExpress
		/// raises it to fill unbound column cells.
		/// </summary>
		public event EventHandler CustomUnboundColumnData;
		public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

		internal void OnSelectionChangedInternal() { }
		internal void ColumnsChanged() { rowContainers.Clear(); ChildControlsCreated = false; }
		void IWebColumnsOwner.OnColumnCollectionChanged() { ColumnsChanged(); }

		#region data
		internal static string KeyString(object key) { return key == null || key == DBNull.Value ? null : Convert.ToString(key, CultureInfo.InvariantCulture); }
		internal static object GetFieldValue(object dataItem, string fieldName) {
			if(dataItem == null || string.IsNullOrEmpty(fieldName)) return null;
			var drv = dataItem as DataRowView;
			if(drv != null) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
			var dr = dataItem as DataRow;
			if(dr != null) return dr.Table.Columns.Contains(fieldName) ? dr[fieldName] : null;
			var dict = dataItem as IDictionary;
			if(dict != null) return dict.Contains(fieldName) ? dict[fieldName] : null;
			var pd = TypeDescriptor.GetProperties(dataItem).Find(fieldName, true);
			return pd == null ? null : pd.GetValue(dataItem);
		}
		internal object GetRowKeyValue(object dataItem) {
			if(dataItem == null || string.IsNullOrEmpty(KeyFieldName)) return null;
			var parts = KeyFieldName.Split(';');
			if(parts.Length == 1) return GetFieldValue(dataItem, KeyFieldName);
			return string.Join("|", parts.Select(p => KeyString(GetFieldValue(dataItem, p))));
		}
		internal string GetRowSelectionKey(int visibleIndex) {
			object row = GetRow(visibleIndex);
			if(row == null) return null;
			return string.IsNullOrEmpty(KeyFieldName) ? "#" + visibleIndex : KeyString(GetRowKeyValue(row));
		}
		IEnumerable ResolveData() {
			object ds = dataSource;
			// a grid without data of its own asks for it first (a detail grid sets its DataSource from its master row here)
			if(ds == null && BeforePerformDataSelect != null) { BeforePerformDataSelect(this, EventArgs.Empty); ds = dataSource; }
			if(ds == null && !string.IsNullOrEmpty(DataSourceID)) {
				Control c = NamingContainer;
				IDataSource dsc = null;
				while(c != null && dsc == null) { dsc = c.FindControl(DataSourceID) as IDataSource; c = c.NamingContainer; }
				if(dsc != null) {
					IEnumerable result = null;
					dsc.GetView("").Select(DataSourceSelectArguments.Empty, d => result = d);
					return result;
				}
			}
			if(ds is DataTable) return ((DataTable)ds).DefaultView;
			if(ds is DataView) return (DataView)ds;
			if(ds is DataSet) return ((DataSet)ds).Tables.Count > 0 ? ((DataSet)ds).Tables[0].DefaultView : null;
			if(ds is IListSource) return ((IListSource)ds).GetList();
			return ds as IEnumerable;
		}
		void EnsureRows() {
			if(rows != null) return;
			var data = ResolveData();
			rows = data == null ? new List<object>() : data.Cast<object>().ToList();
			var sorted = columns.OfType<GridViewDataColumn>().Where(c => c.SortOrder != ColumnSortOrder.None && !string.IsNullOrEmpty(c.FieldName)).OrderBy(c => c.SortIndex).ToList();
			if(sorted.Count > 0) {
				IOrderedEnumerable<object> q = null;
				foreach(var c in sorted) {
					Func<object, object> key = r => { var v = GetFieldValue(r, c.FieldName); return v == DBNull.Value ? null : v; };
					bool desc = c.SortOrder == ColumnSortOrder.Descending;
					q = q == null ? (desc ? rows.OrderByDescending(key, Comparer<object>.Default) : rows.OrderBy(key, Comparer<object>.Default))
						: (desc ? q.ThenByDescending(key, Comparer<object>.Default) : q.ThenBy(key, Comparer<object>.Default));
				}
				rows = q.ToList();
			}
		}
		void EnsureAutoColumns() {
			if(!AutoGenerateColumns || columns.Count > 0) return;
			var data = ResolveData();
			if(data == null) return;
			var view = data as DataView;
			IEnumerable<string> names;
			if(view != null) names = view.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
			else {
				object first = data.Cast<object>().FirstOrDefault();
				if(first == null) return;
				names = TypeDescriptor.GetProperties(first).Cast<PropertyDescriptor>().Select(p => p.Name);
			}
			foreach(var n in names) columns.Add(new GridViewDataColumn(n) { Name = n });
		}
		public object GetRow(int visibleIndex) { EnsureRows(); return visibleIndex >= 0 && visibleIndex < rows.Count ? rows[visibleIndex] : null; }
		public DataRow GetDataRow(int visibleIndex) { var r = GetRow(visibleIndex); return r is DataRowView ? ((DataRowView)r).Row : r as DataRow; }
		public object GetRowValues(int visibleIndex, params string[] fieldNames) {
			var row = GetRow(visibleIndex);
			if(row == null) return null;
			if(fieldNames.Length == 1 && !fieldNames[0].Contains(';')) return GetFieldValue(row, fieldNames[0]);
			return fieldNames.SelectMany(f => f.Split(';')).Select(f => GetFieldValue(row, f)).ToArray();
		}
		public int FindVisibleIndexByKeyValue(object keyValue) {
			EnsureRows();
			string k = KeyString(keyValue);
			for(int i = 0; i < rows.Count; i++) if(KeyString(GetRowKeyValue(rows[i])) == k) return i;
			return -1;
		}
		public object GetRowValuesByKeyValue(object keyValue, params string[] fieldNames) { int i = FindVisibleIndexByKeyValue(keyValue); return i < 0 ? null : GetRowValues(i, fieldNames); }
		/// <summary>
		/// Always null in this stub, even inside a detail grid; in DevExpress a detail grid returns
		/// the key value of its master row.
		/// </summary>
		public object GetMasterRowKeyValue() { return null; }
		/// <summary>A detail grid's master row values (those of the detail row it stands in), as GetRowValues gives them.</summary>
		public object GetMasterRowFieldValues(params string[] fieldNames) {
			Control p = Parent;
			while(p != null && !(p is GridViewDetailRowTemplateContainer)) p = p.Parent;
			object master = p == null ? null : ((GridViewDetailRowTemplateContainer)p).DataItem;
			if(master == null) return null;
			if(fieldNames.Length == 1 && !fieldNames[0].Contains(';')) return GetFieldValue(master, fieldNames[0]);
			return fieldNames.SelectMany(f => f.Split(';')).Select(f => GetFieldValue(master, f)).ToArray();
		}
		public List<object> GetSelectedFieldValues(params string[] fieldNames) {
			var result = new List<object>();
			for(int i = 0; i < VisibleRowCount; i++) if(selection.IsRowSelected(i)) result.Add(GetRowValues(i, fieldNames));
			return result;
		}
		/// <summary>
		/// Grouping is never applied in this stub: GroupIndex only changes GroupCount, every row
		/// reports level 0, and no row is a group row. In DevExpress, grouped grids produce group
		/// rows at deeper levels.
		/// </summary>
		public int GetRowLevel(int visibleIndex) { return 0; }
		public bool IsGroupRow(int visibleIndex) { return false; }
		public bool IsRowExpanded(int visibleIndex) { return true; }
		/// <summary>
		/// The expand and collapse methods from here to CollapseRow do nothing in this stub, since
		/// there are no group rows; in DevExpress they expand or collapse group rows.
		/// </summary>
		public void ExpandAll() { }
		public void CollapseAll() { }
		public void ExpandRow(int visibleIndex) { }
		public void CollapseRow(int visibleIndex) { }
		public void DetailRowsExpand(int visibleIndex) { if(expandedDetailRows.Add(visibleIndex)) ChildControlsCreated = false; }
		public void DetailRowsCollapse(int visibleIndex) { expandedDetailRows.Remove(visibleIndex); }
		public GridViewDetailRows DetailRows { get { return detailRows ?? (detailRows = new GridViewDetailRows(this)); } }
		GridViewDetailRows detailRows;
		internal HashSet<int> ExpandedDetailRows { get { return expandedDetailRows; } }
		public void StartEdit(int visibleIndex) { EditingRowVisibleIndex = visibleIndex; if(StartRowEditing != null) StartRowEditing(this, EventArgs.Empty); ChildControlsCreated = false; }
		public void AddNewRow() { IsNewRowEditing = true; ChildControlsCreated = false; }
		/// <summary>Ends editing: the rows' editors keep what was posted until the grid is bound again, the new row's form is no longer rendered.</summary>
		public void CancelEdit() { EditingRowVisibleIndex = -1; IsNewRowEditing = false; if(CancelRowEditing != null) CancelRowEditing(this, EventArgs.Empty); }
		/// <summary>
		/// This stub only ends editing: no values are written back and no row update or insert
		/// events are raised. In DevExpress, UpdateEdit saves the edited or new row through the
		/// data source and raises its update or insert events.
		/// </summary>
		public void UpdateEdit() { CancelEdit(); }
		public void ClearSort() { foreach(var c in columns.OfType<GridViewDataColumn>()) c.UnSort(); rows = null; }
		public ColumnSortOrder SortBy(GridViewColumn column, ColumnSortOrder order) {
			var dc = column as GridViewDataColumn;
			if(dc == null) return ColumnSortOrder.None;
			if(BeforeColumnSortingGrouping != null) BeforeColumnSortingGrouping(this, new ASPxGridViewBeforeColumnGroupingSortingEventArgs(dc, dc.SortOrder, dc.SortIndex, dc.GroupIndex));
			dc.SortOrder = order; rows = null; ChildControlsCreated = false;
			return order;
		}
		public int GroupBy(GridViewColumn column) { var dc = column as GridViewDataColumn; if(dc == null) return -1; dc.GroupIndex = GroupCount; rows = null; ChildControlsCreated = false; return dc.GroupIndex; }
		public int GroupBy(GridViewColumn column, int value) { var dc = column as GridViewDataColumn; if(dc != null) dc.GroupIndex = value; return value; }
		public void UnGroup(GridViewColumn column) { var dc = column as GridViewDataColumn; if(dc != null) dc.GroupIndex = -1; }
		public int SortBy(GridViewColumn column, int value) { var dc = column as GridViewDataColumn; if(dc != null) { dc.SortIndex = value; rows = null; } return value; }
		public void AutoFilterByColumn(GridViewColumn column, string value) {
			var dc = column as GridViewDataColumn;
			if(dc == null) return;
			if(ProcessColumnAutoFilter != null) ProcessColumnAutoFilter(this, new ASPxGridViewAutoFilterEventArgs(dc, value));
			// Any Value or Criteria that a ProcessColumnAutoFilter handler sets is not read back
			// here, and the expression built is not applied to the rows. In DevExpress, the
			// handler's criteria become the column's filter.
			FilterExpression = string.IsNullOrEmpty(value) ? "" : "Contains([" + dc.FieldName + "], '" + value.Replace("'", "''") + "')";
		}
		/// <summary>Binds: re-reads the data source, makes the columns (when auto-generated) and the row templates (new
		/// rows: the state the page posted belongs to the rows it showed, which another callback may have changed since).</summary>
		public override void DataBind() {
			OnDataBinding(EventArgs.Empty);
			rows = null;
			EnsureAutoColumns();
			EnsureRows();
			if(PageIndex >= PageCount) PageIndex = Math.Max(0, PageCount - 1);
			ClearChildViewState();
			ChildControlsCreated = false;
			EnsureChildControls();
			OnDataBound(EventArgs.Empty);
		}
		#endregion

		#region hierarchy
		public string GetDisplayText(object dataItem, GridViewDataColumn column) {
			object v = GetFieldValue(dataItem, column.FieldName);
			string text = column.PropertiesEdit.GetDisplayText(v == DBNull.Value ? null : v);
			if(CustomColumnDisplayText != null) {
				EnsureRows();
				var e = new ASPxGridViewColumnDisplayTextEventArgs(column, rows.IndexOf(dataItem), v, dataItem) { DisplayText = text };
				CustomColumnDisplayText(this, e);
				text = e.DisplayText;
			}
			return text;
		}
		protected override void CreateChildControls() {
			Controls.Clear();
			rowContainers.Clear();
			CreateControlHierarchy();
			// the new row's edit form comes after every other child, so the children the page's state names keep their places
			if(templates.EditForm != null && IsNewRowEditing) {
				var c = new GridViewEditFormTemplateContainer(this, null, -1) { ID = "DXEditFormNew" };
				templates.EditForm.InstantiateIn(c); Controls.Add(c);
				rowContainers[-1] = new List<Control> { c };
				c.DataBind();
			}
		}
		/// <summary>Instantiates the templates of the rows on the current page.</summary>
		protected virtual void CreateControlHierarchy() {
			EnsureAutoColumns();
			if(dataSource == null && string.IsNullOrEmpty(DataSourceID)) return;
			EnsureRows();
			var visibleCols = VisibleColumns;
			foreach(var col in visibleCols) {
				var template = col.HeaderTemplate ?? col.HeaderCaptionTemplate;
				if(template != null) { var hc = new GridViewHeaderTemplateContainer(col) { ID = "header" + col.Index }; template.InstantiateIn(hc); Controls.Add(hc); headerContainers[col] = hc; }
			}
			int start = VisibleStartIndex, end = PagerEnabled ? Math.Min(rows.Count, start + settingsPager.PageSize) : rows.Count;
			for(int i = start; i < end; i++) {
				object row = rows[i];
				var list = new List<Control>();
				if(templates.DataRow != null) {
					var c = new GridViewDataRowTemplateContainer(this, row, i) { ID = "DXDataRow" + i };
					templates.DataRow.InstantiateIn(c); Controls.Add(c); list.Add(c);
				}
				foreach(var col in visibleCols.OfType<GridViewDataColumn>()) {
					bool editing = i == EditingRowVisibleIndex && col.EditItemTemplate != null;
					var template = editing ? col.EditItemTemplate : col.DataItemTemplate;
					if(template == null) continue;
					var c = editing ? new GridViewEditItemTemplateContainer(this, row, i, col) : new GridViewDataItemTemplateContainer(this, row, i, col);
					c.ID = "cell" + i + "_" + col.Index;
					template.InstantiateIn(c); Controls.Add(c); list.Add(c);
				}
				if(templates.EditForm != null && i == EditingRowVisibleIndex) {
					var c = new GridViewEditFormTemplateContainer(this, row, i) { ID = "DXEditForm" + i };
					templates.EditForm.InstantiateIn(c); Controls.Add(c); list.Add(c);
				}
				if(templates.DetailRow != null && (settingsDetail.ShowDetailRow && (expandedDetailRows.Contains(i) || settingsDetail.ExportMode))) {
					var c = new GridViewDetailRowTemplateContainer(this, row, i) { ID = "DXDetailRow" + i };
					templates.DetailRow.InstantiateIn(c); Controls.Add(c); list.Add(c);
				}
				rowContainers[i] = list;
				foreach(var c in list) c.DataBind();
			}
		}
		readonly Dictionary<GridViewColumn, Control> headerContainers = new Dictionary<GridViewColumn, Control>();
		IEnumerable<Control> RowContainers(int visibleIndex) { EnsureChildControls(); List<Control> l; return rowContainers.TryGetValue(visibleIndex, out l) ? l : Enumerable.Empty<Control>(); }
		public Control FindRowTemplateControl(int visibleIndex, string id) {
			var all = RowContainers(visibleIndex).ToList();
			return all.OfType<GridViewDataRowTemplateContainer>().Select(c => c.FindControl(id)).FirstOrDefault(c => c != null)
				?? all.Select(c => c.FindControl(id)).FirstOrDefault(c => c != null);
		}
		public Control FindRowCellTemplateControl(int visibleIndex, GridViewDataColumn column, string id) {
			return RowContainers(visibleIndex).OfType<GridViewDataItemTemplateContainer>().Where(c => column == null || c.Column == column).Select(c => c.FindControl(id)).FirstOrDefault(c => c != null);
		}
		public Control FindRowCellTemplateControlByKey(object key, GridViewDataColumn column, string id) { return FindRowCellTemplateControl(FindVisibleIndexByKeyValue(key), column, id); }
		public Control FindEditFormTemplateControl(string id) {
			EnsureChildControls();
			return rowContainers.Values.SelectMany(l => l).OfType<GridViewEditFormTemplateContainer>().Select(c => c.FindControl(id)).FirstOrDefault(c => c != null);
		}
		public Control FindEditRowCellTemplateControl(GridViewDataColumn column, string id) { return FindRowCellTemplateControl(EditingRowVisibleIndex, column, id); }
		public Control FindDetailRowTemplateControl(int visibleIndex, string id) { return RowContainers(visibleIndex).OfType<GridViewDetailRowTemplateContainer>().Select(c => c.FindControl(id)).FirstOrDefault(c => c != null); }
		public Control FindHeaderTemplateControl(GridViewColumn column, string id) { EnsureChildControls(); Control c; return headerContainers.TryGetValue(column, out c) ? c.FindControl(id) : null; }
		/// <summary>
		/// The title, status bar and footer lookups always return null in this stub, because those
		/// templates are never instantiated; DevExpress returns the named control from the rendered
		/// template.
		/// </summary>
		public Control FindTitleTemplateControl(string id) { return null; }
		public Control FindStatusBarTemplateControl(string id) { return null; }
		public Control FindFooterCellTemplateControl(GridViewColumn column, string id) { return null; }
		#endregion

		#region postback and callbacks
		protected override void OnInit(EventArgs e) { base.OnInit(e); if(Page != null) Page.RegisterRequiresControlState(this); }
		protected override object SaveControlState() {
			return new object[] { base.SaveControlState(), selectedKeys.ToArray(), PageIndex, FocusedRowIndex, expandedDetailRows.ToArray() };
		}
		protected override void LoadControlState(object savedState) {
			var s = savedState as object[];
			if(s == null) { base.LoadControlState(savedState); return; }
			base.LoadControlState(s[0]);
			selectedKeys.Clear();
			foreach(var k in (string[])s[1]) selectedKeys.Add(k);
			PageIndex = (int)s[2];
			FocusedRowIndex = (int)s[3];
			expandedDetailRows.Clear();
			foreach(var i in (int[])s[4]) expandedDetailRows.Add(i);
		}
		/// <summary>A grid with a DataSourceID binds itself when it loads (its DataBound handlers run), as a data-bound control does.</summary>
		protected override void OnLoad(EventArgs e) { base.OnLoad(e); if(dataSource == null && !string.IsNullOrEmpty(DataSourceID)) DataBind(); }
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if(Page != null) Page.RegisterRequiresPostBack(this); }
		string SelectionInputName { get { return UniqueID + "$DXSelInput"; } }
		bool HasSelectColumn { get { return columns.OfType<GridViewCommandColumn>().Any(c => c.Visible && c.ShowSelectCheckbox); } }
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			if(postCollection[SelectionInputName + "$present"] == null) return false;
			var posted = new HashSet<string>(postCollection.GetValues(SelectionInputName) ?? new string[0]);
			var shown = (postCollection[SelectionInputName + "$present"] ?? "").Split(new[] { '\u001f' }, StringSplitOptions.RemoveEmptyEntries);
			bool changed = false;
			foreach(var k in shown) {
				bool want = posted.Contains(k);
				if(want && selectedKeys.Add(k)) changed = true;
				if(!want && selectedKeys.Remove(k)) changed = true;
			}
			return changed;
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() { if(SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
		/// <summary>Postback arguments: PAGE|n, SORT|columnIndex, SELECT|visibleIndex, FOCUS|visibleIndex, CUSTOM|parameter,
		/// DETAILROW|visibleIndex (expands or collapses the row's detail row: the client's ExpandDetailRow/CollapseDetailRow),
		/// ADDNEWROW| (the client's AddNewRow: the new row's edit form, the grid bound again).</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) { PerformCommand(eventArgument); }
		void PerformCommand(string arg) {
			arg = arg ?? "";
			int bar = arg.IndexOf('|');
			string cmd = bar < 0 ? arg : arg.Substring(0, bar), rest = bar < 0 ? "" : arg.Substring(bar + 1);
			int n;
			// The EDIT| and DELETE| arguments posted by the command column's Edit and Delete links
			// match no case here, so they change nothing except raising AfterPerformCallback. In
			// DevExpress, the Edit button starts editing the row and the Delete button deletes it.
			switch(cmd) {
				case "PAGE":
					if(int.TryParse(rest, out n)) { PageIndex = n; ChildControlsCreated = false; if(PageIndexChanged != null) PageIndexChanged(this, EventArgs.Empty); }
					break;
				case "SORT":
					if(int.TryParse(rest, out n) && n < columns.Count) {
						var c = columns[n] as GridViewDataColumn;
						if(c != null) { foreach(var o in DataColumns.Where(x => x != c)) o.UnSort(); SortBy(c, c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending); }
					}
					break;
				case "SELECT":
					if(int.TryParse(rest, out n)) { selection.SetSelection(n, !selection.IsRowSelected(n)); if(SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
					break;
				case "FOCUS":
					if(int.TryParse(rest, out n)) { FocusedRowIndex = n; if(FocusedRowChanged != null) FocusedRowChanged(this, EventArgs.Empty); }
					break;
				case "CUSTOM":
					if(CustomCallback != null) CustomCallback(this, new ASPxGridViewCustomCallbackEventArgs(rest));
					break;
				case "ADDNEWROW":
					AddNewRow(); DataBind();
					break;
				case "DETAILROW":
					if(int.TryParse(rest, out n)) {
						bool expanded = expandedDetailRows.Add(n);
						if(!expanded) expandedDetailRows.Remove(n);
						ChildControlsCreated = false;
						if(DetailRowExpandedChanged != null) DetailRowExpandedChanged(this, new ASPxGridViewDetailRowEventArgs(n, expanded));
					}
					break;
			}
			if(AfterPerformCallback != null) AfterPerformCallback(this, new ASPxGridViewAfterPerformCallbackEventArgs(cmd, new[] { rest }));
		}
		/// <summary>Callback arguments: DATA|parameter raises CustomDataCallback and returns its Result;
		/// anything else is performed as a command and the grid's new HTML is returned.</summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) {
			if(eventArgument != null && eventArgument.StartsWith("DATA|")) {
				var e = new ASPxGridViewCustomDataCallbackEventArgs(eventArgument.Substring(5));
				if(CustomDataCallback != null) CustomDataCallback(this, e);
				callbackResult = e.Result == null ? "" : e.Result.ToString();
				return;
			}
			PerformCommand(eventArgument != null && eventArgument.Contains("|") ? eventArgument : "CUSTOM|" + eventArgument);
			callbackResult = null;
		}
		string ICallbackEventHandler.GetCallbackResult() {
			if(callbackResult != null) return callbackResult;
			if(BeforeGetCallbackResult != null) BeforeGetCallbackResult(this, EventArgs.Empty);
			var sw = new StringWriter();
			using(var w = new HtmlTextWriter(sw)) { RenderContents(w); RenderClientObject(w); }
			return sw.ToString();
		}
		/// <summary>Runs a custom data callback as the client would (for server code and tests).</summary>
		public string RaiseCustomDataCallback(string parameters) {
			var h = (ICallbackEventHandler)this;
			h.RaiseCallbackEvent("DATA|" + parameters);
			return h.GetCallbackResult();
		}
		#endregion

		#region render
		protected override void Render(HtmlTextWriter writer) { EnsureChildControls(); base.Render(writer); RenderClientObject(writer); }
		protected override void RenderContents(HtmlTextWriter writer) {
			EnsureChildControls();
			var table = BuildTable();
			table.RenderControl(writer);
			var shown = new List<string>();
			if(HasSelectColumn) {
				int start0 = VisibleStartIndex, end0 = PagerEnabled ? Math.Min(VisibleRowCount, start0 + settingsPager.PageSize) : VisibleRowCount;
				for(int i = start0; i < end0; i++) { var k = GetRowSelectionKey(i); if(k != null) shown.Add(k); }
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, SelectionInputName + "$present");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Join("\u001f", shown));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
			if(PagerEnabled && PageCount > 1) RenderPager(writer);
			RenderChildren(writer);
		}
		Table BuildTable() {
			var visibleCols = VisibleColumns;
			var table = new Table { CellSpacing = 0, CssClass = "dxgvTable", GridLines = System.Web.UI.WebControls.GridLines.Both };
			table.ApplyStyle(styles.Table);
			if(settings.ShowColumnHeaders) {
				var hr = new TableHeaderRow { TableSection = TableRowSection.TableHeader, CssClass = "dxgvHeaderRow" };
				foreach(var col in visibleCols) {
					var cell = new TableHeaderCell();
					cell.ApplyStyle(styles.Header);
					cell.MergeStyle(col.HeaderStyle);
					if(!col.Width.IsEmpty) cell.Width = col.Width;
					Control hc;
					if(headerContainers.TryGetValue(col, out hc)) cell.Controls.Add(new RenderedControl(hc));
					else {
						string text = col is GridViewDataColumn ? ((GridViewDataColumn)col).HeaderText : col.Caption;
						if(string.IsNullOrEmpty(text) && settingsText.EmptyHeaders != null) text = settingsText.EmptyHeaders;
						cell.Text = HttpUtility.HtmlEncode(text ?? "");
						if(col is GridViewDataColumn && settingsBehavior.AllowSort && Page != null && !string.IsNullOrEmpty(((GridViewDataColumn)col).FieldName))
							cell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(this, "SORT|" + col.Index);
					}
					hr.Cells.Add(cell);
				}
				table.Rows.Add(hr);
			}
			int start = VisibleStartIndex, end = PagerEnabled ? Math.Min(VisibleRowCount, start + settingsPager.PageSize) : VisibleRowCount;
			List<Control> newRow;
			if(IsNewRowEditing && rowContainers.TryGetValue(-1, out newRow)) {
				var nc = new TableCell { ColumnSpan = Math.Max(1, visibleCols.Count) };
				nc.Controls.Add(new RenderedControl(newRow[0]));
				nc.Controls.Add(new LiteralControl("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID) + "$DXNewRow\" value=\"1\"/>"));
				var nr = new TableRow { CssClass = "dxgvEditFormNew" };
				nr.Cells.Add(nc);
				table.Rows.Add(nr);
			}
			if(end <= start) {
				var er = new TableRow { CssClass = "dxgvEmptyDataRow" };
				er.Cells.Add(new TableCell { ColumnSpan = Math.Max(1, visibleCols.Count), Text = HttpUtility.HtmlEncode(settingsText.EmptyDataRow ?? "No data to display") });
				table.Rows.Add(er);
			}
			for(int i = start; i < end; i++) {
				object row = rows[i];
				var tr = new TableRow { CssClass = i == FocusedRowIndex ? "dxgvDataRow dxgvFocusedRow" : "dxgvDataRow" };
				tr.ApplyStyle(i % 2 == 1 && !styles.AlternatingRow.IsEmpty ? styles.AlternatingRow : styles.Row);
				if(selection.IsRowSelected(i)) tr.MergeStyle(styles.SelectedRow);
				var key = GetRowKeyValue(row);
				if(key != null) tr.Attributes["data-key"] = KeyString(key);
				tr.Attributes["data-index"] = i.ToString();
				var rowTemplate = RowContainers(i).OfType<GridViewDataRowTemplateContainer>().FirstOrDefault();
				if(rowTemplate != null) {
					var cell = new TableCell { ColumnSpan = Math.Max(1, visibleCols.Count) };
					cell.Controls.Add(new RenderedControl(rowTemplate));
					tr.Cells.Add(cell);
				} else foreach(var col in visibleCols) tr.Cells.Add(BuildCell(i, row, col));
				if(HtmlRowCreated != null) HtmlRowCreated(this, new ASPxGridViewTableRowEventArgs(this, i, row, tr, GridViewRowType.Data));
				// the row is prepared before its data cells: a row handler may attach the handler of its cells
				if(HtmlRowPrepared != null) HtmlRowPrepared(this, new ASPxGridViewTableRowEventArgs(this, i, row, tr, GridViewRowType.Data));
				if(HtmlDataCellPrepared != null)
					foreach(var cell in tr.Cells.OfType<GridViewTableDataCell>().Where(c => c.DataColumn != null).ToList())
						HtmlDataCellPrepared(this, new ASPxGridViewTableDataCellEventArgs(this, i, row, cell, cell.DataColumn));
				table.Rows.Add(tr);
				foreach(var extra in RowContainers(i).Where(c => c is GridViewEditFormTemplateContainer || c is GridViewDetailRowTemplateContainer)) {
					var xr = new TableRow();
					var xc = new TableCell { ColumnSpan = Math.Max(1, visibleCols.Count) };
					xc.Controls.Add(new RenderedControl(extra));
					xr.Cells.Add(xc);
					table.Rows.Add(xr);
				}
			}
			if(settings.ShowFooter) {
				var fr = new TableRow { CssClass = "dxgvFooter" };
				foreach(var col in visibleCols) {
					string field = col is GridViewDataColumn ? ((GridViewDataColumn)col).FieldName : null;
					var texts = totalSummary.FindAll(t => { string c = t.ShowInColumn != "" ? t.ShowInColumn : t.FieldName; return c == col.Name || c == col.Caption || c == field; })
						.Select(t => string.Format(t.DisplayFormat == "" ? "{0}" : t.DisplayFormat, GetTotalSummaryValue(t)));
					fr.Cells.Add(new TableCell { Text = HttpUtility.HtmlEncode(string.Join(" ", texts)) });
				}
				table.Rows.Add(fr);
			}
			return table;
		}
		/// <summary>A Custom total summary's value over every row, from CustomSummaryCalculate (Start, Calculate per row, Finalize);
		/// no other summary type is computed.</summary>
		public object GetTotalSummaryValue(ASPxSummaryItem item) {
			// Only Custom summaries get a value in this stub; Sum, Count, Average, Min and Max
			// items render as empty text in the footer. DevExpress computes those summary types
			// itself.
			if(item.SummaryType != SummaryItemType.Custom || CustomSummaryCalculate == null) return null;
			EnsureRows();
			var e = new CustomSummaryEventArgs { IsTotalSummary = true, Item = item, SummaryProcess = CustomSummaryProcess.Start };
			CustomSummaryCalculate(this, e);
			e.SummaryProcess = CustomSummaryProcess.Calculate;
			for(int i = 0; i < rows.Count; i++) { e.RowHandle = i; e.FieldValue = GetFieldValue(rows[i], item.FieldName); CustomSummaryCalculate(this, e); }
			e.SummaryProcess = CustomSummaryProcess.Finalize;
			CustomSummaryCalculate(this, e);
			return e.TotalValue;
		}
		TableCell BuildCell(int i, object row, GridViewColumn col) {
			var cell = new GridViewTableDataCell(col as GridViewDataColumn, i);
			cell.ApplyStyle(styles.Cell);
			cell.MergeStyle(col.CellStyle);
			var dc = col as GridViewDataColumn;
			var cc = col as GridViewCommandColumn;
			if(dc != null) {
				var container = RowContainers(i).OfType<GridViewDataItemTemplateContainer>().FirstOrDefault(c => c.Column == dc);
				if(container != null) cell.Controls.Add(new RenderedControl(container));
				else {
					string text = GetDisplayText(row, dc);
					cell.Text = dc.PropertiesEdit.EncodeHtml ? HttpUtility.HtmlEncode(text) : text;
				}
			} else if(cc != null) {
				var sb = new System.Text.StringBuilder();
				if(cc.ShowSelectCheckbox) {
					var k = GetRowSelectionKey(i);
					sb.Append("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlAttributeEncode(SelectionInputName) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(k) + "\"" + (selection.IsRowSelected(i) ? " checked=\"checked\"" : "") + "/>");
				}
				Action<bool, GridViewCommandButtonSettings, string, string> button = (show, s, def, cmd) => {
					if(!show) return;
					string href = Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, cmd) : "#";
					sb.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + HttpUtility.HtmlEncode(string.IsNullOrEmpty(s.Text) ? def : s.Text) + "</a> ");
				};
				button(cc.ShowSelectButton, settingsCommandButton.SelectButton, "Select", "SELECT|" + i);
				button(cc.ShowEditButton, settingsCommandButton.EditButton, "Edit", "EDIT|" + i);
				button(cc.ShowDeleteButton, settingsCommandButton.DeleteButton, "Delete", "DELETE|" + i);
				foreach(GridViewCommandColumnCustomButton b in cc.CustomButtons)
					sb.Append("<a href=\"#\" data-button=\"" + HttpUtility.HtmlAttributeEncode(b.ID) + "\">" + HttpUtility.HtmlEncode(b.Text) + "</a> ");
				cell.Text = sb.ToString();
			}
			return cell;
		}
		void RenderPager(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvPager");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			for(int p = 0; p < PageCount; p++) {
				if(p == PageIndex) { writer.Write("<b>" + (p + 1) + "</b> "); continue; }
				string href = Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, "PAGE|" + p) : "#";
				writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + (p + 1) + "</a> ");
			}
			if(settingsPager.AllButton.Visible) {
				string href = Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, "PAGE|-1") : "#";
				writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">All</a>");
			}
			writer.Write(" <span class=\"dxgvPagerSummary\">Page " + (PageIndex + 1) + " of " + PageCount + " (" + VisibleRowCount + " items)</span>");
			writer.RenderEndTag();
		}
		/// <summary>Renders a control kept in the grid's Controls inside a table cell built at render time.</summary>
		class RenderedControl : Control {
			readonly Control inner;
			public RenderedControl(Control inner) { this.inner = inner; }
			protected override void Render(HtmlTextWriter writer) { inner.RenderControl(writer); }
		}
		/// <summary>Children other than the row and header template containers (e.g. a popup menu) render after the table.</summary>
		protected override void RenderChildren(HtmlTextWriter writer) {
			foreach(Control c in Controls)
				if(!(c is GridViewBaseTemplateContainer) && !(c is GridViewHeaderTemplateContainer)) c.RenderControl(writer);
		}
		#endregion
	}
	public class GridViewDetailRows {
		readonly ASPxGridView grid;
		internal GridViewDetailRows(ASPxGridView grid) { this.grid = grid; }
		public int VisibleCount { get { return grid.ExpandedDetailRows.Count; } }
		public bool IsVisible(int visibleIndex) { return grid.ExpandedDetailRows.Contains(visibleIndex); }
		public void ExpandRow(int visibleIndex) { grid.DetailRowsExpand(visibleIndex); }
		public void CollapseRow(int visibleIndex) { grid.DetailRowsCollapse(visibleIndex); }
		public void ExpandAllRows() { for(int i = 0; i < grid.VisibleRowCount; i++) grid.DetailRowsExpand(i); }
		public void CollapseAllRows() { grid.ExpandedDetailRows.Clear(); }
	}
}
