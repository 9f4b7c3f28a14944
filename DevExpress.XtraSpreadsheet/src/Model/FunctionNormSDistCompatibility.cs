/*
 * Spreadsheet functions NORMSDIST, LOGNORMDIST and NORMDIST, built on FunctionNormDist and each
 * reporting its own name, code and parameter list. NORMSDIST converts its one argument to a number
 * and passes it to the shared FunctionNormDist.GetResult with the other inputs fixed at 0.0, 1.0
 * and true. LOGNORMDIST reuses that path by turning its three arguments into a single value first.
 * NORMDIST only declares four value parameters and keeps the evaluation it inherits.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNormSDistCompatibility
	public class FunctionNormSDistCompatibility : FunctionNormDist {
		/// <summary>
		/// Built once per class by this class's own PrepareParameters and shared by every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "NORMSDIST"; } }
		public override int Code { get { return 294; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// An argument that fails numeric conversion is returned as is, so its error reaches the
		/// cell.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue variant0 = arguments[0].ToNumeric(context);
			if (variant0.IsError)
				return variant0;
			return GetNumericResult(variant0.NumericValue);
		}
		/// <summary>
		/// Also the entry point LOGNORMDIST uses after folding its three arguments into one number.
		/// </summary>
		protected internal double GetNumericResult(double argument) {
			return FunctionNormDist.GetResult(argument, 0.0, 1.0, true);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionLogNormDistCompatibility
	public class FunctionLogNormDistCompatibility : FunctionNormSDistCompatibility {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LOGNORMDIST"; } }
		public override int Code { get { return 290; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Arguments are checked in order, so x &lt;= 0 yields #NUM! even when mean or stddev are
		/// errors.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue variant0 = arguments[0].ToNumeric(context);
			if (variant0.IsError)
				return variant0;
			double x = variant0.NumericValue;
			if (x <= 0)
				return VariantValue.ErrorNumber;
			variant0 = arguments[1].ToNumeric(context);
			if (variant0.IsError)
				return variant0;
			double mean = variant0.NumericValue;
			variant0 = arguments[2].ToNumeric(context);
			if (variant0.IsError)
				return variant0;
			// A zero stddev would divide by zero below; negatives are also refused.
			if (variant0.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			double stddev = variant0.NumericValue;
			// Example: x = e (about 2.718), mean = 1, stddev = 2 gives (1 - 1) / 2 = 0, which is
			// then passed to GetNumericResult.
			return GetNumericResult((Math.Log(x) - mean) / stddev);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionNormDistCompatibility
	/// <summary>
	/// No EvaluateCore override, so the four arguments are handled by FunctionNormDist.
	/// </summary>
	public class FunctionNormDistCompatibility : FunctionNormDist {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "NORMDIST"; } }
		public override int Code { get { return 293; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
