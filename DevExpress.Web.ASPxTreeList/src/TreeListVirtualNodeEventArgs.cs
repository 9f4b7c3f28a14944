/*
 * Declares the handler signature, with a sender and a TreeListVirtualNodeEventArgs, for virtual
 * node events.
 */
namespace DevExpress.Web.ASPxTreeList {
    public delegate void TreeListVirtualNodeEventHandler(object sender, TreeListVirtualNodeEventArgs e);
}
