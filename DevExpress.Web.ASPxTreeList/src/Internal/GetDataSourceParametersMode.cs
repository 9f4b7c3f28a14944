/*
 * Three modes, Insert, Update and Delete, used to pick which data-source parameters to get.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public enum GetDataSourceParametersMode {
        Insert,
        Update,
        Delete
    }
}
