/*
 * Declares RangeAutoFillOperation, a public class with no members or behavior.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class RangeAutoFillOperation {
	}
}
