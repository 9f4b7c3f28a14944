/*
 * Implements the spreadsheet functions COLUMN, COLUMNS and TRANSPOSE. COLUMN gives 1-based column
 * numbers for a reference, or the current cell's column when it has no argument. COLUMNS counts
 * the columns of a range or array, and counts a number as one. TRANSPOSE turns an array argument
 * into a TransposedVariantArray and returns anything else unchanged.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionColumn
	public class FunctionColumn : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COLUMN"; } }
		public override int Code { get { return 9; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// With no argument, the zero-based current column from the context is shifted to a
			// 1-based number.
			if (arguments.Count == 1)
				return EvaluateArgument(arguments[0], context);
			else
				return context.CurrentColumnIndex + 1;
		}
		protected virtual VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsError)
				return argument;
			if (!argument.IsCellRange)
				return VariantValue.ErrorInvalidValueInFunction;
			// A union of several areas is a reference error, not a value error.
			if (argument.CellRangeValue.RangeType == CellRangeType.UnionRange)
				return VariantValue.ErrorReference;
			// Only the first area is used, and its left column is turned into a 1-based number,
			// despite the name begRow.
			CellRange range = argument.CellRangeValue.GetFirstInnerCellRange();
			int begRow = range.TopLeft.Column + 1;
			int width = range.Width;
			// A range several columns wide yields a one-row array of consecutive column numbers;
			// its height is ignored. For example, C1:E5 has TopLeft.Column 2, so begRow is 3,
			// width is 3, and the result is {3,4,5}.
			if (width > 1) {
				VariantArray array = DevExpress.XtraSpreadsheet.Model.VariantArray.Create(width, 1);
				for (int i = 0; i < width; i++) {
					array.Values[i] = begRow + i;
				}
				return VariantValue.FromArray(array);
			}
			else
				return begRow;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference, FunctionParameterOption.NonRequired));
			return result;
		}
	}
	#endregion
	#region FunctionColumns
	public class FunctionColumns : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COLUMNS"; } }
		public override int Code { get { return 77; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			if (value.IsError)
				return value;
			// Numbers are accepted as a single column, while other scalars such as text give the
			// invalid-value error.
			if (!value.IsCellRange && !value.IsArray && !value.IsNumeric)
				return VariantValue.ErrorInvalidValueInFunction;
			if (value.IsCellRange && value.CellRangeValue.RangeType == CellRangeType.UnionRange)
				return VariantValue.ErrorReference;
			return GetNumberResult(value);
		}
		/// <summary>
		/// EvaluateCore has already rejected everything except numbers, arrays and ranges, so the
		/// last line is reached only for a cell range.
		/// </summary>
		int GetNumberResult(VariantValue argument) {
			if (argument.IsNumeric)
				return 1;
			if (argument.IsArray)
				return argument.ArrayValue.Width;
			return argument.CellRangeValue.Width;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			return result;
		}
	}
	#endregion
	#region FunctionTranspose
	public class FunctionTranspose : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "TRANSPOSE"; } }
		public override int Code { get { return 83; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value | OperandDataType.Array; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			// Only array arguments are transposed. A single value is its own transpose, so it
			// passes through unchanged.
			if (argument.IsArray)
				return VariantValue.FromArray(new TransposedVariantArray(argument.ArrayValue));
			else
				return argument;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value | OperandDataType.Array));
			return result;
		}
	}
	#endregion
}
