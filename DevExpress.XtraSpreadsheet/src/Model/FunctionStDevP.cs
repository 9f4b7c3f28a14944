/*
 * Spreadsheet functions STDEVP, VAR and VARP, sharing the argument walking of FunctionStDev and
 * FunctionStdevResult. Each function class differs from the others only in its name, code and the
 * result object it creates. Each result object reads the Count and Variance gathered by its base
 * and chooses how to finish: divide Variance by Count or by Count - 1, and take the square root or
 * not. FunctionVarPResult derives from FunctionStdevPResult, so it keeps the same divisor and
 * drops only the square root.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionStDevP
	public class FunctionStDevP : FunctionStDev {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "STDEVP"; } }
		public override int Code { get { return 193; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Which result object is created decides the final formula; the argument handling stays in
		/// FunctionStDev.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevPResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// The first argument is required, and any number of further arguments may follow, each
			// a reference, value or array.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array,
				FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionStdevPResult
	public class FunctionStdevPResult : FunctionStdevResult {
		public FunctionStdevPResult(WorkbookDataContext context)
			: base(context) {
		}
		/// <summary>
		/// Example: Variance = 8, Count = 4 gives sqrt(8 / 4), about 1.414. No counted values gives
		/// #DIV/0!.
		/// </summary>
		public override VariantValue GetFinalValue() {
			if (Count == 0)
				return VariantValue.ErrorDivisionByZero;
			return Math.Sqrt(Variance / Count);
		}
	}
	#endregion
	#region FunctionVar
	/// <summary>
	/// Differs from VARP only in the result object it creates.
	/// </summary>
	public class FunctionVar : FunctionStDev {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "VAR"; } }
		public override int Code { get { return 46; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVarResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array,
				FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionVarResult
	public class FunctionVarResult : FunctionStdevResult {
		public FunctionVarResult(WorkbookDataContext context)
			: base(context) {
		}
		public override VariantValue GetFinalValue() {
			// With Count at 1 the divisor Count - 1 would be 0, so fewer than two values give
			// #DIV/0!.
			if (Count <= 1)
				return VariantValue.ErrorDivisionByZero;
			// Example: Variance = 8, Count = 4 gives 8 / 3, about 2.667.
			return Variance / (Count - 1);
		}
	}
	#endregion
	#region FunctionVarP
	public class FunctionVarP : FunctionStDev {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "VARP"; } }
		public override int Code { get { return 194; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVarPResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array,
				FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionVarPResult
	public class FunctionVarPResult : FunctionStdevPResult {
		public FunctionVarPResult(WorkbookDataContext context)
			: base(context) {
		}
		/// <summary>
		/// Same zero check as STDEVP, but no square root: Variance = 8, Count = 4 gives 2.
		/// </summary>
		public override VariantValue GetFinalValue() {
			if (Count == 0)
				return VariantValue.ErrorDivisionByZero;
			return Variance / Count;
		}
	}
	#endregion
}
