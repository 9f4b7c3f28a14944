/*
 * Internal callback that receives a source cell and a target position.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    using DevExpress.XtraSpreadsheet.Model;
    delegate void PerformFillOperationAction(ICell sourceCell, CellPosition targetPosition);
}
