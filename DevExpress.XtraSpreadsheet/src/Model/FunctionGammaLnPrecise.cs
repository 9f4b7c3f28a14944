/*
 * Defines the GAMMALN.PRECISE worksheet function on top of FunctionGammaLn, with one value
 * parameter and a value result. Each argument is converted to a number and range-checked here,
 * then handed to the static FunctionGammaLn.GetResult, so the actual computation is shared with
 * the base class.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionGammaLnPrecise
	public class FunctionGammaLnPrecise : FunctionGammaLn {
		/// <summary>
		/// Built once by the static initializer; every instance returns this same collection from
		/// Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get { return "GAMMALN.PRECISE"; }
		}
		public override int Code { get { return 16403; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Conversion errors pass through unchanged. Zero and negative numbers return ErrorNumber
		/// before GetResult is ever called.
		/// </summary>
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue numericArg = argument.ToNumeric(context);
			if (numericArg.IsError)
				return numericArg;
			if (numericArg.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			return FunctionGammaLn.GetResult(numericArg.NumericValue);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			// A single entry, so the function takes exactly one value argument.
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
