/*
 * String keys used as property names in tree list callback results. They cover focus, visible
 * level and counts, partial updates, custom data, editing, paging, the search panel, the header
 * filter, filter row conditions and command button IDs. Several values are short and differ from
 * the constant name, so FocusedNodeKey is written as "fkey". Changing a value changes the key that
 * is written, so any reader that looks up that string must change with it.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public static class TreeListCallbackResultProperties {
        public const string Data = "data";
        public const string FocusedNodeKey = "fkey";
        public const string MaxVisibleLevel = "level";
        public const string VisibleColumnCount = "visColCount";
        public const string VisibleRowCount = "rows";
        public const string PartialUpdateNodeKey = "partial";
        public const string RowCountToRemove = "remove";
        public const string IsCustomData = "customData";
        public const string CustomCallbackArgument = "arg";
        public const string CustomDataHandlerIndex = "handler";
        public const string EditingNodeKey = "editingKey";
        public const string NewNodeEditingMark = "newNode";
        /// <summary>
        /// Page index and page count use the two-letter keys "pi" and "pc".
        /// </summary>
        public const string PageIndex = "pi";
        public const string PageCount = "pc";
        public const string SearchPanelFilter = "searchPanelFilter";
        public const string IsHeaderFilterCallback = "headerFilterCallback";
        public const string FilterRowConditions = "filterRowConditions";
        public const string CommandButtonIDList = "cButtonIDs";
    }
}
