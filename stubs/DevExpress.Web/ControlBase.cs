// Stand-in for DevExpress.Web (outside code that can't be had): the base of the ASPx controls — a System.Web
// WebControl with the client-side settings (instance name, enabled, events, JS properties) kept as data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;

[assembly: WebResource("DevExpress.Web.ASPx.js", "text/javascript")]

namespace DevExpress.Web {
	public interface IWebControl {
		void EnsureChildControls();
	}
	/// <summary>Client-side event handlers (JavaScript function text) by event name.</summary>
	public class ClientSideEvents : PropertiesBase {
		public ClientSideEvents() { }
		public ClientSideEvents(IPropertiesOwner owner) : base(owner) { }
		string Get(string name) { return GetStringProperty(name, ""); }
		void Set(string name, string value) { SetStringProperty(name, "", value); }
		/// <summary>
		/// Every event name is a property of this base class, so each events class below offers all
		/// of them; in DevExpress the base ClientSideEvents class has only Init, and each control's
		/// own events class adds the events that control has.
		/// </summary>
		public string Init { get { return Get("Init"); } set { Set("Init", value); } }
		public string ValueChanged { get { return Get("ValueChanged"); } set { Set("ValueChanged", value); } }
		public string TextChanged { get { return Get("TextChanged"); } set { Set("TextChanged", value); } }
		public string KeyDown { get { return Get("KeyDown"); } set { Set("KeyDown", value); } }
		public string KeyPress { get { return Get("KeyPress"); } set { Set("KeyPress", value); } }
		public string KeyUp { get { return Get("KeyUp"); } set { Set("KeyUp", value); } }
		public string GotFocus { get { return Get("GotFocus"); } set { Set("GotFocus", value); } }
		public string LostFocus { get { return Get("LostFocus"); } set { Set("LostFocus", value); } }
		public string CheckedChanged { get { return Get("CheckedChanged"); } set { Set("CheckedChanged", value); } }
		public string Click { get { return Get("Click"); } set { Set("Click", value); } }
		public string ItemClick { get { return Get("ItemClick"); } set { Set("ItemClick", value); } }
		public string SelectedIndexChanged { get { return Get("SelectedIndexChanged"); } set { Set("SelectedIndexChanged", value); } }
		public string ContextMenu { get { return Get("ContextMenu"); } set { Set("ContextMenu", value); } }
		public string BeginCallback { get { return Get("BeginCallback"); } set { Set("BeginCallback", value); } }
		public string EndCallback { get { return Get("EndCallback"); } set { Set("EndCallback", value); } }
		public string CallbackError { get { return Get("CallbackError"); } set { Set("CallbackError", value); } }
		public string CallbackComplete { get { return Get("CallbackComplete"); } set { Set("CallbackComplete", value); } }
		public string ExpandedChanged { get { return Get("ExpandedChanged"); } set { Set("ExpandedChanged", value); } }
		public string ExpandedChanging { get { return Get("ExpandedChanging"); } set { Set("ExpandedChanging", value); } }
		public string HeaderClick { get { return Get("HeaderClick"); } set { Set("HeaderClick", value); } }
		public string Shown { get { return Get("Shown"); } set { Set("Shown", value); } }
		public string PopUp { get { return Get("PopUp"); } set { Set("PopUp", value); } }
		public string CloseUp { get { return Get("CloseUp"); } set { Set("CloseUp", value); } }
		public string Closing { get { return Get("Closing"); } set { Set("Closing", value); } }
		public string ActiveTabChanged { get { return Get("ActiveTabChanged"); } set { Set("ActiveTabChanged", value); } }
		public string ActiveTabChanging { get { return Get("ActiveTabChanging"); } set { Set("ActiveTabChanging", value); } }
		public string RowClick { get { return Get("RowClick"); } set { Set("RowClick", value); } }
		public string RowDblClick { get { return Get("RowDblClick"); } set { Set("RowDblClick", value); } }
		public string SelectionChanged { get { return Get("SelectionChanged"); } set { Set("SelectionChanged", value); } }
		public string FocusedRowChanged { get { return Get("FocusedRowChanged"); } set { Set("FocusedRowChanged", value); } }
		public string CustomButtonClick { get { return Get("CustomButtonClick"); } set { Set("CustomButtonClick", value); } }
		public string NodeClick { get { return Get("NodeClick"); } set { Set("NodeClick", value); } }
		public string FileUploadComplete { get { return Get("FileUploadComplete"); } set { Set("FileUploadComplete", value); } }
		public string ControlsInitialized { get { return Get("ControlsInitialized"); } set { Set("ControlsInitialized", value); } }
		public string DateChanged { get { return Get("DateChanged"); } set { Set("DateChanged", value); } }
		public string ButtonClick { get { return Get("ButtonClick"); } set { Set("ButtonClick", value); } }
		public string Validation { get { return Get("Validation"); } set { Set("Validation", value); } }
		internal IEnumerable<KeyValuePair<string, string>> All {
			get { foreach(string k in ViewState.Keys) yield return new KeyValuePair<string, string>(k, (string)ViewState[k]); }
		}
	}
	public class EditClientSideEvents : ClientSideEvents { }
	public class TextBoxClientSideEvents : EditClientSideEvents { }
	public class ButtonClientSideEvents : ClientSideEvents { }
	public class CheckBoxClientSideEvents : EditClientSideEvents { }
	public class ComboBoxClientSideEvents : EditClientSideEvents { }
	public class ListBoxClientSideEvents : EditClientSideEvents { }
	public class CalendarClientSideEvents : EditClientSideEvents { }
	public class DateEditClientSideEvents : EditClientSideEvents { }
	public class SpinEditClientSideEvents : EditClientSideEvents { }
	public class MemoClientSideEvents : EditClientSideEvents { }
	public class MenuClientSideEvents : ClientSideEvents { }
	public class NavBarClientSideEvents : ClientSideEvents { }
	public class PopupControlClientSideEvents : ClientSideEvents { }
	public class CallbackClientSideEvents : ClientSideEvents { }
	public class GlobalEventsClientSideEvents : ClientSideEvents { }
	public class TabControlClientSideEvents : ClientSideEvents { }
	public class UploadControlClientSideEvents : ClientSideEvents { }
	public class ImageClientSideEvents : ClientSideEvents { }
	public class HyperLinkClientSideEvents : ClientSideEvents { }

	public abstract class ASPxWebControlBase : WebControl, IWebControl {
		protected ASPxWebControlBase() : base(HtmlTextWriterTag.Div) { }
		protected ASPxWebControlBase(HtmlTextWriterTag tag) : base(tag) { }
		void IWebControl.EnsureChildControls() { EnsureChildControls(); }
	}

	/// <summary>The common ASPx control: client-side settings, JS properties, callback state and styles.</summary>
	public class ASPxWebControl : ASPxWebControlBase, IWebControlObject, IPropertiesOwner {
		readonly Dictionary<string, object> jsProperties = new Dictionary<string, object>();
		DisabledStyle disabledStyle;
		AppearanceStyle controlStyleEx;
		public ASPxWebControl() { }
		protected ASPxWebControl(HtmlTextWriterTag tag) : base(tag) { }
		public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? ""; } set { ViewState["ClientInstanceName"] = value; } }
		public bool ClientEnabled { get { return (bool)(ViewState["ClientEnabled"] ?? true); } set { ViewState["ClientEnabled"] = value; } }
		public bool ClientVisible { get { return (bool)(ViewState["ClientVisible"] ?? true); } set { ViewState["ClientVisible"] = value; } }
		public bool EnableClientSideAPI { get { return (bool)(ViewState["EnableClientSideAPI"] ?? false); } set { ViewState["EnableClientSideAPI"] = value; } }
		public bool EnableCallBacks { get { return (bool)(ViewState["EnableCallBacks"] ?? false); } set { ViewState["EnableCallBacks"] = value; } }
		public bool EnableCallbackAnimation { get; set; }
		public bool EnableAnimation { get { return (bool)(ViewState["EnableAnimation"] ?? true); } set { ViewState["EnableAnimation"] = value; } }
		public bool EncodeHtml { get { return (bool)(ViewState["EncodeHtml"] ?? true); } set { ViewState["EncodeHtml"] = value; } }
		public string Cursor { get { return (string)ViewState["Cursor"] ?? ""; } set { ViewState["Cursor"] = value; } }
		public string CssPostfix { get { return (string)ViewState["CssPostfix"] ?? ""; } set { ViewState["CssPostfix"] = value; } }
		/// <summary>
		/// CssFilePath, SpriteCssFilePath, ImageFolder, Theme and RightToLeft are only stored in
		/// this stub and nothing here reads them, whereas DevExpress applies the named theme, the
		/// style files and right-to-left layout when the control renders.
		/// </summary>
		public string CssFilePath { get; set; }
		public string SpriteCssFilePath { get; set; }
		public string ImageFolder { get; set; }
		public string Theme { get; set; }
		public DefaultBoolean RightToLeft { get; set; }
		public DisabledStyle DisabledStyle { get { return disabledStyle ?? (disabledStyle = new DisabledStyle()); } }
		/// <summary>
		/// The loading panel image and style are only kept in this stub and never rendered, unlike
		/// DevExpress, which shows a loading panel during callbacks.
		/// </summary>
		public ImageProperties LoadingPanelImage { get { return loadingPanelImage ?? (loadingPanelImage = new ImageProperties()); } }
		ImageProperties loadingPanelImage;
		public LoadingPanelStyle LoadingPanelStyle { get { return loadingPanelStyle ?? (loadingPanelStyle = new LoadingPanelStyle()); } }
		LoadingPanelStyle loadingPanelStyle;
		/// <summary>Values handed to the client object as cp* properties.</summary>
		public Dictionary<string, object> JSProperties { get { return jsProperties; } }
		protected HttpRequest Request { get { return Page != null ? Page.Request : HttpContext.Current.Request; } }
		/// <summary>True during a callback of this control (the page's callback target names it).</summary>
		public bool IsCallback {
			get {
				if(Page == null || !Page.IsCallback) return false;
				string target = Page.Request.Params["__CALLBACKID"];
				return target == UniqueID;
			}
		}
		/// <summary>Sends the browser to another page (also from a callback).</summary>
		public static void RedirectOnCallback(string url) { HttpContext.Current.Response.Redirect(url, false); }
		/// <summary>Asks Internet Explorer for the given document mode.</summary>
		public static void SetIECompatibilityMode(int version) { HttpContext.Current.Response.AppendHeader("X-UA-Compatible", "IE=" + version); }
		bool focusRequested;
		/// <summary>Asks for the input focus; a control not yet on a page gets it when it is rendered.</summary>
		public new void Focus() { focusRequested = true; if(Page != null) Page.SetFocus(this); }
		/// <summary>The page gets the controls' client script (ASPx.js, a web resource of this assembly).</summary>
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			if(Page == null) return;
			if(focusRequested) Page.SetFocus(this);
			Page.ClientScript.RegisterClientScriptResource(typeof(ASPxWebControl), "DevExpress.Web.ASPx.js");
		}
		public bool IsVisible() { Control c = this; while(c != null) { if(!c.Visible) return false; c = c.Parent; } return true; }
		/// <summary>
		/// Always false in this stub; in DevExpress it is true when the control is rendered through
		/// its MVC extensions.
		/// </summary>
		protected bool IsMvcRender() { return false; }
		public virtual bool IsClientSideAPIEnabled() { return EnableClientSideAPI || !string.IsNullOrEmpty(ClientInstanceName); }
		bool IWebControlObject.IsDesignMode() { return DesignMode; }
		bool IWebControlObject.IsLoading() { return !ChildControlsCreated; }
		bool IWebControlObject.IsRendering() { return false; }
		void IWebControlObject.LayoutChanged() { LayoutChanged(); }
		void IWebControlObject.TemplatesChanged() { TemplatesChanged(); }
		protected virtual void LayoutChanged() { }
		protected virtual void TemplatesChanged() { ChildControlsCreated = false; }
		void IPropertiesOwner.Changed(PropertiesBase properties) { LayoutChanged(); }
		protected virtual ClientSideEvents GetClientSideEvents() { return null; }
		public event EventHandler DataBound;
		protected virtual void OnDataBound(EventArgs e) { if(DataBound != null) DataBound(this, e); }
		public override void DataBind() { base.DataBind(); OnDataBound(EventArgs.Empty); }

		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			if(!Enabled && disabledStyle != null && !string.IsNullOrEmpty(disabledStyle.CssClass))
				CssClass = (CssClass + " " + disabledStyle.CssClass).Trim();
			base.AddAttributesToRender(writer);
			if(!string.IsNullOrEmpty(ClientInstanceName)) writer.AddAttribute("data-dx-name", ClientInstanceName);
			if(!ClientEnabled) writer.AddAttribute("data-dx-disabled", "true");
			// a control disabled on the client renders disabled (a list's or check box's own inputs take it in its render)
			if(!ClientEnabled && IsEnabled && TagKey != HtmlTextWriterTag.Select) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			if(!ClientVisible) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			if(!string.IsNullOrEmpty(Cursor)) writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, Cursor);
		}
		/// <summary>Writes the client object (ASPx.CreateControl of ASPx.js): client ID, name, JS properties, event handlers,
		/// the unique ID its callbacks and postbacks name, and what kind of callback target it is.</summary>
		protected void RenderClientObject(HtmlTextWriter writer) {
			var events = GetClientSideEvents();
			var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
			var sb = new System.Text.StringBuilder();
			string kind = this is ASPxGridView ? "grid" : this is ASPxCallback ? "callback" : "";
			sb.Append("window.ASPx && ASPx.CreateControl && ASPx.CreateControl(")
				.Append(ser.Serialize(ClientID)).Append(',').Append(ser.Serialize(ClientInstanceName)).Append(',')
				.Append(ser.Serialize(jsProperties.ToDictionary(p => p.Key, p => p.Value == null ? null : p.Value.ToString()))).Append(",{");
			if(events != null) sb.Append(string.Join(",", events.All.Where(e => !string.IsNullOrEmpty(e.Value)).Select(e => ser.Serialize(e.Key) + ":" + e.Value)));
			sb.Append("},").Append(ser.Serialize(UniqueID)).Append(',').Append(ser.Serialize(kind)).Append(");");
			writer.Write("<script type=\"text/javascript\">" + sb + "</script>");
		}
	}
}
