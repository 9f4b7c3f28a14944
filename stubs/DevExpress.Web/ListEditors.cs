// Stand-in for DevExpress.Web (outside code that can't be had): list editors (combo box, list box, check box
// and radio button lists) with items, data binding by text/value fields and postback of the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;

namespace DevExpress.Web {
	/// <summary>
	/// Imitates the DevExpress list editors. Each item collection points back to its editor, so an
	/// item's Selected flag reads and writes that editor's selection, and an item marked selected
	/// before it is added becomes selected when it is inserted. DataBind turns each data row into
	/// an item through the text, value and image fields, and keeps a selection or value that was
	/// set before binding. Item texts and values are saved in view state so that a posted value
	/// finds its item on the next request. The combo box and list box render native select
	/// elements, and the radio and check box lists render one input per item.
	/// </summary>
	public class ListEditItem : CollectionItem {
		public ListEditItem() { }
		public ListEditItem(string text) : this(text, text) { }
		public ListEditItem(string text, object value) { Text = text; Value = value; }
		public ListEditItem(string text, object value, string imageUrl) : this(text, value) { ImageUrl = imageUrl; }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public object Value { get { return ViewState["Value"]; } set { ViewState["Value"] = value; } }
		public string ImageUrl { get { return GetStringProperty("ImageUrl", ""); } set { SetStringProperty("ImageUrl", "", value); } }
		internal object DataItem { get; set; }
		internal ASPxListEdit Owner { get { var c = Collection as ListEditItemCollection; return c == null ? null : c.Editor; } }
		public object GetFieldValue(string fieldName) {
			if(DataItem == null) return null;
			if(DataItem is DataRowView) { var r = (DataRowView)DataItem; return r.Row.Table.Columns.Contains(fieldName) ? r[fieldName] : null; }
			var pd = TypeDescriptor.GetProperties(DataItem).Find(fieldName, true);
			return pd == null ? null : pd.GetValue(DataItem);
		}
		/// <summary>Whether the item is selected in its editor; setting it selects it there.</summary>
		public bool Selected {
			get { var o = Owner; return o != null ? o.IsItemSelected(this) : GetBoolProperty("Selected", false); }
			set { var o = Owner; if(o != null) o.SetItemSelected(this, value); else SetBoolProperty("Selected", false, value); }
		}
		internal bool SelectedBeforeAdded { get { return GetBoolProperty("Selected", false); } }
		public override string ToString() { return Text; }
		internal string ValueString { get { return Value == null ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture); } }
	}
	public class ListEditItemCollection : Collection<ListEditItem> {
		public ListEditItemCollection() { }
		internal ListEditItemCollection(ASPxListEdit editor) { Editor = editor; }
		internal ASPxListEdit Editor { get; private set; }
		public ListEditItem Add(string text) { var i = new ListEditItem(text); Add(i); return i; }
		public ListEditItem Add(string text, object value) { var i = new ListEditItem(text, value); Add(i); return i; }
		public ListEditItem Add(string text, object value, string imageUrl) { var i = new ListEditItem(text, value, imageUrl); Add(i); return i; }
		public void AddRange(ICollection items) { foreach(ListEditItem i in items) Add(i); }
		public ListEditItem FindByValue(object value) {
			string s = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
			return ((IEnumerable<ListEditItem>)this).FirstOrDefault(i => Equals(i.Value, value) || (s != null && i.Value != null && i.ValueString == s));
		}
		public ListEditItem FindByText(string text) { return ((IEnumerable<ListEditItem>)this).FirstOrDefault(i => i.Text == text); }
		public ListEditItem FindByTextWithTrim(string text) {
			string t = (text ?? "").Trim();
			return ((IEnumerable<ListEditItem>)this).FirstOrDefault(i => (i.Text ?? "").Trim() == t);
		}
		public int IndexOfValue(object value) { return IndexOf(FindByValue(value)); }
		public int IndexOfText(string text) { return IndexOf(FindByText(text)); }
		public void RemoveAt(int index, bool dummy) { RemoveAt(index); }
		// the editor's selection (kept by index) stays on its item
		internal override void MoveItem(CollectionItem item, int newIndex) { var s = Editor == null ? null : Editor.SelectedItem; base.MoveItem(item, newIndex); if(s != null) Editor.SelectedItem = s; }
		/// <summary>An item selected before it was added (new ListEditItem { Selected = true }) is selected in its editor.</summary>
		protected override void OnInsertComplete(int index, object value) {
			var item = (ListEditItem)value;
			if(Editor != null && item.SelectedBeforeAdded) Editor.SetItemSelected(item, true);
		}
	}
	public class ListBoxColumn : CollectionItem {
		public ListBoxColumn() { }
		public ListBoxColumn(string fieldName) { FieldName = fieldName; }
		public ListBoxColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
		public ListBoxColumn(string fieldName, string caption, Unit width) : this(fieldName, caption) { Width = width; }
		public string FieldName { get { return GetStringProperty("FieldName", ""); } set { SetStringProperty("FieldName", "", value); } }
		public string Caption { get { return GetStringProperty("Caption", ""); } set { SetStringProperty("Caption", "", value); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public Unit Width { get { return (Unit)GetObjectProperty("Width", Unit.Empty); } set { SetObjectProperty("Width", Unit.Empty, value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
	}
	public class ListBoxColumnCollection : Collection<ListBoxColumn> {
		public ListBoxColumn Add(string fieldName) { var c = new ListBoxColumn(fieldName); Add(c); return c; }
		public ListBoxColumn Add(string fieldName, string caption) { var c = new ListBoxColumn(fieldName, caption); Add(c); return c; }
		public ListBoxColumn Add(string fieldName, string caption, Unit width) { var c = new ListBoxColumn(fieldName, caption, width); Add(c); return c; }
		public ListBoxColumn this[string name] { get { return ((IEnumerable<ListBoxColumn>)this).FirstOrDefault(c => c.Name == name || c.FieldName == name); } }
	}

	/// <summary>A list editor: items (given or bound from a data source by TextField/ValueField) and a selection.</summary>
	public abstract class ASPxListEdit : ASPxEdit {
		readonly ListEditItemCollection items;
		object dataSource;
		protected ASPxListEdit(HtmlTextWriterTag tag) : base(tag) { items = new ListEditItemCollection(this); }
		public ListEditItemCollection Items { get { return items; } }
		public object DataSource { get { return dataSource; } set { dataSource = value; } }
		public string DataSourceID { get; set; }
		public string TextField { get { return (string)ViewState["TextField"] ?? ""; } set { ViewState["TextField"] = value; } }
		public string ValueField { get { return (string)ViewState["ValueField"] ?? ""; } set { ViewState["ValueField"] = value; } }
		public string ImageUrlField { get; set; }
		public string TextFormatString { get { return (string)ViewState["TextFormatString"] ?? ""; } set { ViewState["TextFormatString"] = value; } }
		public Type ValueType { get { return (Type)ViewState["ValueType"] ?? typeof(string); } set { ViewState["ValueType"] = value; } }
		/// <summary>True: an item the client added (AddItem) is taken as posted.</summary>
		public DefaultBoolean EnableSynchronization { get; set; }
		// an index set before the items are bound (markup SelectedIndex="0") is kept until DataBind makes them
		public virtual int SelectedIndex { get { return (int)(ViewState["SelectedIndex"] ?? -1); } set { ViewState["SelectedIndex"] = value < items.Count || items.Count == 0 ? value : -1; } }
		public ListEditItem SelectedItem {
			get { int i = SelectedIndex; return i >= 0 && i < items.Count ? items[i] : null; }
			set { SelectedIndex = value == null ? -1 : items.IndexOf(value); }
		}
		public override object Value {
			get { var i = SelectedItem; return i == null ? null : ConvertValue(i.Value); }
			// a value set before the items are bound (a template's Value='<%# ... %>') is selected when DataBind makes them
			set { if(items.Count == 0) ViewState["PendingValue"] = value; SelectedIndex = value == null ? -1 : items.IndexOf(items.FindByValue(value)); }
		}
		protected object ConvertValue(object v) {
			if(v == null || v == DBNull.Value || ValueType == null || ValueType.IsInstanceOfType(v)) return v;
			try { return Convert.ChangeType(v, Nullable.GetUnderlyingType(ValueType) ?? ValueType, CultureInfo.InvariantCulture); } catch { return v; }
		}
		public event EventHandler SelectedIndexChanged;
		protected virtual void OnSelectedIndexChanged(EventArgs e) { if(SelectedIndexChanged != null) SelectedIndexChanged(this, e); }
		protected override void RaisePostDataChanged() { base.RaisePostDataChanged(); OnSelectedIndexChanged(EventArgs.Empty); }
		internal virtual bool IsItemSelected(ListEditItem item) { return SelectedItem == item; }
		internal virtual void SetItemSelected(ListEditItem item, bool selected) {
			if(selected) SelectedItem = item; else if(SelectedItem == item) SelectedIndex = -1;
		}
		protected virtual string GetItemText(object dataItem, ListEditItem item, IList<ListBoxColumn> columns) {
			if(!string.IsNullOrEmpty(TextFormatString) && columns != null && columns.Count > 0)
				return string.Format(CultureInfo.CurrentCulture, TextFormatString, columns.Select(c => item.GetFieldValue(c.FieldName)).ToArray());
			if(!string.IsNullOrEmpty(TextField)) return Convert.ToString(item.GetFieldValue(TextField), CultureInfo.CurrentCulture);
			return Convert.ToString(dataItem, CultureInfo.CurrentCulture);
		}
		protected virtual IList<ListBoxColumn> GetColumns() { return null; }
		/// <summary>Makes one item per data row, text and value from TextField/ValueField.</summary>
		public override void DataBind() {
			OnDataBinding(EventArgs.Empty);
			IEnumerable data = ResolveData();
			if(data != null) {
				object selected = ViewState["SelectedIndex"] != null ? Value : null;
				int pending = selected == null ? SelectedIndex : -1;
				items.Clear();
				var columns = GetColumns();
				foreach(object row in data) {
					var item = new ListEditItem { DataItem = row };
					item.Value = !string.IsNullOrEmpty(ValueField) ? item.GetFieldValue(ValueField) : row;
					if(item.Value == DBNull.Value) item.Value = null;
					item.Text = GetItemText(row, item, columns);
					if(!string.IsNullOrEmpty(ImageUrlField)) item.ImageUrl = Convert.ToString(item.GetFieldValue(ImageUrlField));
					items.Add(item);
				}
				SelectedIndex = selected == null ? (pending < items.Count ? pending : -1) : items.IndexOf(items.FindByValue(selected));
				if(SelectedIndex < 0 && ViewState["PendingValue"] != null) SelectedIndex = items.IndexOf(items.FindByValue(ViewState["PendingValue"]));
				ViewState["PendingValue"] = null;
			}
			OnDataBound(EventArgs.Empty);
		}
		IEnumerable ResolveData() {
			object ds = dataSource;
			if(ds == null && !string.IsNullOrEmpty(DataSourceID) && NamingContainer != null) {
				var dsc = NamingContainer.FindControl(DataSourceID) as IDataSource;
				if(dsc != null) {
					IEnumerable result = null;
					dsc.GetView("").Select(DataSourceSelectArguments.Empty, d => result = d);
					return result;
				}
			}
			if(ds is DataTable) return ((DataTable)ds).DefaultView;
			if(ds is DataSet) return ((DataSet)ds).Tables.Count > 0 ? ((DataSet)ds).Tables[0].DefaultView : null;
			if(ds is IListSource) return ((IListSource)ds).GetList();
			return ds as IEnumerable;
		}
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(postedValue == null) return false;
			int old = SelectedIndex;
			var item = items.FindByValue(postedValue) ?? (postedValue == "" ? null : items.FindByText(postedValue));
			if(item == null && postedValue != "" && EnableSynchronization == DefaultBoolean.True) item = items.Add(postedValue, postedValue);
			SelectedIndex = item == null ? -1 : items.IndexOf(item);
			return old != SelectedIndex;
		}
		protected void RenderOptions(HtmlTextWriter writer) {
			foreach(ListEditItem item in items)
				writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.ValueString) + "\"" + (IsItemSelected(item) ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
		/// <summary>The items are kept across postbacks so the posted value finds its item.</summary>
		protected override object SaveViewState() {
			var list = items.Cast<ListEditItem>().Select(i => new Pair(i.Text, i.Value == DBNull.Value ? null : i.Value)).ToArray();
			return new object[] { base.SaveViewState(), list };
		}
		protected override void LoadViewState(object savedState) {
			var state = savedState as object[];
			if(state == null) { base.LoadViewState(savedState); return; }
			base.LoadViewState(state[0]);
			var list = state[1] as Pair[];
			if(list != null && items.Count == 0)
				foreach(var p in list) items.Add(new ListEditItem((string)p.First, p.Second));
		}
	}

	public class ComboBoxProperties : EditPropertiesBase {
		public ComboBoxProperties() { }
		public ComboBoxProperties(IPropertiesOwner owner) : base(owner) { }
		protected override EditClientSideEvents CreateClientSideEvents() { return new ComboBoxClientSideEvents(); }
		public string TextField { get; set; }
		public string ValueField { get; set; }
		public Type ValueType { get; set; }
		public object DataSource { get; set; }
		public string TextFormatString { get; set; }
		public ListEditItemCollection Items { get { return items ?? (items = new ListEditItemCollection()); } }
		ListEditItemCollection items;
		public ListBoxColumnCollection Columns { get { return columns ?? (columns = new ListBoxColumnCollection()); } }
		ListBoxColumnCollection columns;
		public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
		public DropDownStyle DropDownStyle { get; set; }
	}
	/// <summary>Combo box: a &lt;select&gt; of its items; the posted option value selects the item.</summary>
	public class ASPxComboBox : ASPxListEdit {
		readonly ListBoxColumnCollection columns = new ListBoxColumnCollection();
		readonly ButtonEditButtonStyle buttonStyle = new ButtonEditButtonStyle();
		readonly DropDownButton dropDownButton = new DropDownButton();
		ComboBoxProperties properties;
		/// <summary>
		/// The combo box renders a plain HTML select element whose posted option value picks the
		/// item; the DevExpress combo box instead renders its own input and drop-down markup, which
		/// its client-side object drives.
		/// </summary>
		public ASPxComboBox() : base(HtmlTextWriterTag.Select) { }
		public ListBoxColumnCollection Columns { get { return columns; } }
		/// <summary>
		/// This properties object is separate from the editor: only its client-side events are
		/// used. Its Items, TextField, ValueField, Columns and DataSource do not reach the combo
		/// box here, whereas in DevExpress the combo box's own list properties read and write its
		/// Properties.
		/// </summary>
		public ComboBoxProperties Properties { get { return properties ?? (properties = new ComboBoxProperties()); } }
		protected override EditClientSideEvents CreateClientSideEvents() { return Properties.ClientSideEvents; }
		protected override ClientSideEvents GetClientSideEvents() { return Properties.ClientSideEvents; }
		public AnimationType AnimationType { get; set; }
		public ButtonEditButtonStyle ButtonStyle { get { return buttonStyle; } }
		public DropDownButton DropDownButton { get { return dropDownButton; } }
		public Unit Spacing { get; set; }
		public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
		public DropDownStyle DropDownStyle { get; set; }
		public bool EnableIncrementalFiltering { get; set; }
		/// <summary>
		/// Callback mode and page size are only stored; the stub renders every item at once and
		/// never loads items through callbacks as DevExpress does.
		/// </summary>
		public bool EnableCallbackMode { get; set; }
		public int CallbackPageSize { get; set; }
		public string Text {
			get { var i = SelectedItem; return i == null ? (string)ViewState["Text"] ?? "" : i.Text; }
			set { var i = Items.FindByText(value); if(i != null) SelectedItem = i; else ViewState["Text"] = value; }
		}
		public event EventHandler TextChanged;
		protected override IList<ListBoxColumn> GetColumns() { return columns.Count > 0 ? columns.ToList() : null; }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if(!Enabled || !ClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			string pb = PostBackScript();
			if(pb != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, pb);
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			if(SelectedIndex < 0) writer.Write("<option value=\"\"></option>");
			RenderOptions(writer);
		}
		protected override void RaisePostDataChanged() { base.RaisePostDataChanged(); if(TextChanged != null) TextChanged(this, EventArgs.Empty); }
	}
	/// <summary>List box: a &lt;select size&gt;; with Multiple selection every posted value is selected.</summary>
	public class ASPxListBox : ASPxListEdit {
		readonly ListBoxColumnCollection columns = new ListBoxColumnCollection();
		readonly HashSet<ListEditItem> selected = new HashSet<ListEditItem>();
		/// <summary>
		/// The list box renders a native select with a size attribute, plus multiple when selection
		/// is not Single; DevExpress renders its own list markup with a client-side object.
		/// </summary>
		public ASPxListBox() : base(HtmlTextWriterTag.Select) { }
		public ListBoxColumnCollection Columns { get { return columns; } }
		public ListEditSelectionMode SelectionMode { get; set; }
		protected override IList<ListBoxColumn> GetColumns() { return columns.Count > 0 ? columns.ToList() : null; }
		public int Rows { get; set; } = 6;
		bool Multi { get { return SelectionMode != ListEditSelectionMode.Single; } }
		public IEnumerable<ListEditItem> SelectedItems { get { return Items.Cast<ListEditItem>().Where(IsItemSelected).ToList(); } }
		public IEnumerable<int> SelectedIndices { get { return SelectedItems.Select(i => Items.IndexOf(i)).ToList(); } }
		public object[] SelectedValues { get { return SelectedItems.Select(i => ConvertValue(i.Value)).ToArray(); } }
		public void SelectAll() { foreach(ListEditItem i in Items) selected.Add(i); }
		public void UnselectAll() { selected.Clear(); SelectedIndex = -1; }
		internal override bool IsItemSelected(ListEditItem item) { return Multi ? selected.Contains(item) || base.IsItemSelected(item) : base.IsItemSelected(item); }
		internal override void SetItemSelected(ListEditItem item, bool value) {
			if(!Multi) { base.SetItemSelected(item, value); return; }
			if(value) selected.Add(item); else { selected.Remove(item); if(SelectedItem == item) SelectedIndex = -1; }
		}
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(!Multi) return base.LoadPostValue(postedValue, postCollection);
			var values = postCollection.GetValues(UniqueID) ?? new string[0];
			var before = SelectedIndices.ToList();
			selected.Clear();
			SelectedIndex = -1;
			foreach(var v in values) { var i = Items.FindByValue(v); if(i != null) selected.Add(i); }
			return !before.SequenceEqual(SelectedIndices);
		}
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Size, Rows.ToString());
			if(Multi) writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
			if(!Enabled || !ClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { RenderOptions(writer); }
	}
	/// <summary>Radio button list: one radio input per item, sharing the list's name.</summary>
	public class ASPxRadioButtonList : ASPxListEdit {
		public ASPxRadioButtonList() : base(HtmlTextWriterTag.Div) { }
		public RepeatDirection RepeatDirection { get; set; }
		/// <summary>
		/// RepeatColumns and RepeatLayout are stored but rendering ignores them; only a Vertical
		/// RepeatDirection has an effect, a line break after each item, while DevExpress lays the
		/// items out by all three.
		/// </summary>
		public int RepeatColumns { get; set; }
		public RepeatLayout RepeatLayout { get; set; }
		protected virtual string InputType { get { return "radio"; } }
		protected virtual string ItemName(int index) { return UniqueID; }
		protected override void RenderContents(HtmlTextWriter writer) {
			for(int i = 0; i < Items.Count; i++) {
				var item = Items[i];
				writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_RB" + i);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, ItemName(i));
				writer.AddAttribute(HtmlTextWriterAttribute.Value, item.ValueString);
				if(IsItemSelected(item)) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				if(!Enabled || !ClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID + "_RB" + i);
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
				writer.Write(HttpUtility.HtmlEncode(item.Text));
				writer.RenderEndTag();
				if(RepeatDirection == RepeatDirection.Vertical) writer.Write("<br/>");
			}
		}
	}
	/// <summary>Check box list: one check box per item, each posted under its own name.</summary>
	public class ASPxCheckBoxList : ASPxRadioButtonList {
		readonly HashSet<ListEditItem> selected = new HashSet<ListEditItem>();
		protected override string InputType { get { return "checkbox"; } }
		protected override string ItemName(int index) { return UniqueID + "$" + index; }
		public IEnumerable<ListEditItem> SelectedItems { get { return Items.Cast<ListEditItem>().Where(i => selected.Contains(i)).ToList(); } }
		public object[] SelectedValues { get { return SelectedItems.Select(i => ConvertValue(i.Value)).ToArray(); } }
		public IEnumerable<int> SelectedIndices { get { return SelectedItems.Select(i => Items.IndexOf(i)).ToList(); } }
		public void SelectAll() { foreach(ListEditItem i in Items) selected.Add(i); }
		public void UnselectAll() { selected.Clear(); }
		internal override bool IsItemSelected(ListEditItem item) { return selected.Contains(item); }
		internal override void SetItemSelected(ListEditItem item, bool value) { if(value) selected.Add(item); else selected.Remove(item); }
		public override int SelectedIndex { get { var s = SelectedIndices.ToList(); return s.Count == 0 ? -1 : s[0]; } set { selected.Clear(); if(value >= 0 && value < Items.Count) selected.Add(Items[value]); } }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			var before = SelectedIndices.ToList();
			selected.Clear();
			for(int i = 0; i < Items.Count; i++) if(postCollection[ItemName(i)] != null) selected.Add(Items[i]);
			return !before.SequenceEqual(SelectedIndices);
		}
	}
}
