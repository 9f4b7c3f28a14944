/*
 * Reads and writes cell text over a range through modifiers that the base class applies. When text
 * is written, PreserveExistingFormat chooses between setting the text over the cell's current
 * format and parsing it into a value or formula that replaces the format. Reading returns each
 * cell's display text. Format-level reads throw, because text exists only per cell.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeRangeCellsTextAccessor
	internal class NativeRangeCellsTextAccessor : RangeMergedCellsPropertyAccessor<string> {
		readonly WorkbookDataContext context;
		public bool PreserveExistingFormat { get; internal set; }
		public NativeRangeCellsTextAccessor(CellRangeBase range, WorkbookDataContext context)
			: base(range) {
			this.context = context;
		}
		/// <summary>
		/// Reads through the preserving modifier's GetFormatPropertyValue, which returns the cell's
		/// DisplayText.
		/// </summary>
		protected internal override string CalculateValueCore(ICell cell, CellFormatPropertyModifierBase modifier) {
			CellValuePropertyModifierPreserveExistingFormat valueModifier = (CellValuePropertyModifierPreserveExistingFormat)modifier;
			return valueModifier.GetFormatPropertyValue(cell);
		}
		protected internal override string CalculateValueCore(CellFormatBase format, CellFormatPropertyModifierBase modifier) {
			throw new InvalidOperationException();
		}
		protected internal override CellFormatPropertyModifierBase CreateModifier(string newValue) {
			// Null is written as an empty string, so both modifiers always receive a non-null
			// value.
			if (newValue == null)
				newValue = String.Empty;
			if (PreserveExistingFormat)
				return new CellValuePropertyModifierPreserveExistingFormat(newValue);
			else
				return new CellValuePropertyModifierClearExistingFormat(newValue, context);
		}
		protected override string GetDefaultValue() {
			return String.Empty;
		}
		/// <summary>
		/// Both an empty range and a range with differing texts report an empty string.
		/// </summary>
		protected override string GetValueForDifferentValues() {
			return String.Empty;
		}
		class CellValuePropertyModifierPreserveExistingFormat : CellFormatPropertyModifier<string> {
			public CellValuePropertyModifierPreserveExistingFormat(string val)
				: base(val) {
			}
			public override void ModifyFormat(ICell cell) {
				// The snapshot is taken before the change so that the change event carries the old
				// content.
				CellContentSnapshot oldCellSnapshot = new CellContentSnapshot(cell);
				cell.SetTextSmart(NewValue);
				cell.DocumentModel.RaiseCellValueChangedProgrammatically(oldCellSnapshot);
			}
			public override string GetFormatPropertyValue(ICell cell) {
				return cell.DisplayText;
			}
			public override string GetFormatPropertyValue(CellFormatBase format) {
				throw new InvalidOperationException();
			}
		}
		class CellValuePropertyModifierClearExistingFormat : CellFormatPropertyModifier<string> {
			readonly FormattedVariantValue value;
			readonly bool isFormula;
			readonly bool textContainsNewLine;
			ParsedExpression expression;
			NumberFormat numberFormat;
			/// <summary>
			/// The text is classified and parsed once here, and the result is then reused for every
			/// cell in the range.
			/// </summary>
			public CellValuePropertyModifierClearExistingFormat(string val, WorkbookDataContext context)
				: base(val) {
				if (FormulaBase.IsFormula(val))
					this.isFormula = true;
				else {
					this.textContainsNewLine = val.Contains(Environment.NewLine);
					this.value = CellValueFormatter.GetValueCore(val, context, true);
				}
			}
			public override void ModifyFormat(ICell cell) {
				CellContentSnapshot oldCellSnapshot = new CellContentSnapshot(cell);
				if (isFormula) {
					// The first cell parses the formula body and caches its expression and number
					// format. Later cells reuse the cached expression instead of parsing again.
					if (expression == null) {
						cell.SetFormulaBody(NewValue);
						this.expression = cell.Formula.Expression;
						int numberFormatIndex = cell.Formula.GetFormulaFormat();
						// Only an index above zero is looked up; otherwise numberFormat stays null
						// and the cell's format is left untouched.
						if (numberFormatIndex > 0)
							numberFormat = cell.DocumentModel.StyleSheet.NumberFormats[numberFormatIndex];
					}
					else
						cell.SetFormula(new Formula(cell, expression));
					// A date-time result format is copied to the cell. Any other format clears a
					// non-general cell format back to an empty format string.
					if (numberFormat != null) {
						if (numberFormat.IsDateTime)
							((IFormatStringAccessor)cell).FormatString = numberFormat.GetFormatString(cell.Context);
						else if (!cell.ActualFormat.IsGeneric)
							((IFormatStringAccessor)cell).FormatString = String.Empty;
					}
				}
				else
					cell.SetFormattedValueClearExistingFormatting(value, textContainsNewLine);
				cell.DocumentModel.RaiseCellValueChangedProgrammatically(oldCellSnapshot);
			}
			public override string GetFormatPropertyValue(ICell cell) {
				return cell.DisplayText;
			}
			public override string GetFormatPropertyValue(CellFormatBase format) {
				throw new InvalidOperationException();
			}
		}
	}
	#endregion
}
