/*
 * Reuses FunctionCountIfResult unchanged under a separate type, forwarding only the workbook
 * context.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionCountIfsResult
	public class FunctionCountIfsResult : FunctionCountIfResult {
		public FunctionCountIfsResult(WorkbookDataContext context)
			: base(context) {
		}
	}
	#endregion
}
