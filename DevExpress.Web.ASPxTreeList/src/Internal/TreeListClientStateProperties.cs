/*
 * String keys for the parts of the tree list's client state: focused key, selection, select-all
 * mark, scroll and resizing state, editor values and toolbar.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public static class TreeListClientStateProperties {
        public const string FocusedKey = "focusedKey";
        public const string Selection = "selection";
        public const string SelectAllMark = "selectAllMark";
        public const string ScrollState = "scrollState";
        public const string ResizingState = "resizingState";
        public const string EditorValues = "editorValues";
        public const string Toolbar = "toolbar";
    }
}
