/*
 * Builds the display formatting of spreadsheet cells for a tiled layout and caches it. The
 * constructor reads the default cell format and the Normal style once and prepares a ready format
 * for cells that have no formatting key. The table and conditional-formatting passes run per tile.
 * They write a PrecalculatedFormattingKey into each covered tile cell, holding table format
 * indexes, conditional format indexes and conditional priorities. Borders and gradient fills that
 * span a range are added to the tile as LayoutRangeFormat entries. CreateLayoutCellFormat later
 * turns a key into a PrecalculatedFormatting by layering table formats, the cell format,
 * conditional formats and deferred custom table fills, then finishing alignment and font, and
 * registers the result in the document's shared format cache. The grid fields and the
 * fill-tracking fields are instance state, so this object handles one tile pass and one format
 * build at a time.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Export.Xl;
	public class LayoutCellFormatBuilder {
		#region Fields
		readonly DocumentModel documentModel;
		readonly TileLayout layout;
		/// <summary>
		/// Document-wide cache of built formats, keyed by PrecalculatedFormattingKey;
		/// CreateLayoutCellFormat reads it before building and registers each new build in it.
		/// </summary>
		readonly PrecalculatedFormattingCache layoutCellFormatCache;
		DocumentCache cache;
		CellFormatCache cellFormatCache;
		DifferentialFormatCache differentialFormatCache;
		/// <summary>
		/// Index of the style sheet's default cell format. New keys start with it, and
		/// ApplyCellFormat applies only the font when a key still holds this index.
		/// </summary>
		int defaultCellFormatIndex;
		/// <summary>
		/// Fill index of the default cell format, or -1 when that format uses a gradient fill.
		/// </summary>
		int defaultFormatFillIndex;
		int defaultFormatFontIndex;
		/// <summary>
		/// Fill index of the Normal cell style, or -1 for a gradient; ApplyCellFormatFill compares
		/// against it once a fill has already been applied.
		/// </summary>
		int normalFillIndex;
		int normalFontIndex;
		/// <summary>
		/// Font of the Normal style, used as the base font when merging a cell font over its style
		/// font.
		/// </summary>
		RunFontInfo normalFontInfo;
		LayoutCellAlignment defaultFormatAlignment;
		/// <summary>
		/// Finished format used for cells with no key; its number format, fill and font also seed
		/// every new build.
		/// </summary>
		PrecalculatedFormatting emptyCellFormat;
		/// <summary>
		/// Row and column grid items of the current tile. InitializeGridRangeCalculation sets them,
		/// and every grid-position mapping reads them.
		/// </summary>
		TileGridItems gridRows;
		TileGridItems gridColumns;
		LayoutTileCalculationInfo tileInfo;
		/// <summary>
		/// Set when a table, cell or conditional fill is applied during the current build; Finish
		/// drops the fill when it is still false.
		/// </summary>
		bool appliedFill;
		/// <summary>
		/// Pattern fill saved when a conditional gradient replaces it, and restored when a later
		/// conditional pattern fill finds no pattern fill.
		/// </summary>
		LayoutCellPatternFill previousPatternFill;
		/// <summary>
		/// Pattern type handed to pattern-fill updates as the type to restore; it starts as the
		/// default pattern, with None replaced by Solid.
		/// </summary>
		XlPatternType previousPatternType;
		#endregion
		public LayoutCellFormatBuilder(DocumentModel documentModel, TileLayout layout) {
			this.documentModel = documentModel;
			this.layout = layout;			
			this.layoutCellFormatCache = documentModel.LayoutCellFormatCache;
			Initialize();
		}
		/// <summary>
		/// Order matters here. defaultCellFormatIndex, defaultFormatAlignment,
		/// defaultFormatFillIndex and defaultFormatFontIndex must be assigned before
		/// PrepareEmptyCellFormat, because GetAlignment, GetFill and the font lookup there read
		/// them.
		/// </summary>
		void Initialize() {
			this.cache = documentModel.Cache;
			this.differentialFormatCache = this.documentModel.Cache.DifferentialFormatCache;
			this.cellFormatCache = documentModel.Cache.CellFormatCache;
			CellFormat defaultCellFormat = this.PrepareDefaultCellFormat();
			defaultFormatAlignment = GetCellFormatAlignment(cache.CellAlignmentInfoCache[defaultCellFormat.AlignmentIndex]);
			// -1 marks a gradient default fill; GetFill reads FillInfoCache with this index only
			// on its non-gradient branch.
			defaultFormatFillIndex = (defaultCellFormat.Flags.FillType == ModelFillType.Gradient) ? -1 : defaultCellFormat.FillIndex;
			defaultFormatFontIndex = defaultCellFormat.FontIndex;
			emptyCellFormat = PrepareEmptyCellFormat(defaultCellFormat);
			CellStyleFormat cellStyleFormat = PrepareNormalStyleFormat();
			normalFillIndex = (cellStyleFormat.Flags.FillType == ModelFillType.Gradient) ? -1 : cellStyleFormat.FillIndex;
			normalFontIndex = cellStyleFormat.FontIndex;
			normalFontInfo = cache.FontInfoCache[normalFontIndex];
		}
		CellStyleFormat PrepareNormalStyleFormat() {
			int normalFormatIndex = documentModel.StyleSheet.CellStyles.Normal.FormatIndex;
			return (CellStyleFormat)documentModel.Cache.CellFormatCache[normalFormatIndex];
		}
		CellFormat PrepareDefaultCellFormat() {
			this.defaultCellFormatIndex = documentModel.StyleSheet.DefaultCellFormatIndex;
			return (CellFormat)this.cellFormatCache[defaultCellFormatIndex];
		}
		/// <summary>
		/// Builds the format for cells with no key from the default cell format. Its alignment is
		/// finished for a value of type None without a formula. FontInfo is created last because it
		/// needs the alignment's text rotation.
		/// </summary>
		public PrecalculatedFormatting PrepareEmptyCellFormat(CellFormat defaultCellFormat) {
			int formatIndex = defaultCellFormat.NumberFormatIndex;
			PrecalculatedFormatting preparedCellFormat = new PrecalculatedFormatting();
			preparedCellFormat.NumberFormatIndex = formatIndex;
			preparedCellFormat.Alignment = GetAlignment(formatIndex);
			preparedCellFormat.Font = GetFont(cache.FontInfoCache[defaultFormatFontIndex]);
			preparedCellFormat.Fill = GetFill(defaultCellFormat);
			ApplyCellBorders(preparedCellFormat, cache.BorderInfoCache[defaultCellFormat.BorderIndex]);
			preparedCellFormat.FontInfo = preparedCellFormat.Font.CreateFontInfo(documentModel, preparedCellFormat.Alignment.TextRotation);
			return preparedCellFormat;
		}
		LayoutCellAlignment GetAlignment(int numberFormatIndex) {
			// Cloned so that Finish does not change the shared default alignment, which later
			// builds clone again.
			LayoutCellAlignment alignment = defaultFormatAlignment.Clone();
			alignment.Finish(numberFormatIndex, VariantValueType.None, false, documentModel);
			return alignment;
		}
		LayoutCellFont GetFont(RunFontInfo sourceFont) {
			LayoutCellFont layoutFont = new LayoutCellFont();
			layoutFont.Initialize(sourceFont, documentModel);
			layoutFont.Finish(this.documentModel);
			return layoutFont;
		}
		/// <summary>
		/// A gradient default fill is referenced through the default cell format index and flagged
		/// as not differential. Otherwise a pattern fill is loaded from the default fill info.
		/// </summary>
		LayoutCellFill GetFill(CellFormat defaultCellFormat) {
			LayoutCellFill preparedFill = new LayoutCellFill();
			if(defaultCellFormat.Flags.FillType == ModelFillType.Gradient) {
				preparedFill.GradientFill = new DisplayGradientFill(this.defaultCellFormatIndex, false);
			}
			else {
				preparedFill.PatternFill = new LayoutCellPatternFill();
				preparedFill.PatternFill.CellFormatUpdate(documentModel.Cache.FillInfoCache[defaultFormatFillIndex], false, documentModel);
			}
			return preparedFill;
		}
		/// <summary>
		/// Must run before any grid-range calculation or GetModelCellPosition call, since those
		/// read tileInfo and the row and column bands picked by the tile's TileY and TileX.
		/// </summary>
		void InitializeGridRangeCalculation(LayoutTileCalculationInfo tileInfo, GridItems gridRows, GridItems gridColumns) {
			this.tileInfo = tileInfo;
			this.gridRows = gridRows[tileInfo.TileY];
			this.gridColumns = gridColumns[tileInfo.TileX];
		}
		/// <summary>
		/// Clips a range to the current tile. Returns null when the intersection is not a cell
		/// range, i.e. the range lies outside the tile.
		/// </summary>
		CellRangeBase GetRangeInTile(CellRangeBase range) {
			VariantValue intersectedValue = range.IntersectionWith(this.tileInfo.TileRange);
			if(!intersectedValue.IsCellRange)
				return null;
			return intersectedValue.CellRangeValue;
		}
		GridRange CalculateStartEndPosition(CellRangeBase range) {
			return CalculateStartEndPosition(range, false);
		}
		/// <summary>
		/// After clipping, each edge flag is true only when the clipped range keeps the original
		/// range's edge. For example, a range that starts above the tile gets a clipped top row
		/// different from its own, so HasTopBorder is false and no outer top edge is drawn for it
		/// in this tile.
		/// </summary>
		GridRange CalculateStartEndPosition(CellRangeBase range, bool needCheckBorders) {
			CellRangeBase newCellRange = GetRangeInTile(range);
			if(newCellRange == null)
				return GridRange.Empty;
			CellPosition topLeft = newCellRange.TopLeft;
			CellPosition bottomRight = newCellRange.BottomRight;
			GridRange gridRange = CalculateStartEndPositionInTileRange(topLeft, bottomRight);
			if(!gridRange.IsEmpty) {
				gridRange.HasLeftBorder = topLeft.Column == range.TopLeft.Column;
				gridRange.HasRightBorder = bottomRight.Column == range.BottomRight.Column;
				gridRange.HasTopBorder = topLeft.Row == range.TopLeft.Row;
				gridRange.HasBottomBorder = bottomRight.Row == range.BottomRight.Row;
			}
			return gridRange;
		}
		/// <summary>
		/// Maps model columns and rows to grid item indexes of the tile. When a start index ends up
		/// greater than its end index, the span covers no grid cell and Empty is returned.
		/// </summary>
		GridRange CalculateStartEndPositionInTileRange(CellPosition topLeft, CellPosition bottomRight) {
			int tileStartX = this.gridColumns.GetFarItemIndex(topLeft.Column);
			int tileEndX = this.gridColumns.GetNearItemIndex(bottomRight.Column);
			if(tileStartX > tileEndX)
				return GridRange.Empty;
			int tileStartY = this.gridRows.GetFarItemIndex(topLeft.Row);
			int tileEndY = this.gridRows.GetNearItemIndex(bottomRight.Row);
			if(tileStartY > tileEndY)
				return GridRange.Empty;
			GridRange gridRange = new GridRange();
			// LayoutPosition takes the tile row and column first, then the grid row and column
			// inside the tile.
			gridRange.Start = new LayoutPosition(this.tileInfo.TileY, this.tileInfo.TileX, tileStartY, tileStartX);
			gridRange.End = new LayoutPosition(this.tileInfo.TileY, this.tileInfo.TileX, tileEndY, tileEndX);
			return gridRange;
		}
		CellPosition GetModelCellPosition(int column, int row) {
			// Converts tile grid indexes back to model column and row through each grid item's
			// ModelIndex.
			return new CellPosition(gridColumns[column].ModelIndex,
				gridRows[row].ModelIndex);
		}
		public void RemoveVerticalBorder(LayoutTileCell tileCell, bool isLeft) {
			// Both the display format and its borders are cloned before the change, because
			// DisplayFormat may be the shared instance registered in layoutCellFormatCache.
			PrecalculatedFormatting tableFormat = tileCell.DisplayFormat == null ? new PrecalculatedFormatting() : tileCell.DisplayFormat.Clone();
			CellBordersInfo borders = tableFormat.Borders == null ? new CellBordersInfo() : tableFormat.Borders.Clone();
			if(isLeft)
				borders.Left = SingleBorder.CreateRemovedBorder();
			else
				borders.Right = SingleBorder.CreateRemovedBorder();
			tableFormat.Borders = borders;
			tileCell.DisplayFormat = tableFormat;
		}
		/// <summary>
		/// Marks the left and/or top edge as removed on a copy of the cell's display format.
		/// MergeBorders keeps removed edges when a new format is merged later.
		/// </summary>
		public void RemoveBordersFromMergedCells(LayoutTileCell tileCell, bool left, bool top) {
			PrecalculatedFormatting tableFormat = tileCell.DisplayFormat == null ? new PrecalculatedFormatting() : tileCell.DisplayFormat.Clone();
			CellBordersInfo borders = tableFormat.Borders == null ? new CellBordersInfo() : tableFormat.Borders.Clone();
			if(left)
				borders.Left = SingleBorder.CreateRemovedBorder();
			if(top)
				borders.Top = SingleBorder.CreateRemovedBorder();
			tableFormat.Borders = borders;
			tileCell.DisplayFormat = tableFormat;
		}
		public PrecalculatedFormatting GetEmptyCellFormat() {
			return this.emptyCellFormat;
		}
		/// <summary>
		/// Entry point for one table in one tile. It sets the grid state and skips the table when
		/// its whole range misses the tile. It then applies each style element's differential
		/// format to that element's range, ignoring elements without a range, and finally the
		/// table's border format.
		/// </summary>
		public void ApplyTableFormatting(LayoutTileCalculationInfo tileInfo, ITableBase tableBase) {
			InitializeGridRangeCalculation(tileInfo, layout.GridRows, layout.GridColumns);
			LayoutTile tile = tileInfo.Tile;
			GridRange gridRange = CalculateStartEndPosition(tableBase.WholeRange);
			if(gridRange.IsEmpty)
				return;
			IEnumerable<TableStyleFormatRangeInfo> tableElements = tableBase.GetStyleElementFormattingInfoes();
			foreach(TableStyleFormatRangeInfo tableElement in tableElements) {
				CellRangeBase range = tableElement.Range;
				if(range == null)
					continue;
				int formatIndex = tableElement.DifferentialFormatIndex;
				ApplyTableFormatting(tile, tableElement.Range, differentialFormatCache[formatIndex], formatIndex);
			}
			ApplyTableElementsFormatting(tile, tableBase);
		}
		/// <summary>
		/// formatIndex is negative (bitwise complement) for custom formats coming from
		/// ApplyDifferentialFormatting. Borders and gradient fills span several cells, so they
		/// become a range format. Every covered cell also gets the index in its key.
		/// </summary>
		void ApplyTableFormatting(LayoutTile tile, CellRangeBase range, DifferentialFormat format, int formatIndex) {
			DifferentialFormatSecondFlags secondFlags = format.SecondFlags;
			bool hasBorder = secondFlags.ApplyBorderFormat;
			bool hasGradientFill = secondFlags.ApplyFillFormat && secondFlags.FillType == ModelFillType.Gradient;
			foreach(CellRange innerRange in range.GetAreasEnumerable()) {
				GridRange gridRange = CalculateStartEndPosition(innerRange, hasBorder);
				if(gridRange.IsEmpty)
					continue;
				if(hasBorder | hasGradientFill)
					SetRangeFormat(tile, gridRange, format, formatIndex, hasGradientFill, hasBorder);
				SetTableFormat(tile, gridRange, formatIndex, hasBorder | hasGradientFill);
			}
		}
		/// <summary>
		/// Does nothing when the range is null or when either flag group of the format is default;
		/// otherwise it works like the four-argument ApplyTableFormatting.
		/// </summary>
		void ApplyTableElementFormatting(LayoutTile tile, CellRangeBase range, int formatIndex) {
			if(range == null)
				return;
			DifferentialFormat format = differentialFormatCache[formatIndex];
			DifferentialFormatSecondFlags secondFlags = format.SecondFlags;
			if(format.FirstFlags.IsDefault || secondFlags.IsDefault)
				return;
			bool hasBorder = secondFlags.ApplyBorderFormat;
			bool hasGradientFill = secondFlags.ApplyFillFormat && secondFlags.FillType == ModelFillType.Gradient;
			foreach(CellRange innerRange in range.GetAreasEnumerable()) {
				GridRange gridRange = CalculateStartEndPosition(innerRange, hasBorder);
				if(gridRange.IsEmpty)
					return;
				if(hasBorder | hasGradientFill)
					SetRangeFormat(tile, gridRange, format, formatIndex, hasGradientFill, hasBorder);
				SetTableFormat(tile, gridRange, formatIndex, hasBorder | hasGradientFill);
			}
		}
		/// <summary>
		/// Bounds are inclusive on both axes. Cells covered by a range format are flagged with
		/// HasRangeFormat when needToMarkCell is set.
		/// </summary>
		void SetTableFormat(LayoutTile tile, GridRange gridRange, int formatIndex, bool needToMarkCell) {
			int lastTileX = gridRange.End.TileCellX;
			int lastTileY = gridRange.End.TileCellY;
			for(int tileRow = gridRange.Start.TileCellY; tileRow <= lastTileY; tileRow++) {
				for(int tileColumn = gridRange.Start.TileCellX; tileColumn <= lastTileX; tileColumn++) {
					this.SetTableFormat(tile, tileRow, tileColumn, formatIndex);
					if(needToMarkCell)
						tile.GetCellOrCreate(tileRow, tileColumn).HasRangeFormat = true;
				}
			}
		}
		void SetRangeFormat(LayoutTile tile, GridRange gridRange, DifferentialFormat format, int formatIndex,
			bool hasGradientFill, bool hasBorder) {
			LayoutRangeFormat rangeFormat = new LayoutRangeFormat(gridRange.Start, gridRange.End);
			// A negative index marks a custom table format. Complementing it restores the cache
			// index, e.g. ~(-6) gives 5, and the gradient is then flagged as differential.
			bool isCustomFormat = formatIndex < 0;
			if(hasGradientFill) {
				rangeFormat.Fill = new LayoutCellFill();
				if(isCustomFormat)
					formatIndex = ~formatIndex;
				rangeFormat.Fill.GradientFill = new DisplayGradientFill(formatIndex, true);
			}
			if(hasBorder)
				rangeFormat.Borders = this.CreateRangeBorders(format, gridRange.HasTopBorder, gridRange.HasBottomBorder, 
					gridRange.HasLeftBorder, gridRange.HasRightBorder, isCustomFormat);
			tile.RangeFormats.Add(rangeFormat);
		}
		void SetTableFormat(LayoutTile tile, int tileRow, int tileColumn, int formatIndex) {
			// Appends the differential format index to the key's table-formatting list, which
			// ApplyTableFormat enumerates when the cell format is built.
			PrecalculatedFormattingKey formatKey = GetOrCreateFormatKey(tile, tileRow, tileColumn);
			formatKey.SetTableFormatting(formatIndex);
		}
		/// <summary>
		/// Outer edges are set only when the range keeps that edge in this tile. The inner vertical
		/// and horizontal styles also fill clipped outer edges, because inside the whole table
		/// those edges are inner lines. For example, with hasLeft false and ApplyVerticalLineStyle
		/// set, Left takes the vertical style; with hasLeft true and ApplyLeftLineStyle clear, Left
		/// stays unset.
		/// </summary>
		RangeBordersInfo CreateRangeBorders(DifferentialFormat format, bool hasTop, bool hasBottom, bool hasLeft, bool hasRight, bool isCustomFormat) {
			Func<XlBorderLineStyle, int, SingleBorder> singleBorderCreator;
			if(isCustomFormat) {
				singleBorderCreator = SingleBorder.CreateCustomTableSingleBorder;
			}
			else { 
				singleBorderCreator = SingleBorder.CreateTableSingleBorder;
			}
			DifferentialFormatSecondFlags secondFlags = format.SecondFlags;
			IBorderInfo border = format.Border;
			RangeBordersInfo rangeBorders = new RangeBordersInfo();
			if(secondFlags.ApplyLeftLineStyle & hasLeft)
				rangeBorders.Left = singleBorderCreator(border.LeftLineStyle, border.LeftColorIndex);
			if(secondFlags.ApplyRightLineStyle & hasRight)
				rangeBorders.Right = singleBorderCreator(border.RightLineStyle, border.RightColorIndex);
			if(secondFlags.ApplyVerticalLineStyle) {
				SingleBorder vertical = singleBorderCreator(border.VerticalLineStyle, border.VerticalColorIndex);
				rangeBorders.Vertical = vertical;
				if(!hasLeft)
					rangeBorders.Left = vertical;
				if(!hasRight)
					rangeBorders.Right = vertical;
			}
			if(secondFlags.ApplyTopLineStyle & hasTop)
				rangeBorders.Top = singleBorderCreator(border.TopLineStyle, border.TopColorIndex);
			if(secondFlags.ApplyBottomLineStyle & hasBottom)
				rangeBorders.Bottom = singleBorderCreator(border.BottomLineStyle, border.BottomColorIndex);
			if(secondFlags.ApplyHorizontalLineStyle) {
				SingleBorder horizontal = singleBorderCreator(border.HorizontalLineStyle, border.HorizontalColorIndex); 
				rangeBorders.Horizontal = horizontal;
				if(!hasTop)
					rangeBorders.Top = horizontal;
				if(!hasBottom)
					rangeBorders.Bottom = horizontal;
			}
			return rangeBorders;
		}
		/// <summary>
		/// Only Table instances carry BorderFormatIndexes. The format at position 2 is applied over
		/// the whole table range.
		/// </summary>
		void ApplyTableElementsFormatting(LayoutTile tile, ITableBase tableBase) {
			Table table = tableBase as Table;
			if(table == null)
				return;
			ApplyTableElementFormatting(tile, table, table.Range, 2);
		}
		void ApplyTableElementFormatting(LayoutTile tile, Table table, CellRange range, int elementIndex) {
			ApplyDifferentialFormatting(tile, range, table.BorderFormatIndexes[elementIndex]);
		}
		void ApplyDifferentialFormatting(LayoutTile tile, CellRange range, int formatIndex) {
			DifferentialFormat format = differentialFormatCache[formatIndex];
			if(format.FirstFlags.IsDefault && format.SecondFlags.IsDefault)
				return;
			// Skipped when both flag groups are default. The complemented index marks the format
			// as custom, so SetRangeFormat picks custom borders and ApplyTableFormat defers its
			// fill.
			ApplyTableFormatting(tile, range, format, ~formatIndex);
		}
		/// <summary>
		/// Two passes over the list. The forward pass applies only expression formattings with
		/// StopIfTrue and records their priority in each affected key. The backward pass applies
		/// all the others without recording. A cell that already holds a priority accepts later
		/// formattings only with a smaller priority number.
		/// </summary>
		public void ApplyConditionalFormattings(LayoutTileCalculationInfo tileInfo, List<ConditionalFormatting> conditionFormattings) {
			InitializeGridRangeCalculation(tileInfo, layout.GridRows, layout.GridColumns);
			LayoutTile tile = tileInfo.Tile;
			int count = conditionFormattings.Count;
			bool[] visitedItems = new bool[count];
			for(int i = 0; i < count; i++) {
				ConditionalFormatting conditionalFormatting = conditionFormattings[i];
				if(conditionalFormatting.Type == ConditionalFormattingType.Expression) {
					if(conditionalFormatting.StopIfTrue) {
						ApplyConditionalFormatting(conditionalFormatting, tile, true);
						visitedItems[i] = true;
					}
				}
			}
			for(var i = count - 1; i >= 0; i--) {
				if(!visitedItems[i])
					ApplyConditionalFormatting(conditionFormattings[i], tile, false);
			}
		}
		void ApplyConditionalFormatting(ConditionalFormatting conditionalFormatting, LayoutTile tile, bool saveCFPriority) {
			CellRangeBase cellRange = GetRangeInTile(conditionalFormatting.CellRange);
			// Nothing to do when the formatting's range misses the tile; one helper serves all
			// areas of the clipped range.
			if(cellRange == null)
				return;
			int formatIndex = conditionalFormatting.DifferentialFormatIndex;
			ConditionalFormattingHelper cfHelper = new ConditionalFormattingHelper(conditionalFormatting, formatIndex, this);
			foreach(CellRange area in cellRange.GetAreasEnumerable()) {
				ApplyConditionalFormattingForRange(conditionalFormatting, area, tile, cfHelper, saveCFPriority);
			}
		}
		void ApplyConditionalFormattingForRange(ConditionalFormatting conditionalFormatting, CellRange innerCellRange, 
				LayoutTile tile, ConditionalFormattingHelper cfHelper, bool saveCFPriority) {
			// The area is already clipped to the tile, so it maps straight to grid indexes without
			// recomputing edge flags.
			GridRange gridRange = CalculateStartEndPositionInTileRange(innerCellRange.TopLeft, innerCellRange.BottomRight);
			if(gridRange.IsEmpty)
				return;
			int priority = conditionalFormatting.Priority;
			int lastTileX = gridRange.End.TileCellX;
			int lastTileY = gridRange.End.TileCellY;
			for(int tileRow = gridRange.Start.TileCellY; tileRow <= lastTileY; tileRow++) {
				for(int tileColumn = gridRange.Start.TileCellX; tileColumn <= lastTileX; tileColumn++) {
					LayoutTileCell tileCell = tile.GetCellOrCreate(tileRow, tileColumn);
					PrecalculatedFormattingKey formatKey = GetOrCreateFormatKey(tile, tileRow, tileColumn);
					int currentCFPriority = formatKey.GetCFPriority();
					// For example, after a stop-if-true formatting of priority 3 applied here, the
					// key holds 3. A later formatting of priority 5 is skipped, while one of
					// priority 1 is still tried. A priority is stored only when the helper reports
					// that the formatting applied and saveCFPriority is set.
					if(currentCFPriority < 0 || priority < currentCFPriority) {
						if(cfHelper.ApplyConditionalFormatting(tileCell, formatKey, GetModelCellPosition(tileColumn, tileRow)) && saveCFPriority) {
							formatKey.SetCFPriority(priority);
						}
					}
				}
			}
		}
		internal void ApplyCFFormat(PrecalculatedFormattingKey formatKey, int formatIndex) {
			// Adds a conditional differential format index to the key; ApplyCFFormat(layoutFormat,
			// key) later enumerates these indexes.
			formatKey.SetCFFormatIndex(formatIndex);
		}
		internal void ApplyBackColor(PrecalculatedFormattingKey formatKey, Color color) {
			// Builds a differential format whose only content is a fill with this back color, adds
			// it to the cache, and records its index on the key.
			int formatIndex = CreateDifferentialFormatWithBackColor(color);
			ApplyCFFormat(formatKey, formatIndex);
		}
		int CreateDifferentialFormatWithBackColor(Color color) {
			DifferentialFormat format = new DifferentialFormat(documentModel);
			SetBackColorToDifferentialFormat(color, format);
			var formatIndex = differentialFormatCache.AddItem(format);
			return formatIndex;
		}
		void SetBackColorToDifferentialFormat(Color color, DifferentialFormat format) {
			var fillIndex = CreateFillInfoWithBackColor(color);
			format.AssignFillIndex(fillIndex);
			// The flags are read into a local, changed and written back, so the change reaches the
			// format even if SecondFlags returns a copy.
			DifferentialFormatSecondFlags secondFlags = format.SecondFlags;
			secondFlags.ApplyFillBackColor = true;
			secondFlags.HasVisibleFill = true;
			format.SecondFlags = secondFlags;
		}
		int CreateFillInfoWithBackColor(Color color) {
			FillInfo filltInfo = new FillInfo();
			// The color is turned into a color-model cache index, which the new fill info stores
			// as its back color.
			int colorIndex = cache.ColorModelInfoCache.GetItemIndex(Office.Model.ColorModelInfo.Create(color));
			filltInfo.BackColorIndex = colorIndex;
			return cache.FillInfoCache.AddItem(filltInfo);
		}
		internal void ApplyPaintedConditionalFormatting(LayoutTileCell tileCell, IconSetConditionalFormatting cf, int index) {
			LayoutCellConditionalFormattingsInfo layoutCfInfo = tileCell.PaintedCFInfo;
			if(layoutCfInfo == null)
				tileCell.PaintedCFInfo = new LayoutCellConditionalFormattingsInfo(index, -1, cf.ShowValue);
			else
				layoutCfInfo.SetIconSetCF(index, cf.ShowValue);
		}
		internal void ApplyPaintedConditionalFormatting(LayoutTileCell tileCell, DataBarConditionalFormatting cf, int index) {
			LayoutCellConditionalFormattingsInfo layoutCfInfo = tileCell.PaintedCFInfo;
			if(layoutCfInfo == null)
				tileCell.PaintedCFInfo = new LayoutCellConditionalFormattingsInfo(-1, index, cf.ShowValue);
			else
				layoutCfInfo.SetDataBarCF(index, cf.ShowValue);
		}
		/// <summary>
		/// Only outline edges whose Apply flag is set are replaced; other edges keep what the cell
		/// format set.
		/// </summary>
		void ApplyCFBorders(PrecalculatedFormatting layoutFormat, DifferentialFormat format) {
			DifferentialFormatSecondFlags secondFlags = format.SecondFlags;
			if(!secondFlags.ApplyBorderFormat)
				return;
			IBorderInfo border = format.Border;
			CellBordersInfo layoutBorders = layoutFormat.GetOrCreateBorders();
			if(secondFlags.ApplyLeftLineStyle)
				layoutBorders.Left = CreateCFSingleBorder(border.LeftLineStyle, border.LeftColorIndex);
			if(secondFlags.ApplyRightLineStyle)
				layoutBorders.Right = CreateCFSingleBorder(border.RightLineStyle, border.RightColorIndex);
			if(secondFlags.ApplyTopLineStyle)
				layoutBorders.Top = CreateCFSingleBorder(border.TopLineStyle, border.TopColorIndex);
			if(secondFlags.ApplyBottomLineStyle)
				layoutBorders.Bottom = CreateCFSingleBorder(border.BottomLineStyle, border.BottomColorIndex);
		}
		SingleBorder CreateCFSingleBorder(XlBorderLineStyle style, int colorIndex) {
			return SingleBorder.CreateCFSingleBorder(style, colorIndex);
		}
		public void SetCellFormat(LayoutTile tile, int tileRow, int tileColumn, int formatIndex) {
			PrecalculatedFormattingKey formatKey = GetOrCreateFormatKey(tile, tileRow, tileColumn);
			formatKey.CellFormatIndex = formatIndex;
		}
		public PrecalculatedFormattingKey CreateFormatKeyAndSetCellFormat(int formatIndex) {
			// The key is returned to the caller and not stored in any tile.
			PrecalculatedFormattingKey formatKey = new PrecalculatedFormattingKey(this.defaultCellFormatIndex);
			formatKey.CellFormatIndex = formatIndex;
			return formatKey;
		}
		public void ApplyConditionalFormattingsForMergedCell(IList<ConditionalFormatting> conditionFormattings,
				LayoutTileCell tileCell, PrecalculatedFormattingKey formatKey, CellPosition cellPosition) {
			// The first stop-if-true formatting that applies ends the search; when none applies
			// the index equals the count. Then the formattings before that index without
			// StopIfTrue are applied in reverse order. For example, with four formattings where
			// index 2 is stop-if-true and applies, indexes 1 and 0 are tried.
			int stopCFIndex = GetFirstStopIfTrueCFIndex(conditionFormattings, tileCell, formatKey, cellPosition);
			for(var i = stopCFIndex - 1; i >= 0; i--) {
				ConditionalFormatting conditionalFormatting = conditionFormattings[i];
				if(!conditionalFormatting.StopIfTrue) {
					ApplyConditionalFormattingForCell(conditionalFormatting, tileCell, formatKey, cellPosition);
				}
			}
		}
		int GetFirstStopIfTrueCFIndex(IList<ConditionalFormatting> conditionFormattings, 
				LayoutTileCell tileCell, PrecalculatedFormattingKey formatKey, CellPosition cellPosition) {
			int count = conditionFormattings.Count;
			for(int i = 0; i < count; i++) {
				ConditionalFormatting conditionalFormatting = conditionFormattings[i];
				if(conditionalFormatting.StopIfTrue && ApplyConditionalFormattingForCell(conditionalFormatting, tileCell, formatKey, cellPosition)) {
					return i;
				}
			}
			return count;
		}
		bool ApplyConditionalFormattingForCell(ConditionalFormatting conditionalFormatting, 
				LayoutTileCell tileCell, PrecalculatedFormattingKey formatKey, CellPosition cellPosition) {
			int formatIndex = conditionalFormatting.DifferentialFormatIndex;
			// A new helper is created for every call, since the formatting and its format index
			// differ between calls.
			ConditionalFormattingHelper cfHelper = new ConditionalFormattingHelper(conditionalFormatting, formatIndex, this);
			return cfHelper.ApplyConditionalFormatting(tileCell, formatKey, cellPosition);
		}
		public PrecalculatedFormatting CreateLayoutCellFormat(LayoutTileCell tileCell, PrecalculatedFormattingKey formatKey) {
			// Clears the conditional priority left by the CF passes, then stores the value type
			// and formula flag that Finish uses to finish the alignment.
			PrepareFormatKey(formatKey, tileCell.Value.Type, tileCell.HasFormula);
			PrecalculatedFormatting layoutFormat;
			if(!layoutCellFormatCache.TryGetFormat(formatKey, out layoutFormat)) {
				layoutFormat = CreateLayoutCellFormatCore(formatKey, tileCell);
				layoutCellFormatCache.Register(formatKey, layoutFormat);
			}
			// Runs on cache hits and misses alike, so removed borders already on the cell survive.
			MergeLayoutFormats(tileCell, layoutFormat);
			return layoutFormat;
		}
		void PrepareFormatKey(PrecalculatedFormattingKey formatKey, VariantValueType type, bool hasFormula) {
			formatKey.RemoveCFPriority();
			formatKey.ValueType = type;
			formatKey.HasFormula = hasFormula;
		}
		/// <summary>
		/// Layers are applied in a fixed order: default seed, table formats, cell format,
		/// conditional formats, then deferred custom table fills. The last of these replace any
		/// earlier fill. Finish comes last.
		/// </summary>
		PrecalculatedFormatting CreateLayoutCellFormatCore(PrecalculatedFormattingKey formatKey, LayoutTileCell tileCell) {
			PrecalculatedFormatting layoutFormat = new PrecalculatedFormatting();
			InitializeLayoutCellFormat(layoutFormat);
			List<DifferentialFormat> deferredTableFormatting = ApplyTableFormat(layoutFormat, formatKey);
			ApplyCellFormat(layoutFormat, formatKey);
			ApplyCFFormat(layoutFormat, formatKey);
			if(deferredTableFormatting != null) {
				ApplyDeferredTableFormat(layoutFormat, deferredTableFormatting);
			}
			Finish(layoutFormat, formatKey);
			return layoutFormat;
		}
		void InitializeLayoutCellFormat(PrecalculatedFormatting layoutFormat) {
			layoutFormat.NumberFormatIndex = emptyCellFormat.NumberFormatIndex;
			layoutFormat.Fill = GetDefaultFormatFill();
			// Reset for each build, since it decides in Finish whether the seeded default fill is
			// kept.
			appliedFill = false;
		}
		LayoutCellFill GetDefaultFormatFill() {
			LayoutCellFill fill = emptyCellFormat.Fill.Clone();
			LayoutCellPatternFill patternFill = fill.PatternFill;
			if(patternFill != null) {
				XlPatternType defaultPatternType = patternFill.PatternType;
				// A default pattern of None would give nothing to restore, so Solid is used
				// instead. For a solid default, the back color is set to the fore color.
				previousPatternType = (defaultPatternType == XlPatternType.None) ? XlPatternType.Solid : defaultPatternType;
				if(defaultPatternType == XlPatternType.Solid)
					patternFill.BackColor = patternFill.ForeColor;
			}
			else
				previousPatternType = XlPatternType.Solid;
			return fill;
		}
		List<DifferentialFormat> ApplyTableFormat(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
			List<DifferentialFormat> deferredTableFormatting = null;
			foreach(int tableFormattingValue in formatKey.GetTableFormattingEnumerable()) {
				var isCustomFormat = tableFormattingValue < 0;
				// Negative values mark custom formats and are complemented back to a cache index.
				// Their fill is deferred until after the conditional formats; other table fills
				// apply immediately.
				var formatIndex = isCustomFormat ? ~tableFormattingValue : tableFormattingValue;
				DifferentialFormat format = differentialFormatCache[formatIndex];
				ApplyDifferentialFormat(layoutFormat, format, formatIndex, false);
				if(isCustomFormat) {
					if(deferredTableFormatting == null)
						deferredTableFormatting = new List<DifferentialFormat>();
					deferredTableFormatting.Add(format);
				}
				else
					ApplyTableFill(layoutFormat, format);
			}
			return deferredTableFormatting;
		}
		void ApplyCFFormat(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
			// Each conditional format updates alignment, font and number format, then fill, then
			// outline borders, in key order.
			foreach(int cfFormatIndex in formatKey.GetCFFormatIndexesEnumerable()) {
				DifferentialFormat format = differentialFormatCache[cfFormatIndex];
				ApplyDifferentialFormat(layoutFormat, format, cfFormatIndex, true);
				ApplyCFFill(layoutFormat, format, cfFormatIndex);
				ApplyCFBorders(layoutFormat, format);
			}
		}
		void ApplyDeferredTableFormat(PrecalculatedFormatting layoutFormat, List<DifferentialFormat> deferredTableFormatting) {
			foreach(DifferentialFormat tableFormat in deferredTableFormatting) {
				if(tableFormat.SecondFlags.ApplyFillFormat) {
					// The current fill is dropped first, so the custom table fill replaces
					// whatever the cell and conditional formats set.
					layoutFormat.Fill = null;
					ApplyTableFill(layoutFormat, tableFormat);
				}
			}
		}
		void Finish(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
			VariantValueType valueType = formatKey.ValueType;
			bool hasFormula = formatKey.HasFormula;
			// Cells without an alignment from any layer get a clone of the default alignment; it
			// is then finished with the final number format, value type and formula flag.
			if(layoutFormat.Alignment == null)
				layoutFormat.Alignment = this.defaultFormatAlignment.Clone();
			layoutFormat.Alignment.Finish(layoutFormat.NumberFormatIndex, valueType, hasFormula, this.documentModel);
			LayoutCellFont font = layoutFormat.Font;
			if(font == null) {
				// The empty-cell font was finished when it was prepared, so only a font built in
				// this pass is finished here.
				font = this.emptyCellFormat.Font.Clone();
				layoutFormat.Font = font;
			} 
			else
				font.Finish(this.documentModel);
			layoutFormat.FontInfo = font.CreateFontInfo(documentModel, layoutFormat.Alignment.TextRotation);
			// When no layer applied a fill, the seeded default fill is dropped, so such cells end
			// up with a null fill.
			if(layoutFormat.Fill != null && !appliedFill)
				layoutFormat.Fill = null;
		}
		void SetGradientFill(LayoutCellFill fill, int formatIndex, bool isDifferential) {
			fill.GradientFill = new DisplayGradientFill(formatIndex, isDifferential);
			// A gradient replaces any pattern fill; ApplyCFFill saves the pattern first so that a
			// later pattern can restore it.
			fill.PatternFill = null;
		}
		void MergeLayoutFormats(LayoutTileCell tileCell, PrecalculatedFormatting format) {
			// Same instance means nothing to merge. When the cell already has borders, a clone is
			// changed so the cached format stays untouched.
			if(format == tileCell.DisplayFormat)
				return;
			if(tileCell.DisplayFormat != null && tileCell.DisplayFormat.Borders != null) {
				PrecalculatedFormatting newformat = format.Clone();
				newformat.Borders = MergeBorders(format.Borders, tileCell.DisplayFormat.Borders);
				tileCell.DisplayFormat = newformat;
				return;
			}
			tileCell.DisplayFormat = format;
		}
		CellBordersInfo MergeBorders(CellBordersInfo newBorders, CellBordersInfo oldBorders) {
			CellBordersInfo result;
			if(newBorders != null)
				result = newBorders.Clone();
			else
				result = new CellBordersInfo();
			// Only removed edges of the old borders override the new ones, which keeps the edges
			// cleared by RemoveVerticalBorder and RemoveBordersFromMergedCells.
			if(oldBorders.Left.Removed)
				result.Left = oldBorders.Left;
			if(oldBorders.Right.Removed)
				result.Right = oldBorders.Right;
			if(oldBorders.Top.Removed)
				result.Top = oldBorders.Top;
			if(oldBorders.Bottom.Removed)
				result.Bottom = oldBorders.Bottom;
			return result;
		}
		void ApplyCellFormat(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
			CellFormat cellFormat;
			int cellFormatIndex = formatKey.CellFormatIndex;
			// The font is applied for every key. Number format, alignment, fill and borders are
			// applied only when the key holds a non-default cell format.
			cellFormat = (CellFormat)this.cellFormatCache[cellFormatIndex];
			ApplyCellFormatFont(layoutFormat, cellFormat);
			if(cellFormatIndex != this.defaultCellFormatIndex) {
				layoutFormat.NumberFormatIndex = cellFormat.NumberFormatIndex;
				layoutFormat.Alignment = GetCellFormatAlignment(cache.CellAlignmentInfoCache[cellFormat.AlignmentIndex]);
				ApplyCellFormatFill(layoutFormat, cellFormat, cellFormatIndex);
				ApplyCellBorders(layoutFormat, cache.BorderInfoCache[cellFormat.BorderIndex]);
			}
		}
		LayoutCellAlignment GetCellFormatAlignment(CellAlignmentInfo sourceAlignment) {
			LayoutCellAlignment alignment = new LayoutCellAlignment();
			alignment.CellFormatUpdate(sourceAlignment);
			return alignment;
		}
		void ApplyCellFormatFill(PrecalculatedFormatting layoutFormat, CellFormat format, int formatIndex) {
			if(format.Flags.FillType == ModelFillType.Gradient) {
				LayoutCellFill fill = layoutFormat.GetOrCreateFill();
				SetGradientFill(fill, formatIndex, false);
			}
			else {
				// Once a table fill is applied, a fill equal to the Normal style's fill is
				// ignored; before that, one equal to the default fill is ignored. Both early
				// returns leave appliedFill unchanged.
				if(appliedFill) {
					if(format.FillIndex == normalFillIndex)
						return;
				}
				else {
					if(format.FillIndex == defaultFormatFillIndex)
						return;
				}
				LayoutCellFill fill = layoutFormat.GetOrCreateFill();
				if(fill.PatternFill == null)
					fill.PatternFill = new LayoutCellPatternFill();
				// appliedFill tells the update whether an earlier fill is being overlaid.
				fill.PatternFill.CellFormatUpdate(cache.FillInfoCache[format.FillIndex], appliedFill, documentModel);
				fill.GradientFill = null;
			}
			appliedFill = true;
		}
		void ApplyCellFormatFont(PrecalculatedFormatting layoutFormat, CellFormat format) {
			int cellFormatFontIndex = format.FontIndex;
			// A cell using the default font changes nothing. Without a font from a table or
			// conditional layer, the cell font is loaded directly; otherwise it is merged.
			if(cellFormatFontIndex == this.defaultFormatFontIndex)
				return;
			if(layoutFormat.Font == null) {
				layoutFormat.Font = new LayoutCellFont();
				layoutFormat.Font.Initialize(cache.FontInfoCache[cellFormatFontIndex], documentModel);
			}
			else
				ApplyCellFormatFontCore(layoutFormat.Font, format);
		}
		void ApplyCellFormatFontCore(LayoutCellFont layoutFont, CellFormat format) {
			int cellFormatFontIndex = format.FontIndex;
			int styleFormatFontIndex = format.Style.FormatInfo.FontIndex;
			RunFontInfo styleFormatFont;
			bool styleIndexesEquals = cellFormatFontIndex == styleFormatFontIndex;
			// When the cell font is the Normal font, nothing is done if the style uses it too;
			// otherwise the style font is the merge base. When the cell font differs and the style
			// font differs from both the cell font and the Normal font, a three-way update uses
			// the Normal and style fonts. In the remaining cases the Normal font is the base.
			if(cellFormatFontIndex == this.normalFontIndex) {
				if(styleIndexesEquals)
					return;
				styleFormatFont = cache.FontInfoCache[styleFormatFontIndex];
			}
			else {
				if(!styleIndexesEquals && styleFormatFontIndex != this.normalFontIndex) {
					layoutFont.CellFormatUpdate(cache.FontInfoCache[cellFormatFontIndex], 
						this.normalFontInfo, cache.FontInfoCache[styleFormatFontIndex], this.documentModel);
					return;
				}
				styleFormatFont = this.normalFontInfo;
			}
			layoutFont.CellFormatUpdate(cache.FontInfoCache[cellFormatFontIndex], styleFormatFont, this.documentModel);
		}
		void ApplyCellBorders(PrecalculatedFormatting layoutFormat, BorderInfo sourceBorder) {
			CellBordersInfo borders = layoutFormat.GetOrCreateBorders();
			ApplyOutlineCellBorders(borders, sourceBorder);
			ApplyDiagonalBorders(borders, sourceBorder);
		}
		/// <summary>
		/// Edges with style None leave the borders already present, so only explicit edges replace
		/// them.
		/// </summary>
		void ApplyOutlineCellBorders(CellBordersInfo borders, BorderInfo sourceBorder) {
			if(sourceBorder.LeftLineStyle != XlBorderLineStyle.None)
				borders.Left = SingleBorder.CreateCellSingleBorder(sourceBorder.LeftLineStyle, sourceBorder.LeftColorIndex);
			if(sourceBorder.RightLineStyle != XlBorderLineStyle.None)
				borders.Right = SingleBorder.CreateCellSingleBorder(sourceBorder.RightLineStyle, sourceBorder.RightColorIndex);
			if(sourceBorder.TopLineStyle != XlBorderLineStyle.None)
				borders.Top = SingleBorder.CreateCellSingleBorder(sourceBorder.TopLineStyle, sourceBorder.TopColorIndex);
			if(sourceBorder.BottomLineStyle != XlBorderLineStyle.None)
				borders.Bottom = SingleBorder.CreateCellSingleBorder(sourceBorder.BottomLineStyle, sourceBorder.BottomColorIndex);
		}
		void ApplyDiagonalBorders(CellBordersInfo borders, BorderInfo sourceBorder) {
			// Diagonal borders are always overwritten with the source values, including a None
			// style.
			borders.DiagonalBorders = new DiagonalBorders(sourceBorder.DiagonalLineStyle, sourceBorder.DiagonalColorIndex, 
				sourceBorder.DiagonalUp, sourceBorder.DiagonalDown);
		}
		/// <summary>
		/// isCF affects only the font update; number format is taken only when its Apply flag is
		/// set.
		/// </summary>
		void ApplyDifferentialFormat(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, int formatIndex, bool isCF) {
			DifferentialFormatFirstFlags sourceFlags = sourceFormat.FirstFlags;
			ApplyDifferentialFormatAlignment(layoutFormat, sourceFormat, sourceFlags);
			ApplyDifferentialFormatFont(layoutFormat, sourceFormat, sourceFlags, isCF);
			if(sourceFlags.ApplyNumberFormat)
				layoutFormat.NumberFormatIndex = sourceFormat.NumberFormatIndex;
		}
		void ApplyDifferentialFormatAlignment(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, DifferentialFormatFirstFlags sourceFlags) {
			if(sourceFlags.ApplyAlignment) {
				// A new alignment replaces any earlier one, built from the differential alignment
				// and its flags.
				layoutFormat.Alignment = new LayoutCellAlignment();
				layoutFormat.Alignment.DifferentialFormatUpdate(cache.CellAlignmentInfoCache[sourceFormat.AlignmentIndex], sourceFlags);
			}
		}
		void ApplyTableFill(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat) {
			DifferentialFormatSecondFlags sourceFlags = sourceFormat.SecondFlags;
			if(sourceFlags.ApplyFillFormat) {
				// A gradient table fill drops the cell fill, since SetRangeFormat already drew the
				// gradient as a range format. Pattern fills restore to Solid.
				if(sourceFlags.FillType == ModelFillType.Gradient)
					layoutFormat.Fill = null;
				else {
					LayoutCellFill fill = layoutFormat.GetOrCreateFill();
					PatternFillUpdateFromDifferentialFormat(fill, cache.FillInfoCache[sourceFormat.FillIndex], sourceFlags, XlPatternType.Solid);
				}
				appliedFill = true;
			}
		}
		void ApplyCFFill(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, int sourceFormatIndex) {
			DifferentialFormatSecondFlags sourceFlags = sourceFormat.SecondFlags;
			if(sourceFlags.ApplyFillFormat) {
				LayoutCellFill fill = layoutFormat.GetOrCreateFill();
				if(sourceFlags.FillType == ModelFillType.Gradient) {
					// The pattern fill is kept before the gradient replaces it, so a later
					// conditional pattern fill can continue from it.
					previousPatternFill = fill.PatternFill;
					SetGradientFill(fill, sourceFormatIndex, true);
				}
				else {
					if(fill.PatternFill == null)
						fill.PatternFill = previousPatternFill;
					PatternFillUpdateFromDifferentialFormat(fill, cache.FillInfoCache[sourceFormat.FillIndex], sourceFlags, previousPatternType);
					// The new pattern type becomes the type to restore later, unless it is None.
					if(fill.PatternFill.PatternType != XlPatternType.None)
						previousPatternType = fill.PatternFill.PatternType;
				}
				appliedFill = true;
			}
		}
		void PatternFillUpdateFromDifferentialFormat(LayoutCellFill fill, FillInfo fillInfo, 
				DifferentialFormatSecondFlags sourceFlags, XlPatternType restoredPatternType) {
			// Creates the pattern fill on demand and clears any gradient, so the cell ends with a
			// pattern fill only.
			if(fill.PatternFill == null)
				fill.PatternFill = new LayoutCellPatternFill();
			fill.PatternFill.DifferentialFormatUpdate(fillInfo, sourceFlags, restoredPatternType, documentModel);
			fill.GradientFill = null;
		}
		void ApplyDifferentialFormatFont(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, 
				DifferentialFormatFirstFlags sourceFlags, bool isCF) {
			if(sourceFlags.ApplyFont) {
				// A differential font is applied over a clone of the empty-cell font when no
				// earlier layer set a font.
				if(layoutFormat.Font == null)
					layoutFormat.Font = emptyCellFormat.Font.Clone();
				layoutFormat.Font.DifferentialFormatUpdate(sourceFormat.FontInfo, sourceFlags, documentModel, isCF);
			}
		}
		/// <summary>
		/// Keys are created lazily and stored in the tile, starting from the default cell format
		/// index.
		/// </summary>
		PrecalculatedFormattingKey GetOrCreateFormatKey(LayoutTile tile, int row, int column) {
			PrecalculatedFormattingKey formatKey = tile.GetFormatKey(row, column);
			if(formatKey == null) {
				formatKey = new PrecalculatedFormattingKey(this.defaultCellFormatIndex);
				tile.SetFormatKey(row, column, formatKey);
			}
			return formatKey;
		}
		/// <summary>
		/// Span of grid cells inside one tile, with flags for which outer edges of the source range
		/// fall inside it.
		/// </summary>
		struct GridRange {
			/// <summary>
			/// Empty has only Start set to LayoutPosition.Empty; IsEmpty treats an empty Start or
			/// an empty End as empty.
			/// </summary>
			public static GridRange Empty = CreateEmpty();
			static GridRange CreateEmpty() {
				GridRange empty = new GridRange();
				empty.Start = LayoutPosition.Empty;
				return empty;
			}
			#region Properties
			public LayoutPosition Start { get; set; }
			public LayoutPosition End { get; set; }
			public bool HasTopBorder { get; set; }
			public bool HasBottomBorder { get; set; }
			public bool HasLeftBorder { get; set; }
			public bool HasRightBorder { get; set; }
			public bool IsEmpty { get { return Start.IsEmpty || End.IsEmpty; } }
			#endregion
		}
	}
}
