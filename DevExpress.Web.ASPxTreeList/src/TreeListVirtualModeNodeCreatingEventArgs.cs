/*
 * Declares the handler signature, with a sender and a TreeListVirtualModeNodeCreatingEventArgs,
 * for node-creating events in virtual mode.
 */
namespace DevExpress.Web.ASPxTreeList {
    public delegate void TreeListVirtualModeNodeCreatingEventHandler(object sender, TreeListVirtualModeNodeCreatingEventArgs e);
}
