/*
 * Defines worksheet functions for a normal-curve value and for correlation and regression
 * statistics. Each class declares its name, code and a static parameter list. It then either
 * implements EvaluateCore itself or overrides a protected hook of a base function class. The
 * numeric work is handed to FunctionNormDist, CorrelationMath, RegressionMath or the inherited
 * FunctionPearson logic, so these classes mostly convert arguments, pass errors through and pick
 * the math routine.
 */
using DevExpress.Office.Utils;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionGauss
	public class FunctionGauss : WorksheetNumericFunctionSingleArgumentBase {
		/// <summary>
		/// Built once per class by PrepareParameters when the type is initialized, and returned by
		/// the Parameters override, so every evaluation sees the same collection.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public override string Name { get { return "GAUSS"; } }
		public override int Code { get { return 16502; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Subtracts 0.5 from FunctionNormDist.GetResult called with true, so an argument whose
		/// value there is 0.5 maps to 0.
		/// </summary>
		protected override double GetNumericResult(double argument) {
			return FunctionNormDist.GetResult(argument, true) - 0.5;
		}
	}
	#endregion
	#region FunctionForecast
	public class FunctionForecast : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Array));
			return result;
		}
		public override string Name { get { return "FORECAST"; } }
		public override int Code { get { return 309; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Only the x to forecast is converted to a number, and a conversion error is returned as
		/// is; the two arrays go to CorrelationMath.GetForecast unconverted.
		/// </summary>
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			return CorrelationMath.GetForecast(value.NumericValue, arguments[1], arguments[2]);
		}
	}
	#endregion
	#region FunctionGrowth
	/// <summary>
	/// Reuses FunctionTrend and only swaps the computation step for RegressionMath.GetGrowth.
	/// </summary>
	public class FunctionGrowth : FunctionTrend {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// Only the known y values are required; known x, new x and the intercept flag are
			// optional, and the last is taken as a reference or a single value.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
		public override string Name { get { return "GROWTH"; } }
		public override int Code { get { return 52; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Receives the already separated values and the flag, and forwards them unchanged.
		/// </summary>
		protected override VariantValue GetResult(VariantValue knownY, VariantValue knownX, VariantValue newX, bool hasIntercept) {
			return RegressionMath.GetGrowth(knownY, knownX, newX, hasIntercept);
		}
	}
	#endregion
	#region FunctionLogest
	/// <summary>
	/// Reuses FunctionLinest and only swaps the computation step for RegressionMath.GetLogest.
	/// </summary>
	public class FunctionLogest : FunctionLinest {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			// The third and fourth parameters are optional values, matching the intercept and
			// extra-statistics flags that GetResult receives as bools.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
		public override string Name { get { return "LOGEST"; } }
		public override int Code { get { return 51; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override VariantValue GetResult(VariantValue knownY, VariantValue knownX, bool hasIntercept, bool hasAdditionalStatistics) {
			return RegressionMath.GetLogest(knownY, knownX, hasIntercept, hasAdditionalStatistics);
		}
	}
	#endregion
	#region FunctionSteyx
	public class FunctionSteyx : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Array));
			return result;
		}
		public override string Name { get { return "STEYX"; } }
		public override int Code { get { return 314; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			// Both arrays go straight to CorrelationMath.GetStandartErrorYX without conversion, so
			// no checks happen in this method.
			return CorrelationMath.GetStandartErrorYX(arguments[0], arguments[1]);
		}
	}
	#endregion
	#region FunctionRsq
	public class FunctionRsq : FunctionPearson {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Array));
			return result;
		}
		public override string Name { get { return "RSQ"; } }
		public override int Code { get { return 313; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
			// Takes the result of the inherited FunctionPearson evaluation; an error from it is
			// returned unchanged.
			VariantValue result = base.EvaluateCore(arguments, context);
			if (result.IsError)
				return result;
			// A coefficient of 0.8 and one of -0.8 both give about 0.64, so the sign is lost.
			return Math.Pow(result.NumericValue, 2);
		}
	}
	#endregion
}
