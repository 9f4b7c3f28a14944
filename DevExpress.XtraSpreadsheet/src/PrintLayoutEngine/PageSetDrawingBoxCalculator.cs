/*
 * Places a sheet's drawing objects on the pages of a page set. Setup must run for each drawing
 * before the other instance calls. It maps the drawing's anchor cells to preliminary grid indexes
 * (GridFrom and GridTo) and turns its anchor offsets from twips into scaled layout units.
 * TryCreateClipBounds, CreateBounds and GetImageSize then read that stored state, so one instance
 * holds one drawing at a time. GetPreliminaryEnumerable chooses which drawings are processed, and
 * AddPageSetBox uses a visitor to build the box for the drawing's concrete type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// Grid indexes of one anchor corner. The two flags record that the anchor's model column or
	/// row had no matching grid item, so the grid's last actual index was used instead. The
	/// constructor rejects negative indexes; the setters do not.
	/// </summary>
	public struct GridPoint {
		#region Fields
		int column;
		int row;
		bool columnIsHidden;
		bool rowIsHidden;
		#endregion
		public GridPoint(int column, int row, bool columnIsHidden, bool rowIsHidden)
			: this() {
			Guard.ArgumentNonNegative(column, "column");
			Guard.ArgumentNonNegative(row, "row");
			this.column = column;
			this.row = row;
			this.columnIsHidden = columnIsHidden;
			this.rowIsHidden = rowIsHidden;
		}
		public int Column { get { return column; } set { column = value; } }
		public int Row { get { return row; } set { row = value; } }
		public bool RowIsHidden { get { return rowIsHidden; } }
		public bool ColumnIsHidden { get { return columnIsHidden; } }
	}
	/// <summary>
	/// Offset of an anchor corner inside its grid item, in layout units already multiplied by the
	/// scale factor and truncated to whole units.
	/// </summary>
	public struct PointOffset {
		#region Fields
		int column;
		int row;
		#endregion
		public PointOffset(int column, int row)
			: this() {
			this.column = column;
			this.row = row;
		}
		public int Column { get { return column; } set { column = value; } }
		public int Row { get { return row; } set { row = value; } }
	}
	public class PageSetDrawingBoxCalculator : IPageSetComplexCellBoxCalculator<IDrawingObject> {
		/// <summary>
		/// Positions of the top-left and bottom-right points in the array returned by
		/// CalculateGridPoints.
		/// </summary>
		public const int ResultTopLeftIndex = 0;
		public const int ResultBottomRightIndex = 1;
		/// <summary>
		/// Written by Setup and read by the clip, bounds and size calculations for the same
		/// drawing.
		/// </summary>
		GridPoint GridFrom { get; set; }
		GridPoint GridTo { get; set; }
		PointOffset TopLeftOffset { get; set; }
		PointOffset BottomRightOffset { get; set; }
		/// <summary>
		/// Grid points are computed first because CalculateBottomRightOffset reads GridTo's hidden
		/// flags. The preliminary layout's scale factor is applied to both offsets.
		/// </summary>
		public void Setup(IDrawingObject drawing, PreliminaryDocumentLayout preliminaryLayout) {
			PreliminaryPageSetGrid gridColumns = preliminaryLayout.GridColumns;
			PreliminaryPageSetGrid gridRows = preliminaryLayout.GridRows;
			AnchorPointPair anchorPoints = drawing.GetActualAnchorPoints();
			AnchorPoint anchorFrom = anchorPoints.From;
			AnchorPoint anchorTo = anchorPoints.To;
			GridPoint[] result = CalculateGridPoints(anchorFrom, gridColumns, gridRows, anchorTo);
			GridFrom = result[ResultTopLeftIndex];
			GridTo = result[ResultBottomRightIndex];
			float scaleFactor = preliminaryLayout.ScaleFactor;
			Worksheet sheet = preliminaryLayout.Sheet;
			DocumentLayoutUnitConverter unitConverter = sheet.Workbook.LayoutUnitConverter;
			TopLeftOffset = CalculateTopLeftOffset(scaleFactor, unitConverter, anchorFrom, GridFrom, gridColumns, gridRows);
			BottomRightOffset = CalculateBottomRightOffset(scaleFactor, unitConverter, anchorTo, GridTo, gridColumns, gridRows);
		}
		/// <summary>
		/// Example: From at grid (5,2) and To at (3,8) give top-left (3,2) and bottom-right (5,8).
		/// Only Column and Row are swapped; each point keeps the hidden flags of the anchor it came
		/// from.
		/// </summary>
		public static GridPoint[] CalculateGridPoints(AnchorPoint anchorFrom, PreliminaryPageSetGrid gridColumns,
			PreliminaryPageSetGrid gridRows, AnchorPoint anchorTo) {
			GridPoint topLeft = CreateGridPoint(anchorFrom, gridColumns, gridRows);
			GridPoint bottomRight = CreateGridPoint(anchorTo, gridColumns, gridRows);
			// Normalises the corners so a drawing anchored with To before From still yields Column
			// and Row ranges with top-left <= bottom-right. The original top-left values are kept
			// so the Max compares the unmodified pair.
			int fromColumn = topLeft.Column;
			int fromRow = topLeft.Row;
			topLeft.Column = Math.Min(fromColumn, bottomRight.Column);
			bottomRight.Column = Math.Max(fromColumn, bottomRight.Column);
			topLeft.Row = Math.Min(fromRow, bottomRight.Row);
			bottomRight.Row = Math.Max(fromRow, bottomRight.Row);
			return new GridPoint[] { topLeft, bottomRight };
		}
		/// <summary>
		/// When the To column or row had no matching grid item, the Extent of the substituted item
		/// is added to that offset. Example: a column offset of 10 with a substituted item extent
		/// of 64 becomes 74. Each axis is adjusted on its own.
		/// </summary>
		public static PointOffset CalculateBottomRightOffset(float scaleFactor, DocumentLayoutUnitConverter unitConverter, AnchorPoint anchorTo, GridPoint gridTo, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows) {
			PointOffset bottomRightOffset = CreateOffsetPoint(anchorTo, unitConverter, scaleFactor);
			if (gridTo.ColumnIsHidden) {
				int column = gridTo.Column;
				PageGrid preliminaryGrid = gridColumns.PreliminaryGrid;
				int offset = bottomRightOffset.Column + preliminaryGrid[column].Extent;
				bottomRightOffset = new PointOffset(offset, bottomRightOffset.Row);
			}
			if (gridTo.RowIsHidden) {
				int row = gridTo.Row;
				PageGrid preliminaryGrid = gridRows.PreliminaryGrid;
				int offset = bottomRightOffset.Row + preliminaryGrid[row].Extent;
				bottomRightOffset = new PointOffset(bottomRightOffset.Column, offset);
			}
			return bottomRightOffset;
		}
		/// <summary>
		/// Returns the scaled From offset unchanged; the hidden flags read here do not change the
		/// result.
		/// </summary>
		public static PointOffset CalculateTopLeftOffset(float scaleFactor, DocumentLayoutUnitConverter unitConverter, AnchorPoint anchorFrom, GridPoint gridFrom, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows) {
			PointOffset topLeftOffset = CreateOffsetPoint(anchorFrom, unitConverter, scaleFactor);
			bool columnIsHidden = gridFrom.ColumnIsHidden;
			bool rowIsHidden = gridFrom.RowIsHidden;
			return topLeftOffset;
		}
		/// <summary>
		/// Columns are looked up in the last grid containing the model index with the exact-or-far
		/// item, and rows in the first grid with the exact-or-near item. A negative lookup result
		/// means no match. It is replaced by that grid's ActualLastIndex, and the matching hidden
		/// flag is set.
		/// </summary>
		static GridPoint CreateGridPoint(AnchorPoint point, PreliminaryPageSetGrid columnGrid, PreliminaryPageSetGrid rowGrid) {
			int columnModelIndex = point.Col;
			int rowModelIndex = point.Row;
			PageGrid columns = columnGrid.GetLastGridByModelIndex(columnModelIndex);
			PageGrid rows = rowGrid.GetFirstGridByModelIndex(rowModelIndex);
			bool columnIsHidden = false;
			bool rowIsHidden = false;
			int columnGridIndex = columns.CalculateExactOrFarItem(columnModelIndex);
			if (columnGridIndex < 0) {
				columnGridIndex = columns.ActualLastIndex;
				columnIsHidden = true;
			}
			int rowGridIndex = rows.CalculateExactOrNearItem(rowModelIndex);
			if (rowGridIndex < 0) {
				rowGridIndex = rows.ActualLastIndex;
				rowIsHidden = true;
			}
			return new GridPoint(columnGridIndex, rowGridIndex, columnIsHidden, rowIsHidden);
		}
		/// <summary>
		/// Anchor offsets are in twips. Each one is converted to layout units, multiplied by the
		/// scale factor and truncated. Example: 100 layout units at scale 0.75 become 75.
		/// </summary>
		static PointOffset CreateOffsetPoint(AnchorPoint point, DocumentLayoutUnitConverter unitConverter, float scalefactor) {
			float offsetX = unitConverter.TwipsToLayoutUnits((int)point.ColOffset) * scalefactor;
			float offsetY = unitConverter.TwipsToLayoutUnits((int)point.RowOffset) * scalefactor;
			return new PointOffset((int)offsetX, (int)offsetY);
		}
		public PageRangeBuilderBase<IDrawingObject> CreatePageRangeBuilder() {
			return new DrawingObjectPageRangeBuilder();
		}
		/// <summary>
		/// Values come from grid item Near or Far positions plus offsets, not from raw indexes. The
		/// first preliminary grid index of this page's column or row strip turns preliminary
		/// indexes into page-local ones. Invalid is returned when the drawing starts past this page
		/// in either direction.
		/// </summary>
		public ClipGridIndexes TryCreateClipBounds(IDrawingObject drawingObject, PageGridOffset columnOffset, PageGridOffset rowOffset, PageGrid columnGrid, PageGrid rowGrid) {
			int columnOffsetIndex = columnOffset.FirstPreliminaryGridIndex;
			int gridLeftIndex = TryGetFirstClipBound(columnGrid, GridFrom.Column, columnOffsetIndex, TopLeftOffset.Column);
			if (gridLeftIndex == -1)
				return ClipGridIndexes.Invalid;
			int gridRightIndex = GetLastClipBound(columnGrid, GridTo.Column, columnOffsetIndex, BottomRightOffset.Column);
			int rowOffsetIndex = rowOffset.FirstPreliminaryGridIndex;
			int gridTopIndex = TryGetFirstClipBound(rowGrid, GridFrom.Row, rowOffsetIndex, TopLeftOffset.Row);
			if (gridTopIndex == -1)
				return ClipGridIndexes.Invalid;
			int gridBottomIndex = GetLastClipBound(rowGrid, GridTo.Row, rowOffsetIndex, BottomRightOffset.Row);
			return ClipGridIndexes.FromLTRB(gridLeftIndex, gridTopIndex, gridRightIndex, gridBottomIndex);
		}
		/// <summary>
		/// Example: gridFrom 7 and offset 5 give page item 2, so the result is that item's Near
		/// plus the top-left offset. If gridFrom is 3, the drawing began on an earlier page: the
		/// index clamps to 0 and no offset is added. An index at or past the grid count returns -1.
		/// </summary>
		int TryGetFirstClipBound(PageGrid grid, int gridFrom, int gridOffset, int topLeftOffset) {
			int gridCount = grid.Count;
			int gridIndex = Math.Max(0, gridFrom - gridOffset);
			if (gridIndex >= gridCount)
				return -1;
			int result = grid[gridIndex].Near;
			if (gridFrom >= gridOffset)
				result += topLeftOffset;
			return result;
		}
		/// <summary>
		/// The index is clamped to the range 0 to count-1. The end uses Near plus the bottom-right
		/// offset only when gridTo falls inside this page's strip; otherwise the clamped item's Far
		/// is used. Example: count 4, offset 5, gridTo 12 gives index 3, and 12 is not below 9, so
		/// the result is item 3's Far.
		/// </summary>
		int GetLastClipBound(PageGrid grid, int gridTo, int gridOffset, int bottomRightOffset) {
			Guard.ArgumentNonNegative(gridTo, "gridTo");
			int gridCount = grid.Count;
			int gridIndex = Math.Min(gridCount - 1, Math.Max(0, gridTo - gridOffset));
			PageGridItem pageGridItem = grid[gridIndex];
			if (gridTo >= gridOffset && gridTo < gridOffset + gridCount)
				return pageGridItem.Near + bottomRightOffset;
			else
				return pageGridItem.Far;
		}
		/// <summary>
		/// X and Y come from GetImageOffset and are 0 when the drawing starts on this page. The
		/// size is the same on every page, because it depends only on the anchors and the stored
		/// offsets.
		/// </summary>
		public Rectangle CreateBounds(IDrawingObject preliminaryObj, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageGridOffset columnOffset, PageGridOffset rowOffset) {
			AnchorPointPair anchorPoints = preliminaryObj.GetActualAnchorPoints();
			AnchorPoint from = anchorPoints.From;
			AnchorPoint to = anchorPoints.To;
			int offsetX = GetImageOffset(preliminaryGridColumns, from.Col, GridFrom.Column, columnOffset.FirstPreliminaryGridIndex, TopLeftOffset.Column);
			int offsetY = GetImageOffset(preliminaryGridRows, from.Row, GridFrom.Row, rowOffset.FirstPreliminaryGridIndex, TopLeftOffset.Row);
			Point location = new Point(offsetX, offsetY);
			Size size = GetImageSize(from, to, preliminaryGridColumns, preliminaryGridRows);
			return new Rectangle(location, size);
		}
		/// <summary>
		/// When the drawing began before this strip, the result is the drawing's start (its item's
		/// Near plus the top-left offset) minus the Near of the strip's first item. Both are read
		/// from the preliminary grid found for the From index.
		/// </summary>
		int GetImageOffset(PreliminaryPageSetGrid grid, int from, int gridFrom, int gridOffset, int topLeftOffset) {
			if (gridFrom >= gridOffset)
				return 0;
			PageGrid columnGrid = grid.GetLastGridByModelIndex(from);
			int columnIndexInPreliminaryGrid = columnGrid.CalculateExactOrFarItem(from);
			int leftIndent = columnGrid[columnIndexInPreliminaryGrid].Near + (topLeftOffset);
			int offsetIndent = columnGrid[gridOffset].Near;
			return leftIndent - offsetIndent;
		}
		/// <summary>
		/// Example: From column Near 100, To column Near 300, top-left offset 20 and bottom-right
		/// offset 15 give a width of 200 + 15 - 20 = 195. Height is worked out the same way from
		/// rows.
		/// </summary>
		Size GetImageSize(AnchorPoint from, AnchorPoint to, PreliminaryPageSetGrid gridColumns, PreliminaryPageSetGrid gridRows) {
			int width = GetGridImageSize(gridColumns, from.Col, to.Col);
			width += BottomRightOffset.Column - TopLeftOffset.Column;
			int height = GetGridImageSize(gridRows, from.Row, to.Row);
			height += BottomRightOffset.Row - TopLeftOffset.Row;
			return new Size(width, height);
		}
		/// <summary>
		/// The To lookup falls back to ActualLastIndex, as CreateGridPoint does; the From lookup
		/// has no fallback. Math.Abs keeps the span non-negative when To lies before From.
		/// </summary>
		int GetGridImageSize(PreliminaryPageSetGrid grids, int from, int to) {
			PageGrid columnGrid = grids.GetFirstGridByModelIndex(to);
			int columnIndexInPreliminaryGrid = columnGrid.CalculateExactOrNearItem(to);
			if (columnIndexInPreliminaryGrid < 0)
				columnIndexInPreliminaryGrid = columnGrid.ActualLastIndex;
			PageGrid widthColumnGrid = grids.GetLastGridByModelIndex(from);
			int widthColumnIndexInPreliminaryGrid = widthColumnGrid.CalculateExactOrFarItem(from);
			int result = columnGrid[columnIndexInPreliminaryGrid].Near - widthColumnGrid[widthColumnIndexInPreliminaryGrid].Near;
			return Math.Abs(result);
		}
		/// <summary>
		/// Yields a drawing only when it is not hidden, prints with the sheet, and is one of the
		/// listed types. Any other type is skipped.
		/// </summary>
		public IEnumerable<IDrawingObject> GetPreliminaryEnumerable(PreliminaryDocumentLayout preliminaryLayout) {
			foreach (IDrawingObject item in preliminaryLayout.DrawingObjects) {
				if (!item.DrawingObject.Properties.Hidden && item.DrawingObject.PrintsWithSheet) {
					switch (item.DrawingType) {
						case DrawingObjectType.Picture:
						case DrawingObjectType.Chart:
						case DrawingObjectType.Shape:
						case DrawingObjectType.ConnectionShape:
						case DrawingObjectType.GroupShape:
						case DrawingObjectType.Slicer:
						case DrawingObjectType.ChartEx:
						case DrawingObjectType.LockedCanvas:
							yield return item;
							break;
						default:
							break;
					}
				}
			}
		}
		/// <summary>
		/// The clip values are used directly as the left, top, right and bottom edges. When the
		/// visitor builds no box for this drawing type or option state, nothing is added.
		/// </summary>
		public void AddPageSetBox(IDrawingObject preliminaryObj, Rectangle bounds, ClipGridIndexes clipGridIndexes, PageContent pageSetContent) {
			Rectangle clipBounds = Rectangle.FromLTRB(clipGridIndexes.Left, clipGridIndexes.Top, clipGridIndexes.Right, clipGridIndexes.Bottom);
			DrawingBoxCreator creator = new DrawingBoxCreator(bounds, clipBounds);
			DrawingBox box = creator.Create(preliminaryObj);
			if (box != null)
				pageSetContent.DrawingBoxes.Add(box);
		}
		/// <summary>
		/// Each Visit sets result for its type. Form controls, SmartArt and simple text boxes leave
		/// it null. Unsupported charts, ChartEx objects and slicers also leave it null when
		/// placeholders are off. A creator is made per call in AddPageSetBox, so result never
		/// carries over between drawings.
		/// </summary>
		class DrawingBoxCreator : IDrawingObjectVisitor {
			readonly Rectangle bounds;
			readonly Rectangle clipBounds;
			DrawingBox result;
			public DrawingBoxCreator(Rectangle bounds, Rectangle clipBounds) {
				this.bounds = bounds;
				this.clipBounds = clipBounds;
			}
			public DrawingBox Create(IDrawingObject drawingObject) {
				Guard.ArgumentNotNull(drawingObject, "drawingObject");
				drawingObject.Visit(this);
				return result;
			}
			#region IDrawingObjectVisitor implementation
			public void Visit(Picture picture) {
				result = new PictureBox(picture, bounds, clipBounds);
			}
			public void Visit(Chart chart) {
				if (chart.IsSupported)
					result = new ChartBox(chart, bounds, clipBounds);
				else if (ShouldPrintPlaceholder(chart))
					result = new UnsupportedChartBox(chart, bounds, clipBounds);
			}
			public void Visit(ModelShape shape) {
				result = new ShapeBox(shape, bounds, clipBounds);
			}
			public void Visit(GroupShape groupShape) {
				result = new GroupShapeBox(groupShape, bounds, clipBounds);
			}
			public void Visit(ConnectionShape connectionShape) {
				result = new ShapeBox(connectionShape, bounds, clipBounds);
			}
			public void Visit(FormControlBase formControl) {
			}
			public void Visit(SmartArtDiagram smartArt) {
			}
			public void Visit(SlicerFloatingObject slicerFloatingObject) {
				if (ShouldPrintPlaceholder(slicerFloatingObject))
					result = new SlicerBox(slicerFloatingObject, bounds, clipBounds);
			}
			public void Visit(ChartEx chartEx) {
				if (ShouldPrintPlaceholder(chartEx))
					result = new UnsupportedChartBox(chartEx, bounds, clipBounds);
			}
			public void Visit(SimpleTextBox simpleTextBox) {
			}
			/// <summary>
			/// Both the view option and the print option for placeholders must be on.
			/// </summary>
			bool ShouldPrintPlaceholder(IDrawingObject drawing) {
				DocumentModel model = drawing.DrawingObject.DocumentModel;
				return model.ViewOptions.ShowPlaceholders &&
					model.PrintOptions.PrintPlaceholders;
			}
			#endregion
		}
	}
}
