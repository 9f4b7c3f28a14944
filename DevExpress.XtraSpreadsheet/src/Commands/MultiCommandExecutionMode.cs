/*
 * Chooses whether only the first available command runs or all do.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public enum MultiCommandExecutionMode {
        ExecuteFirstAvailable,
        ExecuteAllAvailable,
    }
}
