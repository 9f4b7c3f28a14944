/*
 * Serializes one conditional formatting rule as a common header followed by a tail chosen by its
 * type. The header holds the id, cell range, rule type as a short, priority, rule index and
 * differential format index. Color scales, data bars and icon sets write format indexes, while
 * formula rules write a second short for the sub-rule type and branch again to condition codes,
 * ranks, periods or binary formula expressions. Formulas are written while the workbook data
 * context has the rule's sheet and anchor cell pushed, so relative references are encoded against
 * that cell. Each push is undone in a finally block.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteConditionalFormatting(ConditionalFormatting item) {
			WritePersistentId(item);
			WriteCellRangeBase(item.CellRange);
			ConditionalFormattingType ruleType = item.Type;
			writer.Write((short)ruleType);
			writer.Write(item.Priority);
			writer.Write(item.ConditionalFormattingIndex);
			writer.Write(item.DifferentialFormatIndex);
			// Types not listed here end after the header with no tail.
			switch (ruleType) {
				case ConditionalFormattingType.ColorScale:
					WriteColorScaleCF(item as ColorScaleConditionalFormatting);
					break;
				case ConditionalFormattingType.DataBar:
					WriteDataBarCF(item as DataBarConditionalFormatting);
					break;
				case ConditionalFormattingType.IconSet:
					WriteIconSetCF(item as IconSetConditionalFormatting);
					break;
				case ConditionalFormattingType.Formula:
					WriteFormulaCF(item as FormulaConditionalFormatting);
					break;
			}
		}
		void WriteColorScaleCF(ColorScaleConditionalFormatting item) {
			writer.Write(item.LowPointValueIndex);
			writer.Write(item.LowPointColorIndex);
			writer.Write(item.MiddlePointValueIndex);
			writer.Write(item.MiddlePointColorIndex);
			writer.Write(item.HighPointValueIndex);
			writer.Write(item.HighPointColorIndex);
		}
		void WriteDataBarCF(DataBarConditionalFormatting item) {
			writer.Write(item.AxisColorIndex);
			writer.Write(item.BorderColorIndex);
			writer.Write(item.NegativeValueBorderColorIndex);
			writer.Write(item.NegativeValueColorIndex);
			writer.Write(item.ColorIndex);
			writer.Write(item.LowBoundIndex);
			writer.Write(item.HighBoundIndex);
		}
		void WriteIconSetCF(IconSetConditionalFormatting item) {
			// The count of point indexes is written first, followed by exactly that many; for
			// example, 3 expected points give the count 3 followed by the indexes for points 0, 1
			// and 2.
			int expectedPointsNumber = item.ExpectedPointsNumber;
			writer.Write(expectedPointsNumber);
			for (int i = 0; i < expectedPointsNumber; i++)
				writer.Write(item.GetPointValueIndex(i));
		}
		void WriteFormulaCF(FormulaConditionalFormatting item) {
			ConditionalFormattingRuleType ruleType = item.RuleType;
			writer.Write((short)ruleType);
			// Several sub-rule types share one writer because their tails are laid out the same
			// way and differ only in the stored condition value.
			switch (ruleType) {
				case ConditionalFormattingRuleType.AboveOrBelowAverage:
					WriteAverageFormulaCF(item as AverageFormulaConditionalFormatting);
					break;
				case ConditionalFormattingRuleType.BeginsWithText:
				case ConditionalFormattingRuleType.ContainsText:
				case ConditionalFormattingRuleType.EndsWithText:
				case ConditionalFormattingRuleType.NotContainsText:
					WriteTextFormulaCF(item as TextFormulaConditionalFormatting);
					break;
				case ConditionalFormattingRuleType.CellIsBlank:
				case ConditionalFormattingRuleType.ContainsErrors:
				case ConditionalFormattingRuleType.DuplicateValues:
				case ConditionalFormattingRuleType.CellIsNotBlank:
				case ConditionalFormattingRuleType.NotContainsErrors:
				case ConditionalFormattingRuleType.UniqueValue:
					WriteSpecialFormulaCF(item as SpecialFormulaConditionalFormatting);
					break;
				case ConditionalFormattingRuleType.InsideDatePeriod:
					WriteTimePeriodCF(item as TimePeriodFormulaConditionalFormatting);
					break;
				case ConditionalFormattingRuleType.TopOrBottomValue:
					WriteTop10CF(item as RankFormulaConditionalFormatting);
					break;
				case ConditionalFormattingRuleType.CompareWithFormulaResult:
				case ConditionalFormattingRuleType.ExpressionIsTrue:
					// The item is cast to both subclasses and each writer returns at once on null,
					// so only the matching one writes; its leading boolean, true for an expression
					// rule and false for a range rule, tells which layout follows.
					WriteExpressionCF(item as ExpressionFormulaConditionalFormatting);
					WriteRangeFormulaCF(item as RangeFormulaConditionalFormatting);
					break;
			}
		}
		void WriteAverageFormulaCF(AverageFormulaConditionalFormatting item) {
			writer.Write((short)item.Condition);
			writer.Write(item.StdDev);
		}
		void WriteTextFormulaCF(TextFormulaConditionalFormatting item) {
			writer.Write((short)item.Condition);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			// The anchor cell from GetCellRangeAnchor is the cell that the value formula is
			// relative to.
			dataContext.PushCurrentCell(FormulaConditionalFormattingFactory.GetCellRangeAnchor(item.CellRange));
			try {
				WriteExpressionBinary(item.ValueExpression);
			}
			finally {
				// Pops run in reverse push order, so the context stack stays balanced even if
				// encoding throws.
				dataContext.PopCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
		}
		void WriteSpecialFormulaCF(SpecialFormulaConditionalFormatting item) {
			writer.Write((short)item.Condition);
		}
		void WriteTimePeriodCF(TimePeriodFormulaConditionalFormatting item) {
			writer.Write((short)item.TimePeriod);
		}
		void WriteTop10CF(RankFormulaConditionalFormatting item) {
			writer.Write((short)item.Condition);
			writer.Write(item.Rank);
		}
		void WriteExpressionCF(ExpressionFormulaConditionalFormatting item) {
			if (item == null)
				return;
			writer.Write(true);
			writer.Write((short)item.Condition);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			dataContext.PushCurrentCell(FormulaConditionalFormattingFactory.GetCellRangeAnchor(item.CellRange));
			try {
				WriteExpressionBinary(item.ValueExpression);
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
		}
		void WriteRangeFormulaCF(RangeFormulaConditionalFormatting item) {
			if (item == null) {
				return;
			}
			writer.Write(false);
			writer.Write((short)item.Condition);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			dataContext.PushCurrentCell(FormulaConditionalFormattingFactory.GetCellRangeAnchor(item.CellRange));
			try {
				WriteExpressionBinary(item.ValueExpression);
				// A range rule stores two formulas, its first and second value, in that order,
				// both against the same anchor cell.
				WriteExpressionBinary(item.Value2Expression);
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
		}
	}
}
