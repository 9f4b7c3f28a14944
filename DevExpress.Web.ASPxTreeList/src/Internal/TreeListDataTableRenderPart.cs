/*
 * Explicit values 0 to 3 pick the header, content or footer part of the data table, with All as 3.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public enum TreeListDataTableRenderPart {
        Header = 0,
        Content = 1,
        Footer = 2,
        All = 3
    }
}
