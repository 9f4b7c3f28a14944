/*
 * Computes cell borders for every page in the page set, with the subclass choosing the calculator
 * for each page. Grid lines are printed only when the print setup both has the option set and
 * enables it. Cancellation is checked on the first page and then every 1024 pages.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public abstract class PageSetBordersBuilderBase : IPageSetPartialBuilder {
		protected abstract PageBordersCalculatorBase GetPageBordersCalculator(Page page, PageSetBuilderContext context);

		public void Build(DocumentLayout layout, PageSetBuilderContext context) {
			LogBuildBefore(layout);
			Worksheet sheet = context.PreliminaryLayout.Sheet;
			PrintSetup printSetup = sheet.PrintSetup;

			long requestCounter = 0;
			foreach (Page page in context.PageSet) {
				PageBordersCalculatorBase calc = GetPageBordersCalculator(page, context);
				// If PrintGridLinesSet is false, grid lines stay off regardless of PrintGridLines.
				calc.PrintGridLines = printSetup.PrintGridLinesSet && printSetup.PrintGridLines;
				calc.GridLinesBorder = sheet.ActiveView.PrintGridBorder;
				calc.CalculateBorders();
				if (requestCounter++ % 1024 == 0)
					layout.DocumentModel.EnsureOperationIsNotCancelled();
			}
		}

		private static void LogBuildBefore(DocumentLayout layout) {
			LogServiceHelper.LogMessage(layout.DocumentModel, LogCategory.Info, @"{""name"": ""PageSetBordersBuilderBase.Build"" }");
		}
	}
}
