// Stand-in for DevExpress.Web (outside code that can't be had): DevExpress.Web.Internal — the grid filter and
// batch-edit helper bases, internal table classes and render/accessibility utilities DevExpress.Web.ASPxTreeList builds on. Plain:
// filters are kept as criteria text, batch edits run through the overridable record methods.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.Data;

namespace DevExpress.Web.Internal {
	/// <summary>
	/// Holds grid filter arguments and the batch-edit, styling and rendering helpers.
	/// BatchEditHelper needs LoadClientState before PerformBatchUpdate. LoadClientState clears and
	/// refills the client insert, update and delete tables, passing each field through
	/// ParseEditorValue. PerformBatchUpdate validates the inserted and updated records and returns
	/// before raising anything if any check fails. Otherwise it raises OnBatchUpdate with the
	/// collected values and, unless Handled is set, inserts, updates and deletes through the
	/// overridable record methods. The internal table classes build their children in
	/// CreateControlHierarchy and run PrepareControlHierarchy on each render, while HtmlConvertor
	/// and HttpUtils move JSON and file bytes to and from the response.
	/// </summary>
	public interface IDataGuardInfoProvider { }
	public interface IBatchEditHelperOwner { Control Control { get; } }

	public class GridOnClickRowFilterEventArgs : EventArgs {
		public GridOnClickRowFilterEventArgs(GridViewAutoFilterEventKind kind) { Kind = kind; Criteria = new Dictionary<IWebGridDataColumnBase, CriteriaOperator>(); Values = new Dictionary<IWebGridDataColumnBase, string>(); }
		public GridViewAutoFilterEventKind Kind { get; private set; }
		public Dictionary<IWebGridDataColumnBase, CriteriaOperator> Criteria { get; private set; }
		public Dictionary<IWebGridDataColumnBase, string> Values { get; private set; }
	}
	public class GridAutoFilterEventArgs : EventArgs {
		public GridAutoFilterEventArgs(CriteriaOperator criteria, GridViewAutoFilterEventKind kind, string value) { Criteria = criteria; Kind = kind; Value = value; }
		public CriteriaOperator Criteria { get; set; }
		public GridViewAutoFilterEventKind Kind { get; private set; }
		public string Value { get; set; }
	}
	public static class GridFilterUtils {
		public static ColumnFilterMode GetColumnFilterMode(ColumnFilterMode mode, bool isCheckBox, bool isDisplayTextModeRequired) { return isCheckBox ? ColumnFilterMode.Value : mode; }
		public static AutoFilterCondition GetDefaultAutoFilterCondition(object column, bool allowLike) { return AutoFilterCondition.BeginsWith; }
	}

	public class BatchEditRecordValidationErrors {
		public BatchEditRecordValidationErrors(string recordKey, string recordError, Dictionary<IWebGridDataColumnBase, string> errors) { RecordKey = recordKey; RecordError = recordError; Errors = errors; }
		public string RecordKey { get; private set; }
		public string RecordError { get; private set; }
		public Dictionary<IWebGridDataColumnBase, string> Errors { get; private set; }
	}
	/// <summary>Batch editing: client-sent inserted/updated/deleted records, validated and then written one by one.</summary>
	public class BatchEditHelper {
		readonly List<BatchEditRecordValidationErrors> validationErrors = new List<BatchEditRecordValidationErrors>();
		public BatchEditHelper(IBatchEditHelperOwner owner) {
			Owner = owner;
			ClientInsertState = new Dictionary<string, Dictionary<string, string>>();
			ClientInsertedValues = new Dictionary<object, Dictionary<string, object>>();
			ClientUpdatedValues = new Dictionary<object, Dictionary<string, object>>();
			ClientDeletedKeys = new List<object>();
			InsertRecordValidationState = new Dictionary<object, bool>();
			InsertedRecordKeys = new List<object>();
			EditColumns = new List<IWebGridDataColumnBase>();
		}
		protected IBatchEditHelperOwner Owner { get; private set; }
		public Control Control { get { return Owner == null ? null : Owner.Control; } }
		protected internal Dictionary<string, Dictionary<string, string>> ClientInsertState { get; private set; }
		protected internal Dictionary<object, Dictionary<string, object>> ClientInsertedValues { get; private set; }
		protected internal Dictionary<object, Dictionary<string, object>> ClientUpdatedValues { get; private set; }
		protected internal List<object> ClientDeletedKeys { get; private set; }
		protected internal Dictionary<object, bool> InsertRecordValidationState { get; private set; }
		protected internal List<object> InsertedRecordKeys { get; private set; }
		public List<IWebGridDataColumnBase> EditColumns { get; set; }
		public bool AllowInsert { get; set; } = true;
		public bool AllowUpdate { get; set; } = true;
		public bool AllowDelete { get; set; } = true;
		public IList<BatchEditRecordValidationErrors> ValidationErrors { get { return validationErrors; } }
		/// <summary>Reads the client state: "insert" (key → field → text), "update" and "delete" lists.</summary>
		public virtual void LoadClientState(Hashtable state) {
			ClientInsertState.Clear(); ClientInsertedValues.Clear(); ClientUpdatedValues.Clear(); ClientDeletedKeys.Clear();
			if(state == null) return;
			var ins = state["insert"] as IDictionary;
			if(ins != null) foreach(DictionaryEntry e in ins) {
				var fields = ((IDictionary)e.Value).Cast<DictionaryEntry>().ToDictionary(f => f.Key.ToString(), f => Convert.ToString(f.Value));
				ClientInsertState[e.Key.ToString()] = fields;
				object key = ConvertClientKeyValue(e.Key.ToString(), true);
				ClientInsertedValues[key] = ParseValues(key, fields, true);
			}
			var upd = state["update"] as IDictionary;
			if(upd != null) foreach(DictionaryEntry e in upd) {
				var fields = ((IDictionary)e.Value).Cast<DictionaryEntry>().ToDictionary(f => f.Key.ToString(), f => Convert.ToString(f.Value));
				object key = ConvertClientKeyValue(e.Key.ToString(), false);
				ClientUpdatedValues[key] = ParseValues(key, fields, false);
			}
			var del = state["delete"] as IEnumerable;
			if(del != null) foreach(object k in del) ClientDeletedKeys.Add(ConvertClientKeyValue(Convert.ToString(k), false));
		}
		Dictionary<string, object> ParseValues(object key, Dictionary<string, string> fields, bool isNew) {
			var result = new Dictionary<string, object>();
			foreach(var f in fields) { object v; if(ParseEditorValue(key, f.Key, f.Value, isNew, out v)) result[f.Key] = v; }
			return result;
		}
		/// <summary>Validates, raises the batch update and, unless handled, writes each record.</summary>
		public void PerformBatchUpdate() {
			foreach(var k in ClientInsertedValues.Keys) InsertRecordValidationState[k] = ValidateInsertedRecordCore(k);
			bool valid = InsertRecordValidationState.Values.All(v => v);
			foreach(var k in ClientUpdatedValues.Keys) valid &= ValidateUpdatedRecordCore(k);
			if(!valid) return;
			var args = new ASPxDataBatchUpdateEventArgs();
			foreach(var k in ClientInsertedValues.Keys) args.InsertValues.Add(CreateDataInsertValues(k));
			foreach(var k in ClientUpdatedValues.Keys) args.UpdateValues.Add(CreateDataUpdateValues(k, null));
			foreach(var k in ClientDeletedKeys) if(CanDeleteRecord(k)) args.DeleteValues.Add(CreateDataDeleteValues(k));
			OnBatchUpdate(args);
			if(args.Handled) return;
			InsertRecords();
			foreach(var k in ClientUpdatedValues.Keys) if(AllowUpdate) SafeExecuteAction(UpdateRecord, k);
			foreach(var d in args.DeleteValues) if(AllowDelete) DeleteRecord(d);
		}
		protected virtual void OnBatchUpdate(ASPxDataBatchUpdateEventArgs args) { }
		protected virtual void InsertRecords() { foreach(var k in ClientInsertedValues.Keys) if(AllowInsert) { SafeExecuteAction(InsertRecord, k); InsertedRecordKeys.Add(k); } }
		protected void SafeExecuteAction(Action<object> action, object key) { action(key); }
		protected virtual void InsertRecord(object key) { }
		protected virtual void UpdateRecord(object key) { }
		protected virtual void DeleteRecord(ASPxDataDeleteValues deleteRowValues) { }
		protected virtual ASPxDataInsertValues CreateDataInsertValues(object key) { return new ASPxDataInsertValues(key); }
		protected virtual ASPxDataUpdateValues CreateDataUpdateValues(object key, ParameterCollection updateParams) { return new ASPxDataUpdateValues(key); }
		protected virtual ASPxDataDeleteValues CreateDataDeleteValues(object key) { return new ASPxDataDeleteValues(key); }
		protected virtual bool ParseEditorValue(object recordKey, string fieldName, string valueFromClient, bool isNew, out object parsedValue) { parsedValue = valueFromClient; return true; }
		protected virtual bool ValidateInsertedRecordCore(object key) { return true; }
		protected virtual bool ValidateUpdatedRecordCore(object key) { return true; }
		protected virtual IEnumerable<object> GetCurrentPageRecordKeys() { return Enumerable.Empty<object>(); }
		protected virtual object GetRecordValue(object key, string fieldName) { return null; }
		protected virtual string GetRecordKeyForScript(object key) { return Convert.ToString(key); }
		protected virtual object ConvertClientKeyValue(string value, bool isNew) { return value; }
		protected virtual bool CanDeleteRecord(object itemKey) { return true; }
		protected IWebGridDataColumnBase GetDataColumnByKey(string fieldName) { return EditColumns.FirstOrDefault(c => c.FieldName == fieldName); }
		protected void LoadValidationErrorsCore(BatchEditRecordValidationErrors errors) { validationErrors.Add(errors); }
	}
	[ToolboxItem(false)]
	public class BatchEditorsContainer : Control, INamingContainer {
		public BatchEditorsContainer(BatchEditHelper helper) { Helper = helper; }
		protected BatchEditHelper Helper { get; private set; }
		public Control Owner { get { return Helper.Control; } }
		protected IEnumerable<IWebGridDataColumnBase> EditColumns { get { return Helper.EditColumns; } }
		protected virtual List<ASPxEditBase> GetEditorsList() { return new List<ASPxEditBase>(); }
		protected virtual ImageProperties GetBatchEditErrorCellImage() { return new ImageProperties(); }
		protected virtual string GetBatchEditTextCellClassName() { return ""; }
		protected virtual string BatchEditErrorCellClassName() { return ""; }
		protected virtual AppearanceStyleBase GetDataCellStyle(IWebGridColumn column) { return new AppearanceStyle(); }
		protected virtual void CreateControlHierarchy() { }
		protected override void CreateChildControls() { CreateControlHierarchy(); }
	}
	/// <summary>Style descriptions handed to the client for batch editing.</summary>
	public class GridClientStylesInfoBase {
		public GridClientStylesInfoBase(ASPxWebControl owner) { Owner = owner; }
		protected ASPxWebControl Owner { get; private set; }
		protected virtual WebControl CreateErrorItemControl() { return new WebControl(HtmlTextWriterTag.Tr); }
		protected virtual AppearanceStyleBase GetFocusedCellStyle() { return new AppearanceStyle(); }
		protected virtual AppearanceStyleBase GetBatchEditCellStyle() { return new AppearanceStyle(); }
		protected virtual AppearanceStyleBase GetBatchEditModifiedCellStyle() { return new AppearanceStyle(); }
		protected virtual AppearanceStyleBase GetBatchEditMergedModifiedCellStyle() { return new AppearanceStyle(); }
		protected virtual AppearanceStyleBase GetBatchEditDeletedItemStyle() { return new AppearanceStyle(); }
		protected virtual void AppendOwnerControlCssClassName(WebControl control) { }
		protected virtual Dictionary<int, AppearanceStyleBase> GetColumnBatchEditModifiedCellStyles() { return new Dictionary<int, AppearanceStyleBase>(); }
		protected virtual AppearanceStyleBase MergeStyles(AppearanceStyleBase style1, AppearanceStyleBase style2) { var s = new AppearanceStyle(); s.CopyFrom(style1); s.MergeWith(style2); return s; }
		protected virtual void PopulateStyleInfo(Dictionary<string, object> styleInfo) {
			styleInfo["fc"] = GetStyleInfo(GetFocusedCellStyle());
			styleInfo["bec"] = GetStyleInfo(GetBatchEditCellStyle());
			styleInfo["bemc"] = GetStyleInfo(GetBatchEditModifiedCellStyle());
			styleInfo["bedi"] = GetStyleInfo(GetBatchEditDeletedItemStyle());
		}
		protected object GetStyleInfo(AppearanceStyleBase style) { return style == null ? null : new Dictionary<string, string> { { "css", style.CssClass } }; }
		public Dictionary<string, object> GetInfo() { var d = new Dictionary<string, object>(); PopulateStyleInfo(d); return d; }
	}
	/// <summary>The search panel above a grid: a text box and apply/clear buttons.</summary>
	public class GridHtmlSearchPanelBase : WebControl, INamingContainer {
		public GridHtmlSearchPanelBase(IFilterHelperOwner owner) : base(HtmlTextWriterTag.Div) { Owner = owner; }
		public IFilterHelperOwner Owner { get; private set; }
		protected virtual WebControl CreateCommandButtonControl(string buttonType) { return new ASPxButton { Text = buttonType }; }
		protected override void CreateChildControls() {
			Controls.Add(new ASPxTextBox { ID = "Ed" });
			var apply = CreateCommandButtonControl("Apply"); apply.ID = "Apply"; Controls.Add(apply);
			var clear = CreateCommandButtonControl("Clear"); clear.ID = "Clear"; Controls.Add(clear);
		}
	}

	public class InternalTable : Table {
		protected virtual void CreateControlHierarchy() { }
		protected virtual void PrepareControlHierarchy() { }
		protected override void CreateChildControls() { CreateControlHierarchy(); }
		protected override void Render(HtmlTextWriter writer) { EnsureChildControls(); PrepareControlHierarchy(); base.Render(writer); }
	}
	public class InternalTableRow : TableRow {
		public event EventHandler Prepared;
		protected virtual void CreateControlHierarchy() { }
		protected virtual void PrepareControlHierarchy() { }
		protected void RaisePrepared() { if(Prepared != null) Prepared(this, EventArgs.Empty); }
		protected override void CreateChildControls() { CreateControlHierarchy(); }
		public void EnsureHierarchy() { EnsureChildControls(); }
		protected override void Render(HtmlTextWriter writer) { EnsureChildControls(); PrepareControlHierarchy(); base.Render(writer); }
	}
	public class InternalTableCell : TableCell {
		protected virtual void CreateControlHierarchy() { }
		protected virtual void PrepareControlHierarchy() { }
		protected override void CreateChildControls() { CreateControlHierarchy(); }
		public void EnsureHierarchy() { EnsureChildControls(); }
		protected override void Render(HtmlTextWriter writer) { EnsureChildControls(); PrepareControlHierarchy(); base.Render(writer); }
	}

	public static class RenderUtils {
		public class BrowserFamily { public bool IsNetscape { get { return false; } } public bool IsIE { get { return false; } } public bool IsWebKitFamily { get { return true; } } }
		public class BrowserPlatform { public bool IsMSTouchUI { get { return false; } } public bool IsTouchUI { get { return false; } } }
		public class BrowserInfo { public BrowserFamily Family { get; } = new BrowserFamily(); public BrowserPlatform Platform { get; } = new BrowserPlatform(); }
		/// <summary>
		/// The browser is fixed here as a WebKit browser without a touch UI, whatever the request.
		/// In DevExpress, RenderUtils.Browser describes the browser that sent the current request.
		/// </summary>
		public static BrowserInfo Browser { get; } = new BrowserInfo();
		public static System.Web.UI.WebControls.Image CreateImage() { return new System.Web.UI.WebControls.Image(); }
		public static HyperLink CreateHyperLink() { return new HyperLink(); }
		public static Table CreateTable() { return new Table { CellPadding = 0, CellSpacing = 0 }; }
		public static TableRow CreateTableRow() { return new TableRow(); }
		public static TableCell CreateTableCell() { return new TableCell(); }
		public static LiteralControl CreateLiteralControl(string text) { return new LiteralControl(text); }
		public static string CombineCssClasses(params string[] classes) { return string.Join(" ", classes.Where(c => !string.IsNullOrEmpty(c))); }
		public static void AppendDefaultDXClassName(WebControl control, string className) { control.CssClass = CombineCssClasses(control.CssClass, className); }
		public static bool IsHtml5Mode(Control control) { return true; }
		public static void SetStringAttribute(WebControl control, string name, string value) { if(string.IsNullOrEmpty(value)) control.Attributes.Remove(name); else control.Attributes[name] = value; }
		public static void SetStyleStringAttribute(WebControl control, string name, string value) { control.Style[name] = value; }
		public static void SetWrap(WebControl control, DefaultBoolean wrap) { if(wrap == DefaultBoolean.False) control.Style["white-space"] = "nowrap"; }
		public static void SetPadding(WebControl control, Unit padding) { control.Style["padding"] = padding.ToString(); }
		public static void SetHorizontalAlign(WebControl control, HorizontalAlign align) { if(align != HorizontalAlign.NotSet) control.Style["text-align"] = align.ToString().ToLowerInvariant(); }
		public static void SetCursor(WebControl control, string cursor) { control.Style["cursor"] = cursor; }
		public static string GetPointerCursor() { return "pointer"; }
		public static string GetRenderResult(Control control) {
			var sw = new StringWriter();
			using(var w = new HtmlTextWriter(sw)) control.RenderControl(w);
			return sw.ToString();
		}
	}
	public static class AccessibilityUtils {
		public const string TreeListCollapseExpandButtonFormatString = "{0} row {1}";
		public const string TreeListCollapseText = "Collapse";
		public const string TreeListExpandText = "Expand";
		public const string TreeListSelectAllCheckBoxText = "Select all rows";
		public const string TreeListDeselectAllCheckBoxText = "Deselect all rows";
		public const string GridViewFilterRowButtonFormatString = "Filter row menu for {0}";
		public static Dictionary<string, string> CreateMenuButtonAttributes(string text) { return new Dictionary<string, string> { { "role", "button" }, { "aria-haspopup", "true" }, { "aria-label", text } }; }
		public static Dictionary<string, string> CreateCheckBoxAttributes(string role, CheckState state) { return new Dictionary<string, string> { { "role", role }, { "aria-checked", state == CheckState.Checked ? "true" : state == CheckState.Unchecked ? "false" : "mixed" } }; }
		public static void SetControlAttributes(WebControl control, Dictionary<string, string> attributes) { foreach(var a in attributes) control.Attributes[a.Key] = a.Value; }
	}
	public class InternalCheckBox {
		public interface IInternalCheckBoxOwner {
			CheckState CheckState { get; }
			bool ClientEnabled { get; }
			InternalCheckBoxImageProperties GetCurrentCheckableImage();
			bool IsInputElementRequired { get; }
			string GetCheckBoxInputID();
			AppearanceStyleBase InternalCheckBoxStyle { get; }
			bool IsSwitchModeEnabled { get; }
			Dictionary<string, string> AccessibilityCheckBoxAttributes { get; }
		}
		/// <summary>A check box input drawn for its owner's state.</summary>
		public class InternalCheckboxControl : WebControl {
			readonly IInternalCheckBoxOwner owner;
			public InternalCheckboxControl(IInternalCheckBoxOwner owner) : base(HtmlTextWriterTag.Input) { this.owner = owner; }
			protected override void AddAttributesToRender(HtmlTextWriter writer) {
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + owner.GetCheckBoxInputID());
				if(owner.CheckState == CheckState.Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				if(!owner.ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				var attrs = owner.AccessibilityCheckBoxAttributes;
				if(attrs != null) foreach(var a in attrs) writer.AddAttribute(a.Key, a.Value);
			}
		}
	}
	public static class HtmlConvertor {
		/// <summary>Parses JSON into ArrayList (arrays), Hashtable (objects) and plain values.</summary>
		public static object FromJSON(string json) { return Convert(new JavaScriptSerializer().DeserializeObject(json)); }
		static object Convert(object o) {
			var arr = o as object[];
			if(arr != null) return new ArrayList(arr.Select(Convert).ToList());
			var dict = o as IDictionary<string, object>;
			if(dict != null) { var h = new Hashtable(); foreach(var p in dict) h[p.Key] = Convert(p.Value); return h; }
			return o;
		}
		public static string ToJSON(object value) { return new JavaScriptSerializer().Serialize(value); }
	}
	public static class HttpUtils {
		public static void WriteFileToResponse(Page page, Stream stream, string fileName, bool saveAsFile, string fileFormat) {
			var response = page != null ? page.Response : HttpContext.Current.Response;
			response.Clear();
			response.ContentType = fileFormat == "pdf" ? "application/pdf" : fileFormat == "xls" || fileFormat == "xlsx" ? "application/vnd.ms-excel" : fileFormat == "csv" ? "text/csv" : "application/octet-stream";
			response.AddHeader("Content-Disposition", (saveAsFile ? "attachment" : "inline") + "; filename=" + fileName + "." + fileFormat);
			stream.Position = 0;
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			response.BinaryWrite(ms.ToArray());
			response.End();
		}
	}
}
