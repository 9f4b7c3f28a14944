/*
 * Describes one conditional formatting rule as a view entry. The entry holds its reference both as
 * text and as a cell range, its model index and owner indexes, and edit and stop-if-true state. A
 * visitor interface has one Visit overload for each of ten concrete entry kinds, so kind-specific
 * handling can be added as an overload instead of type checks. Equals compares two entries through
 * the interface.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	public interface IConditionalFormattingViewInfo {
		string Caption { get; }
		string Reference { get; set; }
		DevExpress.XtraSpreadsheet.Model.ConditionalFormattingType Type { get; }
		bool StopIfTrue { get; set; }
		bool StopIfTrueEnabled { get; }
		bool IsPivot { get; }
		bool IsEdited { get; set; }
		int ModelIndex { get; set; }
		List<int> OwnerIndexes { get; }
		bool Equals(IConditionalFormattingViewInfo other);
		/// <summary>
		/// GetRange needs a worksheet to resolve the range against, while SetReference takes a
		/// range that is already built.
		/// </summary>
		CellRangeBase GetRange(DevExpress.XtraSpreadsheet.Model.Worksheet sheet);
		void SetReference(CellRangeBase range);
		void Visit(IConditionalFormattingViewInfoVisitor visitor);
	}
	public interface IConditionalFormattingViewInfoVisitor {
		void Visit(IconSetConditionalFormattingViewInfo viewInfo);
		void Visit(DataBarConditionalFormattingViewInfo viewInfo);
		void Visit(DevExpress.XtraSpreadsheet.Forms.ColorScaleConditionalFormattingViewInfo viewInfo);
		void Visit(RankFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(SpecialFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(AverageFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(TimePeriodFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(TextFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(ExpressionFormulaConditionalFormattingViewInfo viewInfo);
		void Visit(RangeFormulaConditionalFormattingViewInfo viewInfo);
	}
}
