/*
 * Adapts the shared grid auto-filter helper to the tree list. Each override either builds
 * tree-list event arguments that carry a TreeListDataColumn, or forwards to the owning
 * ASPxTreeList or its render helper for settings, client function names, column lookup and editor
 * properties. The Raise overrides cast base-typed arguments back to tree-list types, so they rely
 * on those arguments having come from this class's Create overrides. ConvertValue converts filter
 * input to a field's type through a DataColumnInfo built from the tree's property descriptor. The
 * search-panel column list gains a preview entry when preview search is on.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Internal;
using System;
using DevExpress.Web;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxTreeList {
	public class TreeListFilterHelper : GridAutoFilterHelper {
		public const string PreviewUnboundColumnName = "_DXUnboundPreviewColumn_";
		public TreeListFilterHelper(ASPxTreeList owner)
			: base(owner) {
		}
		/// <summary>
		/// Owner is the ASPxTreeList given to the constructor, which is why this cast holds.
		/// </summary>
		public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
		public TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		protected override bool ShowFilterRowMenu { get { return TreeList.Settings.ShowFilterRowMenu; } }
		protected override bool AllowMultiColumnAutoFilter { get { return RenderHelper.AllowMultiColumnAutoFilter; } }
		public Dictionary<string, CriteriaOperator> CreateMultiColumnAutoFilter(Dictionary<TreeListDataColumn, string> values) {
			// The keys come from a dictionary and are already unique, so re-keying them as
			// IWebGridDataColumnBase cannot make ToDictionary hit duplicate keys.
			return base.CreateMultiColumnAutoFilter(values.ToDictionary(item => (IWebGridDataColumnBase)item.Key, item => item.Value));
		}
		protected override ASPxGridEditorCreateEventArgs CreateEditorCreateArgs(IWebGridDataColumnBase column, EditPropertiesBase prop, object value) {
			return new ASPxTreeListEditorCreateEventArgs(column as TreeListDataColumn, prop, value);
		}
		protected override ASPxGridEditorEventArgs CreateEditorEventArgs(IWebGridDataColumnBase column, ASPxEditBase editor, object value) {
			// The key value is passed as null for auto-filter editors.
			return new ASPxTreeListEditorEventArgs(column as TreeListDataColumn, editor, null, value);
		}
		protected override GridAutoFilterEventArgs CreateCriteriaArgs(IWebGridDataColumnBase column, CriteriaOperator criteria, string value, GridViewAutoFilterEventKind kind) {
			// A direct cast rather than `as`, so a column that is not a TreeListDataColumn throws
			// InvalidCastException here.
			return new ASPxTreeListAutoFilterEventArgs((TreeListDataColumn)column, criteria, kind, value);
		}
		protected override GridOnClickRowFilterEventArgs CreateOnClickRowFilterArgs(GridViewAutoFilterEventKind editKind) {
			return new ASPxTreeListOnClickRowFilterEventArgs(editKind);
		}
		protected override CreateEditControlArgs CreateCreateEditControlArgs(object value, Type dataType, EditorInplaceMode mode) {
			return new CreateEditControlArgs(value, dataType, 
				TreeList.ImagesEditors, TreeList.StylesEditors, TreeList,
				mode, RenderHelper.InplaceAllowEditorSizeRecalc);
		}
		protected override void RaiseAutoFilterEditorCreate(ASPxGridEditorCreateEventArgs args) {
			// Casts back to the tree-list type built by CreateEditorCreateArgs. Arguments of any
			// other type would throw here.
			TreeList.RaiseAutoFilterEditorCreate((ASPxTreeListEditorCreateEventArgs)args);
		}
		protected override void RaiseAutoFilterEditorInitialize(ASPxGridEditorEventArgs args) {
			TreeList.RaiseAutoFilterEditorInitialize((ASPxTreeListEditorEventArgs)args);
		}
		protected override void RaiseProcessColumnAutoFilter(GridAutoFilterEventArgs e) {
			TreeList.RaiseProcessColumnAutoFilter((ASPxTreeListAutoFilterEventArgs)e);
		}
		protected override void RaiseProcessOnClickRowFilter(GridOnClickRowFilterEventArgs args) {
			TreeList.RaiseProcessOnClickRowFilter((ASPxTreeListOnClickRowFilterEventArgs)args);
		}
		protected override EditPropertiesBase CreatePropertiesByDataType(Type type) {
			return RenderHelper.CreatePropertiesByDataType(type);
		}
		protected override IWebGridDataColumnBase FindDataColumn(string fieldName) {
			return TreeList.FindDataColumn(fieldName);
		}
		protected override string GetFilterOnChangedFunction() {
			return RenderHelper.GetFilterOnChangedFunction();
		}
		protected override string GetFilterOnKeyPressFunction() {
			return RenderHelper.GetFilterOnKeyPressFunction();
		}
		protected override string GetFilterOnSpecKeyPressFunction() {
			return RenderHelper.GetFilterOnSpecKeyPressFunction();
		}
		protected override string GetFilterOnUserInputFunction() {
			return RenderHelper.GetFilterOnUserInputFunction();
		}
		protected override string GetHeaderCaption(IWebGridDataColumnBase column) {
			return column.ToString();
		}
		protected internal override object ConvertValue(string fieldName, object value) {
			// Null skips conversion entirely.
			if(value == null) return value;
			// For float-typed fields, a string is first normalized with the invariant culture
			// before the column converts it.
			if(value is string && DataUtils.IsFloatType(TreeList.TreeDataHelper.GetFieldType(fieldName)))
				value = DataUtils.FixFloatingPoint(value.ToString(), CultureInfo.InvariantCulture);
			DataColumnInfo column = CreateDataColumnInfo(fieldName);
			// A field with no property descriptor yields null, not the raw value.
			if(column == null) return null;
			// If the conversion throws, the value is returned as it stands (possibly the
			// normalized string), so bad input does not abort filtering.
			try {
				return column.ConvertValue(value);
			} catch {
				return value;
			}
		}
		protected virtual object ConvertColumnValue(DataColumnInfo column, object value) {
			return column.ConvertValue(value);
		}
		/// <summary>
		/// Builds column metadata from the tree's property descriptor for the field. It returns
		/// null when the field is unknown, and ConvertValue relies on that.
		/// </summary>
		protected internal DataColumnInfo CreateDataColumnInfo(string fieldName) {
			PropertyDescriptor pd = TreeList.TreeDataHelper.FindPropertyDescriptor(fieldName);
			if(pd != null)
				return new DataColumnInfo(pd, true);
			return null;
		}
		protected override ICollection CreateSearchPanelColumnInfoList() {
			// OfType keeps only the wrapper entries from the base collection, and ToList makes a
			// list that can grow, so the preview entry can be appended.
			var result = base.CreateSearchPanelColumnInfoList().OfType<SearchPanelColumnInfoWrapperBase>().ToList();
			if(RenderHelper.IsPreviewSearchEnabled) {
				result.Add(new SearchPanelPreviewColumnInfoWrapper(TreeList));
			}
			return result;
		}
	}
}
