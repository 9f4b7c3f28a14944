/*
 * Gives an exporter the tree list, print settings and styles it reads from its owner.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public interface ITreeListExportOwner {
        ASPxTreeList ExportTreeList { get; }
        ASPxTreeListPrintSettings ExportSettings { get; }
        TreeListExportStyles ExportStyles { get; }
    }
}
