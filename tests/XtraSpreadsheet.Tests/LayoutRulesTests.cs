/*
 * Tests two layout rules with small hand-built layouts. The first gives the print column grid
 * calculator a width service where every column past 3 has zero width and any column beyond the
 * sheet throws, then checks that no grid item is added. The second places boxes in tiles of a
 * tiled layout, with one tile left unset, and checks where the pane's visible drawing box lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.Utils;
using Xunit;

namespace XtraSpreadsheet.Tests {
	// Layout rules of DevExpress.XtraSpreadsheet: the print column grid and the visible boxes of a tiled pane.
	public class LayoutRulesTests {
		// A column grid holding its items in a list, as the print layout builds it.
		class ListPageGrid : PageGrid {
			/// <summary>
			/// Items are kept in a list; the setters of Count and Last do nothing.
			/// </summary>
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
				// Any query at or past MaxColumnCount throws, so the test fails if the calculator
				// looks beyond the sheet's last column.
				if (column >= sheet.MaxColumnCount)
					throw new ArgumentOutOfRangeException("column", column, "past the sheet's last column");
				// Columns up to lastVisibleColumn are 64 wide; later ones have zero width and
				// count as hidden.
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
			// A 16-column sheet, so its columns are 0 to 15.
			Worksheet sheet = new Worksheet { MaxColumnCount = 16 };
			ListPageGrid grid = new ListPageGrid();
			grid.Add(new PageGridItem(0, 3, 0, 64));
			// With columns 4 to 15 hidden, the calculator must stop at column 15 without adding an
			// item; the asserts expect it to return 0 and leave the grid's single item in place.
			short last = PreliminaryPageGridCalculator.EnsureColumnGridExists(sheet, grid, 500, new HiddenColumnsAfter(3), new DocumentLayoutCache());
			Assert.Equal(0, last);
			Assert.Equal(1, grid.Count);
		}

		class SheetLayout : TileLayout {
			public SheetLayout() : base(new Worksheet()) { }
		}
		class Box : IDrawingBox {
			public int X;
			/// <summary>
			/// The shifted copy keeps X plus the horizontal offset; the vertical offset is dropped.
			/// </summary>
			public IShiftableBox CreateShifted(int offsetX, int offsetY) { return new Box { X = X + offsetX }; }
		}
		class Pane : IPane {
			public Rectangle GetBorderBounds(int index) { return Bounds; }
			public LayoutPosition TopLeft { get { return new LayoutPosition(0, 0, 0, 0); } }
			public LayoutPosition BottomRight { get { return new LayoutPosition(0, 2, 0, 0); } }
			public Rectangle Bounds { get { return new Rectangle(0, 0, 300, 20); } }
			public CellRange Range { get { return new CellRange { TopLeft = new CellPosition { Column = 0, Row = 0 }, BottomRowIndex = 0, RightColumnIndex = 64 }; } }
		}
		/// <summary>
		/// Builds a tile of one grid item at the given model index, with its extent used as both
		/// the item's and the tile's extent.
		/// </summary>
		static TileGridItems OneItemTile(int modelIndex, int extent) {
			TileGridItems items = new TileGridItems(1);
			items[0] = new GridItem(modelIndex, extent);
			items.Extent = extent;
			return items;
		}

		[Fact]
		public void BoxesOfLaterTilesStayInPlaceWhenATileBeforeThemIsNotCreated() {
			// Sets the sheet limits on the static checker before the layout and its positions are
			// built.
			IndicesChecker.MaxRowCount = 1048576;
			IndicesChecker.MaxColumnCount = 16384;
			SheetLayout layout = new SheetLayout();
			layout.GridRows.TileOffsets.Add(0);
			layout.GridRows[0] = OneItemTile(0, 20);
			// Three tile columns of 100 pixels each, starting at columns 0, 32 and 64.
			for (int tileX = 0; tileX < 3; tileX++) {
				// Tile column k starts at model column 32 times k; each tile is 100 pixels wide.
				layout.GridColumns.TileOffsets.Add(tileX * 32);
				layout.GridColumns[tileX] = OneItemTile(tileX * 32, 100);
			}
			// The middle tile has not been created yet.
			layout.SetTile(new LayoutTile(), 0, 0);
			// The third tile holds one box at X 0.
			LayoutTile thirdTile = new LayoutTile();
			thirdTile.DrawingBoxes.Add(new DrawingBoxReference(new Box(), 0, 0));
			layout.SetTile(thirdTile, 0, 2);
			Box shifted = (Box)layout.GetVisibleDrawingBoxes(new Pane()).Single();
			// The third tile's offset is the extents of tiles 0 and 1, 100 + 100 = 200, which the
			// unset middle tile must still count toward.
			Assert.Equal(200, shifted.X);
		}
	}
}
