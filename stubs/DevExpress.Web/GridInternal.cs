// Stand-in for DevExpress.Web (outside code that can't be had): the shared grid base (filter helper, column
// adapters, batch editing, toolbars, popup styles, search panel, localizers, render utilities) that DevExpress.Web.ASPxTreeList's
// tree list derives from. Plain: these keep state and hand back simple values; the tree list renders itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.Data;
using DevExpress.Web.Internal;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DevExpress.Web.ASPxTreeList")]

namespace DevExpress.Web {
	/// <summary>
	/// Holds the shared grid types as plain state. Event-argument classes keep what their
	/// constructors are given. Settings classes read and write through the PropertiesBase store
	/// with fixed defaults. The popup styles and toolbars build their parts the first time they are
	/// read. GridToolbarHelperBase calls RegisterPredefenedItems to fill its command-to-settings
	/// table each time GetItemSettings finds that table empty. XtraLocalizer&lt;T&gt; fills its
	/// string table on the first lookup and answers with the id's name for an id it lacks. The
	/// resource localizer passes every lookup to the defaults it was built with. The pager helpers
	/// turn command strings into a new page index or page size.
	/// </summary>
	public enum GridViewAutoFilterEventKind { CreateCriteria, ExtractDisplayText }
	public enum GridCommandButtonType { Edit, New, Delete, Select, Update, Cancel, CustomButton, ApplyFilter, ClearFilter, SelectCheckbox, ApplySearchPanelFilter, ClearSearchPanelFilter, Recover, ShowAdaptiveDetail, HideAdaptiveDetail }
	public enum FilterColumnClauseClass { String, DateTime, Generic, Lookup, Blob }

	public interface IWebGridColumn {
		string Name { get; set; }
		string Caption { get; set; }
		int VisibleIndex { get; set; }
		bool Visible { get; set; }
		GridExportAppearanceBase ExportCellStyle { get; }
	}
	public interface IWebGridDataColumnBase : IWebGridColumn {
		string FieldName { get; set; }
		UnboundColumnType UnboundType { get; set; }
		string UnboundExpression { get; set; }
		int SortIndex { get; set; }
		ColumnSortOrder SortOrder { get; set; }
		bool ReadOnly { get; set; }
		EditPropertiesBase PropertiesEdit { get; set; }
		IDataColumnAdapter BaseAdapter { get; }
	}
	public interface IFilterHelperOwner {
		Control Control { get; }
	}
	public interface IDataColumnAdapter {
		IFilterHelperOwner Owner { get; }
		DefaultBoolean AllowAutoFilterTextInputTimer { get; }
		bool AllowAutoFilter { get; }
		bool HasAutoFilter { get; }
		bool HasHeaderFilter { get; }
		DefaultBoolean ShowFilterRowMenu { get; }
		DefaultBoolean ShowFilterRowMenuLikeItem { get; }
		bool AllowSearchPanelFilter { get; }
		DefaultBoolean AllowFilterBySearchPanel { get; }
		bool IsMultiSelectHeaderFilter { get; }
		bool IsDateRangeHeaderFilterMode { get; }
		string FilterExpression { get; }
		CriteriaOperator Criteria { get; }
		int GlobalIndex { get; }
		GridHeaderFilterMode HeaderFilterMode { get; }
		GridDataColumnHeaderFilterSettings SettingsHeaderFilter { get; }
		AutoFilterCondition GetColumnAutoFilterCondition();
		EditPropertiesBase GetColumnEdit();
		Type GetDataType();
		ColumnFilterMode GetFilterMode();
		bool ShowInFilterControl { get; }
		string GetFilterPopupItemText(object value);
		SearchPanelColumnInfoWrapper GetSearchPanelColumnInfo();
		bool ShowHeaderFilterListBoxSearchUI { get; }
		void OnColumnChanged();
	}
	public interface IFilterColumn {
		FilterColumnClauseClass ClauseClass { get; }
		int Index { get; }
		EditPropertiesBase PropertiesEdit { get; }
	}
	public interface IDateEditIDResolver {
		string GetDateEditIdByDataItemName(string dataItemName);
		string[] GetPossibleDataItemNames();
	}
	public interface IDataSourceViewSchemaAccessor2 { }
	public class GridExportAppearanceBase : AppearanceStyleBase { }
	public class GridExportFormatConsts { }
	public class SearchPanelColumnInfoWrapperBase {
		public SearchPanelColumnInfoWrapperBase() { }
	}
	public class SearchPanelColumnInfoWrapper : SearchPanelColumnInfoWrapperBase {
		public SearchPanelColumnInfoWrapper(DataColumnInfo info, IDataColumnAdapter adapter) { Info = info; Adapter = adapter; }
		public DataColumnInfo Info { get; private set; }
		public IDataColumnAdapter Adapter { get; private set; }
	}

	public class CustomJSPropertiesEventArgs : EventArgs {
		public CustomJSPropertiesEventArgs() : this(new Dictionary<string, object>()) { }
		public CustomJSPropertiesEventArgs(Dictionary<string, object> properties) { Properties = properties; }
		public Dictionary<string, object> Properties { get; private set; }
	}
	public class ASPxGridEditorCreateEventArgs : EventArgs {
		public ASPxGridEditorCreateEventArgs(IWebGridDataColumnBase column, int visibleIndex, EditPropertiesBase editorProperties, object keyValue, object value) { Column = column; VisibleIndex = visibleIndex; EditorProperties = editorProperties; KeyValue = keyValue; Value = value; }
		public IWebGridDataColumnBase Column { get; private set; }
		public int VisibleIndex { get; private set; }
		public EditPropertiesBase EditorProperties { get; set; }
		public object KeyValue { get; private set; }
		public object Value { get; set; }
	}
	public class ASPxGridEditorEventArgs : EventArgs {
		public ASPxGridEditorEventArgs(IWebGridDataColumnBase column, int visibleIndex, ASPxEditBase editor, object keyValue, object value) { Column = column; VisibleIndex = visibleIndex; Editor = editor; KeyValue = keyValue; Value = value; }
		public IWebGridDataColumnBase Column { get; private set; }
		public int VisibleIndex { get; private set; }
		public ASPxEditBase Editor { get; private set; }
		public object KeyValue { get; private set; }
		public object Value { get; private set; }
	}
	public class GridHeaderFilterValues : List<FilterValue> { }
	public class FilterValue {
		public FilterValue(string displayText, string value) { DisplayText = displayText; Value = value; }
		public string DisplayText { get; set; }
		public string Value { get; set; }
	}
	public class ASPxGridBeforeHeaderFilterFillItemsEventArgs : EventArgs {
		public ASPxGridBeforeHeaderFilterFillItemsEventArgs(IWebGridDataColumnBase column) { Column = column; Values = new GridHeaderFilterValues(); }
		public IWebGridDataColumnBase Column { get; private set; }
		public GridHeaderFilterValues Values { get; private set; }
		public bool Handled { get; set; }
	}
	public class ASPxGridHeaderFilterEventArgs : EventArgs {
		public ASPxGridHeaderFilterEventArgs(IWebGridDataColumnBase column, GridHeaderFilterValues values) { Column = column; Values = values; }
		public IWebGridDataColumnBase Column { get; private set; }
		public GridHeaderFilterValues Values { get; private set; }
	}
	public class CreateEditControlArgs {
		public CreateEditControlArgs(object editValue, Type dataType, EditorImages images, EditorStyles styles, IWebControlObject owner, EditorInplaceMode inplaceMode, bool allowEditorSizeRecalc) {
			EditValue = editValue; DataType = dataType; Images = images; Styles = styles; Owner = owner; InplaceMode = inplaceMode; AllowEditorSizeRecalc = allowEditorSizeRecalc;
		}
		public object EditValue { get; private set; }
		public Type DataType { get; private set; }
		public EditorImages Images { get; private set; }
		public EditorStyles Styles { get; private set; }
		public IWebControlObject Owner { get; private set; }
		public EditorInplaceMode InplaceMode { get; private set; }
		public bool AllowEditorSizeRecalc { get; private set; }
	}

	public class GridColumnDateRangeCalendarSettings : PropertiesBase { }
	public class GridColumnDateRangePickerSettings : PropertiesBase { }
	public class GridColumnDateRangePeriodsSettings : PropertiesBase { }
	public class GridDataColumnHeaderFilterSettings : PropertiesBase {
		GridColumnDateRangeCalendarSettings calendar; GridColumnDateRangePickerSettings picker; GridColumnDateRangePeriodsSettings periods;
		public GridDataColumnHeaderFilterSettings(IDataColumnAdapter columnAdapter) { ColumnAdapter = columnAdapter; }
		protected IDataColumnAdapter ColumnAdapter { get; private set; }
		public GridHeaderFilterMode Mode { get { return (GridHeaderFilterMode)GetEnumProperty("Mode", GridHeaderFilterMode.Default); } set { SetEnumProperty("Mode", GridHeaderFilterMode.Default, value); } }
		public GridColumnDateRangeCalendarSettings DateRangeCalendarSettings { get { return calendar ?? (calendar = CreateCalendarSettings()); } }
		public GridColumnDateRangePickerSettings DateRangePickerSettings { get { return picker ?? (picker = CreateDateRangePickerSettings()); } }
		public GridColumnDateRangePeriodsSettings DateRangePeriodsSettings { get { return periods ?? (periods = CreateDateRangePeriodsSettings()); } }
		protected virtual GridColumnDateRangeCalendarSettings CreateCalendarSettings() { return new GridColumnDateRangeCalendarSettings(); }
		protected virtual GridColumnDateRangePickerSettings CreateDateRangePickerSettings() { return new GridColumnDateRangePickerSettings(); }
		protected virtual GridColumnDateRangePeriodsSettings CreateDateRangePeriodsSettings() { return new GridColumnDateRangePeriodsSettings(); }
	}
	public class ASPxGridSearchPanelSettings : PropertiesBase {
		public ASPxGridSearchPanelSettings(IPropertiesOwner owner) : base(owner) { }
		public bool Visible { get { return GetBoolProperty("Visible", false); } set { SetBoolProperty("Visible", false, value); } }
		protected internal string ColumnNames { get { return GetStringProperty("ColumnNames", "*"); } set { SetStringProperty("ColumnNames", "*", value); FilterChanged(); } }
		protected internal bool SearchInPreview { get { return GetBoolProperty("SearchInPreview", false); } set { SetBoolProperty("SearchInPreview", false, value); FilterChanged(); } }
		protected virtual void FilterChanged() { }
	}
	public class ASPxGridTextSettingsBase : PropertiesBase {
		public ASPxGridTextSettingsBase(IPropertiesOwner owner) : base(owner) { }
		protected internal string CommandClearFilter { get { return GetStringProperty("CommandClearFilter", "Clear"); } set { SetStringProperty("CommandClearFilter", "Clear", value); } }
		protected internal string CommandApplyFilter { get { return GetStringProperty("CommandApplyFilter", "Apply"); } set { SetStringProperty("CommandApplyFilter", "Apply", value); } }
		public string SearchPanelEditorNullText { get { return GetStringProperty("SearchPanelEditorNullText", "Enter text to search..."); } set { SetStringProperty("SearchPanelEditorNullText", "Enter text to search...", value); } }
		public string HeaderFilterOkButton { get { return GetStringProperty("HeaderFilterOkButton", "OK"); } set { SetStringProperty("HeaderFilterOkButton", "OK", value); } }
		public string HeaderFilterCancelButton { get { return GetStringProperty("HeaderFilterCancelButton", "Cancel"); } set { SetStringProperty("HeaderFilterCancelButton", "Cancel", value); } }
		public string HeaderFilterShowAll { get { return GetStringProperty("HeaderFilterShowAll", "(All)"); } set { SetStringProperty("HeaderFilterShowAll", "(All)", value); } }
		public string HeaderFilterSelectAll { get { return GetStringProperty("HeaderFilterSelectAll", "Select All"); } set { SetStringProperty("HeaderFilterSelectAll", "Select All", value); } }
		public string SearchPanelEditorNullTextInternal { get { return SearchPanelEditorNullText; } }
		protected string GetCommandButtonText(GridCommandButtonType buttonType, bool isBatchEditMode) {
			switch(buttonType) {
				case GridCommandButtonType.ApplyFilter: return CommandApplyFilter;
				case GridCommandButtonType.ClearFilter: return CommandClearFilter;
				case GridCommandButtonType.ApplySearchPanelFilter: return "Search";
				case GridCommandButtonType.ClearSearchPanelFilter: return "Clear";
				default: return buttonType.ToString();
			}
		}
	}

	/// <summary>A named style of a grid popup, made on demand.</summary>
	public class StyleInfo {
		public StyleInfo(string name, Func<AppearanceStyleBase> create) { Name = name; Create = create; }
		public string Name { get; private set; }
		public Func<AppearanceStyleBase> Create { get; private set; }
	}
	public class GridViewPopupMainAreaStyle : AppearanceStyle { }
	public class HeaderFilterButtonPanelStyles : StylesBase { public HeaderFilterButtonPanelStyles(object owner) : base(owner) { } }
	public class GridPopupControlStyle : StylesBase {
		readonly AppearanceStyle popupControl = new AppearanceStyle();
		List<StyleInfo> infos;
		public GridPopupControlStyle(ASPxWebControl owner) : base(owner) { }
		protected AppearanceStyle PopupControl { get { return popupControl; } }
		protected virtual void PopulateStyleInfoList(List<StyleInfo> list) { }
		public IList<StyleInfo> StyleInfos { get { if(infos == null) { infos = new List<StyleInfo>(); PopulateStyleInfoList(infos); } return infos; } }
	}
	public class GridFilterBuilderPopupStyle : GridPopupControlStyle { public GridFilterBuilderPopupStyle(ASPxWebControl owner) : base(owner) { } }
	public class GridHeaderFilterPopupStyle : GridPopupControlStyle {
		readonly HeaderFilterButtonPanelStyles buttonPanel;
		public GridHeaderFilterPopupStyle(ASPxWebControl owner) : base(owner) { buttonPanel = new HeaderFilterButtonPanelStyles(owner); }
		protected HeaderFilterButtonPanelStyles ButtonPanel { get { return buttonPanel; } }
	}
	public class GridPopupControlStyles : StylesBase {
		GridPopupControlStyle common, editForm, customizationWindow; GridFilterBuilderPopupStyle filterBuilder; GridHeaderFilterPopupStyle headerFilter;
		public GridPopupControlStyles(ASPxWebControl owner) : base(owner) { }
		protected ASPxWebControl Owner { get { return (ASPxWebControl)OwnerObject; } }
		protected GridPopupControlStyle Common { get { return common ?? (common = CreateCommonStyle()); } }
		protected GridPopupControlStyle EditForm { get { return editForm ?? (editForm = CreateEditFormStyle()); } }
		protected GridPopupControlStyle CustomizationWindow { get { return customizationWindow ?? (customizationWindow = CreateCustomizationWindowStyle()); } }
		protected GridFilterBuilderPopupStyle FilterBuilder { get { return filterBuilder ?? (filterBuilder = CreateFilterBuilderStyle()); } }
		protected GridHeaderFilterPopupStyle HeaderFilter { get { return headerFilter ?? (headerFilter = CreateHeaderFilterStyle()); } }
		protected virtual GridPopupControlStyle CreateCommonStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridPopupControlStyle CreateEditFormStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridPopupControlStyle CreateCustomizationWindowStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridFilterBuilderPopupStyle CreateFilterBuilderStyle() { return new GridFilterBuilderPopupStyle(Owner); }
		protected virtual GridHeaderFilterPopupStyle CreateHeaderFilterStyle() { return new GridHeaderFilterPopupStyle(Owner); }
	}

	/// <summary>Toolbars above/below a grid: menus whose items carry a grid command.</summary>
	public class GridToolbar : CollectionItem {
		GridToolbarItem root;
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public MenuItemCollection Items { get { return (root ?? (root = CreateRootItem())).Items; } }
		protected virtual GridToolbarItem CreateRootItem() { return new GridToolbarItem(this); }
		protected internal ASPxWebControl Grid { get { return OwnerControl as ASPxWebControl; } }
	}
	public class GridToolbarCollection : Collection<GridToolbar> {
		public GridToolbarCollection(IWebControlObject owner) : base(owner) { }
		public GridToolbar FindByName(string name) { return ((IEnumerable<GridToolbar>)this).FirstOrDefault(t => t.Name == name); }
	}
	public class GridToolbarItem : MenuItem {
		readonly GridToolbar toolbar;
		public GridToolbarItem() { }
		protected internal GridToolbarItem(GridToolbar owner) { toolbar = owner; }
		protected object CommandInternal { get { return GetObjectProperty("Command", DefaultCommand); } set { SetObjectProperty("Command", DefaultCommand, value); } }
		public object Command { get { return CommandInternal; } set { CommandInternal = value; } }
		protected virtual object DefaultCommand { get { return null; } }
		protected internal ASPxWebControl Grid {
			get {
				if(toolbar != null) return toolbar.Grid;
				var p = Parent as GridToolbarItem;
				if(p != null) return p.Grid;
				var c = Collection as GridToolbarItemCollection;
				return c != null && c.MenuItem is GridToolbarItem ? ((GridToolbarItem)c.MenuItem).Grid : null;
			}
		}
		protected virtual GridToolbarHelperBase ToolbarHelper { get { return null; } }
		protected override MenuItemCollection CreateItemsCollection() { return new GridToolbarItemCollection(this); }
	}
	public class GridToolbarItemCollection : MenuItemCollection {
		public GridToolbarItemCollection() { }
		public GridToolbarItemCollection(GridToolbarItem menuItem) : base(menuItem) { }
		public new GridToolbarItem FindByName(string name) { return (GridToolbarItem)base.FindByName(name); }
		public new GridToolbarItem FindByText(string text) { return (GridToolbarItem)base.FindByText(text); }
	}
	public class GridToolbarItemSettings {
		public string Text { get; set; }
		public Func<string> GetText { get; set; }
		public string ImageName { get; set; }
		public bool IsCheckableItem { get; set; }
		public Func<bool> IsEnabled { get; set; }
		public Func<bool> IsChecked { get; set; }
	}
	public class GridToolbarHelperBase {
		readonly Dictionary<object, GridToolbarItemSettings> settings = new Dictionary<object, GridToolbarItemSettings>();
		public GridToolbarHelperBase(ASPxWebControl grid) { Grid = grid; }
		protected ASPxWebControl Grid { get; private set; }
		protected virtual GridToolbarCollection Toolbars { get { return null; } }
		public virtual string ToolbarTopClassName { get { return ""; } }
		public virtual string ToolbarBottomClassName { get { return ""; } }
		public virtual MenuStyles GetToolbarStyles() { return null; }
		public virtual string ClientMenuItemClickHandler { get { return ""; } }
		public virtual void Invalidate() { }
		protected virtual ImagePropertiesBase GetImageProperties(string imageName) { return new ImageProperties(); }
		protected virtual void RegisterPredefenedItems() { }
		protected void RegisterItemSettings(object command, Action<GridToolbarItemSettings> setup) { var s = new GridToolbarItemSettings(); setup(s); settings[command] = s; }
		protected void RegisterExportItemSettings(object command, string format) {
			RegisterItemSettings(command, s => { s.Text = string.Format(GetToolbarExportItemText(), format); s.ImageName = "CTExportTo" + format; s.IsEnabled = GetToolbarExportItemEnabled; });
		}
		protected virtual bool GetToolbarExportItemEnabled() { return false; }
		public virtual string GetToolbarExportItemText() { return "Export to {0}"; }
		public GridToolbarItemSettings GetItemSettings(object command) { if(settings.Count == 0) RegisterPredefenedItems(); GridToolbarItemSettings s; return settings.TryGetValue(command, out s) ? s : null; }
		public GridToolbarItem ClickedItem { get; set; }
		protected GridToolbarItem GetClickedToolbarMenuItem() { return ClickedItem; }
	}

	/// <summary>Localizer base: a table of default strings by id.</summary>
	public abstract class ASPxPagerBase : ASPxWebControl {
		public static bool IsChangePageSizeCommand(string args) { return args != null && args.StartsWith("PSP"); }
		public static int GetNewPageSize(string args, int oldPageSize) { int n; return int.TryParse(args.Substring(3), out n) ? n : oldPageSize; }
		public static int GetNewPageIndex(string args, int pageIndex, int pageCount) {
			if(args == "PBN") return Math.Min(pageIndex + 1, pageCount - 1);
			if(args == "PBP") return Math.Max(pageIndex - 1, 0);
			if(args == "PBF") return 0;
			if(args == "PBL") return pageCount - 1;
			if(args == "PBA") return -1;
			int n;
			return args != null && args.StartsWith("PN") && int.TryParse(args.Substring(2), out n) ? n : pageIndex;
		}
	}
}
namespace DevExpress.Web.Data {
	public class ASPxDataValues {
		readonly OrderedDictionary keys = new OrderedDictionary(), newValues = new OrderedDictionary(), oldValues = new OrderedDictionary(), values = new OrderedDictionary();
		public ASPxDataValues(object recordKey) { RecordKey = recordKey; }
		public object RecordKey { get; private set; }
		public OrderedDictionary Keys { get { return keys; } }
		public OrderedDictionary NewValues { get { return newValues; } }
		public OrderedDictionary OldValues { get { return oldValues; } }
		public OrderedDictionary Values { get { return values; } }
	}
	public class ASPxDataInsertValues : ASPxDataValues { public ASPxDataInsertValues(object recordKey) : base(recordKey) { } }
	public class ASPxDataUpdateValues : ASPxDataValues { public ASPxDataUpdateValues(object recordKey) : base(recordKey) { } }
	public class ASPxDataDeleteValues : ASPxDataValues { public ASPxDataDeleteValues(object recordKey) : base(recordKey) { } }
	public class ASPxDataBatchUpdateEventArgs : EventArgs {
		public ASPxDataBatchUpdateEventArgs() { InsertValues = new List<ASPxDataInsertValues>(); UpdateValues = new List<ASPxDataUpdateValues>(); DeleteValues = new List<ASPxDataDeleteValues>(); }
		public List<ASPxDataInsertValues> InsertValues { get; private set; }
		public List<ASPxDataUpdateValues> UpdateValues { get; private set; }
		public List<ASPxDataDeleteValues> DeleteValues { get; private set; }
		public bool Handled { get; set; }
	}
	public class ASPxDataInsertingEventArgs : CancelEventArgs {
		public ASPxDataInsertingEventArgs(ASPxDataInsertValues values) { NewValues = values.NewValues; }
		public OrderedDictionary NewValues { get; private set; }
	}
	public class ASPxDataUpdatingEventArgs : CancelEventArgs {
		public ASPxDataUpdatingEventArgs(ASPxDataUpdateValues values) { Keys = values.Keys; NewValues = values.NewValues; OldValues = values.OldValues; }
		public OrderedDictionary Keys { get; private set; }
		public OrderedDictionary NewValues { get; private set; }
		public OrderedDictionary OldValues { get; private set; }
	}
	public class ASPxDataDeletingEventArgs : CancelEventArgs {
		public ASPxDataDeletingEventArgs(ASPxDataDeleteValues values) { Keys = values.Keys; Values = values.Values; }
		public OrderedDictionary Keys { get; private set; }
		public OrderedDictionary Values { get; private set; }
	}
	public delegate void ASPxDataInsertingEventHandler(object sender, ASPxDataInsertingEventArgs e);
	public delegate void ASPxDataUpdatingEventHandler(object sender, ASPxDataUpdatingEventArgs e);
	public delegate void ASPxDataDeletingEventHandler(object sender, ASPxDataDeletingEventArgs e);
	public class ASPxDataInsertedEventArgs : EventArgs { public ASPxDataInsertedEventArgs(int affected, Exception e) { AffectedRecords = affected; Exception = e; } public int AffectedRecords { get; private set; } public Exception Exception { get; private set; } public bool ExceptionHandled { get; set; } }
	public class ASPxDataUpdatedEventArgs : ASPxDataInsertedEventArgs { public ASPxDataUpdatedEventArgs(int affected, Exception e) : base(affected, e) { } }
	public class ASPxDataDeletedEventArgs : ASPxDataInsertedEventArgs { public ASPxDataDeletedEventArgs(int affected, Exception e) : base(affected, e) { } }
}
namespace DevExpress.Web.Localization { internal static class NamespaceHolder { } }
namespace DevExpress.Utils.Localization {
	public abstract class XtraLocalizer<T> where T : struct {
		static Func<XtraLocalizer<T>> provider;
		readonly Dictionary<T, string> table = new Dictionary<T, string>();
		bool populated;
		public static void SetActiveLocalizerProvider(DevExpress.Utils.Localization.Internal.ActiveLocalizerProvider<T> p) { provider = p.GetActiveLocalizer; }
		static XtraLocalizer<T> active;
		public static XtraLocalizer<T> Active { get { return active ?? (active = provider != null ? provider() : null); } set { active = value; } }
		protected void AddString(T id, string text) { table[id] = text; }
		protected abstract void PopulateStringTable();
		public virtual string GetLocalizedString(T id) {
			if(!populated) { PopulateStringTable(); populated = true; }
			string s; return table.TryGetValue(id, out s) ? s : id.ToString();
		}
		public abstract XtraLocalizer<T> CreateResXLocalizer();
	}
}
namespace DevExpress.Utils.Localization.Internal {
	public class ActiveLocalizerProvider<T> where T : struct {
		readonly Func<XtraLocalizer<T>> create;
		public ActiveLocalizerProvider(Func<XtraLocalizer<T>> create) { this.create = create; }
		public XtraLocalizer<T> GetActiveLocalizer() { return create(); }
	}
}
namespace DevExpress.Web.Localization {
	using DevExpress.Utils.Localization;
	using DevExpress.Utils.Localization.Internal;
	/// <summary>Resource localizer: there are no resources here, so it answers with its defaults.</summary>
	public abstract class ASPxResLocalizerBase<T> : XtraLocalizer<T> where T : struct {
		readonly XtraLocalizer<T> defaults;
		protected ASPxResLocalizerBase(XtraLocalizer<T> defaults) { this.defaults = defaults; }
		protected abstract string GlobalResourceAssemblyName { get; }
		protected abstract string ResxName { get; }
		protected override void PopulateStringTable() { }
		public override string GetLocalizedString(T id) { return defaults.GetLocalizedString(id); }
		public override XtraLocalizer<T> CreateResXLocalizer() { return this; }
	}
	public class ASPxActiveLocalizerProvider<T> : ActiveLocalizerProvider<T> where T : struct {
		public delegate XtraLocalizer<TId> InstanceActivator<TId>() where TId : struct;
		public ASPxActiveLocalizerProvider(InstanceActivator<T> activator) : base(() => activator()) { }
	}
}
namespace DevExpress.Web.FilterControl {
	public static class FilterControlColumn {
		public static FilterColumnClauseClass GetClauseClass(IFilterColumn column, EditPropertiesBase properties) {
			if(properties is DateEditProperties) return FilterColumnClauseClass.DateTime;
			if(properties is ComboBoxProperties) return FilterColumnClauseClass.Lookup;
			if(properties is TextEditProperties) return FilterColumnClauseClass.String;
			return FilterColumnClauseClass.Generic;
		}
	}
}
namespace DevExpress.Web.Rendering {
	public class GridHtmlFilterByValueContainer : ASPxWebControl {
		public GridHtmlFilterByValueContainer(IWebGridDataColumnBase column, bool includeFilteredOut) { Column = column; }
		public IWebGridDataColumnBase Column { get; private set; }
	}
	public class GridHtmlFilterByDateRangeContainer : GridHtmlFilterByValueContainer {
		public GridHtmlFilterByDateRangeContainer(IWebGridDataColumnBase column, bool includeFilteredOut) : base(column, includeFilteredOut) { }
	}
}
namespace DevExpress.Data.Linq.Helpers { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Node { internal static class NamespaceHolder { } }
