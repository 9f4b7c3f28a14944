/*
 * Selects which nodes a get-node-values command reads: one node by key, the visible nodes, all
 * selected nodes, or selected visible nodes.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public enum TreeListGetNodeValuesCommandMode {
        ByKey,
        Visible,
        SelectedAll,
        SelectedVisible
    }
}
