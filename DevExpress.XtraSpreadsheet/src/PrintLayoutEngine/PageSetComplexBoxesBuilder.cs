/*
 * Places multi-page boxes (long text, merged cells, drawings and sparklines, as registered in
 * PageSetBuilder) onto every page they touch. For each preliminary object, the calculator is set
 * up and the page-range builder finds the page rows and columns the object covers. For each of
 * those pages, the calculator clips the object to that page's grid, shifts its bounds by the page
 * offsets and adds a new box to that page's content.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetComplexBoxesBuilder<T, TCalculator> : IPageSetPartialBuilder where TCalculator : IPageSetComplexCellBoxCalculator<T>, new() {
		readonly IPageSetComplexCellBoxCalculator<T> boxCalculator;
		readonly PageRangeBuilderBase<T> pageRangeBuilder;

		/// <summary>
		/// The range builder comes from the calculator, so both always handle the same box type.
		/// </summary>
		public PageSetComplexBoxesBuilder() {
			this.boxCalculator = new TCalculator();
			this.pageRangeBuilder = boxCalculator.CreatePageRangeBuilder();
		}

		#region Build
		public void Build(DocumentLayout layout, PageSetBuilderContext context) {
			LogBuildBefore(layout);
			PreliminaryDocumentLayout preliminaryLayout = context.PreliminaryLayout;
			PageSetGrids grids = context.Grids;
			PageSetGrid gridColumns = grids.GridColumns;
			PageSetGrid gridRows = grids.GridRows;

			long requestCounter = 0;
			foreach (T preliminaryObj in boxCalculator.GetPreliminaryEnumerable(preliminaryLayout)) {
				boxCalculator.Setup(preliminaryObj, preliminaryLayout);
				PageRange range = pageRangeBuilder.Build(preliminaryObj, preliminaryLayout.GridColumns, preliminaryLayout.GridRows, gridColumns, gridRows);
				// Cancellation is polled on the first object and every 16384th after it, not once
				// per page.
				if (requestCounter++ % 16384 == 0)
					layout.DocumentModel.EnsureOperationIsNotCancelled();
				// Skips objects that the range builder mapped to no page; only Top and Left are
				// tested.
				if (range.Top == -1 || range.Left == -1)
					continue;
				for (int pageRow = range.Top; pageRow <= range.Bottom; pageRow++) {
					for (int pageColumn = range.Left; pageColumn <= range.Right; pageColumn++) {
						AppendPageSetBox(preliminaryObj, context, pageColumn, pageRow, gridColumns, gridRows);
					}
				}
			}
		}

		private static void LogBuildBefore(DocumentLayout layout) {
			LogServiceHelper.LogMessage(layout.DocumentModel, LogCategory.Info, @"{""name"": ""PageSetComplexBoxesBuilder.Build"" }");
		}
		#endregion

		void AppendPageSetBox(T preliminaryObj, PageSetBuilderContext context, int pageColumn, int pageRow, PageSetGrid gridColumns, PageSetGrid gridRows) {
			PageSetGridOffsets offsets = context.Offsets;
			// Offsets are indexed by page column and row, so the offset lists need an entry for
			// every page in the range.
			PageGridOffset offsetColumn = offsets.OffsetColumns[pageColumn];
			PageGridOffset offsetRow = offsets.OffsetRows[pageRow];
			ClipGridIndexes clipBounds = boxCalculator.TryCreateClipBounds(preliminaryObj, offsetColumn, offsetRow, gridColumns[pageColumn], gridRows[pageRow]);
			// The object can fall inside the page range and still have no grid item on this
			// particular page.
			if (clipBounds.IsInvalid)
				return;
			PreliminaryDocumentLayout preliminaryLayout = context.PreliminaryLayout;
			PageSet pageSet = context.PageSet;
			Rectangle newBounds = boxCalculator.CreateBounds(preliminaryObj, preliminaryLayout.GridColumns, preliminaryLayout.GridRows, offsetColumn, offsetRow);
			int pageIndex = GetPageIndex(((Worksheet)pageSet.PrintRange.Worksheet).PrintSetup.PagePrintOrder, pageColumn, pageRow, gridColumns.Count, gridRows.Count);
			boxCalculator.AddPageSetBox(preliminaryObj, newBounds, clipBounds, pageSet[pageIndex].Content);
		}

		/// <summary>
		/// DownThenOver numbers pages down each column first; any other order numbers them across
		/// each row. With 3 page rows and 2 page columns, pageColumn 1 and pageRow 0 give 0 + 1*3 =
		/// 3 for DownThenOver and 1 + 0*2 = 1 otherwise.
		/// </summary>
		private int GetPageIndex(PagePrintOrder order, int pageColumn, int pageRow, int pageColumnCount, int pageRowCount) {
			if (order == PagePrintOrder.DownThenOver)
				return pageRow + pageColumn * pageRowCount;
			return pageColumn + pageRow * pageColumnCount;
		}
	}
}
