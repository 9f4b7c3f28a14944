/*
 * Holds the settings of a custom in-place cell editor bound to a cell range: its editor type, a
 * FormulaData that carries the editor's expression, how that expression is read (value, formula or
 * array), and a number format index. Each public Set method replaces FormulaData with a fresh
 * instance built from a value, a range, formula text or list text, and records the matching
 * ExpressionType. GetExpression turns it back into text according to ExpressionType, and isExport
 * chooses raw text over display formatting. When cells are inserted or removed, OnRangeInserting
 * and OnRangeRemoving rewrite both the bound range and the expression through the notification
 * context's visitor, and range changes go through an undoable history item.
 */
namespace DevExpress.XtraSpreadsheet.Internal {
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export;
	using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import;
	using DevExpress.XtraSpreadsheet.Model;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	public class CustomCellInplaceEditorInfo {
		/// <summary>
		/// Static and writable, so each new instance takes whatever value this holds when its
		/// constructor runs.
		/// </summary>
		public static int DefaultNumberFormatIndex = 0;
		public CustomCellInplaceEditorInfo(CustomCellInplaceEditorType type, CellRangeBase range) {
			Guard.ArgumentNotNull(range, "range");
			this.Range = range;
			this.Type = type;
			this.NumberFormatIndex = DefaultNumberFormatIndex;
		}
		public CustomCellInplaceEditorType Type { get; private set; }
		public CellRangeBase Range { get; set; }
		/// <summary>
		/// Null until a Set method runs and again after InvalidateExpression; while null,
		/// Expression is null and GetExpression returns an empty string.
		/// </summary>
		public FormulaData FormulaData { get; private set; }
		public ParsedExpression Expression { 
			get { return FormulaData == null ? null : FormulaData.Expression; }
		}
		public CustomCellInplaceEditorExpressionType ExpressionType { get; set; }
		public int NumberFormatIndex { get; set; }
		public bool UseOnlyVisibleDataRange { get; set; }
		/// <summary>
		/// Compares only Type and Expression, so Range, ExpressionType and NumberFormatIndex are
		/// ignored; other must not be null.
		/// </summary>
		public bool EqualsInfo(CustomCellInplaceEditorInfo other) {
			return Type == other.Type && object.Equals(Expression, other.Expression);
		}
		public void InvalidateExpression() {
			FormulaData = null;
		}
		/// <summary>
		/// Unlike the public setters, this leaves ExpressionType as it was, so the caller must keep
		/// the two consistent.
		/// </summary>
		internal void SetExpressionCore(ParsedExpression expression, DocumentModel documentModel) {			
			FormulaData = new FormulaData(documentModel);
			FormulaData.Expression = expression;
		}
		public void SetValue(VariantValue value, DocumentModel documentModel) {			
			FormulaData = new FormulaData(documentModel);
			FormulaData.Expression = BasicExpressionCreator.CreateExpressionForVariantValue(value, OperandDataType.Default, documentModel.DataContext);
			ExpressionType = CustomCellInplaceEditorExpressionType.Value;
		}
		public void SetRange(CellRangeBase range, DocumentModel documentModel) {
			FormulaData = new FormulaData(documentModel);
			ParsedExpression expression = new ParsedExpression();
			// The creator is told whether the target range lies on the same worksheet as the
			// editor's own Range (SameSheet) or on another one (OtherSheet).
			BasicExpressionCreatorParameter parameter = Range.Worksheet == range.Worksheet ? BasicExpressionCreatorParameter.SameSheet : BasicExpressionCreatorParameter.OtherSheet;
			BasicExpressionCreator.CreateCellRangeExpression(expression, range, parameter, OperandDataType.Default, documentModel.DataContext);
			FormulaData.Expression = expression;
			ExpressionType = CustomCellInplaceEditorExpressionType.Formula;
		}
		public void SetFormula(string formula, bool invariant, DocumentModel documentModel) {
			FormulaData = new FormulaData(documentModel);
			// Pushing the invariant culture lets formula text written with invariant separators
			// parse whatever the workbook culture is; the finally block pops it even if parsing
			// throws, so the data context is not left in the invariant culture.
			if (invariant) {
				WorkbookDataContext dataContext = documentModel.DataContext;
				dataContext.PushCulture(CultureInfo.InvariantCulture);
				try {
					FormulaData.TrySetFormulaBody(formula);
				} finally {
					dataContext.PopCulture();
				}
			} else
				FormulaData.TrySetFormulaBody(formula);
			ExpressionType = CustomCellInplaceEditorExpressionType.Formula;
		}
		public void SetFormulaTemporarily(string formula, DocumentModel documentModel) {
			FormulaData = new FormulaData(documentModel);
			FormulaData.SetFormulaBodyTemporarily(formula);
			ExpressionType = CustomCellInplaceEditorExpressionType.Formula;
		}
		/// <summary>
		/// Any expressionType other than Value or Formula is handled as array list text; during
		/// import initialization, formula text goes through SetFormulaBodyTemporarily instead of
		/// TrySetFormulaBody.
		/// </summary>
		public void SetExpression(string textExpression, CustomCellInplaceEditorExpressionType expressionType, DocumentModel documentModel, bool isImportInitialize) {
			FormulaData = new FormulaData(documentModel);
			if (expressionType == CustomCellInplaceEditorExpressionType.Value)
				SetExpressionValue(textExpression, documentModel);
			else if (expressionType == CustomCellInplaceEditorExpressionType.Formula)
				SetExpressionFormula(textExpression, isImportInitialize);
			else
				SetExpressionArray(textExpression, documentModel);
		}
		void SetExpressionValue(string textExpression, DocumentModel documentModel) {
			FormattedVariantValue cellValue = CellValueFormatter.GetValue(VariantValue.Empty, textExpression, documentModel.DataContext, true);
			FormulaData.Expression = BasicExpressionCreator.CreateExpressionForVariantValue(cellValue.Value, OperandDataType.Default, documentModel.DataContext);
			ExpressionType = CustomCellInplaceEditorExpressionType.Value;
		}
		void SetExpressionFormula(string textExpression, bool isImportInitialize) {
			if (isImportInitialize)
				FormulaData.SetFormulaBodyTemporarily(textExpression);
			else
				FormulaData.TrySetFormulaBody(textExpression);
			ExpressionType = CustomCellInplaceEditorExpressionType.Formula;
		}
		void SetExpressionArray(string text, DocumentModel documentModel) {
			// Splits on the workbook's list separator; with a comma separator, "Yes, No" gives
			// "Yes" and " No", and GetVariantArray trims the second item to "No".
			string[] values = DataValidationListParser.GetValuesArray(text, documentModel.DataContext.GetListSeparator());
			VariantArray variantArray = GetVariantArray(values);
			ParsedThingArray array = new ParsedThingArray(variantArray);
			ParsedExpression parsedExpression = new ParsedExpression();
			parsedExpression.Add(array);
			FormulaData.Expression = parsedExpression;
			ExpressionType = CustomCellInplaceEditorExpressionType.Array;
		}
		VariantArray GetVariantArray(string[] textValues) {
			// The array is sized by the item count, and item i is stored trimmed at index (0, i).
			VariantArray vArray = VariantArray.Create(textValues.Length, 1);
			for (int i = 0; i < textValues.Length; i++) {
				vArray.SetValue(0, i, textValues[i].Trim());
			}
			return vArray;
		}
		public string GetExpression(DocumentModel documentModel, bool isExport) {
			string result = string.Empty;
			// No expression has been set, or it was invalidated.
			if(FormulaData == null)
				return result;
			switch (ExpressionType) {
				case CustomCellInplaceEditorExpressionType.Value:
					result = GetValueBody(documentModel, isExport);
					break;
				case CustomCellInplaceEditorExpressionType.Formula:
					result = GetFormulaBody(isExport);
					break;
				case CustomCellInplaceEditorExpressionType.Array:
					result = GetArrayBody(documentModel, result, isExport);
					break;
				default:
					// Only the three known expression types are accepted; any other value throws.
					throw new System.ArgumentException("Invalid CustomCellInplaceEditorExpressionType" + ExpressionType);
			}
			return result;
		}
		string GetValueBody(DocumentModel documentModel, bool isExport) {
			VariantValue value = FormulaData.CachedValue;
			// A range or array result cannot be shown as one formatted value, so the stored
			// formula text is returned instead.
			if (value.IsCellRange || value.IsArray)
				return FormulaData.FormulaBody;
			// For display, the value goes through the editor's number format; for export, it is
			// plain text.
			if(!isExport)
				return GetFormattedValue(value, documentModel);
			return value.ToText(documentModel.DataContext).GetTextValue(documentModel.SharedStringTable);
		}
		string GetFormulaBody(bool isExport) {
			// Export omits the leading equals sign and display adds it, so the body A1:A3 becomes
			// "=A1:A3" for display.
			return isExport ? FormulaData.FormulaBody : "=" + FormulaData.FormulaBody;
		}
		/// <summary>
		/// result arrives as the empty string from GetExpression and is returned unchanged when the
		/// cached value is not an array or the array has no items.
		/// </summary>
		string GetArrayBody(DocumentModel documentModel, string result, bool isExport) {
			VariantValue value = FormulaData.CachedValue;
			if (value.IsArray) {
				StringBuilder sb = new StringBuilder();
				IVariantArray array = value.ArrayValue;
				for (int i = 0; i < array.Count; ++i) {
					if(isExport)
						sb.AppendFormat("{0},", array[i].ToText(documentModel.DataContext).GetTextValue(documentModel.SharedStringTable));
					else
						sb.AppendFormat("{0},", GetFormattedValue(array[i], documentModel));
				}
				// Each item is followed by a comma, so the last one is removed: items 1 and 2 give
				// "1,2," and then "1,2".
				if (sb.Length > 0) {
					sb.Remove(sb.Length - 1, 1);
					result = sb.ToString();
				}
			}
			return result;
		}
		string GetFormattedValue(VariantValue value, DocumentModel documentModel) {
			WorkbookDataContext context = documentModel.DataContext;
			// A negative index means no number format, and the value is shown as plain text.
			if (NumberFormatIndex < 0)
				return value.ToText(documentModel.DataContext).GetTextValue(documentModel.SharedStringTable);
			// Error values skip the number format and are shown by their error name for the
			// current context.
			if (value.IsError)
				return CellErrorFactory.GetErrorName(value.ErrorValue, context);
			NumberFormat format = documentModel.Cache.NumberFormatCache[NumberFormatIndex];
			return format.Format(value, context).Text;
		}
		public string GetNumberFormatString(DocumentModel documentModel) {
			return documentModel.Cache.NumberFormatCache[NumberFormatIndex].GetFormatString(documentModel.DataContext);
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			OnRangeModifying(context);
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			OnRangeModifying(context);
		}
		void OnRangeModifying(InsertRemoveRangeNotificationContextBase context) {
			// The range is changed on a clone so that Range itself stays as it is until the
			// history item applies the change; a null result, meaning nothing of the range
			// survived, leaves Range untouched.
			CellRangeBase newRange = ModifyRange(context, (CellRangeBase)Range.Clone());
			if (newRange != null && !Range.Equals(newRange))
				ChangeRangeWithHistory(newRange);
			if (Expression != null) {
				// The visitor works on a clone, and FormulaData takes the result only when it
				// differs from the current expression.
				ReplaceThingsVisitorResult result = context.Visitor.Process(Expression.Clone());
				ParsedExpression newExpression = result.Expression;
				if (!Expression.Equals(newExpression))
					FormulaData.Expression = newExpression;
			}
		}
		CellRangeBase ModifyRange(InsertRemoveRangeNotificationContextBase context, CellRangeBase range) {
			// Each part of a union is processed on its own, and parts for which the visitor
			// returns null are dropped; if none remain, the whole union becomes null.
			if (range.RangeType == CellRangeType.UnionRange) {
				CellUnion union = range as CellUnion;
				CellUnion newUnion = new CellUnion(range.Worksheet, new List<CellRangeBase>());
				foreach (CellRange innerRange in union.InnerCellRanges) {
					CellRangeBase newInnerRange = ModifyRange(context, innerRange);
					if(newInnerRange != null)
						newUnion.InnerCellRanges.Add(newInnerRange);
				}
				if(newUnion.InnerCellRanges.Count > 0)
					return newUnion;
				return null;
			}
			return ModifySingleRange(context, range as CellRange);
		}
		CellRange ModifySingleRange(InsertRemoveRangeNotificationContextBase context, CellRange range) {
			return context.Visitor.ProcessCellRange(range) as CellRange;
		}
		void ChangeRangeWithHistory(CellRangeBase newRange) {
			Worksheet sheet = Range.Worksheet as Worksheet;
			// The item is added to the workbook history before it is executed, so the range change
			// can be undone.
			CustomCellInplaceEditorRangeChangedHistoryItem hi = new CustomCellInplaceEditorRangeChangedHistoryItem(sheet, this, newRange);
			sheet.Workbook.History.Add(hi);
			hi.Execute();
		}
	}
	/// <summary>
	/// Records one change of an editor's Range: Redo sets the new range and Undo restores the range
	/// captured when the item was created.
	/// </summary>
	public class CustomCellInplaceEditorRangeChangedHistoryItem : Model.History.SpreadsheetHistoryItem {
		readonly CustomCellInplaceEditorInfo editorInfo;
		CellRangeBase newRange;
		CellRangeBase oldRange;
		public CustomCellInplaceEditorRangeChangedHistoryItem(Worksheet worksheet, CustomCellInplaceEditorInfo editorInfo, CellRangeBase newRange) : 
			base(worksheet) {
			this.editorInfo = editorInfo;
			// The old range is captured here, so the item must be created before editorInfo.Range
			// changes.
			this.oldRange = editorInfo.Range;
			this.newRange = newRange;
		}
		protected override void RedoCore() {
			editorInfo.Range = newRange;
		}
		protected override void UndoCore() {
			editorInfo.Range = oldRange;
		}
		public override object GetTargetObject() {
			return editorInfo;
		}
		public override void Write(Office.History.IHistoryWriter writer) {
			base.Write(writer);
			// Read takes the ranges back in this same order, new range first and then old range.
			writer.WriteCellRangeBase(newRange);
			writer.WriteCellRangeBase(oldRange);
		}
		public override void Read(Office.History.IHistoryReader reader) {
			base.Read(reader);
			newRange = reader.ReadCellRangeBase(Workbook);
			oldRange = reader.ReadCellRangeBase(Workbook);
		}
	}
}
