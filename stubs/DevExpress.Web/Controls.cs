// Stand-in for DevExpress.Web (outside code that can't be had): hidden field, hyperlink, image, label,
// callback, global events and upload control, rendering plain HTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	/// <summary>Named values shared with the client: posted back as JSON in one hidden input.</summary>
	public class ASPxHiddenField : ASPxWebControl, IPostBackDataHandler {
		Dictionary<string, object> values = new Dictionary<string, object>();
		public ASPxHiddenField() : base(HtmlTextWriterTag.Input) { }
		public object this[string name] { get { return Get(name); } set { Set(name, value); } }
		public int Count { get { return values.Count; } }
		public void Add(string name, object value) { values.Add(name, value); }
		public void Set(string name, object value) { values[name] = value; }
		public object Get(string name) { object v; return values.TryGetValue(name, out v) ? v : null; }
		public bool TryGet(string name, out object value) { return values.TryGetValue(name, out value); }
		public bool Contains(string name) { return values.ContainsKey(name); }
		public void Remove(string name) { values.Remove(name); }
		public void Clear() { values.Clear(); }
		public bool SyncWithServer { get; set; } = true;
		public ClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new ClientSideEvents()); } }
		ClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		protected override object SaveViewState() { return new Pair(base.SaveViewState(), new JavaScriptSerializer().Serialize(values)); }
		protected override void LoadViewState(object savedState) {
			var p = savedState as Pair;
			if(p == null) { base.LoadViewState(savedState); return; }
			base.LoadViewState(p.First);
			values = Read((string)p.Second);
		}
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if(Page != null) Page.RegisterRequiresPostBack(this); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, new JavaScriptSerializer().Serialize(values));
			base.AddAttributesToRender(writer);
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			string posted = postCollection[postDataKey];
			if(string.IsNullOrEmpty(posted) || !SyncWithServer) return false;
			try { values = Read(posted); } catch(ArgumentException) { }
			return false;
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() { }
		/// <summary>The values of the JSON: an array is an object[], as the client's arrays come to the server.</summary>
		static Dictionary<string, object> Read(string json) {
			var read = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json) ?? new Dictionary<string, object>();
			return read.ToDictionary(v => v.Key, v => v.Value is ArrayList ? ((ArrayList)v.Value).ToArray() : v.Value);
		}
	}
	public class ASPxHyperLink : ASPxWebControl {
		public ASPxHyperLink() : base(HtmlTextWriterTag.A) { }
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		public string NavigateUrl { get { return (string)ViewState["NavigateUrl"] ?? ""; } set { ViewState["NavigateUrl"] = value; } }
		public string Target { get { return (string)ViewState["Target"] ?? ""; } set { ViewState["Target"] = value; } }
		public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
		public ClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new HyperLinkClientSideEvents()); } }
		ClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			if(!string.IsNullOrEmpty(NavigateUrl) && Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(NavigateUrl));
			if(!string.IsNullOrEmpty(Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, Target);
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			if(!string.IsNullOrEmpty(ImageUrl)) writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(ImageUrl)) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"/>");
			else writer.Write(EncodeHtml ? HttpUtility.HtmlEncode(Text) : Text);
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxImage : ASPxWebControl {
		public ASPxImage() : base(HtmlTextWriterTag.Img) { }
		public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
		public string AlternateText { get { return (string)ViewState["AlternateText"] ?? ""; } set { ViewState["AlternateText"] = value; } }
		public ImageClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new ImageClientSideEvents()); } }
		ImageClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ImageUrl));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText);
			base.AddAttributesToRender(writer);
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxLabel : ASPxWebControl {
		public ASPxLabel() : base(HtmlTextWriterTag.Span) { }
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		/// <summary>
		/// Only stored in this stub, so the label always renders as a span; the DevExpress label
		/// renders a label element whose for attribute points at the associated control when this
		/// is set.
		/// </summary>
		public string AssociatedControlID { get; set; }
		public bool Wrap { get; set; } = true;
		protected override void RenderContents(HtmlTextWriter writer) { writer.Write(EncodeHtml ? HttpUtility.HtmlEncode(Text) : Text); }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}

	public class CallbackEventArgsBase : EventArgs {
		public CallbackEventArgsBase(string parameter) { Parameter = parameter; }
		public string Parameter { get; private set; }
	}
	public class CallbackEventArgs : CallbackEventArgsBase {
		public CallbackEventArgs(string parameter) : base(parameter) { }
		public string Result { get; set; }
	}
	public delegate void CallbackEventHandler(object source, CallbackEventArgs e);
	public delegate void CallbackEventHandlerBase(object sender, CallbackEventArgsBase e);
	/// <summary>A page callback target: raises Callback with the client's parameter and returns Result.</summary>
	public class ASPxCallback : ASPxWebControl, ICallbackEventHandler {
		string result;
		public CallbackClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new CallbackClientSideEvents()); } }
		CallbackClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event CallbackEventHandler Callback;
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) {
			var args = new CallbackEventArgs(eventArgument);
			if(Callback != null) Callback(this, args);
			result = args.Result;
		}
		string ICallbackEventHandler.GetCallbackResult() { return result ?? ""; }
		protected override void Render(HtmlTextWriter writer) { RenderClientObject(writer); }
	}
	public class ASPxGlobalEvents : ASPxWebControl {
		public GlobalEventsClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new GlobalEventsClientSideEvents()); } }
		GlobalEventsClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		protected override void Render(HtmlTextWriter writer) { RenderClientObject(writer); }
	}

	/// <summary>A file posted to an upload control.</summary>
	public class UploadedFile {
		readonly HttpPostedFile file;
		public UploadedFile(HttpPostedFile file) { this.file = file; }
		public string FileName { get { return file == null ? "" : Path.GetFileName(file.FileName); } }
		public string ContentType { get { return file == null ? "" : file.ContentType; } }
		public long ContentLength { get { return file == null ? 0 : file.ContentLength; } }
		/// <summary>
		/// Here a file is valid whenever it is present and not empty; in DevExpress validity also
		/// depends on the upload control's validation settings, such as the largest file size and
		/// the allowed extensions.
		/// </summary>
		public bool IsValid { get { return file != null && file.ContentLength > 0; } }
		public Stream FileContent { get { return file == null ? Stream.Null : file.InputStream; } }
		public byte[] FileBytes { get { if(file == null) return new byte[0]; var ms = new MemoryStream(); file.InputStream.Position = 0; file.InputStream.CopyTo(ms); return ms.ToArray(); } }
		public bool HasFile { get { return IsValid; } }
		public void SaveAs(string fileName) { if(file != null) file.SaveAs(fileName); }
		public void SaveAs(string fileName, bool allowOverwrite) { if(file != null && (allowOverwrite || !File.Exists(fileName))) file.SaveAs(fileName); }
	}
	public class FileUploadCompleteEventArgs : EventArgs {
		public FileUploadCompleteEventArgs(UploadedFile file) { UploadedFile = file; IsValid = file.IsValid; }
		public UploadedFile UploadedFile { get; private set; }
		public string CallbackData { get; set; }
		public string ErrorText { get; set; }
		public bool IsValid { get; set; }
	}
	public class ASPxUploadControl : ASPxWebControl, IPostBackDataHandler {
		public ASPxUploadControl() : base(HtmlTextWriterTag.Input) { }
		public UploadedFile[] UploadedFiles { get { var files = Page == null ? null : Page.Request.Files.GetMultiple(UniqueID); return files == null ? new UploadedFile[0] : files.Select(f => new UploadedFile(f)).ToArray(); } }
		public UploadedFile UploadedFile { get { return UploadedFiles.FirstOrDefault() ?? new UploadedFile(null); } }
		public bool HasFile { get { return UploadedFile.IsValid; } }
		public string FileName { get { return UploadedFile.FileName; } }
		public byte[] FileBytes { get { return UploadedFile.FileBytes; } }
		public UploadControlClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new UploadControlClientSideEvents()); } }
		UploadControlClientSideEvents clientSideEvents;
		public event EventHandler<FileUploadCompleteEventArgs> FileUploadComplete;
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			if(Page != null) { Page.RegisterRequiresPostBack(this); if(Page.Form != null) Page.Form.Enctype = "multipart/form-data"; }
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			base.AddAttributesToRender(writer);
		}
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) { return Page != null && Page.Request.Files[UniqueID] != null; }
		void IPostBackDataHandler.RaisePostDataChangedEvent() {
			foreach(var f in UploadedFiles) if(FileUploadComplete != null) FileUploadComplete(this, new FileUploadCompleteEventArgs(f));
		}
	}
}
