using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;
using Xunit;

namespace XtraSpreadsheet.Tests {
	// Layout rules of DevExpress.XtraSpreadsheet: the print column grid.
	public class LayoutRulesTests {
		// A column grid holding its items in a list, as the print layout builds it.
		class ListPageGrid : PageGrid {
			readonly List<PageGridItem> items = new List<PageGridItem>();
			public override void Add(PageGridItem item) { items.Add(item); }
			public override int Count { get { return items.Count; } set { } }
			public override dynamic Last { get { return items[items.Count - 1]; } set { } }
		}
		// Every column after the given one is hidden; asking for a column past the sheet is out of range.
		class HiddenColumnsAfter : IColumnWidthCalculationService {
			readonly int lastVisibleColumn;
			public HiddenColumnsAfter(int lastVisibleColumn) { this.lastVisibleColumn = lastVisibleColumn; }
			public int CalculateColumnWidth(Worksheet sheet, int column, float maxDigitWidth, float maxDigitWidthInPixels) {
				if (column >= sheet.MaxColumnCount)
					throw new ArgumentOutOfRangeException("column", column, "past the sheet's last column");
				return column <= lastVisibleColumn ? 64 : 0;
			}
			public int CalculateHeaderHeight(Worksheet sheet) { return 0; }
			public int CalculateDefaultRowHeight(Worksheet sheet) { return 0; }
			public int CalculateMaxDigitWidthInLayoutUnits(object documentModel) { return 0; }
			public int CalculateMaxDigitWidthInLayoutUnits(DocumentModel documentModel) { return 0; }
			public float CalculateMaxDigitWidthInPixels(object documentModel) { return 0; }
			public float CalculateMaxDigitWidthInPixels(DocumentModel documentModel) { return 0; }
			public int CalculateRowHeight(Worksheet sheet, int row) { return 0; }
			public int CalculateRowHeight(Worksheet sheet, Row row) { return 0; }
		}

		[Fact]
		public void ColumnGridStopsAtTheSheetsLastColumnWhenTheRestAreHidden() {
			Worksheet sheet = new Worksheet { MaxColumnCount = 16 };
			ListPageGrid grid = new ListPageGrid();
			grid.Add(new PageGridItem(0, 3, 0, 64));
			short last = PreliminaryPageGridCalculator.EnsureColumnGridExists(sheet, grid, 500, new HiddenColumnsAfter(3), new DocumentLayoutCache());
			Assert.Equal(0, last);
			Assert.Equal(1, grid.Count);
		}
	}
}
