/*
 * Toolbar and export support for ASPxTreeList. TreeListToolbarHelper registers settings for each
 * predefined toolbar command: the text, the image name, the checkable flag and delegates that work
 * out the enabled and checked state from the tree list's settings, focus, selection and editing
 * state. TreeListExportHelper builds an ASPxTreeListLink over a new printing system, renders the
 * document, exports it as Pdf, Xls, Xlsx, Rtf or Docx into a memory stream, and writes that stream
 * to the page response. It also raises RenderBrick with Owner as sender and keeps one printable
 * link alive across the initialize, create-area and finalize calls. The license provider reports
 * the tree list product kind.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.Web.ASPxTreeList.Export;
using DevExpress.Web.Internal;
using DevExpress.XtraPrinting;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListExportFormatConsts : GridExportFormatConsts {
		public static string[] GetAllFormats() {
			// Returns a new array on each call, so a caller may change it without affecting later
			// calls.
			return new string[] { "Pdf", "Docx", "Rtf", "Xls", "Xlsx" };
		}
	}

	/// <summary>
	/// Supplies toolbar CSS class names, styles, images and the client click handler from the tree
	/// list, and decides per command whether its item is enabled or checked.
	/// </summary>
	public class TreeListToolbarHelper : GridToolbarHelperBase {
		public TreeListToolbarHelper(ASPxTreeList treeList) : base(treeList) { }
		protected ASPxTreeList Grid { get { return (ASPxTreeList)base.Grid; } }
		protected TreeListDataHelper TreeDataHelper { get { return Grid.TreeDataHelper; } }
		protected override GridToolbarCollection Toolbars { get { return Grid.Toolbars; } }
		protected TreeListSettingsText SettingsText { get { return Grid.SettingsText; } }
		public override string ToolbarTopClassName { get { return "dxtlCTTop"; } }
		public override string ToolbarBottomClassName { get { return "dxtlCTBottom"; } }
		public override MenuStyles GetToolbarStyles() { return Grid.StylesToolbar; }
		public override string ClientMenuItemClickHandler { get { return Grid.RenderHelper.GetCommandToolbarMenuItemClick(); } }
		public override void Invalidate() {
			// Rebuilding is skipped until the tree list has created its child controls.
			if(Grid.ChildControlsCreated)
				base.Invalidate();
		}
		protected override ImagePropertiesBase GetImageProperties(string imageName) {
			return Grid.RenderHelper.GetImage(imageName);
		}
		protected override void RegisterPredefenedItems() {
			RegisterCommonToolbarCommands();
			RegisterFocusedRowToolbarCommands();
			RegisterExportToolbarCommands();
		}
		public TreeListToolbarItem GetClickedToolbarMenuItem() {
			return (TreeListToolbarItem)base.GetClickedToolbarMenuItem();
		}

		/// <summary>
		/// IsEnabled and IsChecked are given method groups, not values, so each state is computed
		/// from the delegate rather than fixed at registration.
		/// </summary>
		void RegisterCommonToolbarCommands() {
			RegisterItemSettings(TreeListToolbarCommand.FullExpand,
				s => {
					s.Text = SettingsText.GetToolbarFullExpand();
					s.ImageName = "CTFullExpand";
					s.IsCheckableItem = false;
					s.IsEnabled = GetFullExpandEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.FullCollapse,
				s => {
					s.Text = SettingsText.GetToolbarFullCollapse();
					s.ImageName = "CTFullCollapse";
					s.IsCheckableItem = false;
					s.IsEnabled = GetFullCollapseEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.ClearSorting,
				s => {
					s.Text = SettingsText.GetToolbarClearSorting();
					s.ImageName = "CTClearSorting";
					s.IsCheckableItem = false;
					s.IsEnabled = GetClearSortingEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.ShowCustomizationWindow,
				s => {
					s.Text = SettingsText.GetToolbarShowCustomizationWindow();
					s.ImageName = "CTShowCustomizationWindow";
					s.IsCheckableItem = true;
					s.IsEnabled = GetShowCustomizationWindowEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.ShowFooter,
				s => {
					s.Text = SettingsText.GetToolbarShowFooter();
					s.ImageName = "CTShowFooter";
					s.IsCheckableItem = true;
					s.IsEnabled = GetShowFooterEnabled;
					s.IsChecked = GetShowFooterChecked;
				});
			RegisterItemSettings(TreeListToolbarCommand.ShowFilterRow,
				s => {
					s.Text = SettingsText.GetToolbarShowFilterRow();
					s.ImageName = "CTShowFilterRow";
					s.IsCheckableItem = true;
					s.IsEnabled = GetShowFilterRowEnabled;
					s.IsChecked = GetShowFilterRowChecked;
				});
			RegisterItemSettings(TreeListToolbarCommand.ShowFilterRowMenu,
				s => {
					s.Text = SettingsText.GetToolbarShowFilterRowMenu();
					s.ImageName = "CTShowFilterRowMenu";
					s.IsCheckableItem = true;
					s.IsEnabled = GetShowFilterRowMenuEnabled;
					s.IsChecked = GetShowFilterRowMenuChecked;
				});
			RegisterItemSettings(TreeListToolbarCommand.ClearFilter,
				s => {
					s.Text = SettingsText.GetToolbarClearFilter();
					s.ImageName = "CTClearFilter";
					s.IsCheckableItem = false;
					s.IsEnabled = GetClearFilterEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.NewRoot,
				s => {
					s.Text = SettingsText.GetToolbarNewRoot();
					s.ImageName = "CTNewRootRow";
					s.IsEnabled = GetNewRootEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.New,
				s => {
					s.Text = SettingsText.GetToolbarNew();
					s.ImageName = "CTNewRow";
					s.IsEnabled = GetNewEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.Update,
				s => {
					s.Text = SettingsText.GetToolbarUpdate();
					s.ImageName = "CTUpdate";
					s.IsEnabled = GetUpdateEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.Cancel,
				s => {
					s.Text = SettingsText.GetToolbarCancel();
					s.ImageName = "CTCancel";
					s.IsEnabled = GetCancelEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.Refresh,
				s => {
					s.Text = SettingsText.GetToolbarRefresh();
					s.ImageName = "CTRefresh";
					s.IsEnabled = GetRefreshEnabled;
				});
		}
		void RegisterFocusedRowToolbarCommands() {
			RegisterItemSettings(TreeListToolbarCommand.Edit,
				s => {
					s.Text = SettingsText.GetToolbarEdit();
					s.ImageName = "CTEditRow";
					s.IsEnabled = GetEditEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.Delete,
				s => {
					s.Text = SettingsText.GetToolbarDelete();
					s.ImageName = "CTDeleteRow";
					s.IsEnabled = GetDeleteEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.DeleteSelectedNodesOnPage,
				s => {
					// GetText is used instead of Text so the label can include the current count
					// of selected visible nodes.
					s.GetText = GetDeleteSelectedNodesOnPageText;
					s.ImageName = "CTDeleteRow";
					s.IsEnabled = GetDeleteSelectedNodesOnPageEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.ExpandNode,
				s => {
					s.Text = SettingsText.GetToolbarExpandNode();
					s.ImageName = "CTExpandRow";
					s.IsEnabled = GetExpandNodeEnabled;
				});
			RegisterItemSettings(TreeListToolbarCommand.CollapseNode,
				s => {
					s.Text = SettingsText.GetToolbarCollapseNode();
					s.ImageName = "CTCollapseRow";
					s.IsEnabled = GetCollapseNodeEnabled;
				});
		}
		/// <summary>
		/// Each export item is tied to a format name from the same set that
		/// TreeListExportFormatConsts.GetAllFormats returns.
		/// </summary>
		void RegisterExportToolbarCommands() {
			RegisterExportItemSettings(TreeListToolbarCommand.ExportToPdf, "Pdf");
			RegisterExportItemSettings(TreeListToolbarCommand.ExportToDocx, "Docx");
			RegisterExportItemSettings(TreeListToolbarCommand.ExportToRtf, "Rtf");
			RegisterExportItemSettings(TreeListToolbarCommand.ExportToXls, "Xls");
			RegisterExportItemSettings(TreeListToolbarCommand.ExportToXlsx, "Xlsx");
		}
		protected override bool GetToolbarExportItemEnabled() {
			// All export items are enabled only when the client-side export API is turned on in
			// SettingsExport.
			return Grid.SettingsExport.EnableClientSideExportAPI;
		}
		public virtual bool GetFullExpandEnabled() {
			return true;
		}
		public virtual bool GetFullCollapseEnabled() {
			return true;
		}
		public virtual bool GetClearSortingEnabled() {
			// Clear Sorting is enabled when at least one column can be sorted.
			return Grid.GetSortableColumns().Any();
		}
		public virtual bool GetShowCustomizationWindowEnabled() {
			return Grid.RenderHelper.NeedRenderCustomizationWindow;
		}
		public virtual bool GetShowFooterEnabled() {
			return true;
		}
		public virtual bool GetShowFooterChecked() {
			return Grid.Settings.ShowFooter;
		}
		public virtual bool GetShowFilterRowEnabled() {
			return true;
		}
		public virtual bool GetShowFilterRowChecked() {
			return Grid.Settings.ShowFilterRow;
		}
		public virtual bool GetShowFilterRowMenuEnabled() {
			return true;
		}
		public virtual bool GetShowFilterRowMenuChecked() {
			return Grid.Settings.ShowFilterRowMenu;
		}
		public virtual bool GetClearFilterEnabled() {
			// Clear Filter is enabled when at least one data column currently has a filter.
			return Grid.DataColumns.Any(c => c.IsFiltered);
		}
		public virtual bool GetNewRootEnabled() {
			return AllowInsert;
		}
		public virtual bool GetNewEnabled() {
			// New Root needs only insert permission, while New also needs a focused node.
			return AllowInsert && HasFocusedNode();
		}
		public virtual bool GetEditEnabled() {
			if(!AllowUpdate || !HasFocusedNode())
				return false;
			// With no node in edit mode, Edit is enabled. Otherwise it is enabled only when the
			// focused node is not the one already being edited.
			if(Grid.EditingNodeKey == null)
				return true;
			else
				return Grid.EditingNodeKey != Grid.TreeDataHelper.FocusedNodeKey;
		}
		public virtual bool GetDeleteEnabled() {
			return AllowDelete && HasFocusedNode();
		}
		public virtual string GetDeleteSelectedText() {
			return GetDeleteSelectedTextInternal(SelectedNodeCount);
		}
		public virtual bool GetDeleteSelectedEnabled() {
			return AllowDelete && SelectedNodeCount > 0;
		}
		/// <summary>
		/// Appends the count only above one: with three nodes the label is "Delete (3)" if the
		/// delete text is "Delete", and with zero or one it is the plain text.
		/// </summary>
		string GetDeleteSelectedTextInternal(int rowCount) {
			string text =  SettingsText.GetToolbarDelete();
			if(rowCount > 1)
				text = string.Format("{0} ({1})", text, rowCount);
			return text;
		}
		public virtual string GetDeleteSelectedNodesOnPageText() {
			// Counts only the selected nodes that GetSelectedNodes(true) returns, whereas
			// SelectedNodeCount uses GetSelectedNodes(false).
			return GetDeleteSelectedTextInternal(SelectedVisibleNodeCount);
		}
		public virtual bool GetDeleteSelectedNodesOnPageEnabled() {
			return AllowDelete && SelectedVisibleNodeCount > 0;
		}
		public virtual bool GetExpandNodeEnabled() {
			TreeListNode node = Grid.FocusedNode;
			// Expand Node applies only to a focused node that has children and is collapsed, and
			// Collapse Node only to one that is expanded.
			return node != null && node.HasChildren && !node.Expanded;
		}
		public virtual bool GetCollapseNodeEnabled() {
			TreeListNode node = Grid.FocusedNode;
			return node != null && node.HasChildren && node.Expanded;
		}
		public virtual bool GetUpdateEnabled() {
			// Update and Cancel are enabled only while the data helper reports an edit in
			// progress.
			return TreeDataHelper.IsEditing;
		}
		public virtual bool GetCancelEnabled() {
			return TreeDataHelper.IsEditing;
		}
		public virtual bool GetRefreshEnabled() {
			return true;
		}
		public override string GetToolbarExportItemText() {
			return SettingsText.GetToolbarExport();
		}
		bool HasFocusedNode() {
			// Focus must be enabled for rendering, and either a node key is focused or
			// AutoFocusFirstNode is set, which counts as having a focused node even when no key is
			// stored yet.
			return Grid.RenderHelper.IsFocusedNodeEnabled &&
				(TreeDataHelper.FocusedNodeKey != null || TreeDataHelper.AutoFocusFirstNode);
		}
		int SelectedNodeCount { get { return Grid.GetSelectedNodes(false).Count; } }
		int SelectedVisibleNodeCount { get { return Grid.GetSelectedNodes(true).Count; } }
		bool HasKeyFieldName { get { return !String.IsNullOrEmpty(Grid.KeyFieldName); } }
		/// <summary>
		/// Insert, edit and delete each need both the data security flag and a non-empty
		/// KeyFieldName.
		/// </summary>
		bool AllowInsert { get { return Grid.SettingsDataSecurity.AllowInsert && HasKeyFieldName; } }
		bool AllowUpdate { get { return Grid.SettingsDataSecurity.AllowEdit && HasKeyFieldName; } }
		bool AllowDelete { get { return Grid.SettingsDataSecurity.AllowDelete && HasKeyFieldName; } }
	}

	#region Export
	/// <summary>
	/// Reads the tree list, print settings and styles through the owner on each access, rather than
	/// caching them.
	/// </summary>
	public class TreeListExportHelper {
		/// <summary>
		/// Created on first access through Events, so a helper with no subscribers never allocates
		/// the list.
		/// </summary>
		EventHandlerList events;
		protected static readonly object EventRenderBrick = new object();
		public TreeListExportHelper(ITreeListExportOwner exportProps) {
			Owner = exportProps;
		}
		protected ITreeListExportOwner Owner {
			get;
			private set;
		}
		protected internal ASPxTreeList TreeList {
			get { return Owner.ExportTreeList; }
		}
		protected internal ASPxTreeListPrintSettings Settings {
			get { return Owner.ExportSettings; }
		}
		protected internal TreeListExportStyles Styles {
			get { return Owner.ExportStyles; }
		}
		/// <summary>
		/// Throws when the owner has no tree list. Every call builds a new link and
		/// PrintingSystemBase, copies the paper kind and name, sets right-to-left layout only when
		/// it applies and the printing system has a document, then creates the document, so each
		/// Write*Core call renders the tree list afresh.
		/// </summary>
		protected internal ASPxTreeListLink CreateLink() {
			if(TreeList == null)
				throw new ArgumentNullException("TreeList");
			ASPxTreeListLink link = new ASPxTreeListLink(this);
			link.PrintingSystemBase = new PrintingSystemBase();
			link.PaperKind = Settings.PageSettings.PaperKind;
			link.PaperName = Settings.PageSettings.PaperName;
			if(IsRightToLeft() && link.PrintingSystemBase.Document != null) {
				link.RightToLeftLayout = true;
			}
			link.CreateDocument();
			return link;
		}
		protected internal bool IsRightToLeft() {
			// Default takes the tree list's own right-to-left state, and True or False overrides
			// it.
			if(Settings.RightToLeft == DevExpress.Utils.DefaultBoolean.Default)
				return TreeList.IsRightToLeftInternal;
			return Settings.RightToLeft == DevExpress.Utils.DefaultBoolean.True;
		}
		protected EventHandlerList Events {
			get {
				if(events == null)
					events = new EventHandlerList();
				return events;
			}
			set { events = value; }
		}
		public event ASPxTreeListRenderBrickEventHandler RenderBrick {
			add { Events.AddHandler(EventRenderBrick, value); }
			remove { Events.RemoveHandler(EventRenderBrick, value); }
		}
		protected internal void RaiseRenderBrick(ASPxTreeListExportRenderBrickEventArgs e) {
			ASPxTreeListRenderBrickEventHandler handler = (ASPxTreeListRenderBrickEventHandler)Events[EventRenderBrick];
			// Handlers receive Owner as sender, not this helper, and nothing happens when no
			// handler is attached.
			if(handler != null)
				handler(Owner, e);
		}

		protected delegate void ExportToStream(Stream stream, ExportOptionsBase options);

		/// <summary>
		/// The export is written to an in-memory stream, which is passed to
		/// HttpUtils.WriteFileToResponse with the page, file name, attachment flag and format
		/// string, and is disposed after the write.
		/// </summary>
		protected virtual void WriteToResponse(string fileName, bool saveAsFile, string fileFormat, ExportToStream getStream, ExportOptionsBase options) {
			using(MemoryStream stream = new MemoryStream()) {
				getStream(stream, options);
				HttpUtils.WriteFileToResponse(TreeList.Page, stream, fileName, saveAsFile, fileFormat);
			}
		}
		protected internal void WritePdfCore(Stream stream, ExportOptionsBase options) {
			PdfExportOptions pdfOptions = options as PdfExportOptions;
			// When options is null, the overload without options is used; otherwise the options
			// cast to PdfExportOptions are passed.
			if(options == null) {
				CreateLink().PrintingSystemBase.ExportToPdf(stream);
			}
			else {
				CreateLink().PrintingSystemBase.ExportToPdf(stream, pdfOptions);
			}
		}
		protected internal void WritePdfToResponse(string fileName, bool saveAsFile, PdfExportOptions exportOptions) {
			WriteToResponse(fileName, saveAsFile, "pdf", WritePdfCore, exportOptions);
		}
		protected internal void WriteXlsCore(Stream stream, ExportOptionsBase options) {
			XlsExportOptions xlsOptions = options as XlsExportOptions;
			// Same pattern as the Pdf path: null options use the default overload, and otherwise
			// the options cast to XlsExportOptions are passed.
			if(options == null) {
				CreateLink().PrintingSystemBase.ExportToXls(stream);
			}
			else {
				CreateLink().PrintingSystemBase.ExportToXls(stream, xlsOptions);
			}
		}
		protected internal void WriteXlsToResponse(string fileName, bool saveAsFile, XlsExportOptions exportOptions) {
			WriteToResponse(fileName, saveAsFile, "xls", WriteXlsCore, exportOptions);
		}
		protected internal void WriteXlsxCore(Stream stream, ExportOptionsBase options) {
			XlsxExportOptions xlsxOptions = options as XlsxExportOptions;
			// A null options value selects the overload without options; otherwise the options
			// cast to XlsxExportOptions are passed.
			if(options == null) {
				CreateLink().PrintingSystemBase.ExportToXlsx(stream);
			}
			else {
				CreateLink().PrintingSystemBase.ExportToXlsx(stream, xlsxOptions);
			}
		}
		protected internal void WriteXlsxToResponse(string fileName, bool saveAsFile, XlsxExportOptions exportOptions) {
			WriteToResponse(fileName, saveAsFile, "xlsx", WriteXlsxCore, exportOptions);
		}
		protected internal void WriteRtfCore(Stream stream, ExportOptionsBase options) {
			RtfExportOptions rtfOptions = options as RtfExportOptions;
			// A null options value selects the overload without options; otherwise the options
			// cast to RtfExportOptions are passed.
			if(options == null) {
				CreateLink().PrintingSystemBase.ExportToRtf(stream);
			} else {
				CreateLink().PrintingSystemBase.ExportToRtf(stream, rtfOptions);
			}
		}
		protected internal void WriteRtfToResponse(string fileName, bool saveAsFile, RtfExportOptions exportOptions) {
			WriteToResponse(fileName, saveAsFile, "rtf", WriteRtfCore, exportOptions);
		}
		protected internal void WriteDocxCore(Stream stream, ExportOptionsBase options) {
			DocxExportOptions docxOptions = options as DocxExportOptions;
			// A null options value selects the overload without options; otherwise the options
			// cast to DocxExportOptions are passed.
			if(options == null) {
				CreateLink().PrintingSystemBase.ExportToDocx(stream);
			} else {
				CreateLink().PrintingSystemBase.ExportToDocx(stream, docxOptions);
			}
		}
		protected internal void WriteDocxToResponse(string fileName, bool saveAsFile, DocxExportOptions exportOptions) {
			WriteToResponse(fileName, saveAsFile, "docx", WriteDocxCore, exportOptions);
		}

		#region Printable Implementation
		/// <summary>
		/// Set by BasePrintableInitialize, used by BasePrintableCreateArea and cleared by
		/// BasePrintableFinalize, so CreateArea must be called between those two calls.
		/// </summary>
		protected DevExpress.Web.ASPxTreeList.Export.ASPxTreeListLink PrintableLink { get; private set; }
		public void BasePrintableInitialize(IPrintingSystem ps, ILink link) {
			// Unlike CreateLink, this reuses the printing system passed in, which must be a
			// PrintingSystemBase or the cast throws InvalidCastException.
			PrintableLink = new DevExpress.Web.ASPxTreeList.Export.ASPxTreeListLink(this);
			PrintableLink.PrintingSystemBase = (PrintingSystemBase)ps;
			PrintableLink.InitializePrintableLink();
		}
		public void BasePrintableCreateArea(string areaName, IBrickGraphics graph) {
			PrintableLink.CreateArea(areaName, graph);
		}
		public void BasePrintableFinalize(IPrintingSystem ps, ILink link) {
			// Finalizes, disposes and clears the link, so a later initialize starts with a new
			// one.
			PrintableLink.FinalizePrintableLink();
			PrintableLink.Dispose();
			PrintableLink = null;
		}
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Reports the ASPxTreeList product kind to the licensing base class.
	/// </summary>
	public class ASPxTreeListLicenseProvider : DevExpress.Utils.About.DXLicenseProvider {
		protected override DevExpress.Utils.About.ProductKind Kind { get { return DevExpress.Utils.About.ProductKind.DevExpressWebForms_ASPxTreeList; } }
	}
}
