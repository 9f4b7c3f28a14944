/*
 * Supplies the tree list's default English UI strings and decides which localizer answers lookups
 * for them. The static constructor of ASPxTreeListLocalizer registers a provider whose activator
 * builds an ASPxTreeListResLocalizer. As a result, GetString reads from XtraLocalizer's Active
 * instance rather than straight from the built-in table. The resource localizer passes a fresh
 * ASPxTreeListLocalizer to its base class, and that localizer's PopulateStringTable holds the
 * built-in texts. The resource localizer also names the assembly and resx base name that resources
 * come from.
 */
namespace DevExpress.Web.ASPxTreeList.Localization {
    using DevExpress.Web.Localization;
    using DevExpress.Utils.Localization;
    using DevExpress.Utils.Localization.Internal;

    /// <summary>
    /// Resource-backed localizer whose only own logic is naming where resources live; all lookup
    /// behaviour comes from the base class.
    /// </summary>
    public class ASPxTreeListResLocalizer : ASPxResLocalizerBase<ASPxTreeListStringId> {
        public ASPxTreeListResLocalizer() : base(new ASPxTreeListLocalizer()) {}
        protected override string GlobalResourceAssemblyName { get { return "DevExpress.Web.ASPxTreeList.v18.2"; } }
        protected override string ResxName { get { return "DevExpress.Web.ASPxTreeList.LocalizationRes"; } }
    }

    public class ASPxTreeListLocalizer : XtraLocalizer<ASPxTreeListStringId> {
        /// <summary>
        /// Runs before any static member or instance of this type is first used, so calling
        /// GetString always registers the provider before Active is read.
        /// </summary>
        static ASPxTreeListLocalizer() {
            ASPxActiveLocalizerProvider<ASPxTreeListStringId> provider = new ASPxActiveLocalizerProvider<ASPxTreeListStringId>(new ASPxActiveLocalizerProvider<ASPxTreeListStringId>.InstanceActivator<ASPxTreeListStringId>(CreateResLocalizerInstance));
            XtraLocalizer<ASPxTreeListStringId>.SetActiveLocalizerProvider(provider);
        }
        /// <summary>
        /// Shared by the provider's activator and CreateResXLocalizer, so both paths return a new
        /// ASPxTreeListResLocalizer on every call.
        /// </summary>
        static XtraLocalizer<ASPxTreeListStringId> CreateResLocalizerInstance() {
            return new ASPxTreeListResLocalizer();
        }
        /// <summary>
        /// The result depends on whichever localizer is active at call time, so replacing the
        /// active localizer changes every string returned here.
        /// </summary>
        public static string GetString(ASPxTreeListStringId id) { return XtraLocalizer<ASPxTreeListStringId>.Active.GetLocalizedString(id); }
        public override XtraLocalizer<ASPxTreeListStringId> CreateResXLocalizer() { return CreateResLocalizerInstance(); }
        /// <summary>
        /// Built-in defaults keyed by string id; each id is added once in this table.
        /// </summary>
        protected override void PopulateStringTable() {
            AddString(ASPxTreeListStringId.CustomizationWindowCaption, "Column Chooser");
            AddString(ASPxTreeListStringId.PopupEditFormCaption, "Edit Form");

            AddString(ASPxTreeListStringId.CommandEdit, "Edit");
            AddString(ASPxTreeListStringId.CommandNew, "New");
            AddString(ASPxTreeListStringId.CommandDelete, "Delete");
            AddString(ASPxTreeListStringId.CommandRecover, "Recover");
            AddString(ASPxTreeListStringId.CommandUpdate, "Update");
            AddString(ASPxTreeListStringId.CommandCancel, "Cancel");
            AddString(ASPxTreeListStringId.CommandApplyFilter, "Apply");
            AddString(ASPxTreeListStringId.CommandClearFilter, "Clear");
            AddString(ASPxTreeListStringId.ConfirmDelete, "Confirm Delete?");
            AddString(ASPxTreeListStringId.RecursiveDeleteError, "The node has descendant nodes.");

            AddString(ASPxTreeListStringId.Alt_Expand, "Expand");
            AddString(ASPxTreeListStringId.Alt_Collapse, "Collapse");
            AddString(ASPxTreeListStringId.Alt_SortedAscending, "Ascending");
            AddString(ASPxTreeListStringId.Alt_SortedDescending, "Descending");
            AddString(ASPxTreeListStringId.Alt_DragAndDropHideColumnIcon, "Hide");

            // Toolbar items use their own ids even where the text matches a command string, such
            // as Toolbar_Edit and CommandEdit, so each can be translated separately.
            AddString(ASPxTreeListStringId.Toolbar_FullExpand, "Expand All");
            AddString(ASPxTreeListStringId.Toolbar_FullCollapse, "Collapse All");
            AddString(ASPxTreeListStringId.Toolbar_ClearSorting, "Clear Sorting");
            AddString(ASPxTreeListStringId.Toolbar_ShowFooter, "Footer");
            AddString(ASPxTreeListStringId.Toolbar_ShowFilterRow, "Filter Row");
            AddString(ASPxTreeListStringId.Toolbar_ShowFilterRowMenu, "Filter Row Menu");
            AddString(ASPxTreeListStringId.Toolbar_ClearFilter, "Clear Filter");
            AddString(ASPxTreeListStringId.Toolbar_ShowCustomizationWindow, "Column Chooser");
            AddString(ASPxTreeListStringId.Toolbar_NewRoot, "New Root");
            AddString(ASPxTreeListStringId.Toolbar_New, "New");
            AddString(ASPxTreeListStringId.Toolbar_Edit, "Edit");
            AddString(ASPxTreeListStringId.Toolbar_Delete, "Delete");
            AddString(ASPxTreeListStringId.Toolbar_Update, "Update");
            AddString(ASPxTreeListStringId.Toolbar_Cancel, "Cancel");
            AddString(ASPxTreeListStringId.Toolbar_ExpandNode, "Expand");
            AddString(ASPxTreeListStringId.Toolbar_CollapseNode, "Collapse");
            AddString(ASPxTreeListStringId.Toolbar_Refresh, "Refresh");
            // Holds a composite-format placeholder; formatted with a value X, it reads "Export to
            // X".
            AddString(ASPxTreeListStringId.Toolbar_ExportTo, "Export to {0}");

            // The only entry here that asks the user to confirm an action that discards unsaved
            // changes.
            AddString(ASPxTreeListStringId.ConfirmOnLosingBatchChanges, "Are you sure you want to perform the action? All unsaved grid data will be lost.");
        }
    }
}
