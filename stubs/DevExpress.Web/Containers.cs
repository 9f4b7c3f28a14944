// Stand-in for DevExpress.Web (outside code that can't be had): container controls (panel, callback panel,
// round panel, page/tab control, popup, loading panel, nav bar, menus), rendering plain HTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	/// <summary>
	/// Panels, popups and page controls add the content controls declared in markup to their child
	/// controls during OnInit. They then render them inside divs whose display is none when the
	/// round panel is collapsed, the tab page is inactive or the popup is not shown on load. Tab
	/// controls write the active index into a hidden input named by UniqueID. LoadPostData reads
	/// that index, or the postback argument, back, and ActiveTabChanged is raised afterward. The
	/// nav bar and menus render item links that post back an index path, "g:i" for the nav bar and
	/// indexes joined by "i" for menus. RaisePostBackEvent walks that path back to the item before
	/// raising ItemClick.
	/// </summary>
	public enum PopupHorizontalAlign { NotSet, LeftSides, RightSides, Center, OutsideLeft, OutsideRight, WindowCenter }
	public enum PopupVerticalAlign { NotSet, Above, Below, TopSides, BottomSides, Middle, WindowCenter }
	public enum CloseAction { None, CloseButton, OuterMouseClick, MouseOut }
	public enum ShowSizeGrip { Auto, True, False }
	public enum PopupAction { None, LeftMouseClick, RightMouseClick, MouseOver }
	public enum View { Standard, GroupBox }
	public enum TabAlign { Left, Right, Center, Justify }
	public enum TabPosition { Top, Bottom, Left, Right }
	public enum ItemImagePosition { Left, Right, Top, Bottom }
	public enum SyncSelectionMode { None, CurrentPath, CurrentPathAndQuery }
	public class MenuItemStyle : AppearanceItemStyle { }
	public class MenuStyle : AppearanceStyle { public Unit GutterWidth { get; set; } public Unit SeparatorWidth { get; set; } }

	/// <summary>Content holder of panels, tab pages and popups (markup: PanelContent/ContentControl/PopupControlContentControl).</summary>
	[ToolboxItem(false)]
	public class ContentControl : Control, INamingContainer { }
	public class PanelContent : ContentControl { }
	public class PopupControlContentControl : ContentControl { }
	public class ContentControlCollection : List<ContentControl> { }
	public class PanelCollection : List<PanelContent> { }

	[ParseChildren(true), PersistChildren(false)]
	public class ASPxPanelBase : ASPxWebControl {
		readonly PanelCollection panelCollection = new PanelCollection();
		public ASPxPanelBase() { }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public PanelCollection PanelCollection { get { return panelCollection; } }
		public ClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new ClientSideEvents()); } }
		ClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public string HeaderText { get; set; }
		protected override void CreateChildControls() {
			foreach(var c in panelCollection) if(c.Parent == null) Controls.Add(c);
		}
		protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxPanel : ASPxPanelBase {
		/// <summary>
		/// Collapsible is only stored here and nothing reads it, whereas in DevExpress it lets the
		/// panel collapse.
		/// </summary>
		public bool Collapsible { get; set; }
		public bool ScrollBars { get; set; }
		public string DefaultButton { get; set; }
	}
	public class SettingsLoadingPanel : PropertiesBase {
		public bool Enabled { get; set; } = true;
		public string Text { get; set; }
		public bool ShowImage { get; set; } = true;
		public int Delay { get; set; }
	}
	/// <summary>Callback panel: on its page callback it raises Callback and sends back its re-rendered content.</summary>
	public class ASPxCallbackPanel : ASPxPanel, ICallbackEventHandler {
		/// <summary>
		/// These loading-panel settings are never read, so no loading panel appears during a
		/// callback, unlike DevExpress, which shows one by default.
		/// </summary>
		readonly SettingsLoadingPanel settingsLoadingPanel = new SettingsLoadingPanel();
		string callbackArgument;
		public SettingsLoadingPanel SettingsLoadingPanel { get { return settingsLoadingPanel; } }
		public bool HideContentOnCallback { get; set; }
		public event CallbackEventHandlerBase Callback;
		protected virtual void OnCallback(CallbackEventArgsBase e) { if(Callback != null) Callback(this, e); }
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) {
			callbackArgument = eventArgument;
			OnCallback(new CallbackEventArgsBase(eventArgument));
		}
		string ICallbackEventHandler.GetCallbackResult() {
			var sw = new StringWriter();
			using(var w = new HtmlTextWriter(sw)) { RenderContents(w); RenderClientObject(w); }
			return sw.ToString();
		}
	}
	public class ASPxRoundPanel : ASPxPanelBase {
		readonly AppearanceStyle headerStyle = new AppearanceStyle(), contentStyle = new AppearanceStyle();
		public AppearanceStyle HeaderStyle { get { return headerStyle; } }
		public AppearanceStyle ContentStyle { get { return contentStyle; } }
		public View View { get; set; }
		public bool ShowHeader { get; set; } = true;
		public bool ShowCollapseButton { get; set; }
		public bool Collapsed { get; set; }
		public bool AllowCollapsingByHeaderClick { get; set; }
		public string HeaderNavigateUrl { get; set; }
		public ITemplate HeaderTemplate { get; set; }
		protected override void RenderContents(HtmlTextWriter writer) {
			if(ShowHeader) {
				headerStyle.AddAttributesToRender(writer);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxrpHeader " + headerStyle.CssClass).Trim());
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.Write(HttpUtility.HtmlEncode(HeaderText));
				writer.RenderEndTag();
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxrpContent");
			if(Collapsed) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			base.RenderContents(writer);
			writer.RenderEndTag();
		}
	}

	public class TabBase : CollectionItem {
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public string ToolTip { get { return GetStringProperty("ToolTip", ""); } set { SetStringProperty("ToolTip", "", value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
		public bool ClientVisible { get { return GetBoolProperty("ClientVisible", true); } set { SetBoolProperty("ClientVisible", true, value); } }
		public bool Enabled { get { return GetBoolProperty("Enabled", true); } set { SetBoolProperty("Enabled", true, value); } }
		public bool ClientEnabled { get { return GetBoolProperty("ClientEnabled", true); } set { SetBoolProperty("ClientEnabled", true, value); } }
		public string NavigateUrl { get { return GetStringProperty("NavigateUrl", ""); } set { SetStringProperty("NavigateUrl", "", value); } }
		public ImageProperties TabImage { get { return image ?? (image = new ImageProperties()); } }
		ImageProperties image;
		public TabStyle TabStyle { get { return tabStyle ?? (tabStyle = new TabStyle()); } }
		TabStyle tabStyle;
		public ITemplate TabTemplate { get; set; }
	}
	public class Tab : TabBase {
		public Tab() { }
		public Tab(string text) { Text = text; }
	}
	/// <summary>A tab page with its own content controls.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class TabPage : TabBase {
		readonly ContentControlCollection contentCollection = new ContentControlCollection();
		public TabPage() { }
		public TabPage(string text) { Text = text; }
		public TabPage(string text, string name) { Text = text; Name = name; }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ContentControlCollection ContentCollection { get { return contentCollection; } }
		internal ContentControl Content { get { if(contentCollection.Count == 0) contentCollection.Add(new ContentControl()); return contentCollection[0]; } }
		public ControlCollection Controls { get { return Content.Controls; } }
		public Control FindControl(string id) { return Content.FindControl(id); }
	}
	public class TabCollection : Collection<Tab> {
		public Tab Add(string text) { var t = new Tab(text); Add(t); return t; }
		public Tab FindByName(string name) { return ((IEnumerable<Tab>)this).FirstOrDefault(t => t.Name == name); }
		public Tab FindByText(string text) { return ((IEnumerable<Tab>)this).FirstOrDefault(t => t.Text == text); }
	}
	public class TabPageCollection : Collection<TabPage> {
		public TabPage Add(string text) { var t = new TabPage(text); Add(t); return t; }
		public TabPage Add(string text, string name) { var t = new TabPage(text, name); Add(t); return t; }
		public TabPage FindByName(string name) { return ((IEnumerable<TabPage>)this).FirstOrDefault(t => t.Name == name); }
		public TabPage FindByText(string text) { return ((IEnumerable<TabPage>)this).FirstOrDefault(t => t.Text == text); }
	}
	public class TabControlEventArgs : EventArgs {
		public TabControlEventArgs(TabBase tab) { Tab = tab; }
		public TabBase Tab { get; private set; }
	}
	public delegate void TabControlEventHandler(object source, TabControlEventArgs e);
	/// <summary>Tabs as a list of links; the active tab index posts back in a hidden input.</summary>
	public abstract class ASPxTabControlBase : ASPxWebControl, IPostBackDataHandler {
		public int ActiveTabIndex { get { return (int)(ViewState["ActiveTabIndex"] ?? 0); } set { ViewState["ActiveTabIndex"] = value; } }
		public bool AutoPostBack { get; set; }
		public TabAlign TabAlign { get; set; }
		public TabPosition TabPosition { get; set; }
		public bool EnableHierarchyRecreation { get; set; }
		public TabControlClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new TabControlClientSideEvents()); } }
		TabControlClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event TabControlEventHandler ActiveTabChanged;
		protected abstract IList<TabBase> GetTabs();
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); if(Page != null) Page.RegisterRequiresPostBack(this); }
		protected void RenderTabs(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, ActiveTabIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtc-strip");
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			var tabs = GetTabs();
			for(int i = 0; i < tabs.Count; i++) {
				if(!tabs[i].Visible) continue;
				writer.AddAttribute(HtmlTextWriterAttribute.Class, i == ActiveTabIndex ? "dxtc-tab dxtc-activeTab" : "dxtc-tab");
				writer.AddAttribute("data-index", i.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				string href = !string.IsNullOrEmpty(tabs[i].NavigateUrl) ? ResolveClientUrl(tabs[i].NavigateUrl)
					: Page != null && AutoPostBack ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, i.ToString()) : "#";
				writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(HttpUtility.HtmlEncode(tabs[i].Text));
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
		bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) {
			int i;
			string target = postCollection["__EVENTTARGET"];
			string posted = target == UniqueID ? postCollection["__EVENTARGUMENT"] : postCollection[postDataKey];
			if(posted == null || !int.TryParse(posted, out i) || i == ActiveTabIndex) return false;
			ActiveTabIndex = i;
			return true;
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() {
			var tabs = GetTabs();
			if(ActiveTabChanged != null && ActiveTabIndex >= 0 && ActiveTabIndex < tabs.Count) ActiveTabChanged(this, new TabControlEventArgs(tabs[ActiveTabIndex]));
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxTabControl : ASPxTabControlBase {
		readonly TabCollection tabs = new TabCollection();
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TabCollection Tabs { get { return tabs; } }
		public Tab ActiveTab { get { return ActiveTabIndex >= 0 && ActiveTabIndex < tabs.Count ? tabs[ActiveTabIndex] : null; } set { ActiveTabIndex = tabs.IndexOf(value); } }
		protected override IList<TabBase> GetTabs() { return tabs.Cast<TabBase>().ToList(); }
		protected override void RenderContents(HtmlTextWriter writer) { RenderTabs(writer); }
	}
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxPageControl : ASPxTabControlBase {
		readonly TabPageCollection tabPages = new TabPageCollection();
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TabPageCollection TabPages { get { return tabPages; } }
		public TabPage ActiveTabPage { get { return ActiveTabIndex >= 0 && ActiveTabIndex < tabPages.Count ? tabPages[ActiveTabIndex] : null; } set { ActiveTabIndex = tabPages.IndexOf(value); } }
		public bool RenderAllTabPages { get; set; } = true;
		protected override IList<TabBase> GetTabs() { return tabPages.Cast<TabBase>().ToList(); }
		protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
		protected override void CreateChildControls() {
			foreach(TabPage p in tabPages) if(p.Content.Parent == null) Controls.Add(p.Content);
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			EnsureChildControls();
			RenderTabs(writer);
			for(int i = 0; i < tabPages.Count; i++) {
				var p = tabPages[i];
				if(!p.Visible) continue;
				if(p.Content.Parent != this) Controls.Add(p.Content);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtc-content");
				if(i != ActiveTabIndex) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				p.Content.RenderControl(writer);
				writer.RenderEndTag();
			}
		}
	}

	/// <summary>A popup window: rendered hidden unless ShowOnPageLoad; its content controls inside.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxPopupControl : ASPxWebControl {
		readonly ContentControlCollection contentCollection = new ContentControlCollection();
		readonly AppearanceStyle headerStyle = new AppearanceStyle(), contentStyle = new AppearanceStyle();
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ContentControlCollection ContentCollection { get { return contentCollection; } }
		public bool AllowDragging { get; set; }
		public bool AllowResize { get; set; }
		public CloseAction CloseAction { get; set; }
		/// <summary>
		/// Modal, dragging, resizing, close action and alignment settings are only stored, and the
		/// popup renders as a plain div. DevExpress positions the popup by these settings and, when
		/// Modal is set, dims the page behind it.
		/// </summary>
		public bool Modal { get; set; }
		public AnimationType PopupAnimationType { get; set; }
		public string PopupElementID { get; set; }
		public PopupHorizontalAlign PopupHorizontalAlign { get; set; }
		public PopupVerticalAlign PopupVerticalAlign { get; set; }
		public PopupAction PopupAction { get; set; }
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowHeader { get; set; } = true;
		public bool ShowPageScrollbarWhenModal { get; set; }
		public bool ShowShadow { get; set; }
		public ShowSizeGrip ShowSizeGrip { get; set; }
		public bool ShowOnPageLoad { get { return (bool)(ViewState["ShowOnPageLoad"] ?? false); } set { ViewState["ShowOnPageLoad"] = value; } }
		public string Text { get; set; }
		public string HeaderText { get; set; }
		public string FooterText { get; set; }
		public AppearanceStyle HeaderStyle { get { return headerStyle; } }
		public AppearanceStyle ContentStyle { get { return contentStyle; } }
		public ITemplate HeaderTemplate { get; set; }
		public ITemplate FooterTemplate { get; set; }
		public PopupControlClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new PopupControlClientSideEvents()); } }
		PopupControlClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
		protected override void CreateChildControls() { foreach(var c in contentCollection) if(c.Parent == null) Controls.Add(c); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			if(!ShowOnPageLoad) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			if(ShowHeader) {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxpc-header " + headerStyle.CssClass).Trim());
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.Write(HttpUtility.HtmlEncode(HeaderText ?? ""));
				writer.RenderEndTag();
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpc-content");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if(!string.IsNullOrEmpty(Text)) writer.Write(HttpUtility.HtmlEncode(Text));
			base.RenderContents(writer);
			writer.RenderEndTag();
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxLoadingPanel : ASPxWebControl {
		readonly LoadingDivStyle loadingDivStyle = new LoadingDivStyle();
		public string Text { get { return (string)ViewState["Text"] ?? "Loading&hellip;"; } set { ViewState["Text"] = value; } }
		public bool Modal { get; set; }
		public bool ShowImage { get; set; } = true;
		public string ContainerElementID { get; set; }
		public LoadingDivStyle LoadingDivStyle { get { return loadingDivStyle; } }
		public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
		ImageProperties image;
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { writer.Write(Text); }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}

	public class NavBarItem : CollectionItem {
		public NavBarItem() { }
		public NavBarItem(string text) { Text = text; }
		public NavBarItem(string text, string name) : this(text) { Name = name; }
		public NavBarItem(string text, string name, string imageUrl, string navigateUrl) : this(text, name) { NavigateUrl = navigateUrl; Image.Url = imageUrl; }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public string NavigateUrl { get { return GetStringProperty("NavigateUrl", ""); } set { SetStringProperty("NavigateUrl", "", value); } }
		public string Target { get { return GetStringProperty("Target", ""); } set { SetStringProperty("Target", "", value); } }
		public string ToolTip { get { return GetStringProperty("ToolTip", ""); } set { SetStringProperty("ToolTip", "", value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
		public bool Enabled { get { return GetBoolProperty("Enabled", true); } set { SetBoolProperty("Enabled", true, value); } }
		public bool Selected { get; set; }
		public object DataItem { get; set; }
		public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
		ImageProperties image;
		public NavBarGroup Group { get { var c = Collection as NavBarItemCollection; return c == null ? null : c.Group; } }
	}
	public class NavBarItemCollection : Collection<NavBarItem> {
		public NavBarItemCollection() { }
		internal NavBarItemCollection(NavBarGroup group) { Group = group; }
		public NavBarGroup Group { get; private set; }
		public NavBarItem Add(string text) { var i = new NavBarItem(text); Add(i); return i; }
		public NavBarItem Add(string text, string name) { var i = new NavBarItem(text, name); Add(i); return i; }
		public NavBarItem Add(string text, string name, string imageUrl, string navigateUrl) { var i = new NavBarItem(text, name, imageUrl, navigateUrl); Add(i); return i; }
		public NavBarItem FindByName(string name) { return ((IEnumerable<NavBarItem>)this).FirstOrDefault(i => i.Name == name); }
		public NavBarItem FindByText(string text) { return ((IEnumerable<NavBarItem>)this).FirstOrDefault(i => i.Text == text); }
	}
	public class NavBarGroupTemplateContainer : Control, INamingContainer, IDataItemContainer {
		public NavBarGroupTemplateContainer(NavBarGroup group) { Group = group; }
		public NavBarGroup Group { get; private set; }
		public object DataItem { get { return Group.DataItem; } }
		public int DataItemIndex { get { return Group.Index; } }
		public int DisplayIndex { get { return Group.Index; } }
	}
	public class NavBarGroup : CollectionItem {
		readonly NavBarItemCollection items;
		readonly NavBarGroupHeaderStyle headerStyle = new NavBarGroupHeaderStyle();
		public NavBarGroup() { items = new NavBarItemCollection(this); }
		public NavBarGroup(string text) : this() { Text = text; }
		public NavBarGroup(string text, string name) : this(text) { Name = name; }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public string NavigateUrl { get { return GetStringProperty("NavigateUrl", ""); } set { SetStringProperty("NavigateUrl", "", value); } }
		public bool Expanded { get { return GetBoolProperty("Expanded", true); } set { SetBoolProperty("Expanded", true, value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
		public bool ShowExpandButton { get; set; } = true;
		public object DataItem { get; set; }
		public NavBarItemCollection Items { get { return items; } }
		public ASPxNavBar NavBar { get { return OwnerControl as ASPxNavBar; } }
		public NavBarGroupHeaderStyle HeaderStyle { get { return headerStyle; } }
		[TemplateContainer(typeof(NavBarGroupTemplateContainer))] public ITemplate HeaderTemplate { get; set; }
		[TemplateContainer(typeof(NavBarGroupTemplateContainer))] public ITemplate ContentTemplate { get; set; }
		internal NavBarGroupTemplateContainer HeaderContainer, ContentContainer;
	}
	public class NavBarGroupCollection : Collection<NavBarGroup> {
		public NavBarGroupCollection() { }
		public NavBarGroupCollection(IWebControlObject owner) : base(owner) { }
		public NavBarGroup Add(string text) { var g = new NavBarGroup(text); Add(g); return g; }
		public NavBarGroup Add(string text, string name) { var g = new NavBarGroup(text, name); Add(g); return g; }
		public NavBarGroup FindByName(string name) { return ((IEnumerable<NavBarGroup>)this).FirstOrDefault(g => g.Name == name); }
		public NavBarGroup FindByText(string text) { return ((IEnumerable<NavBarGroup>)this).FirstOrDefault(g => g.Text == text); }
	}
	public class NavBarItemEventArgs : EventArgs {
		public NavBarItemEventArgs(NavBarItem item) { Item = item; }
		public NavBarItem Item { get; private set; }
	}
	public delegate void NavBarItemEventHandler(object source, NavBarItemEventArgs e);
	/// <summary>Nav bar: groups with headers (or header templates) and item links or content templates.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxNavBar : ASPxWebControl, IPostBackEventHandler {
		readonly NavBarGroupCollection groups;
		public ASPxNavBar() { groups = new NavBarGroupCollection(this); }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public NavBarGroupCollection Groups { get { return groups; } }
		public bool AutoPostBack { get; set; }
		public bool AllowSelectItem { get; set; }
		/// <summary>
		/// AutoCollapse and SaveStateToCookies are only stored. In DevExpress, AutoCollapse keeps
		/// one group expanded at a time and SaveStateToCookies keeps the expanded state in a
		/// cookie.
		/// </summary>
		public bool AutoCollapse { get; set; }
		public Unit GroupSpacing { get; set; }
		public bool SaveStateToCookies { get; set; }
		public string SaveStateToCookiesID { get; set; }
		/// <summary>
		/// Setting DataSource builds no groups or items here, unlike DevExpress, which creates them
		/// from the data source on data binding.
		/// </summary>
		public object DataSource { get; set; }
		public NavBarClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new NavBarClientSideEvents()); } }
		NavBarClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event NavBarItemEventHandler ItemClick;
		public NavBarItem SelectedItem { get; set; }
		protected override void OnInit(EventArgs e) { base.OnInit(e); EnsureChildControls(); }
		protected override void CreateChildControls() {
			Controls.Clear();
			foreach(NavBarGroup g in groups) {
				if(g.HeaderTemplate != null) { g.HeaderContainer = new NavBarGroupTemplateContainer(g); g.HeaderTemplate.InstantiateIn(g.HeaderContainer); Controls.Add(g.HeaderContainer); }
				if(g.ContentTemplate != null) { g.ContentContainer = new NavBarGroupTemplateContainer(g); g.ContentTemplate.InstantiateIn(g.ContentContainer); Controls.Add(g.ContentContainer); }
			}
		}
		public Control FindGroupHeaderTemplateControl(NavBarGroup group, string id) { EnsureChildControls(); return group.HeaderContainer == null ? null : group.HeaderContainer.FindControl(id); }
		public Control FindGroupContentTemplateControl(NavBarGroup group, string id) { EnsureChildControls(); return group.ContentContainer == null ? null : group.ContentContainer.FindControl(id); }
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			var parts = (eventArgument ?? "").Split(':');
			int g, i;
			if(parts.Length == 2 && int.TryParse(parts[0], out g) && int.TryParse(parts[1], out i) && g < groups.Count && i < groups[g].Items.Count) {
				SelectedItem = groups[g].Items[i];
				if(ItemClick != null) ItemClick(this, new NavBarItemEventArgs(SelectedItem));
			}
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			for(int gi = 0; gi < groups.Count; gi++) {
				var g = groups[gi];
				if(!g.Visible) continue;
				writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxnb-header " + g.HeaderStyle.CssClass).Trim());
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				if(g.HeaderContainer != null) g.HeaderContainer.RenderControl(writer); else writer.Write(HttpUtility.HtmlEncode(g.Text));
				writer.RenderEndTag();
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxnb-content");
				if(!g.Expanded) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				if(g.ContentContainer != null) g.ContentContainer.RenderControl(writer);
				else for(int ii = 0; ii < g.Items.Count; ii++) {
					var item = g.Items[ii];
					if(!item.Visible) continue;
					string href = !string.IsNullOrEmpty(item.NavigateUrl) ? ResolveClientUrl(item.NavigateUrl)
						: AutoPostBack && Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, gi + ":" + ii) : "#";
					writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
					writer.RenderBeginTag(HtmlTextWriterTag.A);
					writer.Write(HttpUtility.HtmlEncode(item.Text));
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}

	public class MenuItem : CollectionItem {
		MenuItemCollection items;
		public MenuItem() { }
		public MenuItem(string text) { Text = text; }
		public MenuItem(string text, string name) : this(text) { Name = name; }
		public MenuItem(string text, string name, string imageUrl) : this(text, name) { Image.Url = imageUrl; }
		public MenuItem(string text, string name, string imageUrl, string navigateUrl) : this(text, name, imageUrl) { NavigateUrl = navigateUrl; }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public string NavigateUrl { get { return GetStringProperty("NavigateUrl", ""); } set { SetStringProperty("NavigateUrl", "", value); } }
		public string Target { get { return GetStringProperty("Target", ""); } set { SetStringProperty("Target", "", value); } }
		public string ToolTip { get { return GetStringProperty("ToolTip", ""); } set { SetStringProperty("ToolTip", "", value); } }
		public bool BeginGroup { get { return GetBoolProperty("BeginGroup", false); } set { SetBoolProperty("BeginGroup", false, value); } }
		public bool Enabled { get { return GetBoolProperty("Enabled", true); } set { SetBoolProperty("Enabled", true, value); } }
		public bool ClientEnabled { get { return GetBoolProperty("ClientEnabled", true); } set { SetBoolProperty("ClientEnabled", true, value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
		public bool ClientVisible { get { return GetBoolProperty("ClientVisible", true); } set { SetBoolProperty("ClientVisible", true, value); } }
		public bool Checked { get; set; }
		public string GroupName { get; set; }
		public object DataItem { get; set; }
		public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
		ImageProperties image;
		public MenuItemCollection Items { get { return items ?? (items = CreateItemsCollection()); } }
		public bool HasChildren { get { return items != null && items.Count > 0; } }
		public MenuItem Parent { get { var c = Collection as MenuItemCollection; return c == null ? null : c.MenuItem; } }
		protected virtual MenuItemCollection CreateItemsCollection() { return new MenuItemCollection(this); }
		public override string ToString() { return Text; }
	}
	public class MenuItemCollection : Collection<MenuItem> {
		public MenuItemCollection() { }
		public MenuItemCollection(MenuItem menuItem) { MenuItem = menuItem; }
		public MenuItem MenuItem { get; private set; }
		public MenuItem Add(string text) { var i = new MenuItem(text); Add(i); return i; }
		public MenuItem Add(string text, string name) { var i = new MenuItem(text, name); Add(i); return i; }
		public MenuItem Add(string text, string name, string imageUrl) { var i = new MenuItem(text, name, imageUrl); Add(i); return i; }
		public MenuItem Add(string text, string name, string imageUrl, string navigateUrl) { var i = new MenuItem(text, name, imageUrl, navigateUrl); Add(i); return i; }
		public MenuItem FindByName(string name) {
			foreach(MenuItem i in this) {
				if(i.Name == name) return i;
				if(i.HasChildren) { var f = i.Items.FindByName(name); if(f != null) return f; }
			}
			return null;
		}
		public MenuItem FindRecursive(Predicate<MenuItem> match) {
			foreach(MenuItem i in this) {
				if(match(i)) return i;
				if(i.HasChildren) { var f = i.Items.FindRecursive(match); if(f != null) return f; }
			}
			return null;
		}
		public MenuItem FindByText(string text) {
			foreach(MenuItem i in this) {
				if(i.Text == text) return i;
				if(i.HasChildren) { var f = i.Items.FindByText(text); if(f != null) return f; }
			}
			return null;
		}
	}
	public class MenuItemEventArgs : EventArgs {
		public MenuItemEventArgs(MenuItem item) { Item = item; }
		public MenuItem Item { get; private set; }
	}
	public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);
	/// <summary>Menu: nested lists of item links; a clicked item posts back by its index path.</summary>
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxMenuBase : ASPxWebControl, IPostBackEventHandler {
		readonly MenuItemCollection items = new MenuItemCollection();
		public ASPxMenuBase() : base(HtmlTextWriterTag.Div) { }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public MenuItemCollection Items { get { return items; } }
		public bool AutoPostBack { get; set; }
		public bool AllowSelectItem { get; set; }
		/// <summary>
		/// DataSource and DataSourceID are only stored, and no items are built from them, unlike
		/// DevExpress, which creates menu items from the bound data.
		/// </summary>
		public object DataSource { get; set; }
		public string DataSourceID { get; set; }
		public ItemImagePosition ItemImagePosition { get; set; }
		public Orientation Orientation { get; set; }
		public MenuItem SelectedItem { get; set; }
		public SyncSelectionMode SyncSelectionMode { get; set; }
		public bool SelectParentItem { get; set; }
		public Unit GutterWidth { get; set; }
		public Unit ItemSpacing { get; set; }
		public MenuItemStyle ItemStyle { get { return itemStyle; } }
		readonly MenuItemStyle itemStyle = new MenuItemStyle();
		public MenuStyle SubMenuStyle { get { return subMenuStyle; } }
		readonly MenuStyle subMenuStyle = new MenuStyle();
		public MenuClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new MenuClientSideEvents()); } }
		MenuClientSideEvents clientSideEvents;
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event MenuItemEventHandler ItemClick;
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			MenuItem item = null;
			var col = items;
			foreach(var p in (eventArgument ?? "").Split('i')) {
				int idx;
				if(!int.TryParse(p, out idx) || col == null || idx >= col.Count) { item = null; break; }
				item = col[idx];
				col = item.HasChildren ? item.Items : null;
			}
			if(item != null && ItemClick != null) ItemClick(this, new MenuItemEventArgs(item));
		}
		protected override void RenderContents(HtmlTextWriter writer) { RenderItems(writer, items, ""); }
		void RenderItems(HtmlTextWriter writer, MenuItemCollection col, string path) {
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			for(int i = 0; i < col.Count; i++) {
				var item = col[i];
				if(!item.Visible) continue;
				string p = path.Length == 0 ? i.ToString() : path + "i" + i;
				if(item.BeginGroup) writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxm-beginGroup");
				writer.AddAttribute("data-name", item.Name);
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				string href = !string.IsNullOrEmpty(item.NavigateUrl) ? ResolveClientUrl(item.NavigateUrl)
					: AutoPostBack && Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, p) : "#";
				writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
				if(!string.IsNullOrEmpty(item.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(HttpUtility.HtmlEncode(item.Text));
				writer.RenderEndTag();
				if(item.HasChildren) RenderItems(writer, item.Items, p);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxMenu : ASPxMenuBase { }
	public class ASPxPopupMenu : ASPxMenuBase {
		/// <summary>
		/// PopupElementID and PopupAction are only stored, so the menu always renders hidden.
		/// DevExpress shows the menu when the popup action happens on that element.
		/// </summary>
		public string PopupElementID { get; set; }
		public PopupAction PopupAction { get; set; }
		public PopupHorizontalAlign PopupHorizontalAlign { get; set; }
		public PopupVerticalAlign PopupVerticalAlign { get; set; }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			base.AddAttributesToRender(writer);
		}
	}
}
