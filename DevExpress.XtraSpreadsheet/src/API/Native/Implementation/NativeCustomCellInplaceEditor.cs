/*
 * Adapts a model CustomCellInplaceEditorInfo to the public CustomCellInplaceEditor interface for
 * one worksheet. Every property checks validity first, then reads or writes the model info,
 * converting between the API ValueObject and the model's value, formula or range forms.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Utils;
using CustomCellInplaceEditorType = DevExpress.Spreadsheet.CustomCellInplaceEditorType;
using Range = DevExpress.Spreadsheet.Range;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using System.Globalization;
	internal class NativeCustomCellInplaceEditor : NativeObjectBase, CustomCellInplaceEditor {
		readonly NativeWorksheet nativeWorksheet;
		readonly CustomCellInplaceEditorInfo modelEditorInfo;
		public NativeCustomCellInplaceEditor(NativeWorksheet nativeWorksheet, CustomCellInplaceEditorInfo modelEditorInfo) {
			Guard.ArgumentNotNull(nativeWorksheet, "worksheet");
			Guard.ArgumentNotNull(modelEditorInfo, "modelEditorInfo");
			this.nativeWorksheet = nativeWorksheet;
			this.modelEditorInfo = modelEditorInfo;
		}
		WorkbookDataContext DataContext { get { return nativeWorksheet.ModelWorkbook.DataContext; } }
		public Range Range {
			get {
				CheckValid();
				return new NativeRange(modelEditorInfo.Range, nativeWorksheet);
			}
		}
		public CustomCellInplaceEditorType EditorType {
			get {
				CheckValid();
				return (CustomCellInplaceEditorType)modelEditorInfo.Type;
			}
		}
		/// <summary>
		/// The getter tries ValueObjectCreator first. When that yields null it falls back to the
		/// stored formula text: no body gives Empty, and no parsed tokens gives an empty formula
		/// with the '='-prefixed body as display text. Otherwise it returns that body together with
		/// an invariant-culture rebuild of the expression.
		/// </summary>
		public ValueObject Value {
			get {
				CheckValid();
				ParsedExpression expression = modelEditorInfo.Expression;
				ValueObject result = CreateValueObject(expression);
				if (result != null)
					return result;
				if (modelEditorInfo.FormulaData == null || String.IsNullOrEmpty(modelEditorInfo.FormulaData.FormulaBody))
					return ValueObject.Empty;
				string displayText = String.Concat('=', modelEditorInfo.FormulaData.FormulaBody);
				if (expression == null || expression.Count < 1)
					return new ValueObject(String.Empty, displayText);
				WorkbookDataContext dataContext = DataContext;
				// The culture is popped in finally, so an exception while building the string
				// cannot leave the data context in invariant culture.
				dataContext.PushCulture(CultureInfo.InvariantCulture);
				try {
					return new ValueObject(displayText, String.Concat('=', expression.BuildExpressionString(dataContext)));
				} finally {
					dataContext.PopCulture();
				}
			}
			set {
				CheckValid();
				CustomCellInplaceEditorArgumentsChecker.CheckComboBoxValue(EditorType, value);
				if(value == null || value.IsEmpty)
					modelEditorInfo.InvalidateExpression();
				else if(value.IsText || value.IsNumeric || value.IsBoolean)
					modelEditorInfo.SetValue(value.ModelValue, nativeWorksheet.ModelWorkbook);
				else if(value.IsFormula) {
					// An empty localized formula means only the invariant form was supplied, so
					// that text is used and flagged as invariant.
					bool defInvariant = String.IsNullOrEmpty(value.Formula);
					modelEditorInfo.SetFormula(defInvariant ? value.FormulaInvariant : value.Formula, defInvariant, nativeWorksheet.ModelWorkbook);
				} else if(value.IsRange) {
					Range valueRange = value.RangeValue;
					// The range may belong to another worksheet, so its own parent converts it to
					// a model range.
					NativeWorksheet nativeWorksheetParent = (NativeWorksheet)valueRange.Worksheet;
					modelEditorInfo.SetRange(nativeWorksheetParent.GetModelRange(valueRange), nativeWorksheet.ModelWorkbook);
				}
			}
		}
		public bool UseOnlyVisibleDataRange {
			get {
				CheckValid();
				return modelEditorInfo.UseOnlyVisibleDataRange;
			}
			set {
				CheckValid();
				// Checked against the editor type and the current Value before it is stored.
				CustomCellInplaceEditorArgumentsChecker.CheckUseOnlyVisibleDataRangeProperty(EditorType, Value, value);
				modelEditorInfo.UseOnlyVisibleDataRange = value;
			}
		}
		ValueObject CreateValueObject(ParsedExpression expression) {
			return ValueObjectCreator.Create(expression, modelEditorInfo.Range.TopLeft, nativeWorksheet.NativeWorkbook);
		}
		internal bool IsRangeIntersects(Range range) {
			CellRangeBase modelRange = nativeWorksheet.GetModelRange(range);
			return modelEditorInfo.Range.Intersects(modelRange);
		}
	}
}
