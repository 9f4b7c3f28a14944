/*
 * Turns reference text into spreadsheet API ranges, and also joins or subtracts existing ranges.
 * Process parses the text under the invariant culture and the chosen reference style, then checks
 * that every token is reference-like. It then evaluates the expression against the data context
 * and wraps the resulting model range in a NativeRange bound to that range's worksheet. The static
 * helpers work on model ranges obtained through GetModelRange and wrap each result the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Data;
using DevExpress.XtraSpreadsheet.DocumentFormats.Xlsx.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeRangeReferenceParseHelper
	internal class NativeRangeReferenceParseHelper {
		/// <summary>
		/// Cell and area references (plain and 3d), names, the range, union and intersection
		/// operators, space attributes and table references; any other token, such as a function or
		/// constant, fails validation.
		/// </summary>
		static HashSet<Type> CreateAllowedExpressionTypeTable() {
			HashSet<Type> result = new HashSet<Type>();
			result.Add(typeof(ParsedThingRef));
			result.Add(typeof(ParsedThingRef3d));
			result.Add(typeof(ParsedThingArea));
			result.Add(typeof(ParsedThingArea3d));
			result.Add(typeof(ParsedThingName));
			result.Add(typeof(ParsedThingNameX));
			result.Add(typeof(ParsedThingRange));
			result.Add(typeof(ParsedThingUnion));
			result.Add(typeof(ParsedThingIntersect));
			result.Add(typeof(ParsedThingAttrSpace));
			result.Add(typeof(ParsedThingAttrSpaceSemi));
			result.Add(typeof(ParsedThingTable));
			result.Add(typeof(ParsedThingTableExt));
			return result;
		}
		static HashSet<Type> allowedExpressionTypeTable = CreateAllowedExpressionTypeTable();
		ParsedExpression ParseReference(WorkbookDataContext dataContext, string reference, Spreadsheet.ReferenceStyle style) {
			ParsedExpression parsedExpression = null;
			bool useR1C1ReferenceStyle = false;
			// Default defers to the workbook's own setting; an explicit style overrides it, and
			// any style other than R1C1 means A1.
			if (style == Spreadsheet.ReferenceStyle.Default)
				useR1C1ReferenceStyle = dataContext.UseR1C1ReferenceStyle;
			else
				useR1C1ReferenceStyle = style == Spreadsheet.ReferenceStyle.R1C1;
			// The culture and R1C1 flag are pushed so that the text is read independently of user
			// settings. They are popped in reverse order inside finally, which restores the
			// context even if parsing throws.
			dataContext.PushCulture(CultureInfo.InvariantCulture);
			dataContext.PushUseR1C1(useR1C1ReferenceStyle);
			try {
				parsedExpression = dataContext.ParseExpression(reference, OperandDataType.None, false);
			}
			finally {
				dataContext.PopUseR1C1();
				dataContext.PopCulture();
			}
			return parsedExpression;
		}
		public virtual Spreadsheet.Range Process(WorkbookDataContext dataContext, string reference, NativeWorksheet nativeWorksheet, Spreadsheet.ReferenceStyle style) {
			Guard.ArgumentNotNull(nativeWorksheet, "nativeWorksheet");
			ParsedExpression parsedExpression = ParseReference(dataContext, reference, style);
			ValidateExpressionType(parsedExpression);
			VariantValue calculatedRange = parsedExpression.Evaluate(dataContext);
			// The first token being a name tells ConvertToRange to use the defined-name error
			// messages.
			return ConvertToRange(calculatedRange, nativeWorksheet, parsedExpression[0] is ParsedThingName);
		}
		public virtual Spreadsheet.Range ConvertToRange(VariantValue calculatedRange, NativeWorksheet nativeWorksheet, bool isDefinedName) {
			// A #NAME? error from a defined-name reference means the name itself did not resolve.
			if (isDefinedName && calculatedRange.IsError && calculatedRange.ErrorValue.Type == ModelCellErrorType.Name)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorDefinedNameNotFounded);
			CellRangeBase innerRange = calculatedRange.CellRangeValue;
			if (innerRange != null && innerRange.RangeType == CellRangeType.UnionRange)
				CheckUnionRange((CellUnion)innerRange);
			// A null range means the expression evaluated to something other than a reference.
			if (innerRange == null || innerRange.Worksheet == null)
				if (isDefinedName)
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpressionInDefinedName);
				else
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpression);
			// For text such as "Sheet2!A1", the worksheet is looked up by name in the workbook, so
			// the result is bound to the sheet that holds the cells rather than the one passed in.
			if (innerRange.Worksheet != nativeWorksheet.ModelWorksheet)
				nativeWorksheet = (NativeWorksheet)nativeWorksheet.NativeWorkbook.Worksheets[innerRange.Worksheet.Name];
			return new NativeRange(innerRange, nativeWorksheet);
		}
		void CheckUnionRange(CellUnion cellUnion) {
			if (!cellUnion.CheckSheetSameness())
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorUnionRangesWithDifferentWorksheets);
			// Taking the first part's sheet is sound only after the sameness check above.
			cellUnion.Worksheet = cellUnion.InnerCellRanges[0].Worksheet;
		}
		public virtual void ValidateExpressionType(ParsedExpression expression) {
			bool isValidFormula = true;
			if (expression == null) {
				isValidFormula = false;
			}
			else {
				// Memory and attribute tokens pass whatever their subclass. Every other token must
				// match a table entry by its exact runtime type. A null expression counts as
				// invalid.
				for (int i = 0; i < expression.Count; i++) {
					if (expression[i] is ParsedThingMemBase)
						continue;
					if (expression[i] is ParsedThingAttrBase)
						continue;
					if (!allowedExpressionTypeTable.Contains(expression[i].GetType())) {
						isValidFormula = false;
						break;
					}
				}
			}
			if (!isValidFormula)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpression);
		}
		public static void ValidateRowColumnIndex(int index, string message) {
		}
		#region static
		/// <summary>
		/// The first range fixes the worksheet, and a later range on another sheet is reported as
		/// an error. Each input is flattened into areas: for example, A1:B2 plus a union of C1 and
		/// D4 yields three areas and therefore a CellUnion. No ranges give null, and exactly one
		/// area gives a plain NativeRange.
		/// </summary>
		internal static Spreadsheet.Range CreateUnion(IEnumerable<Spreadsheet.Range> enumerable) {
			List<CellRangeBase> innerRanges = new List<CellRangeBase>();
			NativeWorksheet worksheet = null;
			foreach (Spreadsheet.Range range in enumerable) {
				if (worksheet == null)
					worksheet = (NativeWorksheet)range.Worksheet;
				else if (range.Worksheet != worksheet) {
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorUnionRangesWithDifferentWorksheets);
				}
				CellRangeBase innerRange = worksheet.GetModelRange(range);
				foreach (CellRange cellRange in innerRange.GetAreasEnumerable())
					innerRanges.Add(cellRange);
			}
			if (innerRanges.Count == 0) {
				return null;
			}
			else if (innerRanges.Count == 1) {
				return new NativeRange(innerRanges[0], worksheet);
			}
			else {
				CellUnion innerRange = new CellUnion(worksheet.ModelWorksheet, innerRanges);
				return new NativeRange(innerRange, worksheet);
			}
		}
		/// <summary>
		/// Lets callers pass ranges as separate arguments.
		/// </summary>
		internal static Spreadsheet.Range CreateUnion(params Spreadsheet.Range[] args) {
			return CreateUnion((IEnumerable<Spreadsheet.Range>)args);
		}
		/// <summary>
		/// Both ranges must share a worksheet. A null result from the model's ExcludeRange is
		/// returned as null instead of being wrapped.
		/// </summary>
		internal static Spreadsheet.Range ExcludeRange(Spreadsheet.Range range, Spreadsheet.Range other) {
			NativeWorksheet nativeWorksheet1 = (NativeWorksheet)range.Worksheet;
			if (other.Worksheet != nativeWorksheet1)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorExcludeRangeFromAnotherWorksheet);
			CellRangeBase cellRange1 = nativeWorksheet1.GetModelRange(range);
			CellRangeBase cellRange2 = nativeWorksheet1.GetModelRange(other);
			CellRangeBase result = cellRange1.ExcludeRange(cellRange2);
			if (result == null)
				return null;
			return new NativeRange(result, nativeWorksheet1);
		}
		#endregion
	}
	#endregion
}
