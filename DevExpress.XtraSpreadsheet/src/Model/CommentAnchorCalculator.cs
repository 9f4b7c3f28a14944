/*
 * Places a comment shape next to a cell by walking over column widths and row heights in pixels
 * until the shape's width or height is used up, then stores the start and end anchor points it
 * reaches. CommentAnchorCalculator picks the reference column, extended to the right edge of a
 * merged range, and the shape size, then runs one walker per axis. Each walker returns either a
 * placement that keeps the shape's earlier position relative to OldPosition or a default placement
 * beside the cell. Left-to-right and top-to-bottom walkers share code with their mirrored
 * counterparts through Near/Far properties mapped onto opposite edges. The vertical result is
 * chosen after the horizontal one so that both axes end up either default or relative.
 */
using System;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CommentAnchorCalculator {
		/// <summary>
		/// Shape size in model units, used when the anchor reports a width or height of 0; the
		/// walkers convert it to pixels with the DPI of their axis.
		/// </summary>
		public const int DefaultWidth = 2160;
		public const int DefaultHeight = 1185;
		/// <summary>
		/// Gaps in model units between cell and shape for default placement, converted to pixels by
		/// CalculateDefaultOffsets on each walk. Top and bottom offsets serve the first vertical
		/// attempts and the vertical offset serves the fallbacks.
		/// </summary>
		const int defaultHorizontalOffset = 225;
		const int defaultTopOffset = 150;
		const int defaultBottomOffset = 120;
		const int defaultVerticalOffset = 30;
		/// <summary>
		/// Anchor whose From/To cells and offsets are read for relative placement and whose data
		/// SetReference rewrites.
		/// </summary>
		readonly VmlAnchorData anchor;
		/// <summary>
		/// Supplies column widths and row heights in layout units, plus the maximum digit width
		/// that column widths depend on.
		/// </summary>
		readonly IColumnWidthCalculationService calculator;
		/// <summary>
		/// Cell the comment was attached to before; while it stays invalid, its initial value,
		/// every calculation takes the default placement.
		/// </summary>
		CellPosition oldPosition = CellPosition.InvalidValue;
		public CommentAnchorCalculator(VmlAnchorData anchor) {
			Guard.ArgumentNotNull(anchor, "anchor");
			this.anchor = anchor;
			this.calculator = Workbook.GetService<IColumnWidthCalculationService>();
		}
		#region Properties
		Worksheet Sheet { get { return anchor.AnchorData.Worksheet; } }
		DocumentModel Workbook { get { return Sheet.Workbook; } }
		public AnchorPoint From { get; private set; }
		public AnchorPoint To { get; private set; }
		public CellPosition OldPosition {
			get { return oldPosition; }
			set { oldPosition = value; }
		}
		/// <summary>
		/// When true, default placement is forced even with a valid OldPosition.
		/// </summary>
		public bool UseDefaultOffsets { get; set; }
		#endregion
		/// <summary>
		/// Computes From and To for the reference cell and writes both into the anchor data;
		/// CalculateAnchorPoints alone leaves the anchor untouched.
		/// </summary>
		public void SetReference(CellPosition reference) {
			CalculateAnchorPoints(reference);
			anchor.AnchorData.SetStartingPosition(From);
			anchor.AnchorData.SetEndingPosition(To);
		}
		/// <summary>
		/// Chooses the column the walk is measured from and how many columns the merged range
		/// covers. With a valid OldPosition the merge is measured at the old cell and the same
		/// width is applied to the new column; otherwise the merge is measured at the new cell.
		/// Example: no old position, reference column 2 inside a merge spanning columns 2..4 gives
		/// column 4 and rangeWidth 3.
		/// </summary>
		public void CalculateAnchorPoints(CellPosition reference) {
			int column = reference.Column;
			int row = reference.Row;
			int oldColumn = oldPosition.Column;
			int oldRow = oldPosition.Row;
			int rangeWidth;
			bool caclculateFromOldPosition = oldPosition.IsValid;
			if (caclculateFromOldPosition) {
				oldColumn = CorrectColumnIndexIfMerged(oldColumn, oldRow);
				// Example: old column 5 merged up to column 7 gives rangeWidth 3, so reference
				// column 10 becomes 12.
				rangeWidth = (oldColumn - oldPosition.Column) + 1;
				column += rangeWidth - 1;
			} else {
				column = CorrectColumnIndexIfMerged(column, row);
				rangeWidth = column - reference.Column + 1;
			}
			CalculateAnchorPointsCore(column, row, oldColumn, oldRow, rangeWidth, caclculateFromOldPosition);
		}
		/// <summary>
		/// Returns the right column of the merged range containing the cell, or the column itself
		/// when the cell is not merged.
		/// </summary>
		int CorrectColumnIndexIfMerged(int column, int row) {
			CellRange mergedCells = Sheet.MergedCells.GetMergedCellRange(column, row);
			if (mergedCells != null)
				return mergedCells.RightColumnIndex;
			return column;
		}
		/// <summary>
		/// Runs the horizontal walk first, then the vertical one. On the relative path, a default
		/// horizontal result forces a default vertical one. A default vertical result discards a
		/// relative horizontal one and recomputes it on a fresh walker, because GetWalkResult has
		/// already changed the first walker's state.
		/// </summary>
		void CalculateAnchorPointsCore(int column, int row, int oldColumn, int oldRow, int rangeWidth, bool caclculateFromOldPosition) {
			// A zero size falls back to the default shape size.
			float width = anchor.Width == 0 ? DefaultWidth : anchor.Width;
			float height = anchor.Height == 0 ? DefaultHeight : anchor.Height;
			float maxDigitWidth = calculator.CalculateMaxDigitWidthInLayoutUnits(Workbook);
			float maxDigitWidthInPixels = calculator.CalculateMaxDigitWidthInPixels(Workbook);
			// Walkers hold their current index and result edges, so a walker object serves one
			// placement.
			HorizontalWalkerBase horizontalSubtract = new LeftToRightWalker(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, Sheet.MaxColumnCount);
			VerticalWalkerBase verticalSubtract = new TopToBottomWalker(Sheet.MaxRowCount);
			if (UseDefaultOffsets || !caclculateFromOldPosition) {
				horizontalSubtract = horizontalSubtract.GetDefaultWalkResult(Sheet, calculator, width, column);
				verticalSubtract = verticalSubtract.GetDefaultWalkResult(Sheet, calculator, height, row);
			}
			else {
				horizontalSubtract = horizontalSubtract.GetWalkResult(calculator, anchor, width, oldColumn, column);
				if (horizontalSubtract.IsDefault)
					verticalSubtract = verticalSubtract.GetDefaultWalkResult(Sheet, calculator, height, row);
				else
					verticalSubtract = verticalSubtract.GetWalkResult(calculator, anchor, height, oldRow, row);
				if (verticalSubtract.IsDefault && !horizontalSubtract.IsDefault) {
					horizontalSubtract = new LeftToRightWalker(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, Sheet.MaxColumnCount);
					horizontalSubtract = horizontalSubtract.GetDefaultWalkResult(Sheet, calculator, width, column);
				}
			}
			// Offsets are in model units; walkers convert their pixel landing points back before
			// storing them.
			From = new AnchorPoint(Sheet.SheetId, horizontalSubtract.LeftColumn, verticalSubtract.TopRow, horizontalSubtract.LeftOffset, verticalSubtract.TopOffset);
			To = new AnchorPoint(Sheet.SheetId, horizontalSubtract.RightColumn, verticalSubtract.BottomRow, horizontalSubtract.RightOffset, verticalSubtract.BottomOffset);
		}
		#region Walkers
		/// <summary>
		/// Walks cells along one axis in pixels. A walk first consumes a start offset to find the
		/// near edge, then consumes the shape size to find the far edge. Subclasses map Near/Far
		/// onto left/right or top/bottom, so mirrored walkers reuse this code. Moves return false
		/// when they run off the sheet, and callers then fall back to another placement.
		/// </summary>
		abstract class WalkerBase {
			protected WalkerBase(int maxIndex) {
				MaxIndex = maxIndex;
			}
			#region Properties
			public bool IsDefault {
				get;
				protected set;
			}
			/// <summary>
			/// Pixels from the last landing point to the cell edge that move was heading toward;
			/// OppositeOffset holds the pixels to the other edge.
			/// </summary>
			protected int RemainingDistance {
				get;
				private set;
			}
			/// <summary>
			/// Last landing point measured from the cell's left or top edge, in model units,
			/// whichever way the move went.
			/// </summary>
			protected int Offset {
				get;
				private set;
			}
			protected int OppositeOffset {
				get;
				private set;
			}
			protected abstract int NearIndex { get; set; }
			protected abstract int NearOffset { get; set; }
			protected abstract int FarIndex { get; set; }
			protected abstract int FarOffset {get; set; }
			protected int CurrentIndex { get; set; }
			protected int MaxIndex { get; private set; }
			protected abstract float Dpi { get; }
			#endregion
			/// <summary>
			/// Keeps the shape's earlier position relative to oldPosition by comparing the anchor's
			/// start cell with it. If the start is in the old cell, the start offset is reused. If
			/// it comes after, the cells in between are added to the offset. If the shape lies
			/// wholly before the old cell, it walks backward by the gap. If the shape straddles the
			/// old cell, it steps back by how far the shape began before it. Failed walks fall back
			/// to default placement.
			/// </summary>
			protected WalkerBase GetWalkResultCore(IColumnWidthCalculationService calculator, VmlAnchorData anchor, float distance,
				int oldPosition, int newPosition) {
				Worksheet sheet = anchor.AnchorData.Worksheet;
				CalculateDefaultOffsets(sheet);
				int distanceInPixels = ModelUnitsToPixels(sheet, distance);
				int offsetInPixels = GetFromOffset(anchor);
				int startPosition = GetFromPosition(anchor);
				int difference = startPosition - oldPosition;
				if (difference == 0)
					return GetForwardWalkResult(sheet, calculator, distanceInPixels, newPosition, newPosition, offsetInPixels);
				if (difference > 0) {
					// Example: oldPosition 2, start 5, offset 10 px. Cells 3 and 4 are summed into
					// the offset and consumed from newPosition + 1, so with equal widths the near
					// edge lands 10 px into newPosition + 3.
					if (difference > 1)
						offsetInPixels += CalculateDistance(sheet, calculator, oldPosition + 1, startPosition);
					return GetForwardWalkResult(sheet, calculator, distanceInPixels, newPosition + 1, newPosition, offsetInPixels);
				}
				int endPosition = GetToPosition(anchor);
				if (endPosition < oldPosition) {
					// Gap in pixels between the shape's far edge and the old cell's near edge: the
					// span from the end cell up to the old cell minus the far offset.
					offsetInPixels = CalculateDistance(sheet, calculator, endPosition, oldPosition) - GetToOffset(anchor);
					return GetBackwardWalkResult(sheet, calculator, distanceInPixels, newPosition, offsetInPixels);
				}
				// How far the shape begins before the old cell's near edge; this amount is
				// consumed backward from the cell before newPosition.
				offsetInPixels = CalculateDistance(sheet, calculator, startPosition, oldPosition) - offsetInPixels;
				if (WalkBackThenForward(sheet, calculator, distanceInPixels, newPosition - 1, offsetInPixels))
					return this;
				return GetDefaultWalkResultCore(sheet, calculator, distanceInPixels, newPosition);
			}
			/// <summary>
			/// Moves backward from currentIndex by offsetInPixels to set the near edge, then walks
			/// the full size forward. OppositeOffset is the part of the landing cell still ahead of
			/// that edge. Returns false if either move runs off the sheet.
			/// </summary>
			protected bool WalkBackThenForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels, int currentIndex, int offsetInPixels) {
				CurrentIndex = currentIndex;
				if (!MoveBackward(sheet, calculator, offsetInPixels))
					return false;
				return WalkCore(sheet, calculator, OppositeOffset, distanceInPixels);
			}
			/// <summary>
			/// Moves forward from startIndex by offsetInPixels to set the near edge, then walks the
			/// size on from there; RemainingDistance is the rest of the landing cell.
			/// </summary>
			protected bool WalkForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels, int startIndex, int offsetInPixels) {
				CurrentIndex = startIndex;
				if (!MoveForward(sheet, calculator, offsetInPixels))
					return false;
				return WalkCore(sheet, calculator, RemainingDistance, distanceInPixels);
			}
			/// <summary>
			/// Records the near edge, then subtracts the rest of the current cell from the size. If
			/// nothing is left, the far edge is in the same cell and Offset holds the whole size;
			/// forward walkers then add the near offset. Example: near offset 15 px, 49 px left in
			/// the cell, size 30 px gives 30 - 49 = -19, so Offset is 30 px and is corrected to 45
			/// px (in model units). Otherwise the walk continues from the next cell.
			/// </summary>
			bool WalkCore(Worksheet sheet, IColumnWidthCalculationService calculator, int remainingDistanceAfterOffset, int distanceInPixels) {
				SetNearIndexAndOffset();
				distanceInPixels -= remainingDistanceAfterOffset;
				if (!CanMove(sheet, distanceInPixels, remainingDistanceAfterOffset)) {
					SetFarIndexAndOffset();
					CorrectOffset();
					return true;
				}
				if (!MoveForward(sheet, calculator, distanceInPixels))
					return false;
				SetFarIndexAndOffset();
				return true;
			}
			/// <summary>
			/// Subtracts cell sizes while moving toward index 0 until the distance fits in the
			/// current cell, where CanMoveBackward records the landing. Returns false once the
			/// index drops below 0, so a first cell of -1 fails at once.
			/// </summary>
			protected bool MoveToBeginning(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels) {
				while (CurrentIndex >= 0) {
					int step = CalculateStep(sheet, calculator);
					distanceInPixels -= step;
					if (!CanMoveBackward(sheet, distanceInPixels, step))
						return true;
				}
				return false;
			}
			/// <summary>
			/// Counterpart toward MaxIndex. Example with 64 px cells from index 4 and 95 px: 95 -
			/// 64 = 31 moves on to index 5; 31 - 64 = -33 lands there 31 px from its start with 33
			/// px remaining. Returns false when the index reaches MaxIndex first.
			/// </summary>
			protected bool MoveToEnd(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels) {
				while (CurrentIndex < MaxIndex) {
					int step = CalculateStep(sheet, calculator);
					distanceInPixels -= step;
					if (!CanMoveForward(sheet, distanceInPixels, step))
						return true;
				}
				return false;
			}
			/// <summary>
			/// Rounds each cell to pixels separately; CalculateDistance instead rounds only the
			/// sum.
			/// </summary>
			int CalculateStep(Worksheet sheet, IColumnWidthCalculationService calculator) {
				return LayoutUnitsToPixels(sheet, CalculateStepCore(sheet, calculator));
			}
			/// <summary>
			/// A non-positive remaining distance means the point lies in the current cell,
			/// -remainingDistance pixels from its start, with step + remainingDistance pixels
			/// before its end; otherwise the index moves to the previous cell.
			/// </summary>
			protected bool CanMoveBackward(Worksheet sheet, int remainingDistance, int step) {
				if (remainingDistance <= 0) {
					SetResults(sheet, -remainingDistance, -remainingDistance, remainingDistance + step);
					return false;
				}
				CurrentIndex--;
				return true;
			}
			/// <summary>
			/// Here the point lies step + remainingDistance pixels from the cell's start and
			/// -remainingDistance from its end. Example: step 64, remaining -49 gives an offset of
			/// 15 px and RemainingDistance 49.
			/// </summary>
			protected bool CanMoveForward(Worksheet sheet, int remainingDistance, int step) {
				if (remainingDistance <= 0) {
					SetResults(sheet, -remainingDistance, remainingDistance + step, remainingDistance + step);
					return false;
				}
				CurrentIndex++;
				return true;
			}
			/// <summary>
			/// Only Offset becomes model units because it ends up in the anchor; the other two stay
			/// in pixels for further walking.
			/// </summary>
			void SetResults(Worksheet sheet, int remainingDistance, int offset, int oppositeOffset) {
				RemainingDistance = remainingDistance;
				Offset = PixelsToModelUnits(sheet, offset);
				OppositeOffset = oppositeOffset;
			}
			protected virtual void CorrectOffset() {
			}
			void SetNearIndexAndOffset() {
				NearOffset = Offset;
				NearIndex = CurrentIndex;
			}
			void SetFarIndexAndOffset() {
				FarOffset = Offset;
				FarIndex = CurrentIndex;
			}
			/// <summary>
			/// Sums cells from startIndex up to but excluding endIndex in layout units, giving 0
			/// when startIndex is not below endIndex. It moves CurrentIndex, which every later walk
			/// sets again.
			/// </summary>
			int CalculateDistance(Worksheet sheet, IColumnWidthCalculationService calculator, int startIndex, int endIndex) {
				int distance = 0;
				CurrentIndex = startIndex;
				while (CurrentIndex < endIndex) {
					distance += CalculateStepCore(sheet, calculator);
					CurrentIndex++;
				}
				return LayoutUnitsToPixels(sheet, distance);
			}
			/// <summary>
			/// The cast truncates the fractional pixels.
			/// </summary>
			protected int ModelUnitsToPixels(Worksheet sheet, float modelUnits) {
				return (int)sheet.Workbook.UnitConverter.ModelUnitsToPixelsF(modelUnits, Dpi);
			}
			int PixelsToModelUnits(Worksheet sheet, int pixels) {
				return sheet.Workbook.UnitConverter.PixelsToModelUnits(pixels, Dpi);
			}
			int LayoutUnitsToPixels(Worksheet sheet, int layoutUnits) {
				return (int)Math.Round(sheet.Workbook.LayoutUnitConverter.LayoutUnitsToPixelsF(layoutUnits, Dpi));
			}
			protected abstract WalkerBase GetDefaultWalkResultCore(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels, int newPosition);
			protected abstract WalkerBase GetForwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels, int nearStartIndex, int farStartIndex, int offsetInPixels);
			protected abstract WalkerBase GetBackwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels, int index, int offsetInPixels);
			protected abstract int GetFromPosition(VmlAnchorData anchor);
			protected abstract int GetToPosition(VmlAnchorData anchor);
			protected abstract int GetFromOffset(VmlAnchorData anchor);
			protected abstract int GetToOffset(VmlAnchorData anchor);
			protected abstract void CalculateDefaultOffsets(Worksheet sheet);
			protected abstract bool CanMove(Worksheet sheet, int remainingDistance, int step);
			protected abstract bool MoveForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels);
			protected abstract bool MoveBackward(Worksheet sheet, IColumnWidthCalculationService calculator, int distanceInPixels);
			protected abstract int CalculateStepCore(Worksheet sheet, IColumnWidthCalculationService calculator);
		}
		/// <summary>
		/// Walks rows with DpiY. Default placement tries four attempts in order. First, the top
		/// goes a little above the row and the walk runs down. Second, the top goes inside the row
		/// and the walk runs down. Third, the bottom goes inside the row and the walk runs up.
		/// Fourth, the bottom goes inside the row above and the walk runs up. The last attempt's
		/// result is returned without a further check.
		/// </summary>
		abstract class VerticalWalkerBase : WalkerBase {
			int topRow,
				topOffset,
				bottomRow,
				bottomOffset;
			/// <summary>
			/// Pixel forms of the vertical default offsets; they are passed as arguments, so
			/// replacement walkers use this instance's values.
			/// </summary>
			int defaultVerticalOffsetInPixels,
				defaultTopOffsetInPixels,
				defaultBottomOffsetInPixels;
			protected VerticalWalkerBase(int maxIndex) : base(maxIndex) {
			}
			#region Properties
			public int TopRow {
				get { return topRow; }
				protected set { topRow = value; }
			}
			public int TopOffset {
				get { return topOffset; }
				protected set { topOffset = value; }
			}
			public int BottomRow {
				get { return bottomRow; }
				protected set { bottomRow = value; }
			}
			public int BottomOffset {
				get { return bottomOffset; }
				protected set { bottomOffset = value; }
			}
			protected override float Dpi { get { return Office.Model.DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.DpiY; } }
			#endregion
			/// <summary>
			/// The cast holds because every result is this walker or a new vertical walker.
			/// </summary>
			public VerticalWalkerBase GetWalkResult(IColumnWidthCalculationService calculator, VmlAnchorData anchor, float height, int oldPosition, int newPosition) {
				return GetWalkResultCore(calculator, anchor, height, oldPosition, newPosition) as VerticalWalkerBase;
			}
			public VerticalWalkerBase GetDefaultWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, float height, int row) {
				CalculateDefaultOffsets(sheet);
				int heightInPixels = ModelUnitsToPixels(sheet, height);
				return GetDefaultWalkResultCore(sheet, calculator, heightInPixels, row) as VerticalWalkerBase;
			}
			protected override WalkerBase GetDefaultWalkResultCore(Worksheet sheet, IColumnWidthCalculationService calculator, int heightInPixels, int row) {
				VerticalWalkerBase result = GetDefaultTopToBottomResult(sheet, calculator, heightInPixels, row);
				if (result == null)
					result = GetDefaultBottomToTopWalkResult(sheet, calculator, heightInPixels, row);
				return result;
			}
			VerticalWalkerBase GetDefaultTopToBottomResult(Worksheet sheet, IColumnWidthCalculationService calculator, int heightInPixels, int row) {
				IsDefault = true;
				// For the first row, row - 1 is -1, so this attempt fails at once and the one
				// starting inside the row runs.
				if (!WalkBackThenForward(sheet, calculator, heightInPixels, row - 1, defaultTopOffsetInPixels))
					if (!WalkForward(sheet, calculator, heightInPixels, row, defaultVerticalOffsetInPixels))
						return null;
				return this;
			}
			VerticalWalkerBase GetDefaultBottomToTopWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int heightInPixels, int row) {
				VerticalWalkerBase result = new BottomToTopWalker(MaxIndex);
				result.IsDefault = true;
				if (!result.WalkBackThenForward(sheet, calculator, heightInPixels, row, defaultBottomOffsetInPixels))
					result.WalkForward(sheet, calculator, heightInPixels, row - 1, defaultVerticalOffsetInPixels);
				return result;
			}
			/// <summary>
			/// On failure, default placement is built around bottomRow, which GetWalkResultCore
			/// passes as the new cell when the walk began one row later.
			/// </summary>
			protected override WalkerBase GetForwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int heightInPixels,
				int topRow, int bottomRow, int offsetInPixels) {
				if (WalkForward(sheet, calculator, heightInPixels, topRow, offsetInPixels))
					return this;
				return GetDefaultWalkResultCore(sheet, calculator, heightInPixels, bottomRow);
			}
			protected override WalkerBase GetBackwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int heightInPixels,
				int row, int offsetInPixels) {
				// Starts from the row before and places the bottom edge offsetInPixels above that
				// row's end, keeping the old gap to the cell.
				VerticalWalkerBase result = new BottomToTopWalker(MaxIndex);
				if (result.WalkForward(sheet, calculator, heightInPixels, row - 1, offsetInPixels))
					return result;
				return GetDefaultWalkResultCore(sheet, calculator, heightInPixels, row);
			}
			protected override void CalculateDefaultOffsets(Worksheet sheet) {
				defaultVerticalOffsetInPixels = ModelUnitsToPixels(sheet, defaultVerticalOffset);
				defaultTopOffsetInPixels = ModelUnitsToPixels(sheet, defaultTopOffset);
				defaultBottomOffsetInPixels = ModelUnitsToPixels(sheet, defaultBottomOffset);
			}
			protected override int CalculateStepCore(Worksheet sheet, IColumnWidthCalculationService calculator) {
				return calculator.CalculateRowHeight(sheet, CurrentIndex);
			}
			protected override int GetFromPosition(VmlAnchorData anchor) {
				return anchor.From.Row;
			}
			protected override int GetToPosition(VmlAnchorData anchor) {
				return anchor.To.Row;
			}
			protected override int GetFromOffset(VmlAnchorData anchor) {
				return ModelUnitsToPixels(anchor.AnchorData.Worksheet, anchor.From.RowOffset);
			}
			protected override int GetToOffset(VmlAnchorData anchor) {
				return ModelUnitsToPixels(anchor.AnchorData.Worksheet, anchor.To.RowOffset);
			}
		}
		/// <summary>
		/// Near is the top edge and walks go downward; a same-row result needs CorrectOffset to be
		/// measured from the row's top.
		/// </summary>
		class TopToBottomWalker : VerticalWalkerBase {
			#region Properties
			protected override int NearIndex {
				get { return TopRow; }
				set { TopRow = value; }
			}
			protected override int NearOffset {
				get { return TopOffset; }
				set { TopOffset = value; }
			}
			protected override int FarIndex {
				get { return BottomRow; }
				set { BottomRow = value; }
			}
			protected override int FarOffset {
				get { return BottomOffset; }
				set { BottomOffset = value; }
			}
			#endregion
			public TopToBottomWalker(int maxIndex) : base(maxIndex) {
			}
			protected override bool CanMove(Worksheet sheet, int remainingDistance, int step) {
				return CanMoveForward(sheet, remainingDistance, step);
			}
			protected override bool MoveForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToEnd(sheet, calculator, distance);
			}
			protected override bool MoveBackward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToBeginning(sheet, calculator, distance);
			}
			protected override void CorrectOffset() {
				FarOffset = FarOffset + NearOffset;
			}
		}
		/// <summary>
		/// Near is the bottom edge and walks go upward, so forward and backward moves swap; in a
		/// same-row result CanMoveBackward already measures the offset from the row's top.
		/// </summary>
		class BottomToTopWalker : VerticalWalkerBase {
			#region Properties
			protected override int NearIndex {
				get { return BottomRow; }
				set { BottomRow = value; }
			}
			protected override int NearOffset {
				get { return BottomOffset; }
				set { BottomOffset = value; }
			}
			protected override int FarIndex {
				get { return TopRow; }
				set { TopRow = value; }
			}
			protected override int FarOffset {
				get { return TopOffset; }
				set { TopOffset = value; }
			}
			#endregion
			public BottomToTopWalker(int maxIndex) : base(maxIndex) {
			}
			protected override bool CanMove(Worksheet sheet, int remainingDistance, int step) {
				return CanMoveBackward(sheet, remainingDistance, step);
			}
			protected override bool MoveForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToBeginning(sheet, calculator, distance);
			}
			protected override bool MoveBackward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToEnd(sheet, calculator, distance);
			}
		}
		/// <summary>
		/// Walks columns with DpiX. Default placement puts the left edge a fixed gap into the
		/// column right of the reference cell or range. If that runs off the sheet, it puts the
		/// right edge the same gap inside the column left of the range and walks leftward.
		/// </summary>
		abstract class HorizontalWalkerBase : WalkerBase {
			int leftColumn, leftOffset, rightColumn, rightOffset;
			/// <summary>
			/// Passed on to replacement walkers so they measure columns the same way.
			/// </summary>
			readonly float maxDigitWidth, maxDigitWidthInPixels;
			/// <summary>
			/// Number of columns the reference cell covers; the leftward fallback starts rangeWidth
			/// columns before rightColumn, just left of the whole range.
			/// </summary>
			readonly int rangeWidth;
			int defaultHorizontalOffsetInPixels;
			protected HorizontalWalkerBase(float maxDigitWidth, float maxDigitWidthInPixels, int rangeWidth, int maxIndex) : base(maxIndex) {
				this.maxDigitWidth = maxDigitWidth;
				this.maxDigitWidthInPixels = maxDigitWidthInPixels;
				this.rangeWidth = rangeWidth;
			}
			#region Properties
			public int LeftColumn {
				get { return leftColumn; }
				protected set { leftColumn = value; }
			}
			public int LeftOffset {
				get { return leftOffset; }
				protected set { leftOffset = value; }
			}
			public int RightColumn {
				get { return rightColumn; }
				protected set { rightColumn = value; }
			}
			public int RightOffset {
				get { return rightOffset; }
				protected set { rightOffset = value; }
			}
			protected override float Dpi { get { return Office.Model.DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.DpiX; } }
			#endregion
			public HorizontalWalkerBase GetWalkResult(IColumnWidthCalculationService calculator, VmlAnchorData anchor, float width, int oldPosition, int newPosition) {
				return GetWalkResultCore(calculator, anchor, width, oldPosition, newPosition) as HorizontalWalkerBase;
			}
			public HorizontalWalkerBase GetDefaultWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, float width, int column) {
				CalculateDefaultOffsets(sheet);
				int widthInPixels = ModelUnitsToPixels(sheet, width);
				return GetDefaultWalkResultCore(sheet, calculator, widthInPixels, column) as HorizontalWalkerBase;
			}
			protected override WalkerBase GetDefaultWalkResultCore(Worksheet sheet, IColumnWidthCalculationService calculator, int widthInPixels, int column) {
				IsDefault = true;
				return GetForwardWalkResult(sheet, calculator, widthInPixels, column + 1, column, defaultHorizontalOffsetInPixels);
			}
			protected override WalkerBase GetForwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator, int widthInPixels, int leftColumn, int rightColumn, int offsetInPixels) {
				HorizontalWalkerBase result = this;
				if (!WalkForward(sheet, calculator, widthInPixels, leftColumn, offsetInPixels)) {
					result = new RightToLeftWalker(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, MaxIndex);
					result.IsDefault = true;
					result.WalkForward(sheet, calculator, widthInPixels, rightColumn - rangeWidth, defaultHorizontalOffsetInPixels);
				}
				return result;
			}
			/// <summary>
			/// Walks right to left from the column before the cell, keeping the gap between the
			/// shape's right edge and the cell. If that runs past column 0, the default left-edge
			/// placement right of the cell is used instead.
			/// </summary>
			protected override WalkerBase GetBackwardWalkResult(Worksheet sheet, IColumnWidthCalculationService calculator,
				int widthInPixels, int column, int offsetInPixels) {
				HorizontalWalkerBase result = new RightToLeftWalker(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, MaxIndex);
				if (!result.WalkForward(sheet, calculator, widthInPixels, column - 1, offsetInPixels)) {
					result = this;
					result.IsDefault = true;
					result.WalkForward(sheet, calculator, widthInPixels, column + 1, defaultHorizontalOffsetInPixels);
				}
				return result;
			}
			protected override int CalculateStepCore(Worksheet sheet, IColumnWidthCalculationService calculator) {
				return calculator.CalculateColumnWidth(sheet, CurrentIndex, maxDigitWidth, maxDigitWidthInPixels);
			}
			protected override void CalculateDefaultOffsets(Worksheet sheet) {
				defaultHorizontalOffsetInPixels = ModelUnitsToPixels(sheet, defaultHorizontalOffset);
			}
			protected override int GetFromPosition(VmlAnchorData anchor) {
				return anchor.From.Col;
			}
			protected override int GetToPosition(VmlAnchorData anchor) {
				return anchor.To.Col;
			}
			protected override int GetFromOffset(VmlAnchorData anchor) {
				return ModelUnitsToPixels(anchor.AnchorData.Worksheet, anchor.From.ColOffset);
			}
			protected override int GetToOffset(VmlAnchorData anchor) {
				return ModelUnitsToPixels(anchor.AnchorData.Worksheet, anchor.To.ColOffset);
			}
		}
		/// <summary>
		/// Near is the left edge and walks go rightward; same-column results are corrected by
		/// adding the left offset.
		/// </summary>
		class LeftToRightWalker : HorizontalWalkerBase {
			public LeftToRightWalker(float maxDigitWidth, float maxDigitWidthInPixels, int rangeWidth, int maxIndex) : base(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, maxIndex) {
			}
			#region Properties
			protected override int NearIndex {
				get { return LeftColumn; }
				set { LeftColumn = value; }
			}
			protected override int NearOffset {
				get { return LeftOffset; }
				set { LeftOffset = value; }
			}
			protected override int FarIndex {
				get { return RightColumn; }
				set { RightColumn = value; }
			}
			protected override int FarOffset {
				get { return RightOffset; }
				set { RightOffset = value; }
			}
			#endregion
			protected override bool CanMove(Worksheet sheet, int remainingDistance, int step) {
				return CanMoveForward(sheet, remainingDistance, step);
			}
			protected override bool MoveForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToEnd(sheet, calculator, distance);
			}
			protected override bool MoveBackward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToBeginning(sheet, calculator, distance);
			}
			protected override void CorrectOffset() {
				FarOffset = FarOffset + NearOffset;
			}
		}
		/// <summary>
		/// Near is the right edge and walks go leftward, with forward and backward moves swapped.
		/// </summary>
		class RightToLeftWalker : HorizontalWalkerBase {
			public RightToLeftWalker(float maxDigitWidth, float maxDigitWidthInPixels, int rangeWidth, int maxIndex) : base(maxDigitWidth, maxDigitWidthInPixels, rangeWidth, maxIndex) {
			}
			#region Properties
			protected override int NearIndex {
				get { return RightColumn; }
				set { RightColumn = value; }
			}
			protected override int NearOffset {
				get { return RightOffset; }
				set { RightOffset = value; }
			}
			protected override int FarIndex {
				get { return LeftColumn; }
				set { LeftColumn = value; }
			}
			protected override int FarOffset {
				get { return LeftOffset; }
				set { LeftOffset = value; }
			}
			#endregion
			protected override bool CanMove(Worksheet sheet, int remainingDistance, int step) {
				return CanMoveBackward(sheet, remainingDistance, step);
			}
			protected override bool MoveForward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToBeginning(sheet, calculator, distance);
			}
			protected override bool MoveBackward(Worksheet sheet, IColumnWidthCalculationService calculator, int distance) {
				return MoveToEnd(sheet, calculator, distance);
			}
		}
		#endregion
	}
}
