/*
 * Implements FLOOR.MATH: EvaluateCore converts up to three arguments to numbers, returning the
 * first conversion error, then GetNumericResult rounds the number down to a multiple of the
 * significance. Significance defaults to 1 and mode to 0; the sign of the significance is ignored,
 * and mode only matters for negative numbers.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionFloorMath : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "FLOOR.MATH"; } }
		public override int Code { get { return 16416; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double number = value.NumericValue;

			double significance = 1;
			double mode = 0;

			if (arguments.Count > 1) {
				// An empty second argument keeps the default significance of 1; the third argument
				// has no such check and is converted as given.
				if (!arguments[1].IsEmpty) {
					VariantValue value2 = arguments[1].ToNumeric(context);
					if (value2.IsError)
						return value2;
					significance = value2.NumericValue;
				}
			}

			if (arguments.Count > 2) {
				VariantValue value3 = arguments[2].ToNumeric(context);
				if (value3.IsError)
					return value3;
				mode = value3.NumericValue;
			}

			return GetNumericResult(number, significance, mode);
		}

		double GetNumericResult(double number, double significance, double mode) {
			if (significance == 0 || number == 0) {
				return 0;
			}

			significance = Math.Abs(significance);
			double result = Math.Abs(number) / significance;
			if (result - Math.Ceiling(result) == 0) {
				//number / significance is an integer
				result = number;
			}
			else {
				// Example: number -7.5 with significance 2 gives ratio 3.75, floored to 3, scaled
				// to -6, and with mode 0 stepped down to -8; any other mode keeps -6. Number 7.5
				// gives 6.
				result = Math.Floor(result);
				if (number < 0) {
					result = result * -significance;
					if (mode == 0) {
						result = result - significance;
					}
				}
				else {
					result = result * significance;
				}
			}
			// Results are clamped to ±Double.MaxValue.
			if (result >= Double.MaxValue) {
				return Double.MaxValue;
			}
			if (result <= Double.MinValue) {
				return Double.MinValue;
			}
			return result;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return parameters;
		}
	}
}
