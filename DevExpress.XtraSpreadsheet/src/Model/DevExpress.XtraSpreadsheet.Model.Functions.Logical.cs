/*
 * DELTA and GESTEP compare a number with a second number that defaults to 0. DELTA returns 1 on
 * exact equality, GESTEP returns 1 when the first is greater than or equal to the second, and both
 * return 0 otherwise. Both run the same checks in the same order: convert the first argument,
 * convert the optional second, then reject empty arguments with #N/A.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDelta
	public class FunctionDelta : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DELTA"; } }
		public override int Code { get { return 418; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Order matters: conversion errors are returned before the empty checks, and an empty
		/// second argument is reported before an empty first one. IsEmpty is tested on the argument
		/// as passed, not on the dereferenced value. Equality is an exact double comparison, so
		/// DELTA(0) is 1 and DELTA(5,4) is 0.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = context.DereferenceWithoutCrossing(arguments[0]).ToNumeric(context);
			if (value.IsError)
				return value;
			double numericValue1 = value.NumericValue;
			double numericValue2 = 0;
			if (arguments.Count > 1) {
				value = context.DereferenceWithoutCrossing(arguments[1]).ToNumeric(context);
				if (value.IsError)
					return value;
				if (arguments[1].IsEmpty)
					return VariantValue.ErrorValueNotAvailable;
				numericValue2 = value.NumericValue;
			}
			if (arguments[0].IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			if (numericValue1 == numericValue2)
				return 1;
			return 0;
		}
		/// <summary>
		/// Two parameters, each taking a reference or a value, with the second optional; built once
		/// into a static collection shared by every evaluation.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
	#endregion
	#region FunctionGestep
	public class FunctionGestep : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "GESTEP"; } }
		public override int Code { get { return 419; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Same flow as DELTA with &gt;= in place of ==: GESTEP(5,5) and GESTEP(0) are 1, while
		/// GESTEP(-1) is 0 because the step defaults to 0.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = context.DereferenceWithoutCrossing(arguments[0]).ToNumeric(context);
			if (value.IsError)
				return value;
			double numericValue1 = value.NumericValue;
			double numericValue2 = 0;
			if (arguments.Count > 1) {
				value = context.DereferenceWithoutCrossing(arguments[1]).ToNumeric(context);
				if (value.IsError)
					return value;
				if (arguments[1].IsEmpty)
					return VariantValue.ErrorValueNotAvailable;
				numericValue2 = value.NumericValue;
			}
			if (arguments[0].IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			if (numericValue1 >= numericValue2)
				return 1;
			return 0;
		}
		/// <summary>
		/// Same two-parameter layout as DELTA.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
	#endregion
}
