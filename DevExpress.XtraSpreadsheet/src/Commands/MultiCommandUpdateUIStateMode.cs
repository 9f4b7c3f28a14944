/*
 * Enables the UI if any command is available, or only if all are.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public enum MultiCommandUpdateUIStateMode {
        EnableIfAnyAvailable,
        EnableIfAllAvailable
    }
}
