/*
 * Lays out a worksheet view that frozen rows and columns split into up to four panes, and turns
 * cell ranges into layout rectangles. WorksheetLayoutCalculator measures each axis into a
 * ViewDimension: heading extents, the frozen part and the visible unfrozen part. It pairs them in
 * a ViewInfo, builds the panes, scroll info, group page and header page from it, and stores them
 * on the WorksheetLayout. Tile layout then runs once for each pane's cell range. ViewDimension
 * fills a tile's grid items only when it needs them, through the CalculateGridItems delegate, so a
 * tile must be filled before its items are read.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	/// <summary>
	/// Holds the results of the view calculation and answers hit tests and bounds queries against
	/// them; every member below needs the calculator to have assigned Panes first.
	/// </summary>
	public class WorksheetLayout : TileLayout, ISheetLayout {
		/// <summary>
		/// The next four fields are replaced as a set each time
		/// WorksheetLayoutCalculator.CalculateView runs.
		/// </summary>
		GroupItemsPage groups;
		HeaderPage headers;
		DevExpress.XtraSpreadsheet.Layout.Engine.IScrollInfo scrollInfo;
		Panes panes;
		public WorksheetLayout(Worksheet worksheet)
			: base(worksheet) {
		}
		#region Properties
		public DevExpress.XtraSpreadsheet.Layout.GroupItemsPage Groups {
			get { return groups; }
			set { groups = value; }
		}
		public HeaderPage Headers {
			get { return headers; }
			set { headers = value; }
		}
		public DevExpress.XtraSpreadsheet.Layout.Engine.IScrollInfo ScrollInfo {
			get { return scrollInfo; }
			set { scrollInfo = value; }
		}
		public Panes Panes {
			get { return panes; }
			set { panes = value; }
		}
		#endregion
		#region ISheetLayout Members
		InternalSheetBase ISheetLayout.Sheet { get { return base.Worksheet; } }
		/// <summary>
		/// Hit-tests a view point against the current panes.
		/// </summary>
		Pane ISheetLayout.GetPane(Point point) {
			return panes.Find(point);
		}
		int ISheetLayout.IndexOf(Pane pane) {
			return panes.IndexOf(pane);
		}
		#endregion
		/// <summary>
		/// Returns the header page only when the point falls inside it; otherwise null, also when
		/// headers are hidden and Headers is null, so callers can try the next hit target.
		/// </summary>
		public HeaderPage GetHeaders(Point point) {
			if (Headers == null || !Headers.ContainsPoint(point)) return null;
			return Headers;
		}
		public GroupItemsPage GetGroups(Point point) {
			if (Groups == null || !Groups.ContainsPoint(point)) return null;
			return Groups;
		}
		/// <summary>
		/// Scans only the comment boxes registered on the tile that holds the position and returns
		/// the first whose anchor cell equals it; null when none matches.
		/// </summary>
		public CommentBox GetCommentBox(CellPosition position) {
			LayoutTile tile = GetTile(position);
			foreach (CommentBoxReference commentBoxRef in tile.CommentBoxes) {
				CommentBox commentBox = commentBoxRef.GetBox();
				if (commentBox.Reference.EqualsPosition(position))
					return commentBox;
			}
			return null;
		}
		public Rectangle GetAbsoluteBounds(int left, int top, int right, int bottom) {
			return GetAbsoluteBounds(new CellPosition(left, top), new CellPosition(right, bottom));
		}
		/// <summary>
		/// Unions the range's bounds over all panes. Inner pane edges clip the result, but a pane
		/// flagged as lying at the right or bottom edge of the view does not. The first pane with a
		/// non-empty part fixes the left and top edges, and later panes only push right and bottom
		/// outward, so the result depends on panes being listed from the top-left.
		/// </summary>
		public Rectangle GetAbsoluteBounds(CellPosition topLeft, CellPosition bottomRight) {
			Rectangle result = Rectangle.Empty;
			foreach (Pane pane in Panes) {
				Rectangle paneBounds = GetAbsoluteBounds(topLeft, bottomRight, pane);
				if (paneBounds.Width > 0 && paneBounds.Height > 0) {
					// Example: pane right edge 100, range right 150, pane not flagged Right, so
					// right becomes 100; a bottom-right pane keeps 150.
					int right = pane.Bounds.Right < paneBounds.Right && (pane.Position & PanePosition.Right) == 0 ? pane.Bounds.Right : paneBounds.Right;
					int bottom = pane.Bounds.Bottom < paneBounds.Bottom && (pane.Position & PanePosition.Bottom) == 0 ? pane.Bounds.Bottom : paneBounds.Bottom;
					if (result.IsEmpty) {
						int left = pane.Bounds.X > paneBounds.X && (pane.Position & PanePosition.Left) == 0 ? pane.Bounds.X : paneBounds.X;
						int top = pane.Bounds.Y > paneBounds.Y && (pane.Position & PanePosition.Top) == 0 ? pane.Bounds.Y : paneBounds.Y;
						result = Rectangle.FromLTRB(left, top, right, bottom);
					} else
						result = new Rectangle(result.X, result.Y, right - result.X, bottom - result.Y);
				}
			}
			// A non-empty union grows by one unit in width and in height; an empty one stays
			// Rectangle.Empty.
			if (!result.IsEmpty) {
				result.Width += 1;
				result.Height += 1;
			}
			return result;
		}
		public Rectangle GetAbsoluteBounds(int left, int top, int right, int bottom, Pane pane) {
			return GetAbsoluteBounds(new CellPosition(left, top), new CellPosition(right, bottom), pane);
		}
		public Rectangle GetAbsoluteBounds(CellRange range, Pane pane) {
			return GetAbsoluteBounds(range.TopLeft, range.BottomRight, pane);
		}
		/// <summary>
		/// Returns Empty when the range misses this pane. Otherwise it clamps the range to the
		/// overall visible range first, so only cells that have grid positions are looked up.
		/// Example: range top row 2 with visible top row 10 uses row 10. The far position is used
		/// for the start and the near position for the end.
		/// </summary>
		public Rectangle GetAbsoluteBounds(CellPosition topLeft, CellPosition bottomRight, Pane pane) {
			if (!pane.Intersects(topLeft, bottomRight))
				return Rectangle.Empty;
			LayoutCoordinate rowMinPos = GridRows.GetFarGridPosition(Math.Max(topLeft.Row, this.Panes.Range.TopRowIndex));
			LayoutCoordinate rowMaxPos = GridRows.GetNearGridPosition(Math.Min(bottomRight.Row, this.Panes.Range.BottomRowIndex));
			LayoutCoordinate columnMinPos = GridColumns.GetFarGridPosition(Math.Max(topLeft.Column, this.Panes.Range.LeftColumnIndex));
			LayoutCoordinate columnMaxPos = GridColumns.GetNearGridPosition(Math.Min(bottomRight.Column, this.Panes.Range.RightColumnIndex));
			return GetAbsoluteBoundsCore(columnMinPos, rowMinPos, columnMaxPos, rowMaxPos, pane);
		}
	}
	/// <summary>
	/// Drives the two-stage calculation: first the view (panes, scrolling, headings), then tile
	/// layout of each pane's cell range.
	/// </summary>
	public class WorksheetLayoutCalculator : TileLayoutCalculator<WorksheetLayout> {
		public WorksheetLayoutCalculator(WorksheetLayout layout)
			: base(layout, new NormalLayoutCalculatorBehaviour()) {
		}
		/// <summary>
		/// Skips everything when the tile offsets can't be prepared, and builds the grid for the
		/// range before the base tile layout uses it.
		/// </summary>
		internal void Calculate(CellRange range) {
			if (!GridCalculator.PrepareTileOffsets(Layout))
				return;
			GridCalculator.Calculate(Layout, range);
			base.Calculate(range);
		}
		/// <summary>
		/// The view must be calculated first, because the per-pane tile layout reads the Panes it
		/// assigns.
		/// </summary>
		public void Calculate(DevExpress.XtraSpreadsheet.Layout.Engine.DocumentLayoutAnchor anchor, float zoomFactor, Rectangle viewBounds, Size customHeaders) {
			CalculateView(anchor, viewBounds, customHeaders, zoomFactor, Layout, GridCalculator);
			Layout.Panes.ForEach(pane => base.Calculate(pane.Range));
		}
		/// <summary>
		/// Panes, scroll info, groups and headers all come from one ViewInfo, so they always
		/// describe the same measured view.
		/// </summary>
		internal void CalculateView(DevExpress.XtraSpreadsheet.Layout.Engine.DocumentLayoutAnchor anchor, Rectangle viewBounds, Size customHeaders, float zoomFactor, WorksheetLayout layout, GridCalculator gridCalculator) {
			ViewInfo info = CalculateViewInfo(anchor, viewBounds, customHeaders, zoomFactor, layout, gridCalculator);
			layout.Panes = CalculatePanes(anchor.CellPosition, info);
			layout.ScrollInfo = CalculateScrollInfo(info);
			layout.Groups = CalculateGroups(info);
			layout.Headers = CalculateHeaders(info);
		}
		/// <summary>
		/// Rows are measured before columns because the default row-header width depends on how
		/// many digits the last visible unfrozen row number has.
		/// </summary>
		ViewInfo CalculateViewInfo(DevExpress.XtraSpreadsheet.Layout.Engine.DocumentLayoutAnchor anchor, Rectangle viewBounds, Size customHeaders, float zoomFactor, WorksheetLayout layout, GridCalculator gridCalculator) {
			ViewInfo info = new ViewInfo();
			ModelWorksheetView view = Sheet.ActiveView;
			int groupHeightInPixels = GroupItemsPage.CalculateGroupHeightInPixels(Sheet);
			int headerHeight = CalculateHeaderHeight(customHeaders);
			// For rows, the frozen part starts at the view's top-left row, the unfrozen part
			// starts at the frozen cell's row, and the last index is the sheet's last row.
			info.Y = CalculateDimension(groupHeightInPixels, headerHeight, viewBounds.Height, zoomFactor,
				layout.GridRows, gridCalculator.CalculateGridRows, gridCalculator.PrepareTileRowOffsets,
				view.TopLeftCell.Row, view.FrozenCell.Row, Sheet.MaxRowCount - 1, anchor.CellPosition.Row, anchor.VerticalFarAlign);
			int groupWidthInPixels = GroupItemsPage.CalculateGroupWidthInPixels(Sheet);
			int headerWidth = CalculateHeaderWidth(customHeaders, info.Y.LastVisibleUnfrozenModelIndex);
			info.X = CalculateDimension(groupWidthInPixels, headerWidth, viewBounds.Width, zoomFactor,
				layout.GridColumns, gridCalculator.CalculateGridColumns, gridCalculator.PrepareTileColumnOffsets,
				view.TopLeftCell.Column, view.FrozenCell.Column, Sheet.MaxColumnCount - 1, anchor.CellPosition.Column, anchor.HorizontalFarAlign);
			return info;
		}
		/// <summary>
		/// Measures one axis. The usable extent is the view length divided by zoom, minus headings:
		/// view length 1000, zoom 2, headings 40 gives 460. LastFrozenModelIndex is firstUnfrozen -
		/// 1, so a firstUnfrozen of 0 gives -1 and means no frozen part. Split starts at the
		/// headings extent, and frozen items add to it later.
		/// </summary>
		ViewDimension CalculateDimension(int groupExtent, int headerExtent, int viewBoundsLength, float zoomFactor,
			GridItems gridItems, CalculateGridItems calculateGridItems, Func<List<int>, bool> prepareTileOffsets,
			int firstFrozen, int firstUnfrozen, int maxIndex, int anchor, bool farAlign) {
			int headingsExtent = groupExtent + headerExtent;
			int extent = (int)Math.Round(viewBoundsLength / zoomFactor) - headingsExtent;
			ViewDimension result = new ViewDimension(gridItems, calculateGridItems) {
				GroupExtent = groupExtent,
				HeaderExtent = headerExtent,
				HeadingsExtent = headingsExtent,
				FirstFrozenModelIndex = firstFrozen,
				LastFrozenModelIndex = firstUnfrozen - 1,
				MaxIndex = maxIndex,
				Split = headingsExtent,
			};
			// The anchor is never allowed to fall inside the frozen part.
			anchor = Math.Max(firstUnfrozen, anchor);
			// With no room, or no tile offsets, nothing is measured and the visible unfrozen range
			// collapses to the anchor alone.
			if (extent <= 0 || !prepareTileOffsets(gridItems.TileOffsets)) {
				result.FirstVisibleUnfrozenModelIndex = anchor;
				result.LastVisibleUnfrozenModelIndex = anchor;
			} else {
				// Far alignment makes the anchor the last visible index and measures backwards
				// from it; otherwise the anchor is first and measuring runs forward towards
				// maxIndex.
				if (farAlign) {
					result.FirstVisibleUnfrozenModelIndex = firstUnfrozen;
					result.LastVisibleUnfrozenModelIndex = anchor;
				} else {
					result.FirstVisibleUnfrozenModelIndex = anchor;
					result.LastVisibleUnfrozenModelIndex = maxIndex;
				}
				result.Calculate(extent, farAlign);
			}
			return result;
		}
		/// <summary>
		/// Zero when column headers are hidden. A non-empty custom size wins. Otherwise the
		/// configured pixel height is converted to layout units, and a zero result falls back to
		/// the column width calculation service.
		/// </summary>
		int CalculateHeaderHeight(Size customHeaders) {
			if (Sheet.ShowColumnHeaders) {
				if (!customHeaders.IsEmpty)
					return customHeaders.Height;
				int height = Math.Max(0, Sheet.Workbook.LayoutUnitConverter.PixelsToLayoutUnits(Sheet.Workbook.ViewOptions.ColumnHeaderHeight, DevExpress.Office.Model.DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.DpiY));
				if (height == 0)
					return Sheet.Workbook.GetService<IColumnWidthCalculationService>().CalculateHeaderHeight(Sheet);
				return height;
			}
			return 0;
		}
		/// <summary>
		/// Zero when row headers are hidden. Without a configured width, it is MaxDigitWidth times
		/// (digits of the last row number + 1), with at least 3. Example: lastRow 999 shows "1000",
		/// 4 digits, so 5 digit widths; lastRow 5 gives max(2, 3) = 3. A custom width can only
		/// enlarge the result.
		/// </summary>
		int CalculateHeaderWidth(Size customHeaders, int lastRow) {
			if (!Sheet.ShowRowHeaders)
				return 0;
			int width = Sheet.Workbook.LayoutUnitConverter.PixelsToLayoutUnits(Sheet.Workbook.ViewOptions.RowHeaderWidth, DevExpress.Office.Model.DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.DpiY);
			int result = Math.Max(0, width);
			if (result == 0) {
				int digitCountOfLastRowIndex = (lastRow + 1).ToString().Length;
				result = (int)(Sheet.Workbook.MaxDigitWidth * Math.Max(digitCountOfLastRowIndex + 1, 3));
			}
			result = (int)(result * 1);
			if (!customHeaders.IsEmpty)
				result = Math.Max(result, customHeaders.Width);
			return result;
		}
		/// <summary>
		/// Builds panes in the order top-left, top-right, bottom-left, bottom-right, each only when
		/// both of its extents are positive. Each frozen side pane clears its position bits from
		/// allPos, which the bottom-right pane then takes. A side pane that is added first also
		/// gets Left or Top, since nothing lies before it. GetAbsoluteBounds reads these flags to
		/// decide which edges clip.
		/// </summary>
		Panes CalculatePanes(CellPosition anchor, ViewInfo info) {
			ViewDimension x = info.X;
			ViewDimension y = info.Y;
			PanePosition allPos = PanePosition.All;
			Pane rightBottom = null;
			List<Pane> panes = new List<Pane>();
			if (x.FrozenExtent > 0 && y.FrozenExtent > 0) {
				panes.Add(new Pane(
					new Rectangle(x.HeadingsExtent, y.HeadingsExtent, x.FrozenExtent, y.FrozenExtent),
					new CellRange(Sheet, x.FirstFrozenModelIndex, y.FirstFrozenModelIndex, x.LastFrozenModelIndex, y.LastFrozenModelIndex),
					new LayoutPosition(y.FirstFrozen, x.FirstFrozen),
					new LayoutPosition(y.LastFrozen, x.LastFrozen),
					PanePosition.TopLeft
				));
			}
			if (x.UnfrozenExtent > 0 && y.FrozenExtent > 0) {
				PanePosition pos = PanePosition.TopRight;
				allPos &= ~pos;
				if (panes.Count == 0) pos |= PanePosition.Left;
				panes.Add(new Pane(
					new Rectangle(x.HeadingsExtent + x.FrozenExtent, y.HeadingsExtent, x.UnfrozenExtent, y.FrozenExtent),
					new CellRange(Sheet, x.FirstVisibleUnfrozenModelIndex, y.FirstFrozenModelIndex, x.LastVisibleUnfrozenModelIndex, y.LastFrozenModelIndex),
					new LayoutPosition(y.FirstFrozen, x.FirstVisibleUnfrozen),
					new LayoutPosition(y.LastFrozen, x.LastVisibleUnfrozen),
					pos
				));
			}
			if (x.FrozenExtent > 0 && y.UnfrozenExtent > 0) {
				PanePosition pos = PanePosition.BottomLeft;
				allPos &= ~pos;
				if (panes.Count == 0) pos |= PanePosition.Top;
				panes.Add(new Pane(
					new Rectangle(x.HeadingsExtent, y.HeadingsExtent + y.FrozenExtent, x.FrozenExtent, y.UnfrozenExtent),
					new CellRange(Sheet, x.FirstFrozenModelIndex, y.FirstVisibleUnfrozenModelIndex, x.LastFrozenModelIndex, y.LastVisibleUnfrozenModelIndex),
					new LayoutPosition(y.FirstVisibleUnfrozen, x.FirstFrozen),
					new LayoutPosition(y.LastVisibleUnfrozen, x.LastFrozen),
					pos
				));
			}
			allPos |= PanePosition.BottomRight;
			// The bottom-right pane is always built and handed to Panes, even when it isn't in the
			// list; its origin is Split, the headings plus the frozen extent.
			rightBottom = new Pane(
				new Rectangle(x.Split, y.Split, x.UnfrozenExtent, y.UnfrozenExtent),
				new CellRange(Sheet, x.FirstVisibleUnfrozenModelIndex, y.FirstVisibleUnfrozenModelIndex, x.LastVisibleUnfrozenModelIndex, y.LastVisibleUnfrozenModelIndex),
				new LayoutPosition(y.FirstVisibleUnfrozen, x.FirstVisibleUnfrozen),
				new LayoutPosition(y.LastVisibleUnfrozen, x.LastVisibleUnfrozen),
				allPos
			);
			if (x.UnfrozenExtent > 0 && y.UnfrozenExtent > 0)
				panes.Add(rightBottom);
			// After merging, the overall range runs from the first pane's range to the last pane's
			// range.
			List<Pane> panes2 = GetPanesMerged(panes);
			CellRange range = null;
			if (panes2.Count > 0) {
				range = panes2[0].Range;
				if (panes2.Count > 1)
					range = range.Expand(panes2[panes2.Count - 1].Range);
			}
			return new Panes(panes2,
				rightBottom,
				new Rectangle(x.HeadingsExtent, y.HeadingsExtent, x.Extent, y.Extent),
				range
			);
		}
		/// <summary>
		/// Merges panes whose cell ranges touch, i.e. frozen rows or columns run straight into the
		/// first visible unfrozen ones. The first pane's bottom-right cell is compared with the
		/// last pane's top-left cell. Two panes, or both directions touching, give one pane. With
		/// four panes, touching rows merge each column (0 with 2, 1 with 3), and touching columns
		/// merge each row (0 with 1, 2 with 3). Example: frozen rows 0–2 and first visible unfrozen
		/// row 3 means the rows touch.
		/// </summary>
		System.Collections.Generic.List<Pane> GetPanesMerged(System.Collections.Generic.List<Pane> panes) {
			if (panes.Count <= 1)
				return panes;
			Pane pane1 = panes[0];
			Pane pane2 = panes[panes.Count - 1];
			CellPosition cellPosition1 = pane1.Range.BottomRight;
			CellPosition cellPosition2 = pane2.Range.TopLeft;
			bool equalsRow = cellPosition1.Row + 1 == cellPosition2.Row;
			bool equalsColumn = cellPosition1.Column + 1 == cellPosition2.Column;
			if (!equalsRow && !equalsColumn)
				return panes;
			List<Pane> result = new List<Pane>();
			if (panes.Count == 2 || (equalsRow && equalsColumn)) {
				result.Add(GetMerged(pane1, pane2));
			} else if (equalsRow) {
				result.Add(GetMerged(pane1, panes[2]));
				result.Add(GetMerged(panes[1], pane2));
			} else if (equalsColumn) {
				result.Add(GetMerged(pane1, panes[1]));
				result.Add(GetMerged(panes[2], pane2));
			}
			return result;
		}
		/// <summary>
		/// The merged pane spans from pane1's top-left to pane2's bottom-right in both bounds and
		/// cells, and carries both sets of position flags.
		/// </summary>
		Pane GetMerged(Pane pane1, Pane pane2) {
			return new Pane(
				Rectangle.FromLTRB(pane1.Bounds.Left, pane1.Bounds.Top, pane2.Bounds.Right, pane2.Bounds.Bottom),
				new CellRange(pane1.Range.Worksheet, pane1.Range.TopLeft, pane2.Range.BottomRight),
				pane1.TopLeft, pane2.BottomRight, pane1.Position | pane2.Position
			);
		}
		/// <summary>
		/// Scroll extents come from the sheet's print range computed without a defined name,
		/// measured separately for columns and rows against the frozen cell and the print range's
		/// last column or row.
		/// </summary>
		ScrollInfo CalculateScrollInfo(ViewInfo info) {
			PrintRangeCalculator printRangeCalculator = new PrintRangeCalculator(Sheet);
			CellRange printRange = printRangeCalculator.CalculateWithoutDefinedName();
			ScrollDimension columns = new ScrollDimension(printRange.Width);
			columns.Calculate(info.X, Sheet.ActiveView.FrozenCell.Column, printRange.BottomRight.Column, 32);
			ScrollDimension rows = new ScrollDimension(printRange.Height);
			rows.Calculate(info.Y, Sheet.ActiveView.FrozenCell.Row, printRange.BottomRight.Row, 128);
			return new ScrollInfo(columns, rows);
		}
		GroupItemsPage CalculateGroups(ViewInfo info) {
			GroupItemsPage result = new GroupItemsPage(Sheet, new Size(info.X.HeaderExtent, info.Y.HeaderExtent));
			return result;
		}
		/// <summary>
		/// Returns null when both header kinds are hidden, which GetHeaders treats as no hit.
		/// </summary>
		HeaderPage CalculateHeaders(ViewInfo info) {
			if (!Sheet.ShowRowHeaders && !Sheet.ShowColumnHeaders)
				return null;
			HeaderPage result = new HeaderPage(Sheet);
			return result;
		}
		/// <summary>
		/// The drawing object visits a factory created with the bounds, and the factory yields the
		/// box type that matches the drawing.
		/// </summary>
		protected override IDrawingBox CreateDrawingBox(IDrawingObject drawing, RectangleF bounds) {
			DevExpress.XtraSpreadsheet.Layout.Engine.DrawingBoxFactory factory = new DevExpress.XtraSpreadsheet.Layout.Engine.DrawingBoxFactory(bounds);
			drawing.Visit(factory);
			return factory.Result;
		}
	}
	public class ViewInfo {
		#region Properties
		public ViewDimension X { get; set; }
		public ViewDimension Y { get; set; }
		#endregion
	}
	/// <summary>
	/// Holds the measurement of one axis. Model indexes are sheet row or column numbers,
	/// LayoutCoordinate values are tile and in-tile positions in GridItems, and extents are in
	/// layout units.
	/// </summary>
	public class ViewDimension {
		#region Constructors
		public ViewDimension(GridItems gridItems, CalculateGridItems calculateGridItems) {
			this.GridItems = gridItems;
			this.CalculateGridItems = calculateGridItems;
			this.FirstFrozen = LayoutCoordinate.Empty;
			this.LastFrozen = LayoutCoordinate.Empty;
			this.FirstVisibleUnfrozen = LayoutCoordinate.Empty;
			this.LastVisibleUnfrozen = LayoutCoordinate.Empty;
		}
		#endregion
		#region Properties
		public GridItems GridItems { get; private set; }
		public CalculateGridItems CalculateGridItems { get; private set; }
		public int GroupExtent { get; set; }
		public int HeaderExtent { get; set; }
		public int HeadingsExtent { get; set; }
		/// <summary>
		/// True when frozen rows or columns exist, since LastFrozenModelIndex is set to the first
		/// unfrozen index minus one.
		/// </summary>
		public bool HasFrozenPane { get { return LastFrozenModelIndex >= 0; } }
		public int FirstFrozenModelIndex { get; set; }
		public int LastFrozenModelIndex { get; set; }
		public LayoutCoordinate FirstFrozen { get; set; }
		public LayoutCoordinate LastFrozen { get; set; }
		public int FrozenExtent { get; set; }
		/// <summary>
		/// Starts at the headings extent and grows by each frozen item's extent; it is the origin
		/// of the bottom-right pane.
		/// </summary>
		public int Split { get; set; }
		public int FirstVisibleUnfrozenModelIndex { get; set; }
		public int LastVisibleUnfrozenModelIndex { get; set; }
		public LayoutCoordinate FirstVisibleUnfrozen { get; set; }
		public LayoutCoordinate LastVisibleUnfrozen { get; set; }
		public int UnfrozenExtent { get; set; }
		public int Extent { get; set; }
		public int MaxIndex { get; set; }
		public LayoutCoordinate Max { get; set; }
		/// <summary>
		/// Set when the last visible item only partly fits and the unfrozen extent was clamped.
		/// </summary>
		public bool LastCellCutted { get; set; }
		#endregion
		public bool IsEmpty { get { return GridItems.TileOffsets.Count == 0; } }
		/// <summary>
		/// The frozen part is measured first, filling the tiles it covers. Once its extent reaches
		/// maxExtent, the extent is clamped and LastFrozen moves to the item that overflowed.
		/// Example: max 300, items 100, 100, 150 give FrozenExtent 300 with the third item last.
		/// What is left goes to the unfrozen part.
		/// </summary>
		public void Calculate(int maxExtent, bool reverse) {
			if (HasFrozenPane) {
				CalculateGridItems(GridItems.GetTileIndex(FirstFrozenModelIndex), GridItems.GetTileIndex(LastFrozenModelIndex), GridItems);
				FirstFrozen = GridItems.GetFarGridPosition(FirstFrozenModelIndex);
				LastFrozen = GridItems.GetNearGridPosition(LastFrozenModelIndex);
				foreach (GridItem item in GridItems.Items(FirstFrozen, LastFrozen)) {
					Split += item.Extent;
					FrozenExtent += item.Extent;
					LastFrozenModelIndex = item.ModelIndex;
					if (FrozenExtent >= maxExtent) {
						if (GridItems[LastFrozen].ModelIndex != LastFrozenModelIndex)
							LastFrozen = GridItems.GetGridPosition(LastFrozenModelIndex);
						FrozenExtent = maxExtent;
						break;
					}
				}
				maxExtent = maxExtent - FrozenExtent;
			}
			FirstVisibleUnfrozen = GetFarGridPositionSafe(FirstVisibleUnfrozenModelIndex);
			// Unfrozen items are measured only when they start after the frozen part; otherwise
			// the unfrozen range collapses to a single index and UnfrozenExtent stays 0.
			if (FirstVisibleUnfrozen > LastFrozen) {
				FirstVisibleUnfrozenModelIndex = GridItems[FirstVisibleUnfrozen].ModelIndex;
				Max = GetNearGridPositionSafe(MaxIndex);
				MaxIndex = GridItems[Max].ModelIndex;
				if (reverse)
					CalculateReverse(maxExtent);
				else
					CalculateForward(maxExtent);
			} else {
				FirstVisibleUnfrozen = LayoutCoordinate.Empty;
				if (reverse)
					FirstVisibleUnfrozenModelIndex = LastVisibleUnfrozenModelIndex;
				else
					LastVisibleUnfrozenModelIndex = FirstVisibleUnfrozenModelIndex;
			}
			Extent = FrozenExtent + UnfrozenExtent;
		}
		void CalculateForward(int maxExtent) {
			CalculateForwardCore(FirstVisibleUnfrozen.Tile, FirstVisibleUnfrozen.InTile, maxExtent);
		}
		/// <summary>
		/// Walks tiles from the start towards Max's tile and stops once the extent is filled. In
		/// Max's tile it stops at Max.InTile. A start beyond Max leaves just the first index
		/// visible.
		/// </summary>
		void CalculateForwardCore(int firstTile, int firstInTile, int maxExtent) {
			if (firstTile > Max.Tile) {
				LastVisibleUnfrozenModelIndex = FirstVisibleUnfrozenModelIndex;
			} else if (firstTile == Max.Tile) {
				if (firstInTile > Max.InTile)
					LastVisibleUnfrozenModelIndex = FirstVisibleUnfrozenModelIndex;
				else
					CalculateTileForward(maxExtent, firstTile, firstInTile, x => Max.InTile);
			} else {
				if (!CalculateTileForward(maxExtent, firstTile, firstInTile, x => x)) {
					for (int i = firstTile + 1; ; i++) {
						if (i == Max.Tile) {
							CalculateTileForward(maxExtent, Max.Tile, 0, x => Max.InTile);
							break;
						}
						// Each later tile is filled before it is read; the first tile was filled
						// when its position was looked up.
						CalculateGridItems(i, i, GridItems);
						if (CalculateTileForward(maxExtent, i, 0, x => x))
							break;
					}
				}
			}
			LastVisibleUnfrozen = GridItems.GetGridPosition(LastVisibleUnfrozenModelIndex);
		}
		/// <summary>
		/// Adds item extents from start to end inclusive. The item that crosses the limit still
		/// counts as visible, is marked cut, and the extent is clamped. Example: max 100, items 40,
		/// 40, 40 end on the third with extent 100 and LastCellCutted set. Returns true once the
		/// space is full.
		/// </summary>
		bool CalculateTileForward(int maxExtent, int tileIndex, int inTileStartIndex, Func<int, int> inTileEndIndex) {
			TileGridItems tile = GridItems[tileIndex];
			int end = inTileEndIndex(tile.Count - 1);
			for (int i = inTileStartIndex; i <= end; i++) {
				GridItem item = tile[i];
				UnfrozenExtent += item.Extent;
				LastVisibleUnfrozenModelIndex = item.ModelIndex;
				if (UnfrozenExtent >= maxExtent) {
					if (UnfrozenExtent > maxExtent) {
						LastCellCutted = true;
						UnfrozenExtent = maxExtent;
					}
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Fills backwards from the anchor. If space is still left and items remain after the last
		/// visible one, it continues forward from the next item to fill the gap.
		/// </summary>
		void CalculateReverse(int maxExtent) {
			CalculateReverseCore(maxExtent);
			FirstVisibleUnfrozen = GridItems.GetGridPosition(FirstVisibleUnfrozenModelIndex);
			if (UnfrozenExtent < maxExtent && LastVisibleUnfrozen < Max) {
				CalculateForwardCore(LastVisibleUnfrozen.Tile, LastVisibleUnfrozen.InTile + 1, maxExtent);
			}
		}
		/// <summary>
		/// The last index is clamped to Max. Tiles are then walked backwards down to the tile of
		/// the first unfrozen index, which the reverse walk may not pass.
		/// </summary>
		void CalculateReverseCore(int maxExtent) {
			if (LastVisibleUnfrozenModelIndex >= MaxIndex) {
				LastVisibleUnfrozen = Max;
				LastVisibleUnfrozenModelIndex = MaxIndex;
			} else {
				LastVisibleUnfrozen = GetNearGridPositionSafe(LastVisibleUnfrozenModelIndex);
				LastVisibleUnfrozenModelIndex = GridItems[LastVisibleUnfrozen].ModelIndex;
			}
			if (FirstVisibleUnfrozen.Tile == LastVisibleUnfrozen.Tile) {
				CalculateTileReverse(maxExtent, LastVisibleUnfrozen.Tile, x => LastVisibleUnfrozen.InTile, FirstVisibleUnfrozen.InTile);
			} else {
				if (!CalculateTileReverse(maxExtent, LastVisibleUnfrozen.Tile, x => LastVisibleUnfrozen.InTile, 0)) {
					for (int i = LastVisibleUnfrozen.Tile - 1; i > FirstVisibleUnfrozen.Tile; i--) {
						CalculateGridItems(i, i, GridItems);
						if (CalculateTileReverse(maxExtent, i, x => x, 0))
							return;
					}
					CalculateGridItems(FirstVisibleUnfrozen.Tile, FirstVisibleUnfrozen.Tile, GridItems);
					CalculateTileReverse(maxExtent, FirstVisibleUnfrozen.Tile, x => x, FirstVisibleUnfrozen.InTile);
				}
			}
		}
		/// <summary>
		/// Unlike the forward walk, an item that would overflow is left out, so the first visible
		/// item always fits whole. Example: max 100, items from the end 30, 50, 40 stop before the
		/// 40, at 80. Returns true on overflow or an exact fit.
		/// </summary>
		bool CalculateTileReverse(int maxExtent, int tileIndex, Func<int, int> inTileStartIndex, int inTileEndIndex) {
			TileGridItems tile = GridItems[tileIndex];
			int start = inTileStartIndex(tile.Count - 1);
			for (int i = start; i >= inTileEndIndex; i--) {
				GridItem item = tile[i];
				if (UnfrozenExtent + item.Extent > maxExtent)
					return true;
				UnfrozenExtent += item.Extent;
				FirstVisibleUnfrozenModelIndex = item.ModelIndex;
			}
			return UnfrozenExtent == maxExtent;
		}
		/// <summary>
		/// Fills the tile holding the index before returning it, so the Safe position lookups below
		/// never read an unfilled tile.
		/// </summary>
		int GetTileSafe(int modelIndex) {
			int result = GridItems.GetTileIndex(modelIndex);
			CalculateGridItems(result, result, GridItems);
			return result;
		}
		public LayoutCoordinate GetNearGridPositionSafe(int modelIndex) {
			int tile = GetTileSafe(modelIndex);
			TileGridItems tileItems = GridItems[tile];
			int inTile = tileItems.GetNearItemIndex(modelIndex);
			return LayoutCoordinate.GetCorrectedNearPosition(tile, inTile, tileItems.Count);
		}
		public LayoutCoordinate GetFarGridPositionSafe(int modelIndex) {
			int tile = GetTileSafe(modelIndex);
			TileGridItems tileItems = GridItems[tile];
			int inTile = tileItems.GetFarItemIndex(modelIndex);
			return LayoutCoordinate.GetCorrectedFarPosition(tile, inTile, GridItems.TileOffsets.Count, tileItems.Count);
		}
		/// <summary>
		/// Yields the frozen items and then the visible unfrozen items, skipping a part whose
		/// extent is zero.
		/// </summary>
		public IEnumerable<GridItem> Items() {
			if (FrozenExtent > 0) {
				foreach (GridItem item in GridItems.Items(FirstFrozen, LastFrozen)) {
					yield return item;
				}
			}
			if (UnfrozenExtent > 0) {
				foreach (GridItem item in GridItems.Items(FirstVisibleUnfrozen, LastVisibleUnfrozen)) {
					yield return item;
				}
			}
		}
	}
}
