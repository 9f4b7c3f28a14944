/*
 * Implements the parameterless NA worksheet function, which always returns the not-available
 * error; ISNA in this document is true for that value alone.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNA
	public class FunctionNA : WorksheetParameterlessFunctionBase {
		#region Properties
		public override string Name { get { return "NA"; } }
		public override int Code { get { return 10; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return VariantValue.ErrorValueNotAvailable;
		}
	}
	#endregion
}
