// Stand-in for DevExpress.Web (outside code that can't be had): ASPxGridView — binds a data source (DataTable,
// list or data source control), renders an HTML table with column templates, keeps selection, paging and
// the focused row across postbacks, raises row/cell events and answers custom (data) callbacks.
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
	/// <summary>
	/// Declares the grid's enums, column classes, settings groups, template containers and row
	/// selection. Most column and settings properties are stored through the base class's
	/// named-property helpers, each with its own default. The column collection finds a column by
	/// Name, then FieldName, then Caption, and tells the owning grid whenever the collection
	/// changes. Template containers get a row's key and display text from the grid. Selection keeps
	/// string keys in the grid's SelectedKeys set and calls OnSelectionChangedInternal after each
	/// change.
	/// </summary>
	public enum GridViewPagerMode { ShowPager, ShowAllRecords, EndlessPaging }
	public enum GridViewRowType { Data, Group, Detail, EditForm, InlineEdit, EditingErrorRow, Preview, Footer, GroupFooter, Filter, EmptyDataRow, PagerEmptyItem, Header, Title }
	public enum GridCommandButtonRenderMode { Default, Link, Image, Button }
	public enum GridViewEditingMode { Inline, EditForm, EditFormAndDisplayRow, PopupEditForm, Batch }
	public enum GridViewSelectAllCheckBoxMode { None, Page, AllPages }
	public enum ColumnFilterMode { Value, DisplayText }
	public enum AutoFilterCondition { Default, BeginsWith, EndsWith, Contains, DoesNotContain, Equals, Less, LessOrEqual, Greater, GreaterOrEqual, NotEqual, Like }
	public enum GridHeaderFilterMode { Default, List, CheckedList, DateRangeCalendar, DateRangePicker }

	public class GridViewColumn : WebColumnBase {
		readonly AppearanceStyle headerStyle = new AppearanceStyle(), cellStyle = new AppearanceStyle(), footerCellStyle = new AppearanceStyle(), groupFooterCellStyle = new AppearanceStyle();
		public AppearanceStyle HeaderStyle { get { return headerStyle; } }
		public AppearanceStyle CellStyle { get { return cellStyle; } }
		public AppearanceStyle FooterCellStyle { get { return footerCellStyle; } }
		public AppearanceStyle GroupFooterCellStyle { get { return groupFooterCellStyle; } }
		[TemplateContainer(typeof(GridViewHeaderTemplateContainer))] public ITemplate HeaderTemplate { get; set; }
		[TemplateContainer(typeof(GridViewHeaderTemplateContainer))] public ITemplate HeaderCaptionTemplate { get; set; }
		[TemplateContainer(typeof(GridViewFooterCellTemplateContainer))] public ITemplate FooterTemplate { get; set; }
		public bool ShowInFilterControl { get; set; } = true;
		public int ExportWidth { get; set; }
		public ASPxGridView Grid { get { return OwnerControl as ASPxGridView; } }
		protected override IStateManager[] GetStateManagedObjects() { return new IStateManager[] { headerStyle, cellStyle, footerCellStyle, groupFooterCellStyle }; }
	}
	public class GridViewDataColumnSettings : PropertiesBase {
		public DefaultBoolean AllowSort { get; set; }
		public DefaultBoolean AllowAutoFilter { get; set; }
		public DefaultBoolean AllowHeaderFilter { get; set; }
		public DefaultBoolean AllowGroup { get; set; }
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public ColumnFilterMode FilterMode { get; set; }
	}
	public class GridViewDataColumn : GridViewColumn {
		readonly GridViewDataColumnSettings settings = new GridViewDataColumnSettings();
		EditPropertiesBase propertiesEdit;
		public GridViewDataColumn() { }
		public GridViewDataColumn(string fieldName) { FieldName = fieldName; }
		public GridViewDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
		public string FieldName { get { return GetStringProperty("FieldName", ""); } set { SetStringProperty("FieldName", "", value); } }
		public int SortIndex { get { return GetIntProperty("SortIndex", -1); } set { SetIntProperty("SortIndex", -1, value); } }
		public ColumnSortOrder SortOrder { get { return (ColumnSortOrder)GetEnumProperty("SortOrder", ColumnSortOrder.None); } set { SetEnumProperty("SortOrder", ColumnSortOrder.None, value); if(value != ColumnSortOrder.None && SortIndex < 0) SortIndex = 0; } }
		public int GroupIndex { get { return GetIntProperty("GroupIndex", -1); } set { SetIntProperty("GroupIndex", -1, value); } }
		public bool ReadOnly { get; set; }
		public string UnboundExpression { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public GridViewDataColumnSettings Settings { get { return settings; } }
		/// <summary>
		/// Always gives an empty string in this stub, unlike DevExpress, where FilterExpression
		/// returns the filter currently applied to the column.
		/// </summary>
		public string FilterExpression { get { return ""; } }
		public EditPropertiesBase PropertiesEdit { get { return propertiesEdit ?? (propertiesEdit = CreateEditProperties()); } }
		protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(this); }
		[TemplateContainer(typeof(GridViewDataItemTemplateContainer))] public ITemplate DataItemTemplate { get; set; }
		[TemplateContainer(typeof(GridViewEditItemTemplateContainer))] public ITemplate EditItemTemplate { get; set; }
		public void SortAscending() { SortOrder = ColumnSortOrder.Ascending; }
		public void SortDescending() { SortOrder = ColumnSortOrder.Descending; }
		public void UnSort() { SortOrder = ColumnSortOrder.None; SortIndex = -1; }
		public void GroupBy() { GroupIndex = 0; }
		public void UnGroup() { GroupIndex = -1; }
		public override string ToString() { return !string.IsNullOrEmpty(Caption) ? Caption : !string.IsNullOrEmpty(FieldName) ? FieldName : base.ToString(); }
		internal string HeaderText { get { return !string.IsNullOrEmpty(Caption) ? Caption : CommonUtils.SplitPascalCaseString(FieldName); } }
	}
	public class GridViewDataTextColumn : GridViewDataColumn { public TextBoxProperties PropertiesTextEdit { get { return (TextBoxProperties)PropertiesEdit; } } }
	public class GridViewDataMemoColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new MemoProperties(this); } public MemoProperties PropertiesMemoEdit { get { return (MemoProperties)PropertiesEdit; } } }
	public class GridViewDataDateColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new DateEditProperties(this); } public DateEditProperties PropertiesDateEdit { get { return (DateEditProperties)PropertiesEdit; } } }
	public class GridViewDataCheckColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new CheckBoxProperties(this); } public CheckBoxProperties PropertiesCheckEdit { get { return (CheckBoxProperties)PropertiesEdit; } } }
	public class GridViewDataSpinEditColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new SpinEditProperties(this); } public SpinEditProperties PropertiesSpinEdit { get { return (SpinEditProperties)PropertiesEdit; } } }
	public class GridViewDataComboBoxColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new ComboBoxProperties(this); } public ComboBoxProperties PropertiesComboBox { get { return (ComboBoxProperties)PropertiesEdit; } } }
	public class GridViewDataHyperLinkColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new HyperLinkProperties(this); } public HyperLinkProperties PropertiesHyperLinkEdit { get { return (HyperLinkProperties)PropertiesEdit; } } }
	public class GridViewDataImageColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new ImageEditProperties(this); } public ImageEditProperties PropertiesImage { get { return (ImageEditProperties)PropertiesEdit; } } }
	public class GridViewDataTimeEditColumn : GridViewDataColumn { protected override EditPropertiesBase CreateEditProperties() { return new TimeEditProperties(this); } public TimeEditProperties PropertiesTimeEdit { get { return (TimeEditProperties)PropertiesEdit; } } }

	public class GridViewCommandColumnCustomButton : CollectionItem {
		public string ID { get { return GetStringProperty("ID", ""); } set { SetStringProperty("ID", "", value); } }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
		ImageProperties image;
		public bool Visible { get; set; } = true;
	}
	public class GridViewCommandColumnCustomButtonCollection : Collection<GridViewCommandColumnCustomButton> { }
	public class GridViewCommandColumn : GridViewColumn {
		readonly GridViewCommandColumnCustomButtonCollection customButtons = new GridViewCommandColumnCustomButtonCollection();
		public GridCommandButtonRenderMode ButtonRenderMode { get; set; }
		public ButtonType ButtonType { get; set; }
		public GridViewCommandColumnCustomButtonCollection CustomButtons { get { return customButtons; } }
		public bool ShowDeleteButton { get { return GetBoolProperty("ShowDeleteButton", false); } set { SetBoolProperty("ShowDeleteButton", false, value); } }
		public bool ShowEditButton { get { return GetBoolProperty("ShowEditButton", false); } set { SetBoolProperty("ShowEditButton", false, value); } }
		public bool ShowNewButton { get { return GetBoolProperty("ShowNewButton", false); } set { SetBoolProperty("ShowNewButton", false, value); } }
		public bool ShowNewButtonInHeader { get { return GetBoolProperty("ShowNewButtonInHeader", false); } set { SetBoolProperty("ShowNewButtonInHeader", false, value); } }
		public bool ShowSelectButton { get { return GetBoolProperty("ShowSelectButton", false); } set { SetBoolProperty("ShowSelectButton", false, value); } }
		public bool ShowSelectCheckbox { get { return GetBoolProperty("ShowSelectCheckbox", false); } set { SetBoolProperty("ShowSelectCheckbox", false, value); } }
		public bool ShowUpdateButton { get { return GetBoolProperty("ShowUpdateButton", false); } set { SetBoolProperty("ShowUpdateButton", false, value); } }
		public bool ShowCancelButton { get { return GetBoolProperty("ShowCancelButton", false); } set { SetBoolProperty("ShowCancelButton", false, value); } }
		public bool ShowClearFilterButton { get; set; }
		public GridViewSelectAllCheckBoxMode SelectAllCheckboxMode { get; set; }
	}
	public class GridViewColumnCollection : WebColumnCollectionBase {
		public GridViewColumnCollection(IWebControlObject owner) : base(owner) { }
		public new GridViewColumn this[int index] { get { return (GridViewColumn)GetItem(index); } }
		public new GridViewColumn this[string key] {
			get { return this.Cast<GridViewColumn>().FirstOrDefault(c => c.Name == key) ?? this.OfType<GridViewDataColumn>().FirstOrDefault(c => c.FieldName == key) ?? this.Cast<GridViewColumn>().FirstOrDefault(c => c.Caption == key); }
		}
		public void Add(GridViewColumn column) { ((IList)this).Add(column); }
		public void Insert(int index, GridViewColumn column) { ((IList)this).Insert(index, column); }
		public void Remove(GridViewColumn column) { ((IList)this).Remove(column); }
		public int IndexOf(GridViewColumn column) { return base.IndexOf(column); }
		public void AddRange(params GridViewColumn[] columns) { foreach(var c in columns) Add(c); }
		protected override void OnChanged() { var g = Owner as ASPxGridView; if(g != null) g.ColumnsChanged(); }
	}

	/// <summary>A total summary of the grid's footer (Settings.ShowFooter): a Custom one is computed by the CustomSummaryCalculate event.</summary>
	public class ASPxSummaryItem : CollectionItem {
		public string FieldName { get { return GetStringProperty("FieldName", ""); } set { SetStringProperty("FieldName", "", value); } }
		public string ShowInColumn { get { return GetStringProperty("ShowInColumn", ""); } set { SetStringProperty("ShowInColumn", "", value); } }
		public string DisplayFormat { get { return GetStringProperty("DisplayFormat", ""); } set { SetStringProperty("DisplayFormat", "", value); } }
		public SummaryItemType SummaryType { get; set; }
	}
	public class ASPxSummaryItemCollection : Collection<ASPxSummaryItem> { public ASPxSummaryItemCollection(IWebControlObject owner) : base(owner) { } }

	/// <summary>A cell or row template's container: the data item, its key and its visible index.</summary>
	public class GridViewBaseTemplateContainer : Control, INamingContainer, IDataItemContainer {
		public GridViewBaseTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex) { Grid = grid; DataItem = dataItem; VisibleIndex = visibleIndex; }
		public ASPxGridView Grid { get; private set; }
		public object DataItem { get; private set; }
		public int VisibleIndex { get; private set; }
		public int ItemIndex { get { return VisibleIndex; } }
		public object KeyValue { get { return Grid == null ? null : Grid.GetRowKeyValue(DataItem); } }
		public object Eval(string expression) { return DataBinder.Eval(DataItem, expression); }
		int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
		int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
	}
	public class GridViewDataItemTemplateContainer : GridViewBaseTemplateContainer {
		public GridViewDataItemTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex, GridViewDataColumn column) : base(grid, dataItem, visibleIndex) { Column = column; }
		public GridViewDataColumn Column { get; private set; }
		public string Text { get { return Grid == null ? "" : Grid.GetDisplayText(DataItem, Column); } }
	}
	public class GridViewEditItemTemplateContainer : GridViewDataItemTemplateContainer {
		public GridViewEditItemTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex, GridViewDataColumn column) : base(grid, dataItem, visibleIndex, column) { }
	}
	public class GridViewDataRowTemplateContainer : GridViewBaseTemplateContainer { public GridViewDataRowTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex) : base(grid, dataItem, visibleIndex) { } }
	public class GridViewDetailRowTemplateContainer : GridViewBaseTemplateContainer { public GridViewDetailRowTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex) : base(grid, dataItem, visibleIndex) { } }
	public class GridViewEditFormTemplateContainer : GridViewBaseTemplateContainer { public GridViewEditFormTemplateContainer(ASPxGridView grid, object dataItem, int visibleIndex) : base(grid, dataItem, visibleIndex) { } }
	public class GridViewHeaderTemplateContainer : Control, INamingContainer {
		public GridViewHeaderTemplateContainer(GridViewColumn column) { Column = column; }
		public GridViewColumn Column { get; private set; }
		public ASPxGridView Grid { get { return Column.Grid; } }
	}
	public class GridViewFooterCellTemplateContainer : GridViewHeaderTemplateContainer { public GridViewFooterCellTemplateContainer(GridViewColumn column) : base(column) { } }
	public class GridViewTemplates : PropertiesBase {
		[TemplateContainer(typeof(GridViewDataRowTemplateContainer))] public ITemplate DataRow { get; set; }
		[TemplateContainer(typeof(GridViewDetailRowTemplateContainer))] public ITemplate DetailRow { get; set; }
		[TemplateContainer(typeof(GridViewEditFormTemplateContainer))] public ITemplate EditForm { get; set; }
		[TemplateContainer(typeof(GridViewBaseTemplateContainer))] public ITemplate EmptyDataRow { get; set; }
		[TemplateContainer(typeof(GridViewBaseTemplateContainer))] public ITemplate TitlePanel { get; set; }
		[TemplateContainer(typeof(GridViewBaseTemplateContainer))] public ITemplate StatusBar { get; set; }
	}

	public class GridViewAllButton : PropertiesBase { public bool Visible { get { return GetBoolProperty("Visible", false); } set { SetBoolProperty("Visible", false, value); } } public string Text { get; set; } }
	public class ASPxGridViewPagerSettings : PropertiesBase {
		readonly GridViewAllButton allButton = new GridViewAllButton();
		public GridViewPagerMode Mode { get { return (GridViewPagerMode)GetEnumProperty("Mode", GridViewPagerMode.ShowPager); } set { SetEnumProperty("Mode", GridViewPagerMode.ShowPager, value); } }
		public int PageSize { get { return GetIntProperty("PageSize", 10); } set { SetIntProperty("PageSize", 10, value); } }
		public GridViewAllButton AllButton { get { return allButton; } }
		public bool Visible { get; set; } = true;
		public bool AlwaysShowPager { get; set; }
		public PagerPosition Position { get; set; }
		public GridViewPagerSummary Summary { get { return summary ?? (summary = new GridViewPagerSummary()); } }
		GridViewPagerSummary summary;
	}
	public class GridViewPagerSummary : PropertiesBase { public bool Visible { get; set; } = true; public string Text { get; set; } }
	public class ASPxGridViewSettings : PropertiesBase {
		public bool ShowGroupPanel { get; set; }
		public bool ShowFilterRow { get; set; }
		public bool ShowFilterRowMenu { get; set; }
		public bool ShowFilterBar { get; set; }
		public bool ShowFooter { get; set; }
		public bool ShowGroupFooter { get; set; }
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowHeaderFilterButton { get; set; }
		public bool ShowStatusBar { get; set; }
		public bool ShowTitlePanel { get; set; }
		public bool ShowVerticalScrollBar { get; set; }
		public bool ShowHorizontalScrollBar { get; set; }
		public int VerticalScrollableHeight { get; set; }
		public bool ShowPreview { get; set; }
		public GridLines GridLines { get; set; } = GridLines.Both;
		public bool UseFixedTableLayout { get; set; }
	}
	public class ASPxGridViewBehaviorSettings : PropertiesBase {
		public bool AllowSelectByRowClick { get; set; }
		public bool AllowSelectSingleRowOnly { get; set; }
		public bool AllowFocusedRow { get; set; }
		public bool AllowSort { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
		public bool AllowDragDrop { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public bool AllowHeaderFilter { get; set; } = true;
		public bool AllowMultiSelection { get; set; } = true;
		public bool AutoExpandAllGroups { get; set; }
		public bool ConfirmDelete { get; set; }
		public bool ProcessSelectionChangedOnServer { get; set; }
		public bool ProcessFocusedRowChangedOnServer { get; set; }
		public bool EnableRowHotTrack { get; set; }
		public bool AutoFilterRowInputDelay { get; set; }
	}
	public class ASPxGridViewTextSettings : PropertiesBase {
		public string EmptyHeaders { get; set; }
		public string EmptyDataRow { get; set; }
		public string Title { get; set; }
		public string CommandEdit { get; set; }
		public string CommandDelete { get; set; }
		public string CommandNew { get; set; }
		public string CommandSelect { get; set; }
		public string CommandUpdate { get; set; }
		public string CommandCancel { get; set; }
		public string ConfirmDelete { get; set; }
		public string GroupPanel { get; set; }
	}
	public class GridViewCommandButtonSettings : PropertiesBase {
		readonly ImageProperties image = new ImageProperties();
		public string Text { get; set; }
		public ImageProperties Image { get { return image; } }
		public GridCommandButtonRenderMode RenderMode { get; set; }
		public ButtonControlStyles Styles { get { return styles ?? (styles = new ButtonControlStyles(null)); } }
		ButtonControlStyles styles;
	}
	public class ASPxGridViewCommandButtonSettings : PropertiesBase {
		readonly GridViewCommandButtonSettings edit = new GridViewCommandButtonSettings(), delete = new GridViewCommandButtonSettings(), @new = new GridViewCommandButtonSettings(),
			select = new GridViewCommandButtonSettings(), update = new GridViewCommandButtonSettings(), cancel = new GridViewCommandButtonSettings(), clearFilter = new GridViewCommandButtonSettings();
		public GridViewCommandButtonSettings EditButton { get { return edit; } }
		public GridViewCommandButtonSettings DeleteButton { get { return delete; } }
		public GridViewCommandButtonSettings NewButton { get { return @new; } }
		public GridViewCommandButtonSettings SelectButton { get { return select; } }
		public GridViewCommandButtonSettings UpdateButton { get { return update; } }
		public GridViewCommandButtonSettings CancelButton { get { return cancel; } }
		public GridViewCommandButtonSettings ClearFilterButton { get { return clearFilter; } }
		public GridCommandButtonRenderMode RenderMode { get; set; }
		public ButtonType ButtonType { get; set; }
	}
	public class ASPxGridViewEditingSettings : PropertiesBase {
		public GridViewEditingMode Mode { get; set; }
		public bool UseFormLayout { get; set; }
	}
	public class ASPxGridViewDetailSettings : PropertiesBase {
		public bool ShowDetailRow { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool AllowOnlyOneMasterRowExpanded { get; set; }
		public bool ExportMode { get; set; }
	}
	public class ASPxGridViewLoadingPanelSettings : PropertiesBase { public string Text { get; set; } public GridViewLoadingPanelMode Mode { get; set; } }
	public enum GridViewLoadingPanelMode { Default, ShowAsPopup, ShowOnStatusBar, Disabled }
	public class ASPxGridViewCookiesSettings : PropertiesBase { public bool Enabled { get; set; } public string CookiesID { get; set; } }
	public class ASPxGridViewExportSettings : PropertiesBase { public bool EnableClientSideExportAPI { get; set; } public string FileName { get; set; } }
	/// <summary>
	/// Declares no members in this stub, whereas the DevExpress class adds client event handler
	/// properties such as RowClick and SelectionChanged.
	/// </summary>
	public class ASPxGridViewClientSideEvents : ClientSideEvents { }
	public class GridViewStyles : StylesBase {
		readonly AppearanceStyle header = new AppearanceStyle(), row = new AppearanceStyle(), altRow = new AppearanceStyle(), selectedRow = new AppearanceStyle(), focusedRow = new AppearanceStyle(), cell = new AppearanceStyle(), footer = new AppearanceStyle(), table = new AppearanceStyle(), emptyDataRow = new AppearanceStyle(), detailRow = new AppearanceStyle(), groupRow = new AppearanceStyle(), rowHotTrack = new AppearanceStyle();
		public GridViewStyles(object owner) : base(owner) { }
		public AppearanceStyle Header { get { return header; } }
		public AppearanceStyle Row { get { return row; } }
		public AppearanceStyle AlternatingRow { get { return altRow; } }
		public AppearanceStyle SelectedRow { get { return selectedRow; } }
		public AppearanceStyle FocusedRow { get { return focusedRow; } }
		public AppearanceStyle Cell { get { return cell; } }
		public AppearanceStyle Footer { get { return footer; } }
		public AppearanceStyle Table { get { return table; } }
		public AppearanceStyle EmptyDataRow { get { return emptyDataRow; } }
		public AppearanceStyle DetailRow { get { return detailRow; } }
		public AppearanceStyle GroupRow { get { return groupRow; } }
		public AppearanceStyle RowHotTrack { get { return rowHotTrack; } }
	}
	public class GridViewImages : PropertiesBase {
		public ImageProperties CollapsedButton { get { return c ?? (c = new ImageProperties()); } } ImageProperties c;
		public ImageProperties ExpandedButton { get { return ex ?? (ex = new ImageProperties()); } } ImageProperties ex;
		public ImageProperties DetailCollapsedButton { get { return dc ?? (dc = new ImageProperties()); } } ImageProperties dc;
		public ImageProperties DetailExpandedButton { get { return de ?? (de = new ImageProperties()); } } ImageProperties de;
		public ImageProperties HeaderSortUp { get { return hu ?? (hu = new ImageProperties()); } } ImageProperties hu;
		public ImageProperties FilterRowButton { get { return fr ?? (fr = new ImageProperties()); } } ImageProperties fr;
		public ImageProperties HeaderSortDown { get { return hd ?? (hd = new ImageProperties()); } } ImageProperties hd;
	}

	/// <summary>Which rows are selected, by key value (or by row position when the grid has no key field).</summary>
	public class GridViewSelection {
		readonly ASPxGridView grid;
		internal GridViewSelection(ASPxGridView grid) { this.grid = grid; }
		HashSet<string> Keys { get { return grid.SelectedKeys; } }
		public int Count { get { return Keys.Count; } }
		public bool IsRowSelected(int visibleIndex) { var k = grid.GetRowSelectionKey(visibleIndex); return k != null && Keys.Contains(k); }
		public bool IsRowSelectedByKey(object keyValue) { return Keys.Contains(ASPxGridView.KeyString(keyValue)); }
		public void SelectRow(int visibleIndex) { SetSelection(visibleIndex, true); }
		public void UnselectRow(int visibleIndex) { SetSelection(visibleIndex, false); }
		public void SetSelection(int visibleIndex, bool selected) {
			var k = grid.GetRowSelectionKey(visibleIndex);
			if(k == null) return;
			if(selected) { if(grid.SettingsBehavior.AllowSelectSingleRowOnly) Keys.Clear(); Keys.Add(k); } else Keys.Remove(k);
			grid.OnSelectionChangedInternal();
		}
		public void SelectRowByKey(object keyValue) { Keys.Add(ASPxGridView.KeyString(keyValue)); grid.OnSelectionChangedInternal(); }
		public void UnselectRowByKey(object keyValue) { Keys.Remove(ASPxGridView.KeyString(keyValue)); grid.OnSelectionChangedInternal(); }
		public void SetSelectionByKey(object keyValue, bool selected) { if(selected) SelectRowByKey(keyValue); else UnselectRowByKey(keyValue); }
		public void SelectAll() { for(int i = 0; i < grid.VisibleRowCount; i++) { var k = grid.GetRowSelectionKey(i); if(k != null) Keys.Add(k); } grid.OnSelectionChangedInternal(); }
		public void UnselectAll() { Keys.Clear(); grid.OnSelectionChangedInternal(); }
		/// <summary>
		/// Runs SelectAll, which covers every index from 0 up to VisibleRowCount, unlike
		/// DevExpress, where SelectAllOnPage selects only the rows on the current page.
		/// </summary>
		public void SelectAllOnPage() { SelectAll(); }
		/// <summary>
		/// Runs UnselectAll and so clears every selected key, unlike DevExpress, where
		/// UnselectAllOnPage clears only the rows on the current page.
		/// </summary>
		public void UnselectAllOnPage() { UnselectAll(); }
	}
}
