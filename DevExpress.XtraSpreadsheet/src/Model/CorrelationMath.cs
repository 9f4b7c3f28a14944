/*
 * Accepts every value for processing; text met while walking an array or range becomes 0, and any
 * other value goes through ToNumeric. FunctionMaxAResult only fixes the shared base's compare
 * result at 1.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionMaxMinAResult
	public class FunctionMaxMinAResult : FunctionMaxMinResultBase {
		public FunctionMaxMinAResult(WorkbookDataContext context, int compareResult): base(context, compareResult) { }
		public override bool ShouldProcessValueCore(VariantValue value) {
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			if (ArrayOrRangeProcessing && value.IsText)
				return (VariantValue)0;
			return value.ToNumeric(Context);
		}
	}
	#endregion
	#region FunctionMaxAResult
	public class FunctionMaxAResult : FunctionMaxMinAResult {
		public FunctionMaxAResult(WorkbookDataContext context): base(context, 1) { }
	}
	#endregion
}
