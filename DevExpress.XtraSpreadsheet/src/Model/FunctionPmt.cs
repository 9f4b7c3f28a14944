/*
 * Implements PMT on top of the annuity base. SetArgument stores each numeric argument by position
 * into FinancialArguments, and CalculateResult turns them into the periodic payment. Zero periods
 * give the number error. A zero rate spreads the negated sum of present and future value evenly
 * over the periods. Otherwise the annuity formula is used, divided by 1 + rate when payments fall
 * at the start of each period.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionPmt : FunctionAnnuityBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "PMT"; } }
		public override int Code { get { return 59; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override void SetArgument(FinancialArguments arguments, int argumentIndex, double value) {
			switch (argumentIndex) {
				case 0:	arguments.Rate = value; break;
				case 1: arguments.CountPeriods = value; break;
				case 2: arguments.PresentValue = value; break;
				case 3: arguments.FutureValue = value; break;
				// Any nonzero type counts as 1, so 2 or -1 behave like payments at the start of
				// each period.
				case 4: arguments.Type = value == 0 ? 0 : 1; break;
			}
		}
		protected override VariantValue CalculateResult(FinancialArguments arguments) {
			double count = arguments.CountPeriods;
			if (count == 0)
				return VariantValue.ErrorNumber;
			// This local holds present plus future value, while the formula below still reads the
			// plain present value separately.
			double presentValue = arguments.PresentValue + arguments.FutureValue;
			double rate = arguments.Rate;
			if (rate == 0)
				return (VariantValue)(-presentValue / count);
			double result = 1 - Math.Pow(1 + rate, count);
			// Example: rate 0.1, 2 periods, present value 100, no future value: 1 - 1.21 = -0.21,
			// then 100 / -0.21 - 100 = -576.19, times 0.1 gives about -57.62.
			result = rate * (presentValue / result - arguments.PresentValue);
			if (arguments.Type != 0)
				result /= 1 + rate;
			return (VariantValue)result;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
