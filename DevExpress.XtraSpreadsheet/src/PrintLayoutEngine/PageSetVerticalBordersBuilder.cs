/*
 * Gives the page-set borders builder a vertical borders calculator for each page. The calculator
 * is built from the preliminary layout's sheet and vertical border breaks, with two other
 * arguments passed as null.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetVerticalBordersBuilder : PageSetBordersBuilderBase {
		protected override PageBordersCalculatorBase GetPageBordersCalculator(Page page, PageSetBuilderContext context) {
			return new VerticalBordersCalculator(context.PreliminaryLayout.Sheet, page, null, null, context.PreliminaryLayout.VerticalBorderBreaks);
		}
	}
}
