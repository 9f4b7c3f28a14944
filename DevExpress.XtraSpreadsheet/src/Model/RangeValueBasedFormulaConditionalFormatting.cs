/*
 * Extends value-based conditional formatting with a second formula, used by rules that have two
 * bounds. The second expression lives in a field and is changed through Value2Expression, whose
 * setter adds a history item to the workbook history and executes it. SetValue2Core assigns the
 * field directly and refreshes the cached expression. The overrides make both formulas take part
 * in relative-reference checks, strong-logic shifting, visitor rewriting, copying, equality and
 * hashing.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region RangeValueBasedFormulaConditionalFormatting (abstract class)
	public abstract class RangeValueBasedFormulaConditionalFormatting : ValueBasedFormulaConditionalFormatting { 
		ParsedExpression value2Expression;
		protected RangeValueBasedFormulaConditionalFormatting(Worksheet sheet, CellRangeBase range, ParsedExpression value, ParsedExpression value2)
			: base(sheet, range, value) {
			this.value2Expression = value2;
		}
		#region Properties
		public string Value2 { get { return GetStringValue(Value2Expression); } }
		protected internal ParsedExpression Value2Expression {
			get { return value2Expression; }
			set {
				// This is a reference comparison, so assigning the same instance adds no history
				// item.
				if (value2Expression == value)
					return;
				DocumentHistory history = Sheet.Workbook.History;
				ConditionalFormattingValueBasedValue2HistoryItem historyItem = new ConditionalFormattingValueBasedValue2HistoryItem(this, value2Expression, value);
				history.Add(historyItem);
				historyItem.Execute();
			}
		}
		#endregion
		protected internal void SetValue2Core(ParsedExpression value) {
			this.value2Expression = value;
			RefreshCachedExpression();
		}
		protected override bool ShouldUseStrongLogic(ConditionalFormattingRelativeReferenceChecker checker) {
			// Strong logic is needed when either formula holds relative references; the second
			// formula is checked only when the first has none.
			if (checker.HasRelativeReferences(ValueExpression))
				return true;
			return checker.HasRelativeReferences(Value2Expression);
		}
		protected override void UseStrongLogic(List<ValueBasedFormulaConditionalFormatting> list, CellRange removableRange, ShiftCellsNotificationMode mode) {
			// The first and then the second value formula are processed, with the same rule list,
			// removed range and mode.
			new Value1ConditionalFormattingStrongLogic(list, removableRange, mode, Sheet.DataContext).Process();
			new Value2ConditionalFormattingStrongLogic(list, removableRange, mode, Sheet.DataContext).Process();
		}
		protected internal override void ProcessAllValues(ParsedThingVisitor walker) {
			// Each expression is cloned before the visitor rewrites it, and the results are
			// assigned through the property setters, so the Value2 change goes through history.
			ValueExpression = walker.Process(ValueExpression.Clone()).Expression;
			Value2Expression = walker.Process(Value2Expression.Clone()).Expression;
		}
		protected override void CopyFormulaData(FormulaConditionalFormatting source) {
			base.CopyFormulaData(source);
			RangeValueBasedFormulaConditionalFormatting rangeSource = source as RangeValueBasedFormulaConditionalFormatting;
			// The copy source must also be a two-formula rule. Otherwise an
			// InvalidOperationException is thrown after the base copy has already run.
			if (rangeSource == null)
				Exceptions.ThrowInvalidOperationException("Can't copy from another conditional formatting type.");
			this.Value2Expression = rangeSource.Value2Expression.Clone();
		}
		public override bool Equals(object obj) {
			if (!base.Equals(obj))
				return false;
			RangeValueBasedFormulaConditionalFormatting cf = obj as RangeValueBasedFormulaConditionalFormatting;
			if (cf == null)
				return false;
			// Besides the base comparison, equality requires the second expressions to be equal.
			return this.value2Expression.Equals(cf.value2Expression);
		}
		public override int GetHashCode() {
			// The hash combines the base hash with the second expression's hash, in line with
			// Equals.
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), this.value2Expression.GetHashCode());
		}
	}
	#endregion
}
