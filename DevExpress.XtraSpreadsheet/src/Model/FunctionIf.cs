/*
 * Implements the spreadsheet functions OR, TRUE and CHOOSE, plus an abstract base with helpers
 * that read sizes and elements from arrays or cell ranges. OR does not compute its value directly:
 * it supplies a result object, and each converted argument value is OR-ed into that object. CHOOSE
 * reads its first argument as a 1-based index and returns the matching later argument. When that
 * index is an array, CHOOSE picks once per element. Each function builds its parameter list once,
 * into a static collection.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionOr
	public class FunctionOr : WorksheetGenericFunctionBase {
		public override string Name { get { return "OR"; } }
		public override int Code { get { return 37; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Built once when the class initializes, and shared by every FunctionOr instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionOrResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// The first argument is required, and the second parameter takes any number of further
			// arguments, so OR needs at least one value.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionOrResult
	public class FunctionOrResult : WorksheetLogicalFunctionsResult {
		public FunctionOrResult(WorkbookDataContext context)
			: base(context) {
		}
		public override bool ProcessConvertedValueCore(VariantValue value) {
			// The result accumulates: once any converted value is true, Result stays true. For
			// example, false, true, false gives true.
			Result |= value.BooleanValue;
			return true;
		}
	}
	#endregion
	#region FunctionTrue
	public class FunctionTrue : WorksheetParameterlessFunctionBase {
		public override string Name { get { return "TRUE"; } }
		public override int Code { get { return 34; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return true;
		}
	}
	#endregion
}
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIfBase
	public abstract class FunctionIfBase : WorksheetFunctionBase {
		/// <summary>
		/// A value that is neither an array nor a cell range counts as one column, so a scalar acts
		/// like a 1x1 block.
		/// </summary>
		protected int GetArrayWidth(VariantValue value) {
			if (value.IsArray)
				return value.ArrayValue.Width;
			if (value.IsCellRange)
				return value.CellRangeValue.Width;
			return 1;
		}
		protected int GetArrayHeight(VariantValue value) {
			if (value.IsArray)
				return value.ArrayValue.Height;
			if (value.IsCellRange)
				return value.CellRangeValue.Height;
			return 1;
		}
		/// <summary>
		/// Arrays are indexed row then column, while ranges take the column first. A scalar is
		/// returned unchanged for every position, so it repeats across the whole block.
		/// </summary>
		protected VariantValue PrepareArrayElement(VariantValue element, int y, int x) {
			if (element.IsArray)
				return element.ArrayValue.GetValue(y, x);
			if (element.IsCellRange)
				return element.CellRangeValue.GetCellValueRelative(x, y);
			return element;
		}
	}
	#endregion
	#region FunctionChoose
	public class FunctionChoose : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CHOOSE"; } }
		public override int Code { get { return 100; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue indexValue = arguments[0];
			if (indexValue.IsError)
				return indexValue;
			// When the index is an array, each element is used as its own index.
			if (indexValue.IsArray)
				return EvaluateArrayValue(indexValue.ArrayValue, arguments, context);
			else
				return EvaluateSingleValue(arguments, context, indexValue);
		}
		VariantValue EvaluateArrayValue(IVariantArray array, IList<VariantValue> arguments, WorkbookDataContext context) {
			long arrayElementCount = array.Count;
			// A one-element index array is treated as a scalar. The chosen argument, which may
			// itself be a range or array, is returned directly instead of inside a 1x1 array.
			if (arrayElementCount == 1) {
				return EvaluateSingleValue(arguments, context, array[0]);
			}
			// The result has the same shape as the index array. Each cell holds whatever that
			// element's index picked, or an error.
			VariantArray values = VariantArray.Create(array.Width, array.Height);
			for (int i = 0; i < arrayElementCount; i++) {
				values[i] = EvaluateSingleValue(arguments, context, array[i]);
			}
			return VariantValue.FromArray(values);
		}
		VariantValue EvaluateSingleValue(IList<VariantValue> arguments, WorkbookDataContext context, VariantValue indexValue) {
			VariantValue convertedIndexValue = GetNumericValue(indexValue, context);
			if (convertedIndexValue.IsError)
				return convertedIndexValue;
			// The cast truncates toward zero. For example, 2.9 picks choice 2, and 0.5 becomes 0,
			// which the range check rejects.
			return ChooseCore(arguments, context, (int)convertedIndexValue.NumericValue);
		}
		VariantValue ChooseCore(IList<VariantValue> arguments, WorkbookDataContext context, int index) {
			// arguments[0] is the index itself, so index 1 maps to arguments[1]. For example,
			// CHOOSE(3, a, b) has Count 3, and 3 > 2 gives the invalid-value error. Indexes above
			// 244 are rejected even when that many arguments exist.
			if (index < 1 || index > 244 || index > arguments.Count - 1)
				return VariantValue.ErrorInvalidValueInFunction;
			return arguments[index];
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// The index takes values or arrays but not references, while every choice may be a
			// reference.
			result.Add(new FunctionParameter(OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimitedWithSkip));
			return result;
		}
	}
	#endregion
}
