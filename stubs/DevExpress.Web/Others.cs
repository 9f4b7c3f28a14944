// Stand-in for DevExpress.Web (outside code that can't be had): the pivot grid, HTML editor and splitter the
// portal declares (plain: the pivot grid lists its data source's rows, the HTML editor is a textarea, the
// splitter a set of panes), and the grid's summary type and custom summary args (DevExpress.Data).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Data {
	public enum CustomSummaryProcess { Start, Calculate, Finalize }
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
	public class CustomSummaryEventArgs : EventArgs {
		public CustomSummaryProcess SummaryProcess { get; set; }
		public bool IsTotalSummary { get; set; }
		public bool IsGroupSummary { get { return !IsTotalSummary; } }
		public object FieldValue { get; set; }
		public object TotalValue { get; set; }
		public bool TotalValueReady { get; set; }
		public int RowHandle { get; set; }
		public object Item { get; set; }
	}
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
namespace DevExpress.Data.PivotGrid { internal static class NamespaceHolder { } }
namespace DevExpress.PivotGrid { internal static class NamespaceHolder { } }
namespace DevExpress.PivotGrid.ServerMode { internal static class NamespaceHolder { } }
namespace DevExpress.XtraPivotGrid {
	public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
	public enum PivotSortMode { Default, Value, DisplayText, Key, None, Custom }
	public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
}
namespace DevExpress.Web.ASPxPivotGrid {
	using DevExpress.XtraPivotGrid;
	public class PivotGridField : CollectionItem {
		public PivotGridField() { }
		public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
		public string FieldName { get { return GetStringProperty("FieldName", ""); } set { SetStringProperty("FieldName", "", value); } }
		public string Caption { get { return GetStringProperty("Caption", ""); } set { SetStringProperty("Caption", "", value); } }
		public string ID { get; set; }
		public PivotArea Area { get; set; }
		public int AreaIndex { get; set; }
		public PivotSortMode SortMode { get; set; }
		public bool Visible { get; set; } = true;
	}
	public class PivotGridFieldCollection : Collection<PivotGridField> {
		public PivotGridFieldCollection(IWebControlObject owner) : base(owner) { }
		public PivotGridField Add(string fieldName, PivotArea area) { var f = new PivotGridField(fieldName, area); Add(f); return f; }
	}
	public class PivotCellDisplayTextEventArgs : EventArgs {
		public PivotCellDisplayTextEventArgs(object value, PivotGridValueType rowValueType, PivotGridValueType columnValueType) { Value = value; RowValueType = rowValueType; ColumnValueType = columnValueType; DisplayText = Convert.ToString(value); }
		public object Value { get; private set; }
		public PivotGridValueType RowValueType { get; private set; }
		public PivotGridValueType ColumnValueType { get; private set; }
		public string DisplayText { get; set; }
	}
	public delegate void PivotCellDisplayTextEventHandler(object sender, PivotCellDisplayTextEventArgs e);
	/// <summary>Pivot grid (plain): row-area values down, column-area values across, the data field summed in the cells; the column
	/// values and cells carry their style classes (dxpgColumnFieldValue, dxpgCell) with the CssPostfix, which scripts select on.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxPivotGrid : ASPxWebControl {
		readonly PivotGridFieldCollection fields;
		public ASPxPivotGrid() { fields = new PivotGridFieldCollection(this); }
		[PersistenceMode(PersistenceMode.InnerProperty)] public PivotGridFieldCollection Fields { get { return fields; } }
		public object DataSource { get; set; }
		public string DataSourceID { get; set; }
		public ClientSideEvents ClientSideEvents { get { return clientSideEvents; } }
		readonly ClientSideEvents clientSideEvents = new ClientSideEvents();
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event PivotCellDisplayTextEventHandler CustomCellDisplayText;
		/// <summary>
		/// Only a DataTable or DataView given in DataSource is read, and DataSourceID is never used
		/// for binding, unlike DevExpress's pivot grid, which also binds through DataSourceID.
		/// </summary>
		DataView View { get { var t = DataSource as DataTable; return t != null ? t.DefaultView : DataSource as DataView; } }
		/// <summary>
		/// Only the first visible field of the row, column and data areas is used, and no total or
		/// grand total rows or columns are written, while DevExpress's pivot grid nests every
		/// visible field of an area and shows totals and grand totals.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer) {
			var view = View;
			var rowField = fields.FirstOrDefault(f => f.Area == PivotArea.RowArea && f.Visible);
			var colField = fields.FirstOrDefault(f => f.Area == PivotArea.ColumnArea && f.Visible);
			var dataField = fields.FirstOrDefault(f => f.Area == PivotArea.DataArea && f.Visible);
			if(view == null || rowField == null || colField == null || dataField == null) return;
			var rows = view.Cast<DataRowView>().ToList();
			Func<DataRowView, string, string> get = (r, f) => r.Row.Table.Columns.Contains(f) ? Convert.ToString(r[f]) : "";
			var rowKeys = rows.Select(r => get(r, rowField.FieldName)).Distinct().ToList();
			var colKeys = rows.Select(r => get(r, colField.FieldName)).Distinct().ToList();
			if(colField.SortMode == PivotSortMode.DisplayText) colKeys.Sort(StringComparer.CurrentCulture);
			Func<string, string> css = name => " class=\"" + name + (CssPostfix == "" ? "" : "_" + CssPostfix) + "\"";
			writer.Write("<table class=\"dxpgTable\"><tr><th>" + HttpUtility.HtmlEncode(rowField.Caption) + "</th>");
			foreach(var c in colKeys) writer.Write("<th" + css("dxpgColumnFieldValue") + ">" + HttpUtility.HtmlEncode(c) + "</th>");
			writer.Write("</tr>");
			foreach(var rk in rowKeys) {
				writer.Write("<tr><th>" + HttpUtility.HtmlEncode(rk) + "</th>");
				foreach(var ck in colKeys) {
					var cell = rows.Where(r => get(r, rowField.FieldName) == rk && get(r, colField.FieldName) == ck).Select(r => r[dataField.FieldName]).Where(v => v != DBNull.Value).ToList();
					object value = cell.Count == 0 ? null : cell.All(v => v is IConvertible && !(v is string)) ? (object)cell.Sum(v => Convert.ToDecimal(v)) : cell.First();
					var e = new PivotCellDisplayTextEventArgs(value, PivotGridValueType.Value, PivotGridValueType.Value);
					if(CustomCellDisplayText != null) CustomCellDisplayText(this, e);
					writer.Write("<td" + css("dxpgCell") + ">" + HttpUtility.HtmlEncode(e.DisplayText) + "</td>");
				}
				writer.Write("</tr>");
			}
			writer.Write("</table>");
		}
	}
}
namespace DevExpress.Web.ASPxHtmlEditor {
	/// <summary>HTML editor (plain): a textarea posting back the HTML.</summary>
	public class ASPxHtmlEditor : ASPxWebControl, IPostBackDataHandler {
		/// <summary>
		/// This stub renders a bare textarea holding the HTML-encoded markup, with no toolbar or
		/// design view, unlike DevExpress's HTML editor.
		/// </summary>
		public ASPxHtmlEditor() : base(HtmlTextWriterTag.Textarea) { }
		public string Html { get { return (string)ViewState["Html"] ?? ""; } set { ViewState["Html"] = value; } }
		public event EventHandler HtmlChanged;
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if(Page != null) Page.RegisterRequiresPostBack(this); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) { writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID); base.AddAttributesToRender(writer); }
		protected override void RenderContents(HtmlTextWriter writer) { writer.Write(HttpUtility.HtmlEncode(Html)); }
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			string posted = postCollection[postDataKey];
			if(posted == null || posted == Html) return false;
			Html = posted;
			return true;
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() { if(HtmlChanged != null) HtmlChanged(this, EventArgs.Empty); }
	}
}
namespace DevExpress.Web {
	[ParseChildren(true), PersistChildren(false)]
	public class SplitterPane : CollectionItem {
		readonly ContentControlCollection contentCollection = new ContentControlCollection();
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public Unit Size { get; set; }
		public Unit MinSize { get; set; }
		public Unit MaxSize { get; set; }
		public bool Visible { get; set; } = true;
		public bool Collapsed { get; set; }
		public bool ShowCollapseBackwardButton { get; set; }
		[PersistenceMode(PersistenceMode.InnerProperty)] public ContentControlCollection ContentCollection { get { return contentCollection; } }
		public SplitterPaneCollection Panes { get { return panes ?? (panes = new SplitterPaneCollection()); } }
		SplitterPaneCollection panes;
	}
	public class SplitterPaneCollection : Collection<SplitterPane> {
		public SplitterPane Add(string name) { var p = new SplitterPane { Name = name }; Add(p); return p; }
	}
	/// <summary>Splitter (plain): its panes stacked as divs sized by their Size.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxSplitter : ASPxWebControl {
		readonly SplitterPaneCollection panes = new SplitterPaneCollection();
		[PersistenceMode(PersistenceMode.InnerProperty)] public SplitterPaneCollection Panes { get { return panes; } }
		public Orientation Orientation { get; set; }
		public SplitterPane GetPaneByName(string name) { return Find(panes, name); }
		static SplitterPane Find(SplitterPaneCollection col, string name) {
			foreach(SplitterPane p in col) { if(p.Name == name) return p; var f = Find(p.Panes, name); if(f != null) return f; }
			return null;
		}
		protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
		/// <summary>
		/// In this stub the panes' content controls are added flat under the splitter, and Size,
		/// Orientation and Collapsed are not rendered, whereas DevExpress's splitter lays its panes
		/// out as sized, resizable regions.
		/// </summary>
		protected override void CreateChildControls() { AddPanes(panes); }
		void AddPanes(SplitterPaneCollection col) { foreach(SplitterPane p in col) { foreach(var c in p.ContentCollection) if(c.Parent == null) Controls.Add(c); AddPanes(p.Panes); } }
	}
}
