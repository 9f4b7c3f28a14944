/*
 * Evaluates LOGNORM.DIST by checking four arguments in order: x, mean, standard deviation and the
 * cumulative flag. The first conversion error is returned as is, and a nonpositive x or deviation
 * gives #NUM!. Valid inputs are mapped to z = (ln x − mean) / sd, which goes to
 * FunctionNormDist.GetResult. The class derives from FunctionNormSDist but replaces both its
 * evaluation and its parameter list.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLogNormDist
	public class FunctionLogNormDist : FunctionNormSDist {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get { return "LOGNORM.DIST"; }
		}
		public override int Code { get { return 16393; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argXArgument = arguments[0].ToNumeric(context);
			if (argXArgument.IsError)
				return argXArgument;
			// x must be strictly positive because its logarithm is taken next; x = 0 returns #NUM!
			// instead of letting ln produce negative infinity.
			if (argXArgument.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			double argX = argXArgument.NumericValue;
			VariantValue meanArgument = arguments[1].ToNumeric(context);
			if (meanArgument.IsError)
				return meanArgument;
			double mean = meanArgument.NumericValue;
			VariantValue standardArgument = arguments[2].ToNumeric(context);
			if (standardArgument.IsError)
				return standardArgument;
			if (standardArgument.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			double standardDev = standardArgument.NumericValue;
			VariantValue cumulativeArgument = arguments[3].ToBoolean(context);
			if (cumulativeArgument.IsError)
				return cumulativeArgument;
			return new VariantValue(GetNumericResult(argX, mean, standardDev, cumulativeArgument.BooleanValue));
		}
		double GetNumericResult(double argument, double mean, double standardDev, bool isCumulative) {
			// Example: x = 1, mean = 0, sd = 1 gives z = (ln 1 − 0) / 1 = 0 before the normal
			// result is taken.
			double result = FunctionNormDist.GetResult((Math.Log(argument) - mean) / standardDev, isCumulative);
			// For the non-cumulative case the value is divided by x·sd, the derivative of z with
			// respect to x; with x = 2 and sd = 0.5 the divisor is 1.
			if (!isCumulative)
				result /= argument * standardDev;
			return result;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
