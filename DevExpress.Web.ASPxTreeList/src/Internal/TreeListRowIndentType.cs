/*
 * Kinds of row indent; None is 0, and the members after it take the values 1 through 4 in order.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public enum TreeListRowIndentType {
        None = 0,
        First,
        Last,
        Middle,
        Root
    }
}
