/*
 * Holds one calculated item of a pivot cache: the field it belongs to, a formula kept in
 * FormulaData and the pivot area it covers. The formula is read and written either directly or
 * through overloads that briefly set the workbook data context's current pivot table, field index
 * or cache and always restore them. UpdateFormula lets a reference-replacing walker rewrite the
 * parsed expression, and HasPositionalReferences runs a validation visitor over it. CopyFrom
 * copies all three parts into another model with a cell offset.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCacheCalculatedItem {
		/// <summary>
		/// Also the default for field, so a new item belongs to no field until Field is set.
		/// </summary>
		const int IgnoredFieldIndex = -1;
		readonly DocumentModel documentModel;
		readonly PivotArea pivotArea;
		readonly FormulaData formulaData;
		int field = IgnoredFieldIndex;
		public PivotCacheCalculatedItem(DocumentModel documentModel) {
			this.documentModel = documentModel;
			this.formulaData = new FormulaData(DocumentModel, PivotCacheFieldFormulaExpressionFilter.Instance, true);
			this.pivotArea = new PivotArea(documentModel);
		}
		public PivotArea PivotArea { get { return pivotArea; } }
		public int Field { get { return field; } set { field = value; } }
		public bool HasFormula { get { return FormulaData.HasFormula; } }
		public string Formula {
			get { return GetFormula(); }
			set { SetFormula(value); }
		}
		public FormulaData FormulaData { get { return formulaData; } }
		public ParsedExpression Expression {
			set { SetExpression(value); }
			get { return GetExpression(); }
		}
		public DocumentModel DocumentModel { get { return documentModel; } }
		#region Formula
		/// <summary>
		/// The data context's current pivot table and field index are swapped in for the read and
		/// put back in the finally block, even if reading throws.
		/// </summary>
		public string GetFormula(PivotTable pivotTable, int currentFieldIndex) {
			WorkbookDataContext dataContext = documentModel.DataContext;
			PivotTable currentPivotTable = dataContext.CurrentPivotTable;
			int originalFieldIndex = dataContext.CurrentFieldIndex;
			dataContext.CurrentPivotTable = pivotTable;
			dataContext.CurrentFieldIndex = currentFieldIndex;
			try {
				return GetFormula();
			} finally {
				dataContext.CurrentPivotTable = currentPivotTable;
				dataContext.CurrentFieldIndex = originalFieldIndex;
			}
		}
		string GetFormula() {
			return formulaData.FormulaBody;
		}
		/// <summary>
		/// A null or empty value is a no-op only while there is no formula; once one exists, the
		/// value always goes to TrySetFormulaBody and its result is returned.
		/// </summary>
		public ModelErrorType SetFormula(string value) {
			if (!this.formulaData.HasFormula) {
				if (string.IsNullOrEmpty(value))
					return ModelErrorType.None;
			}
			return this.formulaData.TrySetFormulaBody(value);
		}
		/// <summary>
		/// Sets the given cache as current on the data context for the duration of SetFormula and
		/// restores the previous cache afterwards.
		/// </summary>
		public ModelErrorType SetFormula(PivotCache cache, string value) {
			WorkbookDataContext dataContext = DocumentModel.DataContext;
			PivotCache currentCache = dataContext.CurrentPivotCache;
			dataContext.CurrentPivotCache = cache;
			try {
				return SetFormula(value);
			} finally {
				dataContext.CurrentPivotCache = currentCache;
			}
		}
		public void SetFormulaBodyTemporarily(string value) {
			formulaData.SetFormulaBodyTemporarily(value);
		}
		#endregion
		#region Formula Expression
		ParsedExpression GetExpression() {
			return formulaData.Expression;
		}
		void SetExpression(ParsedExpression value) {
			formulaData.Expression = value;
		}
		#endregion
		#region Associated range
		/// <summary>
		/// The walker works on a clone of the expression; the stored expression is replaced only
		/// when the walker reports a change, and an item without an expression is left alone.
		/// </summary>
		public void UpdateFormula(ReplaceThingsPRNVisitor walker) {
			ParsedExpression expression = GetExpression();
			if (expression == null)
				return;
			ReplaceThingsVisitorResult result = walker.Process(expression.Clone());
			if (result.FormulaChanged) {
				SetExpression(result.Expression);
			}
		}
		#endregion
		public bool HasPositionalReferences() {
			// The field list holds only the ignored index, so the visitor is used here just for
			// its positional flag.
			PivotCalculatedItemValidationVisitor visitor = new PivotCalculatedItemValidationVisitor(new List<int>() { IgnoredFieldIndex });
			visitor.Process(Expression);
			return visitor.HasPositionalReferences;
		}
		/// <summary>
		/// The pivot area receives the other model, sheet and offset, while field and formula data
		/// are copied as they are.
		/// </summary>
		public void CopyFrom(PivotCacheCalculatedItem source, DocumentModel anotherModel, Worksheet anotherSheet, CellPositionOffset rangeOffset) {
			this.field = source.field;
			this.formulaData.CopyFrom(source.FormulaData);
			this.pivotArea.CopyFrom(source.pivotArea, anotherModel, anotherSheet, rangeOffset);
		}
	}
}
