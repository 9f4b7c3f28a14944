/*
 * Evaluates the DDB worksheet function by converting four required arguments and an optional fifth
 * to numbers in order, validating them, and passing them to DepreciationCalculator.CalculateDDB,
 * whose result becomes the cell value.
 */
#region #Using Directives
using System.Collections.Generic;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDdb
	public class FunctionDdb : WorksheetFunctionBase {
		/// <summary>
		/// Built once by PrepareParameters and shared by every instance, so all evaluations see the
		/// same five-entry list, with the last entry marked NonRequired.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
		public override string Name { get { return "DDB"; } }
		public override int Code { get { return 144; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Each argument is converted with ToNumeric before the next one is read, so the first
		/// error is returned unchanged and later arguments are never converted.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double cost = argument.NumericValue;

			argument = arguments[1].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double salvage = argument.NumericValue;

			argument = arguments[2].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double life = argument.NumericValue;

			argument = arguments[3].ToNumeric(context);
			if (argument.IsError)
				return argument;
			double period = argument.NumericValue;

			// A factor of 2 is used when only four arguments are given.
			double factor = 2d;
			if (arguments.Count > 4) {
				argument = arguments[4].ToNumeric(context);
				if (argument.IsError)
					return argument;
				factor = argument.NumericValue;
			}

			// The range check runs only after every conversion succeeds; for example, cost 1000,
			// salvage 100, life 5 and period 6 fails period > life and yields ErrorNumber.
			if (cost < 0d || salvage < 0d || life <= 0 || period <= 0 || period > life || factor <= 0)
				return VariantValue.ErrorNumber;

			return (VariantValue)DepreciationCalculator.CalculateDDB(cost, salvage, life, period, factor);	
		}
	}
	#endregion
}
