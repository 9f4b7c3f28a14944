// Stand-in for DevExpress.Web (outside code that can't be had): the grid filter helper base of DevExpress.Web.ASPxTreeList's
// TreeListFilterHelper (kept in DevExpress.Web.ASPxTreeList's assembly: DevExpress.Web.ASPxTreeList overrides one of its protected internal members).
// Plain: each column's filter is a criterion text; the filter expression is their AND.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace DevExpress.Web.Internal {
	/// <summary>Column filters: one criterion per field, the grid's filter expression their AND.</summary>
	public class GridFilterHelper {
		readonly Dictionary<OperandProperty, CriteriaOperator> columnFilterInfo = new Dictionary<OperandProperty, CriteriaOperator>();
		readonly Dictionary<string, string> autoFilterTexts = new Dictionary<string, string>();
		public GridFilterHelper(IFilterHelperOwner owner) { Owner = owner; }
		public IFilterHelperOwner Owner { get; private set; }
		public Dictionary<OperandProperty, CriteriaOperator> ColumnFilterInfo { get { return columnFilterInfo; } }
		protected virtual IWebGridDataColumnBase FindDataColumn(string fieldName) { return null; }
		protected virtual string GetHeaderCaption(IWebGridDataColumnBase column) { return column.ToString(); }
		protected internal virtual object ConvertValue(string fieldName, object value) { return value; }
		public CriteriaOperator GetColumnFilter(IWebGridDataColumnBase column) { CriteriaOperator c; return columnFilterInfo.TryGetValue(new OperandProperty(column.FieldName), out c) ? c : null; }
		public string GetColumnFilterString(IWebGridDataColumnBase column) { return CriteriaOperator.ToString(GetColumnFilter(column)); }
		public bool GetIsMultiSelectHeaderFilter(IWebGridDataColumnBase column, GridHeaderFilterMode mode) { return mode == GridHeaderFilterMode.CheckedList; }
		public bool GetIsDateRangeHeaderFilterMode(IWebGridDataColumnBase column, GridHeaderFilterMode mode) { return mode == GridHeaderFilterMode.DateRangeCalendar || mode == GridHeaderFilterMode.DateRangePicker; }
		public string GetProcessedColumnAutoFilterText(IWebGridDataColumnBase column) { string s; return autoFilterTexts.TryGetValue(column.FieldName, out s) ? s : ""; }
		/// <summary>Makes the criterion for a typed filter value: [Field] op 'value' by the column's condition.</summary>
		public CriteriaOperator CreateAutoFilterCriteria(IWebGridDataColumnBase column, string value) {
			autoFilterTexts[column.FieldName] = value ?? "";
			if(string.IsNullOrEmpty(value)) return null;
			var cond = column.BaseAdapter != null ? column.BaseAdapter.GetColumnAutoFilterCondition() : AutoFilterCondition.Default;
			object v = ConvertValue(column.FieldName, value);
			string lit = v is string || v == null ? "'" + Convert.ToString(v).Replace("'", "''") + "'" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
			string f = "[" + column.FieldName + "]";
			switch(cond) {
				case AutoFilterCondition.Contains: return CriteriaOperator.Parse("Contains(" + f + ", " + lit + ")");
				case AutoFilterCondition.EndsWith: return CriteriaOperator.Parse("EndsWith(" + f + ", " + lit + ")");
				case AutoFilterCondition.Equals: return CriteriaOperator.Parse(f + " = " + lit);
				case AutoFilterCondition.NotEqual: return CriteriaOperator.Parse(f + " <> " + lit);
				case AutoFilterCondition.Greater: return CriteriaOperator.Parse(f + " > " + lit);
				case AutoFilterCondition.GreaterOrEqual: return CriteriaOperator.Parse(f + " >= " + lit);
				case AutoFilterCondition.Less: return CriteriaOperator.Parse(f + " < " + lit);
				case AutoFilterCondition.LessOrEqual: return CriteriaOperator.Parse(f + " <= " + lit);
				default: return v is string ? CriteriaOperator.Parse("StartsWith(" + f + ", " + lit + ")") : CriteriaOperator.Parse(f + " = " + lit);
			}
		}
		public void FilterByHeaderPopup(IWebGridDataColumnBase column, string filter) {
			var key = new OperandProperty(column.FieldName);
			if(string.IsNullOrEmpty(filter)) columnFilterInfo.Remove(key); else columnFilterInfo[key] = CriteriaOperator.Parse(filter);
		}
	}
	public class GridAutoFilterHelper : GridFilterHelper {
		public GridAutoFilterHelper(IFilterHelperOwner owner) : base(owner) { }
		protected virtual bool ShowFilterRowMenu { get { return false; } }
		protected virtual bool AllowMultiColumnAutoFilter { get { return false; } }
		protected Dictionary<string, CriteriaOperator> CreateMultiColumnAutoFilter(Dictionary<IWebGridDataColumnBase, string> values) {
			return values.ToDictionary(p => p.Key.FieldName, p => CreateAutoFilterCriteria(p.Key, p.Value));
		}
		protected virtual ASPxGridEditorCreateEventArgs CreateEditorCreateArgs(IWebGridDataColumnBase column, EditPropertiesBase prop, object value) { return new ASPxGridEditorCreateEventArgs(column, -1, prop, null, value); }
		protected virtual ASPxGridEditorEventArgs CreateEditorEventArgs(IWebGridDataColumnBase column, ASPxEditBase editor, object value) { return new ASPxGridEditorEventArgs(column, -1, editor, null, value); }
		protected virtual GridAutoFilterEventArgs CreateCriteriaArgs(IWebGridDataColumnBase column, CriteriaOperator criteria, string value, GridViewAutoFilterEventKind kind) { return new GridAutoFilterEventArgs(criteria, kind, value); }
		protected virtual GridOnClickRowFilterEventArgs CreateOnClickRowFilterArgs(GridViewAutoFilterEventKind editKind) { return new GridOnClickRowFilterEventArgs(editKind); }
		protected virtual CreateEditControlArgs CreateCreateEditControlArgs(object value, Type dataType, EditorInplaceMode mode) { return new CreateEditControlArgs(value, dataType, null, null, null, mode, false); }
		protected virtual void RaiseAutoFilterEditorCreate(ASPxGridEditorCreateEventArgs args) { }
		protected virtual void RaiseAutoFilterEditorInitialize(ASPxGridEditorEventArgs args) { }
		protected virtual void RaiseProcessColumnAutoFilter(GridAutoFilterEventArgs e) { }
		protected virtual void RaiseProcessOnClickRowFilter(GridOnClickRowFilterEventArgs args) { }
		protected virtual EditPropertiesBase CreatePropertiesByDataType(Type type) { return EditRegistrationInfo.CreatePropertiesByDataType(type); }
		protected virtual string GetFilterOnChangedFunction() { return ""; }
		protected virtual string GetFilterOnKeyPressFunction() { return ""; }
		protected virtual string GetFilterOnSpecKeyPressFunction() { return ""; }
		protected virtual string GetFilterOnUserInputFunction() { return ""; }
		protected virtual ICollection CreateSearchPanelColumnInfoList() { return new ArrayList(); }
		public bool IsFilterRowMenuIconVisible(IWebGridDataColumnBase column) {
			var a = column.BaseAdapter;
			return a != null && DefaultBooleanUtils.ToBoolean(a.ShowFilterRowMenu, ShowFilterRowMenu);
		}
		/// <summary>The filter row editor of a column: a text box holding the column's filter text.</summary>
		public ASPxEditBase CreateAutoFilterEditor(WebControl parent, IWebGridDataColumnBase column) {
			string text = GetProcessedColumnAutoFilterText(column);
			var create = CreateEditorCreateArgs(column, column.PropertiesEdit, text);
			RaiseAutoFilterEditorCreate(create);
			// This stub always builds a plain text box holding the stored filter text, whatever
			// the column's PropertiesEdit. The grid's filter row instead builds an editor that
			// matches the column's edit properties, such as a date edit for a date column. Here
			// the create event sees those properties but cannot change the control that is made.
			var editor = new ASPxTextBox { ID = "DXFREditorcol" + (column.BaseAdapter != null ? column.BaseAdapter.GlobalIndex : 0), Text = text };
			parent.Controls.Add(editor);
			RaiseAutoFilterEditorInitialize(CreateEditorEventArgs(column, editor, text));
			return editor;
		}
		public void PrepareAutoFilterEditor(ASPxEditBase editor, IWebGridDataColumnBase column) { }
		/// <summary>Applies a typed filter to one column; returns the criterion set (null clears it).</summary>
		public CriteriaOperator ApplyColumnAutoFilter(IWebGridDataColumnBase column, string value) {
			var criteria = CreateAutoFilterCriteria(column, value);
			var e = CreateCriteriaArgs(column, criteria, value, GridViewAutoFilterEventKind.CreateCriteria);
			RaiseProcessColumnAutoFilter(e);
			var key = new OperandProperty(column.FieldName);
			if(ReferenceEquals(e.Criteria, null)) ColumnFilterInfo.Remove(key); else ColumnFilterInfo[key] = e.Criteria;
			return e.Criteria;
		}
	}

}
