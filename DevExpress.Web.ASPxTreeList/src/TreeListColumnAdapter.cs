/*
 * Adapts one tree list data column to the shared grid filtering interfaces, so the filter row,
 * header filter, filter control and search panel can query it the same way they query grid
 * columns. Most members forward to the wrapped column, to the tree list that owns it (found
 * through the column's collection), or to that tree list's filter helper. Column settings left at
 * DefaultBoolean.Default fall back to the tree-list-wide behavior and display settings. When a
 * column filters by display text, the filter control treats it as a string column and gives it
 * string editor properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using DevExpress.Data;
using DevExpress.Data.Async;
using DevExpress.Data.Async.Helpers; 
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Utils;
using DevExpress.Web.Internal;
using DevExpress.XtraPrinting;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.ASPxTreeList.Rendering;
using DevExpress.Web.FilterControl;

namespace DevExpress.Web.ASPxTreeList {
	/// <summary>
	/// The only state held is the column reference, so every value below is worked out again on
	/// each read and follows later changes to the column or the tree list.
	/// </summary>
	public class TreeListColumnAdapter : IDataColumnAdapter, IFilterColumn, IFilterablePropertyInfo {
		public TreeListColumnAdapter(TreeListDataColumn column) {
			Column = column;
		}
		/// <summary>
		/// Null when the column is not held by a TreeListColumnCollection. FilterExpression,
		/// Criteria, HasFilterButton and GetFilterMode check for this before they use the tree
		/// list.
		/// </summary>
		public ASPxTreeList TreeList {
			get {
				var columns = Column.Collection as TreeListColumnCollection;
				if(columns == null)
					return null;
				return columns.TreeList;
			}
		}
		public TreeListDataColumn Column { get; private set; }
		public TreeListFilterHelper FilterHelper { get { return TreeList.FilterHelper; } }
		public bool IsMultiSelectHeaderFilter { get { return FilterHelper.GetIsMultiSelectHeaderFilter(Column, HeaderFilterMode); } }
		public bool IsDateRangeHeaderFilterMode { get { return FilterHelper.GetIsDateRangeHeaderFilterMode(Column, HeaderFilterMode); } }
		/// <summary>
		/// A column has data if it is bound to a field name or has an unbound type other than
		/// Bound. For example, an empty FieldName with UnboundType.Bound gives false, and that
		/// turns off both auto filtering and the header filter button.
		/// </summary>
		public bool HasData { get { return !string.IsNullOrEmpty(Column.FieldName) || Column.UnboundType != UnboundColumnType.Bound; } }
		public string FilterExpression {
			get {
				if(TreeList == null)
					return string.Empty;
				return TreeList.FilterHelper.GetColumnFilterString(Column);
			}
		}
		/// <summary>
		/// A column that is not attached to a tree list is never reported as filtered, because
		/// FilterExpression returns an empty string for it.
		/// </summary>
		public bool IsFiltered { get { return !string.IsNullOrEmpty(FilterExpression); } }
		public CriteriaOperator Criteria {
			get {
				if(TreeList == null)
					return null;
				return TreeList.FilterHelper.GetColumnFilter(Column);
			}
		}
		public GridHeaderFilterMode HeaderFilterMode { get { return Column.SettingsHeaderFilter.Mode; } }
		public int GlobalIndex { get { return TreeList.Columns.IndexOf(Column); } }
		public EditPropertiesBase PropertiesEdit { get { return Column.PropertiesEdit; } }
		/// <summary>
		/// Image and time editors are excluded whatever the column or tree list settings say.
		/// </summary>
		public bool AllowAutoFilter {
			get {
				if(PropertiesEdit is ImageEditPropertiesBase || PropertiesEdit is TimeEditProperties)
					return false;
				return AllowAutoFilterInternal;
			}
		}
		/// <summary>
		/// Resolution order: no data gives false; a column value of Default takes the tree list's
		/// AllowAutoFilter; otherwise only an explicit True allows it.
		/// </summary>
		protected bool AllowAutoFilterInternal {
			get {
				if(!HasData)
					return false;
				if(Column.AllowAutoFilter == DefaultBoolean.Default)
					return TreeList.SettingsBehavior.AllowAutoFilter;
				return Column.AllowAutoFilter == DefaultBoolean.True;
			}
		}
		/// <summary>
		/// When the column is left at Default, the tree list must allow header filtering and also
		/// show the header filter button. With no tree list, Default falls through to the last line
		/// and gives false.
		/// </summary>
		public bool HasFilterButton {
			get {
				if(!HasData)
					return false;
				if(TreeList != null && Column.AllowHeaderFilter == DefaultBoolean.Default) {
					if(!TreeList.SettingsBehavior.AllowHeaderFilter)
						return false;
					return TreeList.Settings.ShowHeaderFilterButton;
				}
				return Column.AllowHeaderFilter == DefaultBoolean.True;
			}
		}
		public Type GetColumnType() {
			return Column.GetColumnType();
		}
		/// <summary>
		/// With an owner, the mode is passed through GridFilterUtils, which is told whether the
		/// editor is a check box. A detached column returns its raw FilterMode.
		/// </summary>
		public ColumnFilterMode GetFilterMode() {
			if(TreeList != null)
				return GridFilterUtils.GetColumnFilterMode(Column.FilterMode, PropertiesEdit is CheckBoxProperties, false);
			return Column.FilterMode;
		}
		/// <summary>
		/// Image editors, progress bars and check boxes drawn as images are kept out of search
		/// panel filtering; every other editor is allowed.
		/// </summary>
		public bool AllowSearchPanelFilter {
			get {
				EditPropertiesBase properties = PropertiesEdit;
				if((properties is ImageEditPropertiesBase) || (properties is ProgressBarProperties))
					return false;
				CheckBoxProperties checkbox = properties as CheckBoxProperties;
				if(checkbox != null && checkbox.UseDisplayImages)
					return false;
				return true;
			}
		}
		#region IDataColumnAdapter Members
		IFilterHelperOwner IDataColumnAdapter.Owner {
			get { return TreeList; }
		}
		DefaultBoolean IDataColumnAdapter.AllowAutoFilterTextInputTimer {
			get { return Column.AllowAutoFilterTextInputTimer; }
		}
		/// <summary>
		/// Always reported as present; whether auto filtering is actually enabled is decided by
		/// AllowAutoFilter.
		/// </summary>
		bool IDataColumnAdapter.HasAutoFilter {
			get { return true; }
		}
		bool IDataColumnAdapter.HasHeaderFilter {
			get { return HasFilterButton; }
		}
		DefaultBoolean IDataColumnAdapter.ShowFilterRowMenu {
			get { return Column.ShowFilterRowMenu; }
		}
		/// <summary>
		/// The "like" item is never offered in this column's filter row menu.
		/// </summary>
		DefaultBoolean IDataColumnAdapter.ShowFilterRowMenuLikeItem {
			get { return DefaultBoolean.False; }
		}
		bool IDataColumnAdapter.AllowSearchPanelFilter {
			get { return AllowSearchPanelFilter; }
		}
		DefaultBoolean IDataColumnAdapter.AllowFilterBySearchPanel {
			get { return Column.AllowFilterBySearchPanel; } 
		}
		bool IDataColumnAdapter.IsMultiSelectHeaderFilter {
			get { return IsMultiSelectHeaderFilter; }
		}
		bool IDataColumnAdapter.IsDateRangeHeaderFilterMode {
			get { return IsDateRangeHeaderFilterMode; }
		}
		string IDataColumnAdapter.FilterExpression {
			get { return FilterExpression; }
		}
		CriteriaOperator IDataColumnAdapter.Criteria {
			get { return Criteria; }
		}
		int IDataColumnAdapter.GlobalIndex {
			get { return GlobalIndex; }
		}
		GridHeaderFilterMode IDataColumnAdapter.HeaderFilterMode {
			get { return HeaderFilterMode; }
		}
		GridDataColumnHeaderFilterSettings IDataColumnAdapter.SettingsHeaderFilter {
			get { return Column.SettingsHeaderFilter; }
		}
		AutoFilterCondition IDataColumnAdapter.GetColumnAutoFilterCondition() {
			return Column.GetAutoFilterCondition();
		}
		EditPropertiesBase IDataColumnAdapter.GetColumnEdit() {
			return PropertiesEdit;
		}
		Type IDataColumnAdapter.GetDataType() {
			return GetColumnType();
		}
		ColumnFilterMode IDataColumnAdapter.GetFilterMode() {
			return GetFilterMode();
		}
		bool IDataColumnAdapter.ShowInFilterControl {
			get { return Column.ShowInFilterControlInternal; }
		}
		string IDataColumnAdapter.GetFilterPopupItemText(object value) {
			return TreeList.RenderHelper.GetFilterItemDisplayText(Column, value, true);
		}
		SearchPanelColumnInfoWrapper IDataColumnAdapter.GetSearchPanelColumnInfo() {
			return GetSearchPanelColumnInfo();
		}
		bool IDataColumnAdapter.ShowHeaderFilterListBoxSearchUI {
			get { return TreeList.Settings.ShowHeaderFilterListBoxSearchUI; }
		}
		#endregion
		#region IFilterColumn Members
		/// <summary>
		/// In DisplayText mode the clause class is String whatever the editor is, so string
		/// operators are offered against the shown text.
		/// </summary>
		FilterColumnClauseClass IFilterColumn.ClauseClass {
			get {
				if(GetFilterMode() == ColumnFilterMode.DisplayText)
					return FilterColumnClauseClass.String;
				return FilterControlColumn.GetClauseClass(this, PropertiesEdit);
			}
		}
		int IFilterColumn.Index { get { return GlobalIndex; } }
		/// <summary>
		/// Matches ClauseClass: in DisplayText mode the filter control gets fresh string editor
		/// properties instead of the column's own editor.
		/// </summary>
		EditPropertiesBase IFilterColumn.PropertiesEdit {
			get {
				if(GetFilterMode() == ColumnFilterMode.DisplayText)
					return EditRegistrationInfo.CreatePropertiesByDataType(typeof(string));
				return PropertiesEdit;
			}
		}
		#endregion
		#region IFilterablePropertyInfo Members
		/// <summary>
		/// The filter control shows the column's ToString text and filters by its FieldName.
		/// </summary>
		string IFilterablePropertyInfo.DisplayName { 
			get { return Column.ToString(); } 
		}
		string IFilterablePropertyInfo.PropertyName {
			get { return Column.FieldName; } 
		}
		Type IFilterablePropertyInfo.PropertyType {
			get { return GetColumnType(); } 
		}
		#endregion
		#region Search panel Members
		/// <summary>
		/// Returns null when the filter helper gives no column info for the field name. The wrapper
		/// is paired with the column's own ColumnAdapter.
		/// </summary>
		protected SearchPanelColumnInfoWrapper GetSearchPanelColumnInfo() {
			DevExpress.Data.DataColumnInfo info = FilterHelper.CreateDataColumnInfo(Column.FieldName);
			if (info != null)
				return new SearchPanelColumnInfoWrapper(info, Column.ColumnAdapter);
			return null;
		}
		/// <summary>
		/// Change notifications are passed on to the column itself.
		/// </summary>
		void IDataColumnAdapter.OnColumnChanged() {
			Column.OnColumnChanged();
		}
		#endregion
	}
}
