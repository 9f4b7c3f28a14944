/*
 * Implements the worksheet AND function. FunctionAnd declares one required argument followed by
 * any number of optional ones, each accepting a reference, value or array. For evaluation it
 * creates a FunctionAndResult, which starts at true and ANDs in the boolean form of each converted
 * value.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionAnd
	public class FunctionAnd : WorksheetGenericFunctionBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "AND"; } }
		public override int Code { get { return 36; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionAndResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionAndResult
	public class FunctionAndResult : WorksheetLogicalFunctionsResult {
		public FunctionAndResult(WorkbookDataContext context) : base(context) {
			// Starting at true is the identity for AND: the result stays true until a false value
			// is folded in.
			Result = true;
		}
		public override bool ProcessConvertedValueCore(VariantValue value) {
			// With &=, one false value makes the result false, and no later value can turn it
			// back.
			Result &= value.BooleanValue;
			return true;
		}
	}
	#endregion
}
