/*
 * Turns a worksheet's preliminary single-page layout into a paginated PageSet and adds it to the
 * document layout. It first builds the column and row page grids together with their offsets; if
 * the grids are empty, nothing is added. It then computes the sheet's header/footer layout once
 * and creates one shared context. The partial builders run in a fixed order, each filling the same
 * PageSet, and only then is the PageSet appended to the layout.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetBuilder {
		#region Build
		public void Build(DocumentLayout layout, PreliminaryDocumentLayout preliminaryLayout, PagePrintInfo printInfo) {
			Worksheet sheet = preliminaryLayout.Sheet;
			PageSetGrids grids = new PageSetGrids();
			PageSetGridOffsets offsets = new PageSetGridOffsets();
			CalculatePageSetGrids(sheet, preliminaryLayout, printInfo.PageClientBounds, grids, offsets);
			// On empty grids the layout is left unchanged and the header/footer layout isn't
			// computed.
			if (grids.IsEmpty)
				return;
			CalculateHeaderFooterLayout(layout, sheet, printInfo.PageSize);

			PageSetBuilderContext context = new PageSetBuilderContext(preliminaryLayout, grids, offsets, printInfo);
			List<IPageSetPartialBuilder> builders = GetPartialBuilders();
			int count = builders.Count;
			// Builders run in list order and share one context, so each sees the page content
			// added by the earlier ones.
			for (int i = 0; i < count; i++)
				builders[i].Build(layout, context);

			// Added only after every partial builder has run.
			layout.PageLayout.Add(context.PageSet);
		}
		#endregion

		#region GetPartialBuilders
		/// <summary>
		/// A fresh list on each call; the box builders come before the horizontal and vertical
		/// border builders.
		/// </summary>
		private List<IPageSetPartialBuilder> GetPartialBuilders() {
			List<IPageSetPartialBuilder> builders = new List<IPageSetPartialBuilder>();				
			builders.Add(new PageSetSingleBoxesBuilder());
			builders.Add(new PageSetComplexBoxesBuilder<LongTextCellBox, PageSetLongTextCellBoxCalculator>());
			builders.Add(new PageSetComplexBoxesBuilder<MergedCellsTextBox, PageSetMergedCellsTextBoxCalculator>());
			builders.Add(new PageSetComplexBoxesBuilder<IDrawingObject, PageSetDrawingBoxCalculator>());
			builders.Add(new PageSetComplexBoxesBuilder<SparklineBox, PageSetSparklineBoxCalculator>());
			builders.Add(new PageSetHorizontalBordersBuilder());
			builders.Add(new PageSetVerticalBordersBuilder());

			return builders;
		}
		#endregion
		#region CalculateHeaderFooterLayout
		private void CalculateHeaderFooterLayout(DocumentLayout layout, Worksheet sheet, Size pageSize) {
			// Cached per sheet name, so an existing layout is reused. A null result isn't stored,
			// so the calculation repeats on the next Build for that sheet.
			if (layout.HeaderFooterLayout.GetPageLayout(sheet.Name) != null)
				return;

			HeaderFooterLayoutCalculator calc = new HeaderFooterLayoutCalculator(sheet, pageSize);
			PageHeaderFooterLayout pageLayout = calc.CalculateHeaderFooter();
			if (pageLayout != null)
				layout.HeaderFooterLayout.Add(sheet.Name, pageLayout);
		}
		#endregion
		#region CalculatePageSetGrids
		void CalculatePageSetGrids(Worksheet sheet, PreliminaryDocumentLayout preliminaryLayout, Rectangle pageClientBounds, PageSetGrids grids, PageSetGridOffsets offsets) {
			PageSetGridBuilder gridBuilder = new PageSetGridBuilder();
			PageSetGridBuilderContext contextColumns = PageSetGridBuilderContextFactory.CreateForColumnGrid(sheet, preliminaryLayout.HeadingsSize, pageClientBounds, preliminaryLayout.RepeatedAreaModelRange);
			PageSetGrid gridColumns = grids.GridColumns;
			gridBuilder.Build(preliminaryLayout.PreliminaryPage.GridColumns, contextColumns, gridColumns, offsets.OffsetColumns);
			// With no page columns, the row grid is not built at all.
			if (gridColumns.Count == 0)
				return;

			PageSetGridBuilderContext contextRows = PageSetGridBuilderContextFactory.CreateForRowGrid(sheet, preliminaryLayout.HeadingsSize, pageClientBounds, preliminaryLayout.RepeatedAreaModelRange);
			PageSetGrid gridRows = grids.GridRows;
			gridBuilder.Build(preliminaryLayout.PreliminaryPage.GridRows, contextRows, gridRows, offsets.OffsetRows);
		}
		#endregion
	}
}
