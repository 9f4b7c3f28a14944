/*
 * Turns a conditional formatting model object into the matching view info by double dispatch.
 * Create hands this object to the formatting's Visit, which calls back the overload for its
 * concrete kind. Color scale, data bar and icon set kinds build their view info directly.
 * Formula-based kinds make a second visit into the formula overloads, which pick among rank,
 * special, average, time period, text, expression and range view infos. The result passes through
 * the viewInfo field, so one instance must not run two Create calls at the same time.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.Office.Localization;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	#region ConditionalFormattingViewInfoCreator
	public class ConditionalFormattingViewInfoCreator : IConditionalFormattingVisitor, IConditionalFormattingFormulaVisitor {
		#region Fields
		/// <summary>
		/// Holds the view info built by the current visit. It is null between Create calls, so
		/// Create returns null if no overload assigns it.
		/// </summary>
		IConditionalFormattingViewInfo viewInfo;
		#endregion
		#region Create
		public IConditionalFormattingViewInfo Create(ConditionalFormatting cf) {
			try {
				cf.Visit(this);
				return viewInfo;
			}
			finally {
				// The return value is read before this runs, so clearing the field does not change
				// the result. It only lets the next Create start from null.
				viewInfo = null;
			}
		}
		#endregion
		#region IConditionalFormattingVisitor Members
		public bool Visit(FormulaConditionalFormatting formatting) {
			// Assigns nothing itself; the formula's own Visit calls one of the formula visitor
			// overloads below, and that overload sets viewInfo.
			formatting.Visit(this);
			return true;
		}
		public bool Visit(ColorScaleConditionalFormatting formatting) {
			viewInfo = new ColorScaleConditionalFormattingViewInfo(formatting);
			return true;
		}
		public bool Visit(DataBarConditionalFormatting formatting) {
			viewInfo = new DataBarConditionalFormattingViewInfo(formatting);
			return true;
		}
		public bool Visit(IconSetConditionalFormatting formatting) {
			viewInfo = new IconSetConditionalFormattingViewInfo(formatting);
			return true;
		}
		#endregion
		#region IConditionalFormattingFormulaVisitor Members
		public void Visit(RankFormulaConditionalFormatting formatting) {
			viewInfo = new RankFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(SpecialFormulaConditionalFormatting formatting) {
			viewInfo = new SpecialFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(AverageFormulaConditionalFormatting formatting) {
			viewInfo = new AverageFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(TimePeriodFormulaConditionalFormatting formatting) {
			viewInfo = new TimePeriodFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(TextFormulaConditionalFormatting formatting) {
			viewInfo = new TextFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(ExpressionFormulaConditionalFormatting formatting) {
			viewInfo = new ExpressionFormulaConditionalFormattingViewInfo(formatting);
		}
		public void Visit(RangeFormulaConditionalFormatting formatting) {
			viewInfo = new RangeFormulaConditionalFormattingViewInfo(formatting);
		}
		#endregion
	}
	#endregion
}
