/*
 * Evaluates the SLN worksheet function from three required value arguments: cost, salvage and
 * life. They are converted to numbers in order, and the first conversion error is returned as is.
 * The numbers then go to DepreciationCalculator.CalculateSLN.
 */
#region #Using Directives
using System.Collections.Generic;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSln
	public class FunctionSln : WorksheetFunctionBase {
		/// <summary>
		/// Built once and shared by every instance; its three entries match the three arguments
		/// read by index below.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public override string Name { get { return "SLN"; } }
		public override int Code { get { return 142; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double cost = argument.NumericValue;

			// Salvage is converted only after cost succeeds, so if both fail, the cost error is
			// returned.
			argument = arguments[1].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double salvage = argument.NumericValue;

			argument = arguments[2].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double life = argument.NumericValue;

			// A zero life gives #DIV/0! before the calculator is called.
			if (life == 0d)
				return VariantValue.ErrorDivisionByZero;

			// No sign checks run, so negative cost, salvage or life reach the calculator
			// unchanged.
			double result = DepreciationCalculator.CalculateSLN(cost, salvage, life);
			// An infinite result from the calculator is reported as #NUM! instead of being
			// returned.
			if(!double.IsInfinity(result))
				return (VariantValue) result;

			return VariantValue.ErrorNumber;
		}
	}
	#endregion
}
