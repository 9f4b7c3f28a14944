/*
 * Holds the tree list's customizable UI strings on top of the shared grid text settings. Editing
 * and error texts are read and written through GetStringProperty and SetStringProperty with the
 * localizer string as default, so an unset value reads back as localized text. Toolbar texts
 * default to an empty string and become captions only through the protected internal GetToolbar*
 * methods, which fall back to the localizer when the stored value is null or empty.
 * LoadingPanelText forwards to the owner's loading panel settings, GetCommandButtonText translates
 * filter button types for the base lookup, and Assign copies these texts from another instance
 * after the base copy.
 */
#pragma warning disable 1591

namespace DevExpress.Web.ASPxTreeList {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web;
	using System.Text;
	using DevExpress.Data.Utils;
	using DevExpress.Web;
	using DevExpress.Web.Internal;
	using DevExpress.Web.ASPxTreeList.Localization;

	public class TreeListSettingsText: ASPxGridTextSettingsBase {
		public TreeListSettingsText(ASPxTreeList treeList)
			: base(treeList) {
		}
		/// <summary>
		/// Owner is converted with a hard cast: a null Owner yields null, but an owner of another
		/// type throws InvalidCastException on first use. LoadingPanelText is the only member here
		/// that reads it, and it checks for null.
		/// </summary>
		[Description("For internal use only.")]
		public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
		#region Editing
		[
		Description("Gets or sets the text displayed within the Confirm Delete window."),
		NotifyParentProperty(true),
		DefaultValue("Confirm Delete?"),
		Localizable(true)
		]
		public string ConfirmDelete {
			// With no stored value the getter returns the localizer's ConfirmDelete text, so the
			// fixed DefaultValue attribute and the runtime default can differ when another culture
			// is active.
			get { return GetStringProperty("ConfirmDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmDelete)); }
			// The setter gets the same key and localized default as the getter; if one of them is
			// edited alone, reads and writes stop agreeing on which entry and default they mean.
			set { SetStringProperty("ConfirmDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmDelete), value); }
		}
		[
		Description("Gets or sets the confirm message text shown before tree list data changes are lost in batch edit mode."),
		DefaultValue("Are you sure you want to perform the action? All unsaved grid data will be lost."),
		NotifyParentProperty(true),
		Localizable(true)
		]
		public string ConfirmOnLosingBatchChanges {
			// Same key-plus-localized-default pair as ConfirmDelete; the key string must stay
			// identical in getter and setter.
			get { return GetStringProperty("ConfirmOnLosingBatchChanges", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmOnLosingBatchChanges)); }
			set { SetStringProperty("ConfirmOnLosingBatchChanges", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmOnLosingBatchChanges), value); }
		}
		[
		Description("Gets or sets the text displayed within the Edit command button."),
		NotifyParentProperty(true),
		DefaultValue("Edit"),
		Localizable(true)
		]
		public string CommandEdit {
			// Each Command* button text below repeats this pattern, with the property name as the
			// key and the matching ASPxTreeListStringId member as the fallback.
			get { return GetStringProperty("CommandEdit", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandEdit)); }
			set { SetStringProperty("CommandEdit", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandEdit), value); }
		}
		[
		Description("Gets or sets the text displayed within the New command button."),
		NotifyParentProperty(true),
		DefaultValue("New"),
		Localizable(true)
		]
		public string CommandNew {
			get { return GetStringProperty("CommandNew", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandNew)); }
			set { SetStringProperty("CommandNew", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandNew), value); }
		}
		[
		Description("Gets or sets the text displayed within the Delete command button."),
		NotifyParentProperty(true),
		DefaultValue("Delete"),
		Localizable(true)
		]
		public string CommandDelete {
			get { return GetStringProperty("CommandDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandDelete)); }
			set { SetStringProperty("CommandDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandDelete), value); }
		}
		[
		Description("Gets or sets the text displayed within the Recover command item."),
		NotifyParentProperty(true),
		DefaultValue("Recover"),
		Localizable(true)
		]
		public string CommandRecover {
			// CommandRecover is stored and defaulted exactly like the button texts even though its
			// description calls it a command item.
			get { return GetStringProperty("CommandRecover", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandRecover)); }
			set { SetStringProperty("CommandRecover", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandRecover), value); }
		}
		[
		Description("Gets or sets the text displayed within the Update command button."),
		NotifyParentProperty(true),
		DefaultValue("Update"),
		Localizable(true)
		]
		public string CommandUpdate {
			get { return GetStringProperty("CommandUpdate", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandUpdate)); }
			set { SetStringProperty("CommandUpdate", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandUpdate), value); }
		}
		[
		Description("Gets or sets the text displayed within the Cancel command button."),
		NotifyParentProperty(true), 
		DefaultValue("Cancel"),
		Localizable(true)]
		public string CommandCancel {
			get { return GetStringProperty("CommandCancel", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandCancel)); }
			set { SetStringProperty("CommandCancel", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandCancel), value); }
		}
		#endregion
		#region Filtering
		/// <summary>
		/// Redeclared with new only to attach tree-list attributes; both accessors pass straight
		/// through to the base property, so storage and any localization stay in the base class.
		/// </summary>
		[
		Description("Gets or sets the text displayed within the “Clear” command item."),
		DefaultValue(""),
		NotifyParentProperty(true),
		Localizable(true)]
		public new string CommandClearFilter { get { return base.CommandClearFilter; } set { base.CommandClearFilter = value; } }
		/// <summary>
		/// Same pass-through as CommandClearFilter; the empty DefaultValue only tells the designer
		/// what counts as unset.
		/// </summary>
		[
		Description("Gets or sets the text displayed within the Apply Filter command item."),
		DefaultValue(""),
		NotifyParentProperty(true),
		Localizable(true)]
		public new string CommandApplyFilter { get { return base.CommandApplyFilter; } set { base.CommandApplyFilter = value; } }
		#endregion
		#region ErrorText
		[
		Description("Gets or sets the error text displayed when deleting a parent node."),
		NotifyParentProperty(true),
		DefaultValue("The node has descendant nodes."),
		Localizable(true)
		]
		public string RecursiveDeleteError {
			// Like the editing texts, and unlike the toolbar texts, this property itself yields
			// the localized string when unset, so no Get* helper exists for it.
			get { return GetStringProperty("RecursiveDeleteError", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.RecursiveDeleteError)); }
			set { SetStringProperty("RecursiveDeleteError", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.RecursiveDeleteError), value); }
		}
		#endregion
		#region ToolbarLocalization
		[
		Description("Gets or sets the text displayed within the Expand All toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarFullExpand {
			// Toolbar texts keep string.Empty as their stored default and do no localization here:
			// the property reads back empty when unset, and the caption shown comes from
			// GetToolbarFullExpand.
			get { return GetStringProperty("ToolbarFullExpand", string.Empty); }
			set { SetStringProperty("ToolbarFullExpand", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Collapse All toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarFullCollapse {
			// Every Toolbar* property from here on follows the same empty-default storage, each
			// paired with a GetToolbar* method further down that supplies the localized fallback.
			get { return GetStringProperty("ToolbarFullCollapse", string.Empty); }
			set { SetStringProperty("ToolbarFullCollapse", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Clear Sorting toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarClearSorting {
			get { return GetStringProperty("ToolbarClearSorting", string.Empty); }
			set { SetStringProperty("ToolbarClearSorting", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Footer toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarShowFooter {
			get { return GetStringProperty("ToolbarShowFooter", string.Empty); }
			set { SetStringProperty("ToolbarShowFooter", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Filter Row toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarShowFilterRow {
			// ShowFilterRow and ShowFilterRowMenu are separate keys with separate localizer ids,
			// so each caption is overridden independently.
			get { return GetStringProperty("ToolbarShowFilterRow", string.Empty); }
			set { SetStringProperty("ToolbarShowFilterRow", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Filter Row Menu toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarShowFilterRowMenu {
			get { return GetStringProperty("ToolbarShowFilterRowMenu", string.Empty); }
			set { SetStringProperty("ToolbarShowFilterRowMenu", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Clear Filter toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarClearFilter {
			get { return GetStringProperty("ToolbarClearFilter", string.Empty); }
			set { SetStringProperty("ToolbarClearFilter", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Column Chooser toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarShowCustomizationWindow {
			get { return GetStringProperty("ToolbarShowCustomizationWindow", string.Empty); }
			set { SetStringProperty("ToolbarShowCustomizationWindow", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Expand toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarExpandNode {
			// ExpandNode and CollapseNode have their own keys apart from FullExpand and
			// FullCollapse, so single-node and whole-tree captions are overridden separately.
			get { return GetStringProperty("ToolbarExpandNode", string.Empty); }
			set { SetStringProperty("ToolbarExpandNode", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Collapse toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarCollapseNode {
			get { return GetStringProperty("ToolbarCollapseNode", string.Empty); }
			set { SetStringProperty("ToolbarCollapseNode", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Refresh toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarRefresh {
			get { return GetStringProperty("ToolbarRefresh", string.Empty); }
			set { SetStringProperty("ToolbarRefresh", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the New Root toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarNewRoot {
			// ToolbarNewRoot and ToolbarNew likewise use distinct keys and fallbacks
			// (Toolbar_NewRoot, Toolbar_New); setting one leaves the other's caption unchanged.
			get { return GetStringProperty("ToolbarNewRoot", string.Empty); }
			set { SetStringProperty("ToolbarNewRoot", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the New toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarNew {
			get { return GetStringProperty("ToolbarNew", string.Empty); }
			set { SetStringProperty("ToolbarNew", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Edit toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarEdit {
			// ToolbarEdit, ToolbarDelete, ToolbarUpdate and ToolbarCancel are separate from the
			// Command* texts of the same names: different keys, an empty default instead of a
			// localized one, and their own localizer ids.
			get { return GetStringProperty("ToolbarEdit", string.Empty); }
			set { SetStringProperty("ToolbarEdit", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Delete toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarDelete {
			get { return GetStringProperty("ToolbarDelete", string.Empty); }
			set { SetStringProperty("ToolbarDelete", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Update toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarUpdate {
			get { return GetStringProperty("ToolbarUpdate", string.Empty); }
			set { SetStringProperty("ToolbarUpdate", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Cancel toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarCancel {
			get { return GetStringProperty("ToolbarCancel", string.Empty); }
			set { SetStringProperty("ToolbarCancel", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the Export toolbar item."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(true)
		]
		public string ToolbarExportTo {
			// Resolved by GetToolbarExport rather than a method named after this property.
			get { return GetStringProperty("ToolbarExportTo", string.Empty); }
			set { SetStringProperty("ToolbarExportTo", string.Empty, value); }
		}
		#endregion
		#region Customization Window
		[
		Description("Gets or sets the Customization Window‘s caption."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(false)
		]
		public string CustomizationWindowCaption {
			// Empty by default with no localizer fallback in this class, and marked
			// Localizable(false) unlike the command and toolbar texts.
			get { return GetStringProperty("CustomizationWindowCaption", string.Empty); }
			set { SetStringProperty("CustomizationWindowCaption", string.Empty, value); }
		}
		[
		Description("Gets or sets the text displayed within the ASPxTreeList customization window‘s footer."),
		NotifyParentProperty(true),
		DefaultValue(""),
		Localizable(false)
		]
		public string CustomizationWindowFooterText {
			// Same empty-default storage as the caption, with no Get* fallback here.
			get { return GetStringProperty("CustomizationWindowFooterText", string.Empty); }
			set { SetStringProperty("CustomizationWindowFooterText", string.Empty, value); }
		}
		#endregion
		#region Loading Panel
		/// <summary>
		/// Hidden from the property grid and from editor browsing; the DefaultValue matters to the
		/// designer only, since the getter never reads it.
		/// </summary>
		[
		Description("This property is not in effect for the TreeListSettingsText class."),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		NotifyParentProperty(true),
		DefaultValue("Loading&hellip;"),
		Localizable(false)
		]
		public string LoadingPanelText {
			// No entry of its own: the value lives on TreeList.SettingsLoadingPanel. Without an
			// owner the getter returns null rather than the DefaultValue text, and the setter
			// drops the value.
			get { return TreeList == null ? null : TreeList.SettingsLoadingPanel.Text; }
			set { if(TreeList != null) TreeList.SettingsLoadingPanel.Text = value; }
		}
		#endregion
		protected internal string GetToolbarFullExpand() {
			// Null and empty both count as unset. Example: ToolbarFullExpand left at "" returns
			// the localizer's Toolbar_FullExpand text; set to "Open all", it returns "Open all".
			// Storing "" therefore cannot blank the caption.
			if(!string.IsNullOrEmpty(ToolbarFullExpand))
				return ToolbarFullExpand;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_FullExpand);
		}
		protected internal string GetToolbarFullCollapse() {
			// Each GetToolbar* method below repeats this check with its own property and
			// ASPxTreeListStringId member; a new toolbar text needs both a property and one of
			// these helpers.
			if(!string.IsNullOrEmpty(ToolbarFullCollapse))
				return ToolbarFullCollapse;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_FullCollapse);
		}
		protected internal string GetToolbarClearSorting() {
			if(!string.IsNullOrEmpty(ToolbarClearSorting))
				return ToolbarClearSorting;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ClearSorting);
		}
		protected internal string GetToolbarShowFooter() {
			if(!string.IsNullOrEmpty(ToolbarShowFooter))
				return ToolbarShowFooter;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowFooter);
		}
		protected internal string GetToolbarShowFilterRow() {
			if(!string.IsNullOrEmpty(ToolbarShowFilterRow))
				return ToolbarShowFilterRow;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowFilterRow);
		}
		protected internal string GetToolbarShowFilterRowMenu() {
			if(!string.IsNullOrEmpty(ToolbarShowFilterRowMenu))
				return ToolbarShowFilterRowMenu;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowFilterRowMenu);
		}
		protected internal string GetToolbarClearFilter() {
			if(!string.IsNullOrEmpty(ToolbarClearFilter))
				return ToolbarClearFilter;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ClearFilter);
		}
		protected internal string GetToolbarShowCustomizationWindow() {
			if(!string.IsNullOrEmpty(ToolbarShowCustomizationWindow))
				return ToolbarShowCustomizationWindow;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowCustomizationWindow);
		}
		protected internal string GetToolbarExpandNode() {
			if(!string.IsNullOrEmpty(ToolbarExpandNode))
				return ToolbarExpandNode;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ExpandNode);
		}
		protected internal string GetToolbarCollapseNode() {
			if(!string.IsNullOrEmpty(ToolbarCollapseNode))
				return ToolbarCollapseNode;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_CollapseNode);
		}
		protected internal string GetToolbarRefresh() {
			if(!string.IsNullOrEmpty(ToolbarRefresh))
				return ToolbarRefresh;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Refresh);
		}
		protected internal string GetToolbarNewRoot() {
			if(!string.IsNullOrEmpty(ToolbarNewRoot))
				return ToolbarNewRoot;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_NewRoot);
		}
		protected internal string GetToolbarNew() {
			if(!string.IsNullOrEmpty(ToolbarNew))
				return ToolbarNew;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_New);
		}
		protected internal string GetToolbarEdit() {
			if(!string.IsNullOrEmpty(ToolbarEdit))
				return ToolbarEdit;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Edit);
		}
		protected internal string GetToolbarDelete() {
			if(!string.IsNullOrEmpty(ToolbarDelete))
				return ToolbarDelete;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Delete);
		}
		protected internal string GetToolbarUpdate() {
			if(!string.IsNullOrEmpty(ToolbarUpdate))
				return ToolbarUpdate;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Update);
		}
		protected internal string GetToolbarCancel() {
			if(!string.IsNullOrEmpty(ToolbarCancel))
				return ToolbarCancel;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Cancel);
		}
		protected internal string GetToolbarExport() {
			// Reads ToolbarExportTo and falls back to Toolbar_ExportTo; the method name is the
			// only part of the pair that differs.
			if(!string.IsNullOrEmpty(ToolbarExportTo))
				return ToolbarExportTo;
			return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ExportTo);
		}
		/// <summary>
		/// Converts the tree-list button type to the grid enum first, then calls the base overload
		/// with false; a type the converter rejects surfaces as its ArgumentException before any
		/// text lookup.
		/// </summary>
		protected internal virtual string GetCommandButtonText(TreeListCommandColumnButtonType buttonType) {
			return GetCommandButtonText(ConvertCommandColumnButtonType(buttonType), false);
		}
		/// <summary>
		/// Maps only the four search-panel and filter button types onto their same-named
		/// GridCommandButtonType members; every other TreeListCommandColumnButtonType value reaches
		/// default and throws.
		/// </summary>
		protected internal GridCommandButtonType ConvertCommandColumnButtonType(TreeListCommandColumnButtonType buttonType) {
			switch(buttonType) {
				case TreeListCommandColumnButtonType.ApplySearchPanelFilter:
					return GridCommandButtonType.ApplySearchPanelFilter;
				case TreeListCommandColumnButtonType.ClearSearchPanelFilter:
					return GridCommandButtonType.ClearSearchPanelFilter;
				case TreeListCommandColumnButtonType.ApplyFilter:
					return GridCommandButtonType.ApplyFilter;
				case TreeListCommandColumnButtonType.ClearFilter:
					return GridCommandButtonType.ClearFilter;
				default:
					// Thrown without a message or parameter name, so only the stack trace points
					// back to the unmapped value.
					throw new ArgumentException();
			}
		}
		/// <summary>
		/// base.Assign runs first so the shared grid texts are copied even when source is some
		/// other PropertiesBase; the tree-list texts follow only when source is a
		/// TreeListSettingsText.
		/// </summary>
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
			// as yields null for any other type, so the block below is skipped instead of
			// throwing.
			TreeListSettingsText sourceText = source as TreeListSettingsText;
			if(sourceText != null) {
				// Values pass through the public getters, so an unset Command*, confirm or error
				// text on the source arrives as its localized default and is handed to this
				// object's setter as an explicit value.
				CommandCancel = sourceText.CommandCancel;
				CommandDelete = sourceText.CommandDelete;
				CommandEdit = sourceText.CommandEdit;
				CommandNew = sourceText.CommandNew;
				CommandUpdate = sourceText.CommandUpdate;
				ConfirmDelete = sourceText.ConfirmDelete;
				CommandRecover = sourceText.CommandRecover;
				RecursiveDeleteError = sourceText.RecursiveDeleteError;
				// Toolbar texts are copied raw rather than through GetToolbar*, so an empty source
				// value stays empty here and this object still resolves its own localizer
				// fallback.
				ToolbarFullExpand = sourceText.ToolbarFullExpand;
				ToolbarFullCollapse = sourceText.ToolbarFullCollapse;
				ToolbarClearSorting = sourceText.ToolbarClearSorting;
				ToolbarShowCustomizationWindow = sourceText.ToolbarShowCustomizationWindow;
				ToolbarExpandNode = sourceText.ToolbarExpandNode;
				ToolbarCollapseNode = sourceText.ToolbarCollapseNode;
				ToolbarRefresh = sourceText.ToolbarRefresh;
				ToolbarNewRoot = sourceText.ToolbarNewRoot;
				ToolbarNew = sourceText.ToolbarNew;
				ToolbarEdit = sourceText.ToolbarEdit;
				ToolbarDelete = sourceText.ToolbarDelete;
				ToolbarShowFooter = sourceText.ToolbarShowFooter;
				ToolbarShowFilterRow = sourceText.ToolbarShowFilterRow;
				ToolbarShowFilterRowMenu = sourceText.ToolbarShowFilterRowMenu;
				ToolbarClearFilter = sourceText.ToolbarClearFilter;
				ToolbarUpdate = sourceText.ToolbarUpdate;
				ToolbarCancel = sourceText.ToolbarCancel;
				ToolbarExportTo = sourceText.ToolbarExportTo;
				ConfirmOnLosingBatchChanges = sourceText.ConfirmOnLosingBatchChanges;
			}
		}
	}
}
