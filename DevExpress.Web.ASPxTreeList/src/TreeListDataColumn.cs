/*
 * Describes a tree list column bound to a data field, with its sorting, filtering, editing,
 * template and style settings. Scalar settings go through the inherited Get/Set property helpers,
 * each keyed by name with a default, and most setters report a real change to the owning tree list
 * through OnColumnChanged. Sort index and sort order changes go through the tree list when the
 * column belongs to one, and are stored directly otherwise. Filter queries and the grid and filter
 * interfaces are answered by a column adapter created in the constructor. Editor properties are
 * built lazily by an overridable factory, and Assign copies every setting from another data
 * column.
 */
using System;
using System.Web.UI.WebControls;
using DevExpress.Data;
using System.Web.UI;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Internal;
using System.Web.UI.HtmlControls;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Helpers;
using DevExpress.Web.FilterControl;
using DevExpress.Services;
using DevExpress.Web.Localization;
using System.Linq;

namespace DevExpress.Web.ASPxTreeList {
	/// <summary>
	/// A data column bound to a field, exposing its settings to designers, the filter control and
	/// shared grid code through the interfaces it implements.
	/// </summary>
	public class TreeListDataColumn : TreeListColumn, IDataSourceViewSchemaAccessor, IWebGridDataColumnBase, IWebGridColumn, IFilterColumn, IFilterablePropertyInfo {
		ITemplate dataCellTemplate;
		ITemplate editCellTemplate;
		ITemplate filterCellTemplate;
		/// <summary>
		/// Stays null until PropertiesEdit is first read, so a subclass factory decides the editor
		/// type.
		/// </summary>
		EditPropertiesBase propertiesEdit = null;
		TreeListColumnEditFormSettings editFormSettings;
		TreeListColumnSettingsHeaderFilter settingsHeaderFilter;
		TreeListCellStyle editCellStyle;
		TreeListCellStyle editFormCaptionStyle;
		TreeListFilterCellStyle filterCellStyle;
		TreeListFilterCellStyle batchEditModifiedCellStyle;
		public TreeListDataColumn() {
			// The adapter is assigned first, because the header filter settings keep it. Members that
			// reach ColumnAdapter, such as FilterExpression, HasFilterButton and the filter interfaces,
			// depend on it being set.
			ColumnAdapter = new TreeListColumnAdapter(this);
			// Each style and settings object is created once here and only exposed through
			// getters, so callers change it in place and Assign copies into it.
			this.editFormSettings = new TreeListColumnEditFormSettings(this);
			this.settingsHeaderFilter = new TreeListColumnSettingsHeaderFilter(ColumnAdapter);
			this.editCellStyle = new TreeListCellStyle();
			this.editFormCaptionStyle = new TreeListCellStyle();
			this.filterCellStyle = new TreeListFilterCellStyle();
			this.batchEditModifiedCellStyle = new TreeListFilterCellStyle();
		}
		public TreeListDataColumn(string fieldName)
			: this() {
			// Goes through the FieldName setter, so OnColumnChanged runs even while the column has
			// no owner.
			this.FieldName = fieldName;
		}
		public TreeListDataColumn(string fieldName, string caption)
			: this(fieldName) {
			this.Caption = caption;
		}
		/// <summary>
		/// Picks a column subclass from a field type by exact Type equality, so only DateTime and
		/// bool get special columns. For example, typeof(DateTime?) is not equal to
		/// typeof(DateTime) and yields a text column, as does typeof(int).
		/// </summary>
		internal static TreeListDataColumn CreateInstance(Type dataType) {
			if (dataType == typeof(DateTime))
				return new TreeListDateTimeColumn();
			if (dataType == typeof(bool))
				return new TreeListCheckColumn();
			return new TreeListTextColumn();
		}
		[
		DefaultValue(false), Category("Behavior"),
		AutoFormatDisable, NotifyParentProperty(true),
		Description("Gets or sets whether end-users are allowed to edit the column’s cell values.")]
		public bool ReadOnly {
			// Stored under the key "ReadOnly" with default false, and this setter raises no change
			// notification.
			get { return GetBoolProperty("ReadOnly", false); }
			set { SetBoolProperty("ReadOnly", false, value); }
		}
		[
		DefaultValue(0), Category("Appearance"),
		AutoFormatDisable, NotifyParentProperty(true),
		Description("Gets or sets the column’s export width.")]
		public int ExportWidth {
			get { return GetIntProperty("ExportWidth", 0); }
			set {
				// The value goes through CommonUtils.CheckNegativeValue before it is stored, and 0
				// is the default.
				CommonUtils.CheckNegativeValue(value, "ExportWidth");
				SetIntProperty("ExportWidth", 0, value);
			}
		}
		[Category("Behavior"), AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the settings of the edit cell which is displayed within the Edit Form and corresponds to the current data column.")]
		public TreeListColumnEditFormSettings EditFormSettings { get { return editFormSettings; } }
		[
		Category("Behavior"), AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Provides access to the column’s header filter settings.")]
		public TreeListColumnSettingsHeaderFilter SettingsHeaderFilter { get { return settingsHeaderFilter; } }
		[
		DefaultValue(""), AutoFormatDisable, NotifyParentProperty(true), Category("Data"),
		Localizable(false), TypeConverter(typeof(System.Web.UI.Design.DataSourceViewSchemaConverter)),
		Description("Gets or sets the name of the database field assigned to the current column.")]
		public virtual string FieldName {
			get { return GetStringProperty("FieldName", string.Empty); }
			set {
				// The setter always notifies the owner, even when the same name is assigned again.
				SetStringProperty("FieldName", string.Empty, value);
				OnColumnChanged();
			}
		}
		[
		DefaultValue(-1), AutoFormatDisable, NotifyParentProperty(true),
		Category("Data"), Description("Gets or sets the column’s position among sorted columns.")]
		public virtual int SortIndex {
			get {
				return GetIntProperty("SortIndex", -1);
			}
			set {
				// Equal values return early. Otherwise an attached column lets the tree list apply
				// the new index, so it can keep the indexes of other sorted columns in step. A
				// detached column just stores it.
				if(value != SortIndex) {
					if(TreeList != null)
						TreeList.UpdateDataColumnSortIndex(this, value);
					else
						SetSortIndex(value);
				}
			}
		}
		[Category("Data"), AutoFormatDisable, NotifyParentProperty(true),
		DefaultValue(ColumnSortOrder.None),
		Description("Gets or sets the column’s sort order.")]
		public virtual ColumnSortOrder SortOrder {
			get {
				return (ColumnSortOrder)GetEnumProperty("SortOrder", ColumnSortOrder.None);
			}
			set {
				// The same routing as SortIndex: the tree list applies the change when attached,
				// otherwise the value is stored directly.
				if(value != SortOrder) {
					if(TreeList != null)
						TreeList.UpdateDataColumnSortOrder(this, value);
					else
						SetSortOrder(value);
				}
			}
		}
		[AutoFormatDisable, NotifyParentProperty(true), Category("Data"),
		DefaultValue(DefaultBoolean.Default),
		Description("Gets or sets whether end-users can sort data by the column’s values.")]
		public virtual DefaultBoolean AllowSort {
			get { return (DefaultBoolean)GetEnumProperty("AllowSort", DefaultBoolean.Default); }
			set {
				if(value != AllowSort) {
					// Like most setters here, it stores and notifies only when the value really
					// differs, so assigning the current value fires nothing.
					SetEnumProperty("AllowSort", DefaultBoolean.Default, value);
					OnColumnChanged();
				}
			}
		}
		[
		DefaultValue(ColumnFilterMode.Value), NotifyParentProperty(true),
		Description("Gets or sets how column values are filtered.")]
		public ColumnFilterMode FilterMode {
			get { return (ColumnFilterMode)GetEnumProperty("FilterMode", ColumnFilterMode.Value); }
			set {
				if(FilterMode == value)
					return;
				// Changing the mode also changes GetColumnType, which reports string for
				// DisplayText.
				SetEnumProperty("FilterMode", ColumnFilterMode.Value, value);
				OnColumnChanged();
			}
		}
		[
		DefaultValue(TreeListColumnSortMode.Default), NotifyParentProperty(true),
		Description("Gets or sets how the column’s data is sorted when sorting is applied to it.")]
		public TreeListColumnSortMode SortMode {
			get { return (TreeListColumnSortMode)GetEnumProperty("SortMode", TreeListColumnSortMode.Default); }
			set {
				if(SortMode == value)
					return;
				// A sort mode change only matters to an attached tree list, so a detached column
				// just stores it.
				SetEnumProperty("SortMode", TreeListColumnSortMode.Default, value);
				if(TreeList != null)
					TreeList.OnSortChanged();
			}
		}
		[DefaultValue(DefaultBoolean.Default), Category("Behavior"), AutoFormatDisable, NotifyParentProperty(true),
		Description("Specifies if the column’s cell texts can be automatically truncated if they don’t fit into the cell width.")]
		public virtual DefaultBoolean AllowEllipsisInText {
			get { return (DefaultBoolean)GetEnumProperty("AllowEllipsisInText", DefaultBoolean.Default); }
			set {
				if(value == AllowEllipsisInText)
					return;
				SetEnumProperty("AllowEllipsisInText", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(UnboundColumnType.Bound), Category("Data"), NotifyParentProperty(true),
		Description("Gets or sets the data type and binding mode of the column.")]
		public UnboundColumnType UnboundType {
			get { return (UnboundColumnType)GetEnumProperty("UnboundType", UnboundColumnType.Bound); }
			set {
				if(UnboundType == value) return;
				// The default Bound marks a field-bound column, and the other values give the type
				// for an unbound column computed from UnboundExpression.
				SetEnumProperty("UnboundType", UnboundColumnType.Bound, (int)value);
				OnColumnChanged();
			}
		}
		[DefaultValue(""), Editor("DevExpress.Web.Design.GridViewUnboundExpressionEditor, DevExpress.Web.v18.2.Design, Version=18.2.18.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", "System.Drawing.Design.UITypeEditor,System.Drawing"),
		Category("Data"), NotifyParentProperty(true), Localizable(false),
		Description("Gets or sets an expression used to evaluate values for the current unbound column.")]
		public virtual string UnboundExpression {
			get { return GetStringProperty("UnboundExpression", string.Empty); }
			set {
				// A null value is stored as an empty string, so assigning null to an empty
				// expression counts as no change and fires no notification.
				if(value == null) value = string.Empty;
				if(UnboundExpression == value) return;
				SetStringProperty("UnboundExpression", string.Empty, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true),
		Description("Specifies whether an editor is displayed for a read-only cell in batch edit mode.")]
		public bool ShowEditorInBatchEditMode {
			get { return GetBoolProperty("ShowEditorInBatchEditMode", true); }
			set {
				if(ShowEditorInBatchEditMode == value)
					return;
				// The default is true, so the value is stored only when it differs from that
				// default.
				SetBoolProperty("ShowEditorInBatchEditMode", true, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Gets or sets whether filter row buttons are displayed within the auto filter row.")]
		public DefaultBoolean ShowFilterRowMenu {
			get { return GetDefaultBooleanProperty("ShowFilterRowMenu", DefaultBoolean.Default); }
			set {
				if(ShowFilterRowMenu == value)
					return;
				SetDefaultBooleanProperty("ShowFilterRowMenu", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[
		AutoFormatDisable, NotifyParentProperty(true), Category("Styles"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style settings used to paint the column’s edit cells within the Edit Form.")]
		public TreeListCellStyle EditCellStyle { get { return editCellStyle; } }
		[Category("Styles"),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style settings used to paint the caption of the edit cell that corresponds to the current column.")]
		public TreeListCellStyle EditFormCaptionStyle { get { return editFormCaptionStyle; } }
		[Category("Styles"),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style settings used to paint a cell within the Filter Row that corresponds to the current data column.")]
		public TreeListFilterCellStyle FilterCellStyle { get { return filterCellStyle; } }
		[Category("Styles"),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style settings defining the appearance of the column’s data cells when they are modified in batch edit mode.")]
		public TreeListFilterCellStyle BatchEditModifiedCellStyle { get { return batchEditModifiedCellStyle; } }
		[Browsable(false),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TemplateContainer(typeof(TreeListDataCellTemplateContainer))]
		public ITemplate DataCellTemplate {
			get { return dataCellTemplate; }
			set {
				// Templates are compared by reference, and TemplatesChanged runs only when a
				// different instance is assigned.
				if(value != DataCellTemplate) {
					dataCellTemplate = value;
					TemplatesChanged();
				}
			}
		}
		[Browsable(false),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TemplateContainer(typeof(TreeListEditCellTemplateContainer), BindingDirection.TwoWay)]
		public ITemplate EditCellTemplate {
			get { return editCellTemplate; }
			set {
				// Same reference check as DataCellTemplate. The container declares two-way binding
				// for edited values.
				if(value != EditCellTemplate) {
					editCellTemplate = value;
					TemplatesChanged();
				}
			}
		}
		[Browsable(false),
		AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TemplateContainer(typeof(TreeListEditCellTemplateContainer), BindingDirection.TwoWay)]
		public ITemplate FilterCellTemplate {
			get { return filterCellTemplate; }
			set {
				// Uses the same container type and two-way binding as the edit cell template.
				if(value != FilterCellTemplate) {
					filterCellTemplate = value;
					TemplatesChanged();
				}
			}
		}
		[DefaultValue(""), AutoFormatDisable, NotifyParentProperty(true), Localizable(false),
		Description("Gets or sets the formatting applied to column values.")]
		public virtual string DisplayFormat {
			// The value lives on the editor properties, so reading or writing it creates
			// PropertiesEdit if needed.
			get { return PropertiesEdit.DisplayFormatString; }
			set {
				if(value != DisplayFormat) {
					PropertiesEdit.DisplayFormatString = value;
					OnColumnChanged();
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditPropertiesBase PropertiesEdit {
			get {
				// Lazy creation through the virtual CreateEditProperties. After
				// ResetEditProperties clears the field, the next read builds fresh properties.
				if(propertiesEdit == null)
					propertiesEdit = CreateEditProperties();
				return propertiesEdit;
			}
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Gets or sets whether filtering can be applied to the tree list data column.")]
		public DefaultBoolean AllowAutoFilter {
			get { return GetDefaultBooleanProperty("AllowAutoFilter", DefaultBoolean.Default); }
			set {
				// Reading the current value first means an unchanged assignment never reaches the
				// owner.
				if(value == AllowAutoFilter)
					return;
				SetDefaultBooleanProperty("AllowAutoFilter", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Specifies whether filtering using the header filter is allowed.")]
		public DefaultBoolean AllowHeaderFilter {
			get { return GetDefaultBooleanProperty("AllowHeaderFilter", DefaultBoolean.Default); }
			set {
				if(value == AllowHeaderFilter)
					return;
				SetDefaultBooleanProperty("AllowHeaderFilter", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Specifies the type of comparison operator used by filter row to create filter conditions for the current column.")]
		public AutoFilterCondition AutoFilterCondition {
			get { return (AutoFilterCondition)GetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default); }
			set {
				if(value == this.AutoFilterCondition)
					return;
				SetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default, value);
				OnColumnChanged();
			}
		}
		/// <summary>
		/// Gives the column's own condition unless it is Default and the column is attached. For
		/// example, a Default column in a tree list whose settings use Contains gets Contains,
		/// while a detached Default column gets Default back.
		/// </summary>
		protected internal AutoFilterCondition GetAutoFilterCondition() {
			if(TreeList == null || this.AutoFilterCondition != AutoFilterCondition.Default)
				return this.AutoFilterCondition;
			return TreeList.Settings.AutoFilterCondition;
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Gets or sets whether the filter expression entered by an end-user within the auto-filter row cell is automatically applied.")]
		public DefaultBoolean AllowAutoFilterTextInputTimer {
			get { return GetDefaultBooleanProperty("AllowAutoFilterTextInputTimer", DefaultBoolean.Default); }
			set {
				if(value == AllowAutoFilterTextInputTimer)
					return;
				SetDefaultBooleanProperty("AllowAutoFilterTextInputTimer", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true),
		Description("Gets or sets whether end-users can filter data by the column’s display text using the search panel.")]
		public DefaultBoolean AllowFilterBySearchPanel {
			// Read through GetEnumProperty, where the neighbouring DefaultBoolean settings use
			// GetDefaultBooleanProperty.
			get { return (DefaultBoolean)GetEnumProperty("AllowFilterBySearchPanel", DefaultBoolean.Default); }
			set {
				if(AllowFilterBySearchPanel == value) return;
				SetEnumProperty("AllowFilterBySearchPanel", DefaultBoolean.Default, value);
				OnColumnChanged();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Localizable(false)]
		public string FilterExpression { get { return ColumnAdapter.FilterExpression; } }
		[Description("Gets whether an end-user can create filter conditions within this column within the Filter Control. This member supports the internal infrastructure and cannot be used directly from your code.")]
		public DefaultBoolean ShowInFilterControl {
			get { return GetDefaultBooleanProperty("ShowInFilterControl", DefaultBoolean.Default); }
			set {
				if(value == ShowInFilterControl)
					return;
				SetDefaultBooleanProperty("ShowInFilterControl", DefaultBoolean.Default, value);
				// Unlike the other setters, this one tells the owner that the column set changed,
				// because it affects which columns the filter control lists.
				OnColumnCollectionChanged();
			}
		}
		/// <summary>
		/// Resolves Default from the column's state. A visible column with a field name is shown,
		/// so Default with Visible true and FieldName "" gives false. True or False are used as
		/// set.
		/// </summary>
		protected internal bool ShowInFilterControlInternal {
			get {
				if(ShowInFilterControl == DefaultBoolean.Default)
					return Visible && !string.IsNullOrEmpty(FieldName);
				return ShowInFilterControl == DefaultBoolean.True;
			}
		}
		/// <summary>
		/// Uses the raw setters, which skip the tree list's sort updates, and then notifies once
		/// for the whole change.
		/// </summary>
		public void Unsort() {
			SetSortIndex(-1);
			SetSortOrder(ColumnSortOrder.None);
			OnColumnChanged();
		}
		public void AutoFilterBy(string value) {
			// Does nothing on a detached column, because the tree list applies the filter.
			if(TreeList != null)
				TreeList.AutoFilterByColumn(this, value);
		}
		/// <summary>
		/// Both parts are needed. For example, SortIndex 0 with SortOrder None counts as unsorted,
		/// and so does SortIndex -1 with Ascending.
		/// </summary>
		internal bool IsSorted() {
			return SortIndex > -1 && SortOrder != ColumnSortOrder.None;
		}
		protected internal bool HasFilterButton() {
			// Reads the adapter's HasHeaderFilter.
			return ColumnAdapter.HasHeaderFilter;
		}
		protected internal bool IsFiltered {
			// The column counts as filtered when the adapter reports a non-empty filter
			// expression.
			get { return !string.IsNullOrEmpty(FilterExpression); }
		}
		/// <summary>
		/// Set once in the constructor and never replaced. Filter properties and the interface
		/// members below read from it.
		/// </summary>
		protected internal IDataColumnAdapter ColumnAdapter { get; private set; }
		/// <summary>
		/// Writes the stored sort index without the tree list update or change notification that
		/// the public SortIndex setter does.
		/// </summary>
		protected internal void SetSortIndex(int value) {
			SetIntProperty("SortIndex", -1, value);
		}
		protected internal void SetSortOrder(ColumnSortOrder value) {
			SetEnumProperty("SortOrder", ColumnSortOrder.None, value);
		}
		protected internal virtual string GetDisplayFormatString() { return DisplayFormat; }
		/// <summary>
		/// The base factory builds text box properties. Subclasses override it to supply other
		/// editor types.
		/// </summary>
		protected virtual EditPropertiesBase CreateEditProperties() {
			return new TextBoxProperties(this);
		}
		protected void ResetEditProperties() {
			this.propertiesEdit = null;
		}
		protected override IStateManager[] GetStateManagedObjects() {
			// Adds the column's nested settings to the base list so their view state is tracked
			// along with the column's. Listing PropertiesEdit here also forces it to be created.
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
				new IStateManager[] { 
					PropertiesEdit, EditCellStyle, EditFormCaptionStyle, FilterCellStyle, 
					this.EditFormSettings, this.SettingsHeaderFilter, BatchEditModifiedCellStyle
				});
		}
		public override void Assign(CollectionItem source) {
			// The base copies the common column settings first. A source that is not a data column
			// ends the copy there.
			base.Assign(source);
			TreeListDataColumn column = source as TreeListDataColumn;
			if(column == null) return;
			// Copies through the public setters, so a changed value also notifies the owner.
			FieldName = column.FieldName;
			// The raw setters copy sort state as it is, without asking the owning tree list to
			// reorder other columns.
			this.SetSortIndex(column.SortIndex);
			this.SetSortOrder(column.SortOrder);
			AllowEllipsisInText = column.AllowEllipsisInText;
			AllowSort = column.AllowSort;
			SortMode = column.SortMode;
			FilterMode = column.FilterMode;
			ShowFilterRowMenu = column.ShowFilterRowMenu;
			ShowInFilterControl = column.ShowInFilterControl;
			ShowEditorInBatchEditMode = column.ShowEditorInBatchEditMode;
			AllowAutoFilter = column.AllowAutoFilter;
			AutoFilterCondition = column.AutoFilterCondition;
			AllowAutoFilterTextInputTimer = column.AllowAutoFilterTextInputTimer;
			AllowFilterBySearchPanel = column.AllowFilterBySearchPanel;
			AllowHeaderFilter = column.AllowHeaderFilter;
			DataCellTemplate = column.DataCellTemplate;
			ReadOnly = column.ReadOnly;
			ExportWidth = column.ExportWidth;
			UnboundType = column.UnboundType;
			UnboundExpression = column.UnboundExpression;
			// Nested objects are copied into this column's own instances rather than shared with
			// the source, while templates are copied by reference.
			PropertiesEdit.Assign(column.PropertiesEdit);
			EditCellStyle.Assign(column.EditCellStyle);
			FilterCellStyle.Assign(column.FilterCellStyle);
			EditFormCaptionStyle.Assign(column.EditFormCaptionStyle);
			EditFormSettings.Assign(column.EditFormSettings);
			SettingsHeaderFilter.Assign(column.SettingsHeaderFilter);
			EditCellTemplate = column.EditCellTemplate;
			FilterCellTemplate = column.FilterCellTemplate;
			BatchEditModifiedCellStyle.Assign(column.BatchEditModifiedCellStyle);
		}
		protected internal override string GetCaption() {
			// Falls back in order: explicit Caption, then FieldName split by
			// CommonUtils.SplitPascalCaseString, then Name, then the base caption.
			if(!string.IsNullOrEmpty(Caption))
				return Caption;
			if(!string.IsNullOrEmpty(FieldName))
				return CommonUtils.SplitPascalCaseString(FieldName);
			if(!string.IsNullOrEmpty(Name))
				return Name;
			return base.GetCaption();
		}
		object IDataSourceViewSchemaAccessor.DataSourceViewSchema {
			get {
				// Lets designers offer field names from the owning tree list's schema, or none
				// when detached. Assignments are ignored.
				if(TreeList != null)
					return TreeList.DataSourceViewSchema;
				return null;
			}
			set { }
		}
		/// <summary>
		/// Decides the value type used for filtering. Detached columns give object, DisplayText
		/// filtering gives string, and otherwise the tree list's data helper reports the field
		/// type.
		/// </summary>
		protected internal Type GetColumnType() {
			if(TreeList == null)
				return typeof(object);
			if(FilterMode == ColumnFilterMode.DisplayText)
				return typeof(string);
			Type type = TreeList.TreeDataHelper.GetFieldType(FieldName);
			// When the data helper reports object for a column with a date editor, DateTime is
			// used so date filtering still applies.
			if(this.PropertiesEdit is DateEditProperties && type == typeof(object))
				return typeof(DateTime);
			return type;
		}
		#region IWebGridDataColumnBase
		/// <summary>
		/// The shared grid interface members forward to the public properties, so their change
		/// handling and sort routing apply unchanged.
		/// </summary>
		string IWebGridDataColumnBase.FieldName {
			get { return FieldName; }
			set { FieldName = value; }
		}
		UnboundColumnType IWebGridDataColumnBase.UnboundType {
			get { return UnboundType; }
			set { UnboundType = value; }
		}
		string IWebGridDataColumnBase.UnboundExpression {
			get { return UnboundExpression; }
			set { UnboundExpression = value; }
		}
		int IWebGridDataColumnBase.SortIndex {
			get { return SortIndex; }
			set { SortIndex = value; }
		}
		ColumnSortOrder IWebGridDataColumnBase.SortOrder {
			get { return SortOrder; }
			set { SortOrder = value; }
		}
		bool IWebGridDataColumnBase.ReadOnly {
			get { return ReadOnly; }
			set { ReadOnly = value; }
		}
		EditPropertiesBase IWebGridDataColumnBase.PropertiesEdit {
			get { return PropertiesEdit; }
			// Only reading is supported, because editor properties come from CreateEditProperties.
			set { throw new NotSupportedException(); }
		}
		IDataColumnAdapter IWebGridDataColumnBase.BaseAdapter { get { return ColumnAdapter; } }
		#endregion
		#region IWebGridColumn Members
		string IWebGridColumn.Name {
			get { return Name; }
			set { Name = value; }
		}
		string IWebGridColumn.Caption {
			get { return Caption; }
			set { Caption = value; }
		}
		int IWebGridColumn.VisibleIndex {
			get { return VisibleIndex; }
			set { VisibleIndex = value; }
		}
		bool IWebGridColumn.Visible {
			get { return Visible; }
			set { Visible = value; }
		}
		/// <summary>
		/// Reading this member throws NotSupportedException.
		/// </summary>
		GridExportAppearanceBase IWebGridColumn.ExportCellStyle { get { throw new NotSupportedException(); } }
		#endregion
		#region IFilterColumn Members
		/// <summary>
		/// The filter control's column queries are answered by the adapter, which holds the filter
		/// logic for this column.
		/// </summary>
		FilterColumnClauseClass IFilterColumn.ClauseClass { get { return ((IFilterColumn)ColumnAdapter).ClauseClass; } }
		int IFilterColumn.Index { get { return ((IFilterColumn)ColumnAdapter).Index; } }
		EditPropertiesBase IFilterColumn.PropertiesEdit { get { return ((IFilterColumn)ColumnAdapter).PropertiesEdit; } }
		#endregion
		#region IFilterablePropertyInfo Members
		/// <summary>
		/// The property description used when building filter criteria also comes from the adapter.
		/// </summary>
		string IFilterablePropertyInfo.DisplayName { get { return ((IFilterablePropertyInfo)ColumnAdapter).DisplayName; } }
		string IFilterablePropertyInfo.PropertyName { get { return ((IFilterablePropertyInfo)ColumnAdapter).PropertyName; } }
		Type IFilterablePropertyInfo.PropertyType { get { return ((IFilterablePropertyInfo)ColumnAdapter).PropertyType; } }
		#endregion
		protected override PropertiesBase GetDesignTimeItemEditProperties() {
			// Designers edit the same lazily created editor properties.
			return PropertiesEdit;
		}
		protected void OnColumnCollectionChanged() {
			// Goes through the IWebColumnsOwner interface, and a detached column skips the call.
			IWebColumnsOwner owner = TreeList;
			if(owner != null)
				owner.OnColumnCollectionChanged();
		}
	}
}
