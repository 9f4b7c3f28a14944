// Stand-in for the spreadsheet engine's math functions that DevExpress.XtraSpreadsheet's functions derive from (DevExpress.XtraSpreadsheet
// core, not shipped and can't be had): the rounding base of ROUNDUP, ROUNDDOWN, TRUNC and QUOTIENT,
// CEILING.MATH, FLOOR and SUMX2PY2. Written from DevExpress.XtraSpreadsheet's callers and the spreadsheet rules for these functions.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	// ROUND(number, num_digits) and the rounding functions that change RoundCore: the number is scaled by
	// 10^num_digits, rounded by RoundCore and scaled back.
	public abstract partial class FunctionRoundBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue number = arguments[0].ToNumeric(context);
			if (number.IsError)
				return number;
			VariantValue digits = arguments[1].ToNumeric(context);
			if (digits.IsError)
				return digits;
			return Round(number.NumericValue, (int)Truncate(digits.NumericValue));
		}
		protected VariantValue Round(double value, int digits) {
			// Beyond the range of doubles nothing is left to round, or nothing of the number is left.
			if (digits > 308)
				return value;
			if (digits < -308)
				return 0;
			double scale = Math.Pow(10, Math.Abs(digits));
			if (digits >= 0)
				return WorksheetFunctionBase.NumberOrError(RoundCore(value * scale) / scale);
			return WorksheetFunctionBase.NumberOrError(RoundCore(value / scale) * scale);
		}
		// Half away from zero.
		protected virtual double RoundCore(double value) {
			return Math.Round(ReducePrecision(value), MidpointRounding.AwayFromZero);
		}
		// The number to the 15 significant digits the spreadsheet keeps, so that 2.3 * 100 is 230.
		protected double ReducePrecision(double value) {
			if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
				return value;
			return double.Parse(value.ToString("G15", System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	// CEILING.MATH(number, [significance], [mode]): up to a multiple of |significance| (1); a negative number
	// rounds toward zero, or away from it when mode is not 0.
	public partial class FunctionCeilingMath : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CEILING.MATH"; } }
		public override int Code { get { return 16415; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = { 0, 1, 0 };
			for (int i = 0; i < arguments.Count; i++) {
				if (i > 0 && (arguments[i].IsEmpty || arguments[i].IsMissing))
					continue;
				VariantValue value = arguments[i].ToNumeric(context);
				if (value.IsError)
					return value;
				values[i] = value.NumericValue;
			}
			return GetNumericResult(values[0], values[1], (int)values[2]);
		}
		public VariantValue GetNumericResult(double number, double significance, int mode) {
			if (significance == 0 || number == 0)
				return 0;
			significance = Math.Abs(significance);
			double quotient = MathQuotient.Get(number, significance);
			if (number < 0 && mode != 0)
				return Math.Floor(quotient) * significance;
			return Math.Ceiling(quotient) * significance;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// FLOOR(number, significance): down toward zero to a multiple of significance; a negative significance
	// with a positive number is #NUM!, a zero one #DIV/0!.
	public partial class FunctionFloor : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "FLOOR"; } }
		public override int Code { get { return 285; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[2];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double number = values[0], significance = values[1];
			if (significance == 0)
				return number == 0 ? (VariantValue)0 : VariantValue.ErrorDivisionByZero;
			if (number > 0 && significance < 0)
				return VariantValue.ErrorNumber;
			if (significance < 0)
				return -GetNumericResult(-number, -significance).NumericValue;
			return GetNumericResult(number, significance);
		}
		// Down (toward minus infinity) to a multiple of the positive step.
		public VariantValue GetNumericResult(double value, double step) {
			return Math.Floor(MathQuotient.Get(value, step)) * step;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}

	static class MathQuotient {
		// value / step, taken as the whole number it misses only by rounding (0.3 / 0.1 is 3).
		public static double Get(double value, double step) {
			double quotient = value / step;
			double whole = Math.Round(quotient);
			return Math.Abs(quotient - whole) < 1e-12 * Math.Max(1, Math.Abs(quotient)) ? whole : quotient;
		}
	}

	// SUMX2PY2(array_x, array_y): the sum of x² + y² over the pairs where both are numbers; SUMX2MY2 passes
	// sign -1. Arrays of different sizes give #N/A.
	public partial class FunctionSumX2PY2 : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SUMX2PY2"; } }
		public override int Code { get { return 305; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return GetResult(arguments, context, 1);
		}
		protected VariantValue GetResult(IList<VariantValue> arguments, WorkbookDataContext context, int sign) {
			List<double> xs = new List<double>(), ys = new List<double>();
			VariantValue error = CorrelationMath.CollectPairs(arguments[0], arguments[1], xs, ys);
			if (error.IsError)
				return error;
			double sum = 0;
			for (int i = 0; i < xs.Count; i++)
				sum += xs[i] * xs[i] + sign * ys[i] * ys[i];
			return sum;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Array));
			return result;
		}
	}
}
