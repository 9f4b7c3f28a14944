/*
 * Evaluates a group of spreadsheet worksheet functions: a real-time data lookup, inverse
 * cotangent, inverse hyperbolic cotangent, combinations with and without repetition, rounding down
 * to a positive step, double factorial, and greatest common divisor. Each class builds its
 * parameter list once in a static field and reports a name and a numeric code. Multi-argument
 * functions override EvaluateCore, and single-argument ones override EvaluateArgument. Arguments
 * are converted to text or numbers first, and a failed conversion is returned as the result.
 * COMBINA reuses COMBIN's static GetResult with shifted inputs, and FLOOR.PRECISE reuses its base
 * class's GetNumericResult.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRtd (379)
	public class FunctionRtd : WorksheetFunctionBase {
		/// <summary>
		/// Built once when the type initializes and shared by every instance, so the parameter list
		/// is never rebuilt per evaluation.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "RTD"; } }
		public override int Code { get { return 379; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			// The fourth parameter repeats without limit, so every argument from the third one on
			// is read as a topic.
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequiredUnlimited));
			return parameters;
		}
		/// <summary>
		/// Converts each argument to text and returns the first error in this order: program id,
		/// server name, then topics from left to right. For example, RTD("a","b","t1","t2") passes
		/// topics ["t1","t2"] to the workbook's RealTimeDataManager.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue progId = arguments[0].ToText(context);
			VariantValue serverName = arguments[1].ToText(context);
			// Sized as argument count minus two. If a topic fails, the loop stops with later slots
			// unfilled, but the error is returned before the array is used.
			string[] topics = new string[arguments.Count - 2];
			// Empty is not an error, so the check below falls through to the lookup when every
			// conversion succeeded.
			VariantValue error = VariantValue.Empty;
			if (progId.IsError)
				error = progId;
			else if (serverName.IsError)
				error = serverName;
			else {
				for (int i = 2; i < arguments.Count; i++) {
					VariantValue topic = arguments[i].ToText(context);
					if (topic.IsError) {
						error = topic;
						break;
					}
					topics[i - 2] = topic.InlineTextValue;
				}
			}
			if (error.IsError)
				return error;
			return context.Workbook.RealTimeDataManager.GetValue(progId.InlineTextValue, serverName.InlineTextValue, topics);
		}
	}
	#endregion
	#region FunctionAcot (16405)
	public class FunctionACot : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ACOT"; } }
		public override int Code { get { return 16405; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue number = argument.ToNumeric(context);
			if (number.IsError)
				return number;
			double x = number.NumericValue;
			// asin(1/sqrt(1+x²)) gives acot(|x|) in (0, π/2]. Negative inputs are mirrored as π
			// minus that value. For example, x=1 gives π/4 and x=-1 gives 3π/4. At x=0 both
			// branches give π/2, so including zero in the branch does not change the result.
			double result = System.Math.Asin(1 / System.Math.Sqrt(1 + System.Math.Pow(x, 2)));
			if (x <= 0)
				return 3.141592653589793 - result;
			return result;
		}
	}
	#endregion
	#region FunctionAcoth (16406)
	public class FunctionAcoth : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ACOTH"; } }
		public override int Code { get { return 16406; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue number = argument.ToNumeric(context);
			if (number.IsError)
				return number;
			double x = number.NumericValue;
			// Inputs in [-1, 1] are rejected with #NUM. At ±1 the formula below would divide by
			// zero or take the log of zero. For x=3 the result is ln(4/2)/2 ≈ 0.3466.
			if (System.Math.Abs(x) <= 1)
				return VariantValue.ErrorNumber;
			return System.Math.Log((x + 1) / (x - 1)) / 2;
		}
	}
	#endregion
	#region FunctionCombin (276)
	public class FunctionCombin : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COMBIN"; } }
		public override int Code { get { return 276; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		/// <summary>
		/// k defaults to 1 when only one argument arrives. The checks run in order: a negative
		/// input gives #NUM, then k below 1 gives 1 even if n is smaller, then n&lt;k on the
		/// unfloored values gives #NUM.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue number = arguments[0].ToNumeric(context);
			if (number.IsError)
				return number;
			double n = number.NumericValue;
			double k = 1;
			if (arguments.Count > 1) {
				VariantValue select = arguments[1].ToNumeric(context);
				if (select.IsError)
					return select;
				k = select.NumericValue;
			}
			if (n < 0 || k < 0)
				return VariantValue.ErrorNumber;
			if (System.Math.Floor(k) == 0)
				return 1;
			if (n < k)
				return VariantValue.ErrorNumber;
			return GetResult(n, k);
		}
		/// <summary>
		/// Floors both inputs and multiplies (j+k)/j for j from 1 to n-k, which builds
		/// n!/(k!(n-k)!) without large factorials. For n=5, k=2 the running product is 3, then 6,
		/// then 10. When n equals k the loop does not run and the result is 1.
		/// </summary>
		public static double GetResult(double n, double k) {
			n = System.Math.Floor(n);
			k = System.Math.Floor(k);
			double result = 1;
			for (int j = 1; j <= n - k; j++)
				result *= (j + k) / j;
			return result;
		}
	}
	#endregion
	#region FunctionCombinA (FunctionCode.Combina)
	public class FunctionCombinA : FunctionCombin {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COMBINA"; } }
		public override int Code { get { return 16410; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		/// <summary>
		/// Same validation as COMBIN, except that the final check rejects n below 1 rather than n
		/// below k.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue number = arguments[0].ToNumeric(context);
			if (number.IsError)
				return number;
			double n = number.NumericValue;
			double k = 1;
			if (arguments.Count > 1) {
				VariantValue select = arguments[1].ToNumeric(context);
				if (select.IsError)
					return select;
				k = select.NumericValue;
			}
			if (n < 0 || k < 0)
				return VariantValue.ErrorNumber;
			if (System.Math.Floor(k) == 0)
				return 1;
			if (n < 1)
				return VariantValue.ErrorNumber;
			// Combinations with repetition equal C(n+k-1, n-1). For n=4, k=3 this calls
			// GetResult(6,3): 4, then 10, then 20.
			return FunctionCombin.GetResult(n + k - 1, n - 1);
		}
	}
	#endregion
	#region FunctionFloorPrecise
	public class FunctionFloorPrecise : FunctionFloor {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return parameters;
		}
		public override string Name { get { return "FLOOR.PRECISE"; } }
		public override int Code { get { return 16499; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Significance defaults to 1, and its sign is dropped by taking the absolute value, so
		/// only the size of the step matters.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue number = arguments[0].ToNumeric(context);
			if (number.IsError)
				return number;
			double value = number.NumericValue;
			double step = 1;
			if (arguments.Count > 1) {
				VariantValue significance = arguments[1];
				// An empty second argument keeps the default step of 1 instead of being converted.
				if (significance.IsEmpty == false) {
					significance = significance.ToNumeric(context);
					if (significance.IsError)
						return significance;
					step = System.Math.Abs(significance.NumericValue);
				}
			}
			// A zero step returns 0 here, so GetNumericResult is never called with a zero step.
			if (step == 0)
				return 0;
			return GetNumericResult(value, step);
		}
	}
	#endregion
	#region FunctionFactDouble
	public class FunctionFactDouble : WorksheetFunctionSingleArgumentBase {
		/// <summary>
		/// Arguments above this bound return #NUM.
		/// </summary>
		const double maxArg = 300;
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return parameters;
		}
		public override string Name { get { return "FACTDOUBLE"; } }
		public override int Code { get { return 415; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			// The parameter accepts references, so the argument is dereferenced before numeric
			// conversion.
			VariantValue number = context.DereferenceWithoutCrossing(argument).ToNumeric(context);
			if (number.IsError)
				return number;
			return GetNumericResult(number.NumericValue);
		}
		/// <summary>
		/// Values in [-1, 2) return 1, which covers -1, 0, 1 and fractions such as 1.7. Any other
		/// negative value, or a value above maxArg, gives #NUM. Otherwise the value is floored and
		/// multiplied by every second number down to 1 or 2. For example, 7.9 becomes 7·5·3 = 105,
		/// and 8 gives 8·6·4·2 = 384.
		/// </summary>
		VariantValue GetNumericResult(double argument) {
			if (argument >= -1 && argument < 2)
				return 1f;
			if (argument < 0 || argument > maxArg)
				return VariantValue.ErrorNumber;
			argument = System.Math.Floor(argument);
			double result = 1;
			while (argument > 1) {
				result *= argument;
				argument -= 2;
			}
			return result;
		}
	}
	#endregion
	#region FunctionGcd
	/// <summary>
	/// The first parameter is required and the second repeats without limit. Both accept
	/// references, values and arrays.
	/// </summary>
	public class FunctionGcd : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FakeParameterType.Number));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited, FakeParameterType.Number));
			return parameters;
		}
		public override string Name { get { return "GCD"; } }
		public override int Code { get { return 473; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Supplies no evaluation code of its own. It returns a FunctionGcdResult built on the
		/// context, and the generic base class works with that object.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionGcdResult(context);
		}
	}
	#endregion
}
