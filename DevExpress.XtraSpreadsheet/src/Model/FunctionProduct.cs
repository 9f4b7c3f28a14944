/*
 * Implements PRODUCT over one required argument and any number of further ones, each a reference,
 * value or array. The generic base drives evaluation using the FunctionProductResult returned by
 * CreateInitialFunctionResult. That object receives values through ProcessConvertedValue, keeps a
 * running product and reports it from GetFinalValue.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionProduct
	public class FunctionProduct : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "PRODUCT"; } }
		public override int Code { get { return 183; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
		#endregion
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionProductResult(context);
		}
	}
	#endregion
	#region FunctionProductResult
	public class FunctionProductResult : FunctionSumResultBase {
		double result;
		/// <summary>
		/// result keeps its default 0 until the first number arrives and only then becomes 1. A
		/// call that delivers no numbers therefore gives 0 rather than 1.
		/// </summary>
		bool isFirstNumber = true;
		public FunctionProductResult(WorkbookDataContext context)
			: base(context) {
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			if (isFirstNumber) {
				result = 1;
				isFirstNumber = false;
			}
			result *= value.NumericValue;
			// Once the product is zero, no later finite factor can change it, and false is
			// returned from then on.
			if (result == 0)
				return false;
			return true;
		}
		public override VariantValue GetFinalValue() {
			return result;
		}
	}
	#endregion
}
