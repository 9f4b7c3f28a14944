/*
 * Backs one argument row of a function-arguments form: it holds the argument's name, description,
 * typed-in expression and expected type, and raises change notifications so a bound view
 * refreshes. Reading ValueOrType evaluates the typed expression against the active cell through
 * the static CalculateExpressionResult. That method parses and evaluates the expression, turns
 * ranges and arrays into display text, and reports invalid or error outcomes. The typed
 * conversions compare ParameterType with localized captions, so number, text or logical handling
 * applies only when it holds one of those captions.
 */
using DevExpress.Utils.Localization.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using System;

namespace DevExpress.XtraSpreadsheet.Forms {
	using System.Text;
	using DevExpress.Utils;
	public class FunctionArgumentViewModel : ViewModelBase {
		readonly DocumentModel documentModel;
		string name;
		string description;
		string value;
		string type;
		bool isRequired;
		bool isVisible;
		bool isInvalidOrError;
		/// <summary>
		/// Upper bound on array items rendered as text; larger arrays show as {...} or, for
		/// results, are cut down to at most this many items.
		/// </summary>
		const int maxItemsCountToShow = 100;
		public FunctionArgumentViewModel(DocumentModel documentModel) {
			// Guard rejects a null model, so every later evaluation can use documentModel without
			// a check.
			Guard.ArgumentNotNull(documentModel, "documentModel");
			this.documentModel = documentModel;
		}
		/// <summary>
		/// True for the Any, Reference, Array and Text kinds; ValueOrType uses it to blank out
		/// error results for arguments that may hold text.
		/// </summary>
		internal bool IsParameterTypeCanBeText { get { return FakeParameterType == FakeParameterType.Any || FakeParameterType == FakeParameterType.Reference
					|| FakeParameterType == FakeParameterType.Array || FakeParameterType == FakeParameterType.Text; } }
		internal FakeParameterType FakeParameterType { get; set; }
		public string Name {
			get { return name; }
			set {
				if (Name == value)
					return;
				name = value;
				OnPropertyChanged("Name");
			}
		}
		public string Description {
			get { return description; }
			set {
				if (Description == value)
					return;
				description = value;
				OnPropertyChanged("Description");
			}
		}
		public string Value {
			get { return value; }
			set {
				if (Value == value)
					return;
				this.value = value;
				OnPropertyChanged("Value");
				// ValueOrType is derived from Value, so it is announced too, making a bound view
				// read it again and re-evaluate.
				OnPropertyChanged("ValueOrType");
			}
		}
		/// <summary>
		/// Sets the field without raising PropertyChanged, so a bound view refreshes neither Value
		/// nor ValueOrType.
		/// </summary>
		internal void SetValueCore(string value) {
			this.value = value;
		}
		public string ParameterType {
			get { return type; }
			set {
				if (ParameterType == value)
					return;
				type = value;
				OnPropertyChanged("ParameterType");
				OnPropertyChanged("ValueOrType");
			}
		}
		public string ValueOrType {
			// Each read has a side effect: the expression is evaluated again and IsInvalidOrError
			// is updated, which may raise its own change notification.
			get {
				if (string.IsNullOrEmpty(Value)) {
					IsInvalidOrError = false;
					return ParameterType;
				}
				ExpressionCalculationResult result = CalculateExpressionResult(Value, documentModel, false, ParameterType);
				IsInvalidOrError = result.IsInvalidOrError;
				// For example, an expression that evaluates to an error in a Text argument shows
				// an empty string here, while IsInvalidOrError still flags it.
				if (result.IsError && IsParameterTypeCanBeText)
					return string.Empty;
				return result.Result;
			}
		}
		public bool IsRequired {
			get { return isRequired; }
			set {
				if (IsRequired == value)
					return;
				isRequired = value;
				OnPropertyChanged("IsRequired");
			}
		}
		public bool IsVisible {
			get { return isVisible; }
			set {
				if (IsVisible == value)
					return;
				isVisible = value;
				OnPropertyChanged("IsVisible");
			}
		}
		public bool IsInvalidOrError {
			get { return isInvalidOrError; }
			set {
				if (IsInvalidOrError == value)
					return;
				isInvalidOrError = value;
				OnPropertyChanged("IsInvalidOrError");
			}
		}
		public static ExpressionCalculationResult CalculateExpressionResult(string expressionText, DocumentModel documentModel, bool isResult, string parameterType) {
			// The active cell becomes the current cell so relative references resolve against it;
			// the finally block pops it on every path, including early returns and exceptions.
			documentModel.DataContext.PushCurrentCell(documentModel.ActiveSheet.Selection.ActiveCell);
			ExpressionCalculationResult result = new ExpressionCalculationResult();
			try {
				ParsedExpression parsedExpression = documentModel.DataContext.ParseExpression(expressionText, OperandDataType.Default, false);
				// A null parse result means the text is not a valid formula, so the localized
				// invalid-expression caption is returned instead of a value.
				if (parsedExpression == null) {
					result.IsInvalid = true;
					result.Result = GetInvalidExpressionText();
					return result;
				}
				VariantValue calculatedValue = parsedExpression.Evaluate(documentModel.DataContext);
				if (calculatedValue.IsCellRange) {
					CellRangeBase range = calculatedValue.CellRangeValue;
					// A range without a worksheet becomes the reference error.
					if (range.Worksheet == null)
						calculatedValue = VariantValue.ErrorReference;
					else if (range.CellCount > 1) {
						// Multi-cell ranges are shown as an array constant, which ArrayToText
						// shortens when it is large.
						calculatedValue = VariantValue.FromArray(new RangeVariantArray((CellRange)range));
						calculatedValue = ArrayToText(calculatedValue.ArrayValue, documentModel, isResult);
					}
					else if (range.CellCount == 1) {
						VariantValue rangeValue = range.GetFirstCellValue();
						calculatedValue = GetExpressionResultNoErrorVariantValue(documentModel, parameterType, rangeValue);
					}
				}
				else {
					// With a parameter type, error values pass through unchanged and are reported
					// by name below; without one, arrays become array text and other values use
					// the data context's text conversion.
					if (!string.IsNullOrEmpty(parameterType)) {
						if (!calculatedValue.IsError)
							calculatedValue = GetExpressionResultNoErrorVariantValue(documentModel, parameterType, calculatedValue);
					}
					else if (calculatedValue.IsArray)
						calculatedValue = ArrayToText(calculatedValue.ArrayValue, documentModel, isResult);
					else
						calculatedValue = calculatedValue.ToText(documentModel.DataContext);
				}
				result.IsError = calculatedValue.IsError;
				// Errors are reported by their error name; IsError lets callers tell this apart
				// from a normal result.
				result.Result = calculatedValue.IsError ? calculatedValue.ErrorValue.Name : calculatedValue.GetTextValue(documentModel.SharedStringTable);
				return result;
			}
			catch {
				result.IsInvalid = true;
				result.Result = GetInvalidExpressionText();
				return result;
			} finally {
				documentModel.DataContext.PopCurrentCell();
			}
		}
		/// <summary>
		/// Maps a non-error value to display text for the given parameter type, returned through
		/// VariantValue's string conversion. For Number and Logical, text becomes the
		/// invalid-value-in-function error and any other unmatched kind yields Empty.
		/// </summary>
		static VariantValue GetExpressionResultNoErrorVariantValue(DocumentModel documentModel, string parameterType, VariantValue value) {
			if (parameterType == FunctionArgumentsViewModel.GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentNumber)) {
				if (value.IsNumeric || value.IsBoolean || value.IsEmpty)
					return value.NumericValue.ToString();
				else if (value.IsText)
					return VariantValue.ErrorInvalidValueInFunction;
			}
			else if (parameterType == FunctionArgumentsViewModel.GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentText))
				return GetExpressionResultTextParameterType(value, documentModel.SharedStringTable);
			else if (parameterType == FunctionArgumentsViewModel.GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentLogical)) {
				// Numbers, booleans and empty values are shown as their boolean form in upper
				// case, for example TRUE.
				if (value.IsNumeric || value.IsBoolean || value.IsEmpty)
					return value.BooleanValue.ToString().ToUpper();
				else if (value.IsText)
					return VariantValue.ErrorInvalidValueInFunction;
			}
			else
				return GetExpressionResultAARParameterType(value, documentModel.SharedStringTable);
			return VariantValue.Empty;
		}
		static VariantValue GetExpressionResultTextParameterType(VariantValue value, SharedStringTable sharedStringTable) {
			VariantValue result = new VariantValue();
			string textResult;
			if (value.IsNumeric)
				textResult = value.NumericValue.ToString();
			else if (value.IsBoolean)
				textResult = value.BooleanValue.ToString().ToUpper();
			else
				textResult = value.GetTextValue(sharedStringTable);
			// Non-empty text is quoted, and an empty value is quoted even when its text is empty;
			// any other value yielding no text returns a default VariantValue.
			if (!string.IsNullOrEmpty(textResult) || value.IsEmpty)
				result = (VariantValue)GetExpressionResultFormatText(textResult);
			return result;
		}
		/// <summary>
		/// Used for every other parameter type: numbers and empty values appear unquoted as
		/// numbers, booleans in upper case, and non-empty text in quotes, so abc becomes "abc".
		/// </summary>
		static VariantValue GetExpressionResultAARParameterType(VariantValue value, SharedStringTable sharedStringTable) {
			VariantValue result = new VariantValue();
			if (value.IsNumeric || value.IsEmpty)
				result = value.NumericValue.ToString();
			else if (value.IsBoolean)
				result = value.BooleanValue.ToString().ToUpper();
			else {
				string textResult = value.GetTextValue(sharedStringTable);
				if (!string.IsNullOrEmpty(textResult))
					result = GetExpressionResultFormatText(textResult);
			}
			return result;
		}
		static string GetExpressionResultFormatText(string argument) {
			return string.Format("{0}{1}{0}", "\"", argument);
		}
		static string GetInvalidExpressionText() {
			return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_InvalidExpression);
		}
		static string ArrayToText(IVariantArray array, DocumentModel documentModel, bool isResult) {
			if (array == null)
				return string.Empty;
			// Width and Height are multiplied as long so the product cannot overflow int; a 20 by
			// 6 array has 120 items and exceeds the limit.
			if ((long)array.Width * array.Height > maxItemsCountToShow) {
				if (isResult && array.Count > 0)
					return ArrayToTextIfResult(array, documentModel);
				else
					return "{...}";
			}
			ParsedThingArray expression = new ParsedThingArray();
			expression.ArrayValue = array;
			StringBuilder expressionText = new StringBuilder();
			// Arrays within the limit are rendered by the same builder that writes array constants
			// in formulas.
			expression.BuildExpressionString(new System.Collections.Generic.Stack<int>(), expressionText, new StringBuilder(), documentModel.DataContext);
			return expressionText.ToString();
		}
		static string ArrayToTextIfResult(IVariantArray array, DocumentModel documentModel) {
			int maxColumnsCount = Math.Min(maxItemsCountToShow, array.Width);
			// Keeps as many whole rows as fit: 3 columns by 50 rows gives 3 columns and min(50,
			// 33) = 33 rows, which is 99 items, while a 200-column array keeps 100 columns and 1
			// row. Columns times rows never exceeds the limit, so the recursive ArrayToText call
			// does not truncate again.
			int maxRowsCount = Math.Min(array.Height, Math.Max(maxItemsCountToShow / maxColumnsCount, 1));
			VariantArray newArray = VariantArray.Create(maxColumnsCount, maxRowsCount);
			for (int i = 0, currentIndex = 0; currentIndex < maxRowsCount && i < maxItemsCountToShow; currentIndex++)
				for (int j = 0; j < maxColumnsCount && i < maxItemsCountToShow; j++)
					newArray.SetValue(currentIndex, j, array.GetValue(currentIndex, j));
			return ArrayToText(newArray, documentModel, false);
		}
	}
}
