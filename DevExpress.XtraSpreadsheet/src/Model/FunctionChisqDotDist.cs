/*
 * Evaluates CHISQ.DIST by converting three arguments to two numbers and a boolean, returning the
 * first conversion error, checking ranges, then computing the result from a gamma distribution of
 * half the statistic.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionChisqDotDist : WorksheetFunctionBase {
		public override string Name { get { return "CHISQ.DIST"; } }
		public override int Code { get { return 16485; } }
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue operand = arguments[0].ToNumeric(context);
			if (operand.IsError)
				return operand;
			double x = operand.NumericValue;
			operand = arguments[1].ToNumeric(context);
			if (operand.IsError)
				return operand;
			// Degrees of freedom are truncated, so 2.7 becomes 2.
			double degreesFreedom = System.Math.Floor(operand.NumericValue);
			operand = arguments[2].ToBoolean(context);
			if (operand.IsError)
				return operand;
			bool cumulative = operand.BooleanValue;
			// At x of 0 with one degree of freedom the density is unbounded, so that case returns
			// the number error like the other out-of-range inputs.
			if (x < 0.0 || degreesFreedom < 1.0 || degreesFreedom > 1e10 || (!cumulative && x == 0.0 && degreesFreedom < 2.0))
				return VariantValue.ErrorNumber;
			return (VariantValue)GetResult(x, degreesFreedom, cumulative);
		}
		internal static double GetResult(double x, double df, bool cumulative) {
			if (cumulative)
				return FunctionGammaDotDist.GetResult(df / 2.0, 1.0, x / 2.0, cumulative);
			// Halving x stretches the gamma density, so dividing by 2 gives the density of x
			// itself; the cumulative value needs no such scaling.
			return FunctionGammaDotDist.GetResult(df / 2.0, 1.0, x / 2.0, cumulative) / 2.0;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// Three value parameters, in order: x, degrees of freedom, cumulative flag.
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
}
