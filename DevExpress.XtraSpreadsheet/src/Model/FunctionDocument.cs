/*
 * Implements a group of worksheet functions; each class supplies a name, a numeric code, a
 * parameter list and a return type, and computes its result in EvaluateCore or EvaluateArgument.
 * The financial functions (EFFECT, NOMINAL, PDURATION, RRI, SYD) convert their arguments to
 * numbers in order, return the first conversion error unchanged, then check ranges and report bad
 * input as a number error. ISFORMULA, SHEET and SHEETS inspect references, sheet names or the
 * workbook's sheet list. PARAMETER and RANGE consult the workbook's MailMergeProcessor and fall
 * back to a placeholder or to the unchanged argument when none is present. IFNA substitutes a
 * fallback for #N/A, element by element when given an array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraSpreadsheet.Localization;


namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionEffect
	/// <summary>
	/// Turns a nominal annual rate and a count of compounding periods into the effective rate (1 +
	/// rate/n)^n - 1; for example rate 0.12 and n 12 give 1.01^12 - 1, about 0.1268.
	/// </summary>
	public class FunctionEffect : WorksheetFunctionBase {
		/// <summary>
		/// Built once when the type is initialized and shared by every instance, since the
		/// parameter list never changes.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "EFFECT"; } }
		public override int Code { get { return 446; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Arguments are read in order, so an error in the rate is returned before the period
			// count is looked at.
			VariantValue result = GetNumberValue(arguments[0], context);
			if (result.IsError)
				return result;
			double interestRate = result.NumericValue;
			result = GetNumberValue(arguments[1], context);
			if (result.IsError)
				return result;
			// The period count is truncated toward zero before validation, so 4.9 acts as 4 and
			// 0.5 becomes 0, which then fails the check below.
			int numberOfPeriodsYear = (int)result.NumericValue;
			if (interestRate <= 0 || numberOfPeriodsYear < 1)
				return VariantValue.ErrorNumber;
			double positiveValue = (double)(1 + interestRate / numberOfPeriodsYear);
			// The power uses the truncated integer count; a large count can overflow to infinity,
			// which is reported as #NUM! rather than returned.
			positiveValue = ExponentiationHelper.GetPower(positiveValue, numberOfPeriodsYear) - 1;
			if (Double.IsInfinity(positiveValue))
				return VariantValue.ErrorNumber;
			return positiveValue;
		}
		/// <summary>
		/// Filters an argument before numeric conversion: empty gives #N/A, a direct boolean gives
		/// #VALUE!, and a range gives #VALUE! when it has more than one cell or its first cell is
		/// boolean; anything else goes to ToNumeric.
		/// </summary>
		protected VariantValue GetNumberValue(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			if (argument.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			if (argument.IsCellRange) {
				// Only the first cell is read, because a multi-cell range is rejected anyway in
				// the same test.
				VariantValue value = argument.CellRangeValue.GetFirstCellValue();
				if (argument.CellRangeValue.CellCount > 1 || value.IsBoolean)
					return VariantValue.ErrorInvalidValueInFunction;
			}
			return argument.ToNumeric(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionNominal
	/// <summary>
	/// Inverse of EFFECT: returns n * ((1 + effective)^(1/n) - 1); for example effective 0.1268 and
	/// n 12 give back about 0.12.
	/// </summary>
	public class FunctionNominal : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "NOMINAL"; } }
		public override int Code { get { return 445; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue result = GetNumberValue(arguments[0], context);
			if (result.IsError)
				return result;
			double effectiveRate = result.NumericValue;
			result = GetNumberValue(arguments[1], context);
			if (result.IsError)
				return result;
			// Truncated like the EFFECT period count, so fractional counts below 1 are rejected.
			int numberOfPeriodsYear = (int)result.NumericValue;
			if (effectiveRate <= 0 || numberOfPeriodsYear < 1)
				return VariantValue.ErrorNumber;
			// The (double)1 keeps the exponent fractional; an integer 1 / n would be 0 for any n
			// above 1 and the result would always be 0.
			return numberOfPeriodsYear * (Math.Pow(1 + effectiveRate, (double)1 / numberOfPeriodsYear) - 1);
		}
		/// <summary>
		/// Same argument filtering as EFFECT's GetNumberValue, repeated here because each class
		/// declares its own copy.
		/// </summary>
		protected VariantValue GetNumberValue(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			if (argument.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			if (argument.IsCellRange) {
				VariantValue value = argument.CellRangeValue.GetFirstCellValue();
				if (argument.CellRangeValue.CellCount > 1 || value.IsBoolean)
					return VariantValue.ErrorInvalidValueInFunction;
			}
			return argument.ToNumeric(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionPDuration
	/// <summary>
	/// Returns how many periods an investment needs to grow from the present value to the target at
	/// the given rate, as (ln(target) - ln(present)) / ln(1 + rate); rate 0.025, present 2000 and
	/// target 2200 give ln(1.1)/ln(1.025), about 3.86.
	/// </summary>
	public class FunctionPDuration : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "PDURATION"; } }
		public override int Code { get { return 16442; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Arguments go straight to ToNumeric here, without the empty, boolean and multi-cell
			// filtering that EFFECT and NOMINAL apply.
			VariantValue result = arguments[0].ToNumeric(context);
			if (result.IsError)
				return result;
			double interestRate = result.NumericValue;
			result = arguments[1].ToNumeric(context);
			if (result.IsError)
				return result;
			double investmentValue = result.NumericValue;
			result = arguments[2].ToNumeric(context);
			if (result.IsError)
				return result;
			double resultValue = result.NumericValue;
			// All three values must be positive, which keeps both logarithms defined and makes
			// ln(1 + rate) greater than zero.
			if (interestRate <= 0 || investmentValue <= 0 || resultValue <= 0)
				return VariantValue.ErrorNumber;
			double positiveValue = (Math.Log(resultValue) - Math.Log(investmentValue)) / Math.Log(1 + interestRate);
			// An infinite quotient is reported as #DIV/0!, unlike the #NUM! used by the other
			// financial functions in this file.
			if (Double.IsInfinity(positiveValue))
				return VariantValue.ErrorDivisionByZero;
			return positiveValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionRRI
	/// <summary>
	/// Returns the equivalent per-period growth rate from present to future value over n periods,
	/// (future/present)^(1/n) - 1; for example 96 periods from 10000 to 11000 give 1.1^(1/96) - 1,
	/// about 0.00099.
	/// </summary>
	public class FunctionRRI : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "RRI"; } }
		public override int Code { get { return 16443; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue result = arguments[0].ToNumeric(context);
			if (result.IsError)
				return result;
			double numberOfPeriodicPayments = result.NumericValue;
			result = arguments[1].ToNumeric(context);
			if (result.IsError)
				return result;
			double presentValue = result.NumericValue;
			result = arguments[2].ToNumeric(context);
			if (result.IsError)
				return result;
			double futureValue = result.NumericValue;
			// A future value of zero passes the check and yields 0^(1/n) - 1 = -1; present value
			// and period count must be strictly positive.
			if (numberOfPeriodicPayments <= 0 || presentValue <= 0 || futureValue < 0)
				return VariantValue.ErrorNumber;
			// The (double)1 keeps the exponent fractional, as in NOMINAL.
			double positiveValue = Math.Pow(futureValue / presentValue, (double)1 / numberOfPeriodicPayments) - 1;
			if (Double.IsInfinity(positiveValue))
				return VariantValue.ErrorNumber;
			return positiveValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionSyd
	/// <summary>
	/// Computes sum-of-years'-digits depreciation for one period, delegating the arithmetic to
	/// DepreciationCalculator after validating the inputs.
	/// </summary>
	public class FunctionSyd : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		/// <summary>
		/// Four value parameters, read as cost, salvage, life and the period being asked for.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			list.Add(new FunctionParameter(OperandDataType.Value));
			return list;
		}
		public override string Name { get { return "SYD"; } }
		public override int Code { get { return 143; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue result = arguments[0].ToNumeric(context);
			if (result.IsError)
				return result;
			double cost = result.NumericValue;
			result = arguments[1].ToNumeric(context);
			if (result.IsError)
				return result;
			double salvageValue = result.NumericValue;
			result = arguments[2].ToNumeric(context);
			if (result.IsError)
				return result;
			double numperOfPeriods = result.NumericValue;
			result = arguments[3].ToNumeric(context);
			if (result.IsError)
				return result;
			double requiredPeriod = result.NumericValue;
			// Salvage must be non-negative, life positive, and the period must lie in (0, life];
			// cost itself is not range-checked here.
			if (salvageValue < 0 || numperOfPeriods <= 0 || requiredPeriod <= 0 || requiredPeriod > numperOfPeriods)
				return VariantValue.ErrorNumber;
			double resultValue = DepreciationCalculator.CalculateSYD(cost, salvageValue, numperOfPeriods, requiredPeriod);
			// A finite result is returned as is; an infinite one becomes #NUM!.
			if (!Double.IsInfinity(resultValue))
				return resultValue;
			return VariantValue.ErrorNumber;
		}
	}
	#endregion
	#region FunctionIsFormula
	/// <summary>
	/// Takes a reference and returns TRUE when the top-left cell of its first inner range holds a
	/// formula.
	/// </summary>
	public class FunctionIsFormula : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ISFORMULA"; } }
		public override int Code { get { return 16447; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsError)
				return argument;
			// Anything that is not a reference, such as a typed number or text, gives #VALUE!.
			if (!argument.IsCellRange)
				return VariantValue.ErrorInvalidValueInFunction;
			CellRangeBase rangeValue = argument.CellRangeValue;
			// For a multi-area reference only the first area is used, and TryGetCellRelative(0, 0)
			// picks that area's top-left cell.
			CellRange innerRange = rangeValue.GetFirstInnerCellRange();
			ICell cell = innerRange.TryGetCellRelative(0, 0) as ICell;
			// When no ICell is found at that position the answer is FALSE rather than an error.
			if (cell == null)
				return false;
			return cell.HasFormula;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Reference));
			return list;
		}
	}
	#endregion
	#region FunctionSheet
	/// <summary>
	/// Returns the 1-based position of a sheet in the workbook's sheet list, chosen from the
	/// current cell, a sheet name or a reference.
	/// </summary>
	public class FunctionSheet : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SHEET"; } }
		public override int Code { get { return 16448; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			// Stays null for argument kinds not handled below, such as numbers or booleans, which
			// then yield #N/A.
			Worksheet worksheet = null;
			if (argument.IsError)
				return argument;
			// With no argument the sheet holding the formula's current cell is used.
			if (argument.IsEmpty)
				worksheet = context.CurrentCell.Sheet as Worksheet;
			// Text is looked up as a sheet name; an unknown name, or a sheet that is not a
			// Worksheet, leaves null and gives #N/A.
			if (argument.IsInlineText)
				worksheet = context.Workbook.GetSheetByName(argument.InlineTextValue) as Worksheet;
			if (argument.IsCellRange)
				worksheet = argument.CellRangeValue.Worksheet as Worksheet;
			if (worksheet == null)
				return VariantValue.ErrorValueNotAvailable;
			// IndexOf is zero-based, so the third sheet gives 2 + 1 = 3; the double cast makes the
			// result a numeric value.
			return (double)context.Workbook.Sheets.IndexOf(worksheet) + 1;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionSheets
	/// <summary>
	/// Counts sheets: all sheets in the workbook with no argument, otherwise the distinct sheets a
	/// reference spans.
	/// </summary>
	public class FunctionSheets : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SHEETS"; } }
		public override int Code { get { return 16449; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsError)
				return argument;
			// With no argument the total number of sheets in the workbook is returned.
			if (argument.IsEmpty)
				return context.Workbook.Sheets.Count;
			if (argument.IsNumeric)
				return VariantValue.ErrorValueNotAvailable;
			// When the argument carries no range, the null check below returns #VALUE!.
			CellRangeBase range = argument.CellRangeValue;
			if (range == null)
				return VariantValue.ErrorInvalidValueInFunction;
			if (range.RangeType == CellRangeType.UnionRange) {
				CellUnion unionRange = (CellUnion)range;
				// The dictionary serves only as a set of sheet names; the stored 0 values are
				// never read. A union of Sheet1!A1, Sheet1!B2 and Sheet2!C3 counts 2.
				Dictionary<string, int> nameList = new Dictionary<string, int>();
				foreach (CellRangeBase item in unionRange.InnerCellRanges) {
					if (!nameList.ContainsKey(item.Worksheet.Name))
						nameList.Add(item.Worksheet.Name, 0);
				}
				return nameList.Count;
			}
			// A single contiguous range always lies on one sheet, so it counts 1; any other range
			// type gives #VALUE!.
			if (range.RangeType == CellRangeType.CellRange)
				return 1d;
			return VariantValue.ErrorInvalidValueInFunction;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return list;
		}
	}
	#endregion
	#region FunctionMailMergeParameter
	/// <summary>
	/// Resolves a mail-merge parameter by name to its current value, or returns a bracketed
	/// placeholder when it cannot be resolved.
	/// </summary>
	public class FunctionMailMergeParameter : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "PARAMETER"; } }
		public override int Code { get { return 16643; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Not volatile, so it is not recalculated on every recalculation of the workbook.
		/// </summary>
		public override bool IsVolatile { get { return false; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			MailMergeProcessor processor = context.Workbook.MailMergeProcessor;
			// The argument is optional; without one the name is the empty string.
			VariantValue argument = string.Empty;
			if (arguments.Count > 0)
				argument = arguments[0];
			if (argument.IsError)
				return argument;
			string parameterName = argument.ToText(context)
				.GetTextValue(context.Workbook.SharedStringTable);
			// Placeholder returned whenever the processor, the document model or the named
			// parameter is missing; name Region gives "[Parameters.Region]".
			string result = "[Parameters." + parameterName + "]";
			if (processor == null)
				return result;
			// The current workbook must be a DocumentModel for lookup to proceed; otherwise the
			// placeholder is returned.
			DocumentModel model = context.CurrentWorkbook as DocumentModel;
			if (model == null)
				return result;
			SpreadsheetParameter parameter = DevExpress.XtraReports.Parameters.ParameterHelper.GetByName<SpreadsheetParameter>(
				processor.Parameters, parameterName);
			if (parameter == null)
				return result;
			// double, int and bool map to the matching cell value; decimal, short, long and float
			// are widened to double; DateTime is stored through SetDateTime with the context;
			// anything else becomes text via ParameterHelper.
			object value = parameter.Value;
			if (value is double)
				return (VariantValue)((double)value);
			if (value is int)
				return (VariantValue)((int)value);
			if (value is bool)
				return (VariantValue)((bool)value);
			if (value is decimal || value is short || value is long || value is float)
				return Convert.ToDouble(value);
			if (value is DateTime) {
				VariantValue variant = new VariantValue();
				variant.SetDateTime((DateTime)value, context);
				return variant;
			}
			return ParameterHelper.ConvertValueToString(value);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Value,
				FunctionParameterOption.NonRequired));
			return list;
		}
	}
	#endregion
	#region FunctionRange
	/// <summary>
	/// Maps a reference through the mail-merge processor to the range it corresponds to, returning
	/// a reference.
	/// </summary>
	public class FunctionRange : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "RANGE"; } }
		public override int Code { get { return 16641; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Reference; } }
		public override bool IsVolatile { get { return false; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			MailMergeProcessor processor = context.Workbook.MailMergeProcessor;
			VariantValue argument = arguments[0];
			if (argument.IsError)
				return argument;
			// Without a mail-merge processor the reference is returned unchanged.
			if (processor == null)
				return argument;
			CellRangeBase range = processor.GetRangeByCellRange(argument.CellRangeValue);
			// A reference the processor cannot map gives #VALUE!.
			if (range == null)
				return VariantValue.ErrorInvalidValueInFunction;
			return VariantValue.Create(range);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			list.Add(new FunctionParameter(OperandDataType.Reference));
			return list;
		}
	}
	#endregion
	#region FunctionIfNA
	/// <summary>
	/// Returns the second argument wherever the first evaluates to #N/A and keeps the first
	/// otherwise; other errors pass through untouched.
	/// </summary>
	public class FunctionIfNA : FunctionIfBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IFNA"; } }
		public override int Code { get { return 16444; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value | OperandDataType.Array; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			// Arrays are handled element by element; single values compare once.
			if (value.IsArray)
				return EvaluateArrayValue(value.ArrayValue, arguments[1], context);
			else
				return EvaluateSingleValue(value, arguments[1], context);
		}
		VariantValue EvaluateArrayValue(IVariantArray array, VariantValue valueIfError, WorkbookDataContext context) {
			int width = array.Width;
			int height = array.Height;
			// The result takes the larger width and height of the two inputs; a 3-wide, 2-high
			// array with a 1-wide, 3-high fallback gives a 3 by 3 result.
			width = Math.Max(width, GetArrayWidth(valueIfError));
			height = Math.Max(height, GetArrayHeight(valueIfError));
			VariantArray result = VariantArray.Create(width, height);
			for (int i = 0; i < height; i++) {
				for (int j = 0; j < width; j++) {
					VariantValue value = array.GetValue(i, j);
					// Only #N/A elements are replaced, using the fallback's element for that
					// position as chosen by PrepareArrayElement.
					if (value == VariantValue.ErrorValueNotAvailable)
						result.SetValue(i, j, PrepareArrayElement(valueIfError, i, j));
					else
						result.SetValue(i, j, value);
				}
			}
			return VariantValue.FromArray(result);
		}
		protected VariantValue EvaluateSingleValue(VariantValue conditionValue, VariantValue valueIfError, WorkbookDataContext context) {
			if (conditionValue == VariantValue.ErrorValueNotAvailable)
				return valueIfError;
			else
				return conditionValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection list = new FunctionParameterCollection();
			// The tested value may be a value or an array; the fallback may also be a reference.
			list.Add(new FunctionParameter(OperandDataType.Value | OperandDataType.Array));
			list.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			return list;
		}
	}
	#endregion
}
