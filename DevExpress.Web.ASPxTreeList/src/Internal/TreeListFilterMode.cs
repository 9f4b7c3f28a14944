/*
 * Three filter modes with explicit values; Extended is 0, so it is what an unset field of this
 * type holds.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public enum TreeListFilterMode {
        Extended = 0,
        Smart = 1,
        Standard = 2
    }
}
