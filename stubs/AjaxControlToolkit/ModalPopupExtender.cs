// Stand-in for AjaxControlToolkit (outside code that can't be had): ModalPopupExtender — the popup panel is
// shown when Show() was called on the server (a small script unhides it) and hidden otherwise.
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit {
	public class ModalPopupExtender : Control {
		public string TargetControlID { get; set; }
		public string PopupControlID { get; set; }
		public string CancelControlID { get; set; }
		public string OkControlID { get; set; }
		public string OnOkScript { get; set; }
		public string OnCancelScript { get; set; }
		public string BackgroundCssClass { get; set; }
		public string BehaviorID { get; set; }
		public bool DropShadow { get; set; }
		public string PopupDragHandleControlID { get; set; }
		public bool Shown { get { return (bool)(ViewState["Shown"] ?? false); } private set { ViewState["Shown"] = value; } }
		public void Show() { Shown = true; }
		public void Hide() { Shown = false; }
		Control Find(string id) {
			if(string.IsNullOrEmpty(id)) return null;
			for(Control c = NamingContainer; c != null; c = c.NamingContainer) { var f = c.FindControl(id); if(f != null) return f; }
			return null;
		}
		/// <summary>
		/// Only the popup's display and the cancel click are scripted here. The target, OK control,
		/// scripts, background class, drop shadow and drag handle are ignored, whereas the
		/// toolkit's extender uses them.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			var popup = Find(PopupControlID);
			if(popup == null) return;
			string id = HttpUtility.JavaScriptStringEncode(popup.ClientID);
			writer.Write("<script type=\"text/javascript\">(function(){var p=document.getElementById('" + id + "');if(p){p.style.display='" + (Shown ? "block" : "none") + "';");
			var cancel = Find(CancelControlID);
			if(cancel != null) writer.Write("var c=document.getElementById('" + HttpUtility.JavaScriptStringEncode(cancel.ClientID) + "');if(c)c.onclick=function(){p.style.display='none';return false;};");
			writer.Write("}})();</script>");
			Shown = false;
		}
	}
}
