/*
 * Identifiers for the tree list's localizable strings, covering window and form captions, command
 * texts, confirmations, alt texts and toolbar item texts.
 */
namespace DevExpress.Web.ASPxTreeList.Localization {
    /// <summary>
    /// No member has an explicit value, so the values follow declaration order from 0, and
    /// inserting a member shifts the number of every member after it.
    /// </summary>
    public enum ASPxTreeListStringId {
        CustomizationWindowCaption,
        PopupEditFormCaption,
        CommandEdit,
        CommandNew,
        CommandDelete,
        CommandUpdate,
        CommandCancel,
        CommandApplyFilter,
        CommandClearFilter,
        ConfirmDelete,
        RecursiveDeleteError,
        Alt_Expand,
        Alt_Collapse,
        Alt_SortedAscending,
        Alt_SortedDescending,
        Alt_DragAndDropHideColumnIcon,
        Toolbar_FullExpand,
        Toolbar_FullCollapse,
        Toolbar_ClearSorting,
        Toolbar_ShowCustomizationWindow,
        Toolbar_ShowFooter,
        Toolbar_ShowFilterRow,
        Toolbar_ShowFilterRowMenu,
        Toolbar_ClearFilter,
        Toolbar_NewRoot,
        Toolbar_New,
        Toolbar_Update,
        Toolbar_Cancel,
        Toolbar_Refresh,
        Toolbar_Edit,
        Toolbar_Delete,
        Toolbar_ExpandNode,
        Toolbar_CollapseNode,
        Toolbar_ExportTo,
        ConfirmOnLosingBatchChanges,
        /// <summary>
        /// As the last member, CommandRecover has the value 35.
        /// </summary>
        CommandRecover
    }
}
