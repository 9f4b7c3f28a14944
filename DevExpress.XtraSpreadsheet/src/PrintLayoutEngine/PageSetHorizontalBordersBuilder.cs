/*
 * Gives the page-set borders builder a horizontal borders calculator for each page. The calculator
 * is built from the preliminary layout's sheet, with its two remaining constructor arguments
 * passed as null.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetHorizontalBordersBuilder : PageSetBordersBuilderBase {
		protected override PageBordersCalculatorBase GetPageBordersCalculator(Page page, PageSetBuilderContext context) {
			return new HorizontalBordersCalculator(context.PreliminaryLayout.Sheet, page, null, null);
		}
	}
}
