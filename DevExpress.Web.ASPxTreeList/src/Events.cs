/*
 * Defines the delegate signatures and event-argument classes the tree list uses when it raises
 * events about nodes, rendered rows and cells, editing, validation, filtering, display text and
 * toolbar clicks. Most argument classes take their inputs in the constructor and expose them
 * read-only. A few settable properties (Result, Value, IsFit, Children, Visible, Enabled,
 * DisplayText, EncodeHtml, ErrorText, NodeError, Handled) let a handler pass its answer back.
 * Several classes re-declare an inherited Column with `new` and cast it with `as`, so that Column
 * is null when the base column is not a TreeListDataColumn. The HTML row and command-cell
 * arguments do not copy values; they forward every access to the wrapped row or cell.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Collections.Generic;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Internal;
using DevExpress.Utils;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Web.Data;
namespace DevExpress.Web.ASPxTreeList {
	public delegate void TreeListNodeEventHandler(object sender, TreeListNodeEventArgs e);
	/// <summary>
	/// Base class for the unbound-column and custom-filter arguments, which inherit Node from it.
	/// </summary>
	public class TreeListNodeEventArgs : EventArgs {
		TreeListNode node;
		public TreeListNodeEventArgs(TreeListNode node) {
			this.node = node;
		}
		public TreeListNode Node { get { return node; } }
	}
	public delegate void TreeListCustomCallbackEventHandler(object sender, TreeListCustomCallbackEventArgs e);
	public class TreeListCustomCallbackEventArgs : EventArgs {
		string argument;
		public TreeListCustomCallbackEventArgs(string argument) {
			this.argument = argument;
		}
		public string Argument { get { return argument; } }
	}
	public delegate void TreeListCustomDataCallbackEventHandler(object sender, TreeListCustomDataCallbackEventArgs e);
	/// <summary>
	/// Adds a settable Result to the callback argument, so a handler can hand data back along with
	/// reading Argument.
	/// </summary>
	public class TreeListCustomDataCallbackEventArgs : TreeListCustomCallbackEventArgs {
		object result;
		public TreeListCustomDataCallbackEventArgs(string argument)
			: base(argument) {
			// Result starts as an empty string, not null, so a handler that never sets it still
			// yields an empty-string result.
			this.result = string.Empty;
		}
		public object Result {
			get { return result; }
			set { result = value; }
		}
	}
	public delegate void TreeListCustomUnboundColumnDataEventHandler(object sender, TreeListCustomUnboundColumnDataEventArgs e);
	/// <summary>
	/// Column is fixed at construction, while Value is settable, so a handler can replace the value
	/// passed in for this node and column.
	/// </summary>
	public class TreeListCustomUnboundColumnDataEventArgs : TreeListNodeEventArgs {
		public TreeListCustomUnboundColumnDataEventArgs(TreeListNode node, TreeListDataColumn column, object value)
			: base(node) {
			this.Column = column;
			this.Value = value;
		}
		public TreeListDataColumn Column { get; private set; }
		public object Value { get; set; }
	}
	public delegate void TreeListCustomFilterNodeEventHandler(object sender, TreeListCustomFilterNodeEventArgs e);
	/// <summary>
	/// IsFit holds the verdict passed in and stays settable, so a handler can overwrite it for this
	/// node.
	/// </summary>
	public class TreeListCustomFilterNodeEventArgs : TreeListNodeEventArgs {
		public TreeListCustomFilterNodeEventArgs(TreeListNode node, bool isFit) : base(node) {
			this.IsFit = isFit;
		}
		public bool IsFit { get; set; }
	}
	public delegate void TreeListHtmlRowEventHandler(object sender, TreeListHtmlRowEventArgs e);
	public class TreeListHtmlRowEventArgs : EventArgs {
		TreeListDataRowBase row;
		/// <summary>
		/// Only code in this assembly can build these. The wrapped row is itself returned as the
		/// TableRow, so changes a handler makes to Row apply to the rendered row.
		/// </summary>
		internal TreeListHtmlRowEventArgs(TreeListDataRowBase row) {
			this.row = row;
		}
		public TableRow Row { get { return row; } }
		public TreeListRowKind RowKind { get { return row.Kind; } }
		/// <summary>
		/// NodeKey and GetValue go through RowInfo with no null check, unlike the command-cell
		/// arguments below, so they need a row that carries row info.
		/// </summary>
		public string NodeKey { get { return RowInfo.NodeKey; } }
		public int Level { get { return row.Level; } }
		protected TreeListRowInfo RowInfo { get { return row.RowInfo; } }
		public object GetValue(string fieldName) {
			return RowInfo.GetValue(fieldName);
		}
	}
	public delegate void TreeListHtmlCommandCellEventHandler(object sender, TreeListHtmlCommandCellEventArgs e);
	public class TreeListHtmlCommandCellEventArgs : EventArgs {
		TreeListCommandCellBase cell;
		internal TreeListHtmlCommandCellEventArgs(TreeListCommandCellBase cell) {
			this.cell = cell;
		}
		public TableCell Cell { get { return cell; } }
		public TreeListCommandColumn Column { get { return cell.Column; } }
		/// <summary>
		/// Returns null instead of throwing when the cell has no row info.
		/// </summary>
		public string NodeKey { get { return cell.RowInfo == null ? null : cell.RowInfo.NodeKey; } }
		public int Level { get { return cell.Level; } }
	}
	public delegate void TreeListVirtualModeCreateChildrenEventHandler(object sender, TreeListVirtualModeCreateChildrenEventArgs e);
	public class TreeListVirtualModeCreateChildrenEventArgs : EventArgs {
		object nodeObject;
		IList children;
		public TreeListVirtualModeCreateChildrenEventArgs(object nodeObject) {
			this.nodeObject = nodeObject;
		}
		public object NodeObject { get { return nodeObject; } }
		/// <summary>
		/// Children is null until a handler assigns a list.
		/// </summary>
		public IList Children { get { return children; } set { children = value; } }
	}
	public delegate void TreeListCustomJSPropertiesEventHandler(object sender, TreeListCustomJSPropertiesEventArgs e);
	public class TreeListCustomJSPropertiesEventArgs : CustomJSPropertiesEventArgs {
		public TreeListCustomJSPropertiesEventArgs() : base() { }
		public TreeListCustomJSPropertiesEventArgs(Dictionary<string, object> properties) : base(properties) { }
	}
	public delegate void TreeListNodeEditingEventHandler(object sender, TreeListNodeEditingEventArgs e);
	/// <summary>
	/// Derives from CancelEventArgs, so a handler can set Cancel for the node identified by
	/// NodeKey.
	/// </summary>
	public class TreeListNodeEditingEventArgs : CancelEventArgs {
		string nodeKey;
		public TreeListNodeEditingEventArgs(string nodeKey) {
			this.nodeKey = nodeKey;
		}
		public string NodeKey { get { return nodeKey; } }
	}
	public delegate void TreeListNodeValidationEventHandler(object sender, TreeListNodeValidationEventArgs e);
	public class TreeListNodeValidationEventArgs : EventArgs {
		bool isNew;
		OrderedDictionary keys;
		OrderedDictionary oldValues;
		OrderedDictionary values;
		string nodeError;
		Dictionary<string, string> errors;
		/// <summary>
		/// All collections start empty and NodeError starts as an empty string, so HasErrors is
		/// false until a handler adds an error.
		/// </summary>
		public TreeListNodeValidationEventArgs(bool isNew) {
			this.isNew = isNew;
			keys = new OrderedDictionary();
			oldValues = new OrderedDictionary();
			values = new OrderedDictionary();
			nodeError = string.Empty;
			errors = new Dictionary<string, string>();
		}
		public bool IsNewNode { get { return isNew; } }
		public OrderedDictionary Keys { get { return keys; } }
		public OrderedDictionary OldValues { get { return oldValues; } }
		public OrderedDictionary NewValues { get { return values; } }
		public string NodeError { get { return nodeError; } set { nodeError = value; } }
		public Dictionary<string, string> Errors { get { return errors; } }
		/// <summary>
		/// For example, NodeError "" with one entry in Errors gives true, and NodeError null with
		/// no entries gives false, because IsNullOrEmpty treats null as empty.
		/// </summary>
		public bool HasErrors { get { return !string.IsNullOrEmpty(NodeError) || Errors.Count > 0; } }
	}
	public delegate void TreeListCustomErrorTextEventHandler(object sender, TreeListCustomErrorTextEventArgs e);
	public class TreeListCustomErrorTextEventArgs : EventArgs {
		Exception exception;
		string errorText;
		public TreeListCustomErrorTextEventArgs(Exception exception, string errorText) {
			this.exception = exception;
			this.errorText = errorText;
		}
		public Exception Exception { get { return exception; } }
		/// <summary>
		/// Exception is read-only, while ErrorText can be replaced by a handler to change the
		/// message shown for that exception.
		/// </summary>
		public string ErrorText { get { return errorText; } set { errorText = value; } }
	}
	public delegate void TreeListColumnDisplayTextEventHandler(object sender, TreeListColumnDisplayTextEventArgs e);
	public class TreeListColumnDisplayTextEventArgs : EventArgs {
		/// <summary>
		/// Fallback value used when the tree list, the column or its edit properties are missing.
		/// </summary>
		const bool DefaultEncodeHtml = true;
		public TreeListColumnDisplayTextEventArgs(TreeListDataColumn column, string nodeKey, object value) {
			this.Value = value;
			this.Column = column;
			this.NodeKey = nodeKey;
			// Computed once here, after Column is assigned, because CalcEncodeHtml reaches
			// TreeList through Column. A handler can still overwrite EncodeHtml afterwards.
			EncodeHtml = CalcEncodeHtml();
		}
		protected ASPxTreeList TreeList { get { return Column.TreeList; } }
		public TreeListDataColumn Column { get; private set; }
		public object NodeKey { get; private set; }
		public string DisplayText { get; set; }
		public object Value { get; private set; }
		public bool EncodeHtml { get; set; }
		/// <summary>
		/// Checks run in order: if anything is missing, the result is true. During export the
		/// result is false. Otherwise the column's PropertiesEdit.EncodeHtml decides.
		/// </summary>
		protected virtual bool CalcEncodeHtml() {
			if(TreeList == null || Column == null || Column.PropertiesEdit == null) 
				return DefaultEncodeHtml;
			if(TreeList.IsExported)
				return false;
			return Column.PropertiesEdit.EncodeHtml;
		}
	}
	public delegate void TreeListEditingOperationEventHandler(object sender, TreeListEditingOperationEventArgs e);
	public class TreeListEditingOperationEventArgs : EventArgs {
		TreeListEditingOperation operation;
		public TreeListEditingOperationEventArgs(TreeListEditingOperation operation) {
			this.operation = operation;
		}
		public TreeListEditingOperation Operation { get { return operation; } }
	}
	public delegate void TreeListCommandColumnButtonEventHandler(object sender, TreeListCommandColumnButtonEventArgs e);
	public class TreeListCommandColumnButtonEventArgs : EventArgs {
		TreeListCommandColumn column;
		string nodeKey;
		TreeListCommandColumnButtonType buttonType;
		int customButtonIndex;
		DefaultBoolean visible;
		DefaultBoolean enabled;
		/// <summary>
		/// Visible and Enabled start as DefaultBoolean.Default, so both stay Default unless a
		/// handler sets True or False.
		/// </summary>
		internal TreeListCommandColumnButtonEventArgs(TreeListCommandColumn column, string nodeKey, TreeListCommandColumnButtonType buttonType, int customButtonIndex, TreeListRowInfo rowInfo) {
			this.column = column;
			this.nodeKey = nodeKey;
			this.buttonType = buttonType;
			this.customButtonIndex = customButtonIndex;
			visible = DefaultBoolean.Default;
			enabled = DefaultBoolean.Default;
			RowInfo = rowInfo;
		}
		public TreeListCommandColumn CommandColumn { get { return column; } }
		public string NodeKey { get { return nodeKey; } }
		public TreeListCommandColumnButtonType ButtonType { get { return buttonType; } }
		public int CustomButtonIndex { get { return customButtonIndex; } }
		public DefaultBoolean Visible { get { return visible; } set { visible = value; } }
		public DefaultBoolean Enabled { get { return enabled; } set { enabled = value; } }
		TreeListRowInfo RowInfo { get; set; }
		/// <summary>
		/// Returns null when no row info was supplied, rather than throwing.
		/// </summary>
		public object GetValue(string fieldName) {
			if (RowInfo == null) return null;
			return RowInfo.GetValue(fieldName);
		}
	}
	public delegate void TreeListToolbarItemClickEventHandler(object source, TreeListToolbarItemClickEventArgs e);
	public class TreeListToolbarItemClickEventArgs : EventArgs {
		public TreeListToolbarItemClickEventArgs(TreeListToolbarItem item) {
			Item = item;
		}
		public TreeListToolbarItem Item { get; private set; }
		/// <summary>
		/// Handled starts false, and a handler sets it to report that it dealt with the click.
		/// </summary>
		public bool Handled { get; set; }
	}
	public class ASPxTreeListBeforeHeaderFilterFillItemsEventArgs : ASPxGridBeforeHeaderFilterFillItemsEventArgs {
		public ASPxTreeListBeforeHeaderFilterFillItemsEventArgs(IWebGridDataColumnBase column) : base(column) { }
		/// <summary>
		/// Because of the `as` cast, Column is null when the base column is not a
		/// TreeListDataColumn.
		/// </summary>
		public new TreeListDataColumn Column { get { return base.Column as TreeListDataColumn; } }
	}
	public class ASPxTreeListHeaderFilterEventArgs : ASPxGridHeaderFilterEventArgs {
		public ASPxTreeListHeaderFilterEventArgs(TreeListDataColumn column, GridHeaderFilterValues values)
			: base(column, values) { }
		public new TreeListDataColumn Column { get { return base.Column as TreeListDataColumn; } }
	}
	public class ASPxTreeListEditorEventArgs : ASPxGridEditorEventArgs {
		public ASPxTreeListEditorEventArgs(TreeListDataColumn column, ASPxEditBase editor, object keyValue, object value)
			: base(column, -1, editor, keyValue, value) { }
		public new TreeListDataColumn Column { get { return base.Column as TreeListDataColumn; } }
		public new object KeyValue { get { return base.KeyValue; } }
	}
	public class ASPxTreeListSearchPanelEditorCreateEventArgs : ASPxGridEditorCreateEventArgs {
		/// <summary>
		/// Search-panel editors have no column and no key value, so both go to the base as null.
		/// </summary>
		public ASPxTreeListSearchPanelEditorCreateEventArgs(EditPropertiesBase editorProperties, object value)
			: base(null, -1, editorProperties, null, value) { }
	}
	public class ASPxTreeListSearchPanelEditorEventArgs : ASPxGridEditorEventArgs {
		/// <summary>
		/// No column and no key value are passed for the search-panel editor.
		/// </summary>
		public ASPxTreeListSearchPanelEditorEventArgs(ASPxEditBase editor, object value)
			: base(null, 1, editor, null, value) { }
	}
	public class ASPxTreeListEditorCreateEventArgs : ASPxGridEditorCreateEventArgs {
		public ASPxTreeListEditorCreateEventArgs(TreeListDataColumn column, EditPropertiesBase editorProperties, object value)
			: base(column, -1, editorProperties, null, value) { }
		public new TreeListDataColumn Column { get { return base.Column as TreeListDataColumn; } }
	}
	public class ASPxTreeListOnClickRowFilterEventArgs : DevExpress.Web.Internal.GridOnClickRowFilterEventArgs {
		public ASPxTreeListOnClickRowFilterEventArgs(GridViewAutoFilterEventKind kind) : base(kind) { }
	}
	public class ASPxTreeListAutoFilterEventArgs : DevExpress.Web.Internal.GridAutoFilterEventArgs {
		/// <summary>
		/// The column is stored here because the base constructor takes only the criteria, the kind
		/// and the value.
		/// </summary>
		public ASPxTreeListAutoFilterEventArgs(TreeListDataColumn column, DevExpress.Data.Filtering.CriteriaOperator criteria,
				GridViewAutoFilterEventKind kind, string value) : base(criteria, kind, value) {
			Column = column;
		}
		public TreeListDataColumn Column { get; private set; }
	}
	public class ASPxTreeListBatchUpdateEventArgs : ASPxDataBatchUpdateEventArgs {
		public ASPxTreeListBatchUpdateEventArgs() {
			// InsertNodes is created empty, so handlers can add to it or read it without a null
			// check.
			InsertNodes = new List<ASPxTreeListInsertNodeInfo>();
		}
		public List<ASPxTreeListInsertNodeInfo> InsertNodes { get; private set; }
		/// <summary>
		/// These attributes hide the inherited InsertValues from designers and code completion. The
		/// tree-list-specific list of inserted nodes is InsertNodes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new List<ASPxDataInsertValues> InsertValues { get { return base.InsertValues; } }
	}
}
