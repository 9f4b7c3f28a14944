/*
 * Value-type helpers that each tie one pivot table style element to the cells it formats. Each
 * implements ITableStyleFormatRangeHelper<IPivotStyleOwner>: CheckPrepare decides whether the
 * element applies to the owner, GetFormatRanges returns the cells it covers, and
 * GetDifferentialFormatIndex returns the element's format index from the style cache. Column
 * stripes are served two ways. The combined stripe helper registers formatting cell by cell
 * through RegisterPositionInfo. The first and second stripe helpers instead compute stripe ranges
 * from the stripe sizes. Page field helpers split each page field zone into its first column and
 * the rest. Subtotal, subheading, blank row and grand total helpers delegate both the check and
 * the range to the owner's pivot zone caches.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotStyleFormatColumnStripeRangeHelper
	/// <summary>
	/// Works per cell rather than by range: GetFormatRanges yields null, and RegisterPositionInfo
	/// chooses the first or second stripe format for each position it is given.
	/// </summary>
	public struct PivotStyleFormatColumnStripeRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Either stripe element having a differential format is enough to prepare this helper,
			// because RegisterPositionInfo checks each element again before registering it.
			return owner.Options.ShowColumnStripes && (styleCache.HasDifferentialFormatting(TableStyleElementType.SecondColumnStripe) || styleCache.HasDifferentialFormatting(TableStyleElementType.FirstColumnStripe));
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Rows come from the general rows cache and column stripes from the stripe cache, both
			// taken from the owner's relative style format cache.
			ITableRelativeRangeItemsCaches<IPivotStyleOwner, IPivotRelativeColumnRowCache> styleFormatCache = owner.StyleFormatCache.Relative;
			ITableRelativeColumnRowCache rowCache = styleFormatCache.RowsCache.GeneralCache;
			int row = absolutePosition.Row;
			// A row outside the absolute data indexes of the rows cache gets no stripe formatting,
			// so the stripe stops at the data rows.
			if (!rowCache.ContainsAbsoluteDataIndex(row))
				return;
			ITableStyleFormatStripeInfoCache columnCache = styleFormatCache.ColumnStripesCache;
			// With no column stripe cache there is no stripe layout to consult, so nothing is
			// registered.
			if (columnCache == null)
				return;
			int column = absolutePosition.Column;
			// Columns the stripe cache does not contain are left unformatted.
			if (columnCache.ContainsIndex(column)) {
				TableStyleStripeInfo stripeInfo = columnCache.GetStripeInfo(column);
				bool isFirstStripe = stripeInfo.IsFirstStripe;
				// The stripe's own element decides the format. If that element has no differential
				// formatting, nothing is registered, even when the other stripe element has one.
				if (isFirstStripe) {
					if (styleCache.HasDifferentialFormatting(TableStyleElementType.FirstColumnStripe)) {
						TableStyleFormatBordersOutlineInfo borders = GetBordersOutlineInfo(column, row, rowCache, stripeInfo);
						formatting.RegisterCellFormatting(styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstColumnStripe), borders);
					}
				}
				else if (styleCache.HasDifferentialFormatting(TableStyleElementType.SecondColumnStripe)) {
					TableStyleFormatBordersOutlineInfo borders = GetBordersOutlineInfo(column, row, rowCache, stripeInfo);
					formatting.RegisterCellFormatting(styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondColumnStripe), borders);
				}
			}
		}
		/// <summary>
		/// No range is produced; this helper's formatting reaches cells only through
		/// RegisterPositionInfo.
		/// </summary>
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return null;
		}
		/// <summary>
		/// Reports the first stripe's index, while RegisterPositionInfo reads both stripe indexes
		/// straight from the style cache.
		/// </summary>
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstColumnStripe);
		}
		#endregion
		#region Helpers
		/// <summary>
		/// The first two outline flags come from the stripe info. The last two are true when the
		/// row's relative index equals the first or last relative data index. For data rows at
		/// relative indexes 3..7, row 3 sets the third flag and row 7 sets the fourth.
		/// </summary>
		TableStyleFormatBordersOutlineInfo GetBordersOutlineInfo(int column, int row, ITableRelativeColumnRowCache rowsCache, TableStyleStripeInfo stripeInfo) {
			int visibleIndex = rowsCache.GetRelativeIndex(row);
			return new TableStyleFormatBordersOutlineInfo(stripeInfo.IsFirstOutline, stripeInfo.IsLastOutline, visibleIndex == rowsCache.FirstRelativeDataIndex, visibleIndex == rowsCache.LastRelativeDataIndex);
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatFirstColumnStripeRangeHelper
	/// <summary>
	/// Builds whole first-stripe column ranges over the data rows from the stripe sizes in the
	/// style cache; it registers nothing per cell.
	/// </summary>
	public struct PivotStyleFormatFirstColumnStripeRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Checks only the first stripe element, so this helper is prepared independently of
			// the second stripe helper.
			return owner.Options.ShowColumnStripes && styleCache.HasDifferentialFormatting(TableStyleElementType.FirstColumnStripe);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			ICellTable worksheet = owner.Location.WholeRange.Worksheet;
			int firstStripesSize = styleCache.FirstColumnStripeSize;
			int secondStripesSize = styleCache.SecondColumnStripeSize;
			ITableRelativeRangeItemsCaches<IPivotStyleOwner, IPivotRelativeColumnRowCache> styleFormatCache = owner.StyleFormatCache.Relative;
			ITableRelativeColumnRowCache columnCache = styleFormatCache.ColumnsCache.GeneralCache;
			// Every stripe spans from the first to the last absolute data row. An empty index
			// array would make rowIndexes[0] throw IndexOutOfRangeException, so at least one data
			// row is assumed.
			int[] rowIndexes = styleFormatCache.RowsCache.GeneralCache.GetAbsoluteDataIndexes();
			int topAbsoluteIndex = rowIndexes[0];
			int bottomAbsoluteIndex = rowIndexes[rowIndexes.Length - 1];
			// Offsets into columnIndexes are relative positions starting at 0, mapped here to
			// absolute worksheet columns.
			int[] columnIndexes = columnCache.GetAbsoluteDataIndexes();
			List<CellRangeBase> ranges = new List<CellRangeBase>();
			int index = 0;
			// This is the highest zero-based offset, not a count. The loop uses <= so that the
			// last data column is still reached.
			int visibleCount = columnCache.LastRelativeDataIndex - columnCache.FirstRelativeDataIndex;
			// Each pass emits one first stripe and then skips a whole first-plus-second period.
			// With first size 2, second size 1 and offsets 0..6, the stripes are 0-1, 3-4 and 6-6;
			// the loop stops at index 9.
			while (index <= visibleCount) {
				// Math.Min clips a stripe that would run past the last data column, as in the 6-6
				// stripe above.
				int relativeLastIndex = Math.Min(index + firstStripesSize - 1, visibleCount);
				// The range runs between the absolute columns at the two offsets, so it also takes
				// in any absolute columns lying between them.
				ranges.Add(new CellRange(worksheet, new CellPosition(columnIndexes[index], topAbsoluteIndex),
					new CellPosition(columnIndexes[relativeLastIndex], bottomAbsoluteIndex)));
				index += firstStripesSize + secondStripesSize;
			}
			// One range per stripe, joined into a single union that the caller formats with one
			// differential format.
			return new CellUnion(ranges);
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstColumnStripe);
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatSecondColumnStripeRangeHelper
	/// <summary>
	/// Mirror of the first stripe helper, covering the columns that fall between first stripes.
	/// </summary>
	public struct PivotStyleFormatSecondColumnStripeRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.Options.ShowColumnStripes && styleCache.HasDifferentialFormatting(TableStyleElementType.SecondColumnStripe);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			ICellTable worksheet = owner.Location.WholeRange.Worksheet;
			int firstStripesSize = styleCache.FirstColumnStripeSize;
			int secondStripesSize = styleCache.SecondColumnStripeSize;
			ITableRelativeRangeItemsCaches<IPivotStyleOwner, IPivotRelativeColumnRowCache> styleFormatCache = owner.StyleFormatCache.Relative;
			ITableRelativeColumnRowCache columnCache = styleFormatCache.ColumnsCache.GeneralCache;
			int[] rowIndexes = styleFormatCache.RowsCache.GeneralCache.GetAbsoluteDataIndexes();
			int topAbsoluteIndex = rowIndexes[0];
			int bottomAbsoluteIndex = rowIndexes[rowIndexes.Length - 1];
			int[] columnIndexes = columnCache.GetAbsoluteDataIndexes();
			List<CellRangeBase> ranges = new List<CellRangeBase>();
			// Starting at firstStripesSize skips the leading first stripe. With first size 2,
			// second size 1 and offsets 0..6, the stripes are 2-2 and 5-5, and the loop stops at
			// index 8.
			int index = firstStripesSize;
			int visibleCount = columnCache.LastRelativeDataIndex - columnCache.FirstRelativeDataIndex;
			while (index <= visibleCount) {
				// Clipped to the last data column just as the first stripes are, so a final
				// partial stripe is kept.
				int relativeLastIndex = Math.Min(index + secondStripesSize - 1, visibleCount);
				ranges.Add(new CellRange(worksheet, new CellPosition(columnIndexes[index], topAbsoluteIndex),
					new CellPosition(columnIndexes[relativeLastIndex], bottomAbsoluteIndex)));
				// The step is the full period, the same as in the first stripe helper, so the two
				// sets of stripes interleave without overlap.
				index += firstStripesSize + secondStripesSize;
			}
			return new CellUnion(ranges);
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondColumnStripe);
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatPageFieldLabelsRangeHelper
	/// <summary>
	/// Formats the label column of each page field zone, taken from the owner location's page field
	/// zone cache.
	/// </summary>
	public struct PivotStyleFormatPageFieldLabelsRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Without page field zones there is nothing to label, so the element is skipped
			// whatever the style defines.
			return !owner.Location.Cache.PageFieldsZonesCache.IsEmpty && styleCache.HasDifferentialFormatting(TableStyleElementType.FirstPageFieldLabels);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			ICellTable worksheet = owner.Location.WholeRange.Worksheet;
			PivotTableLocationPageFieldsZonesCache zonesCache = owner.Location.Cache.PageFieldsZonesCache;
			List<CellRangeBase> ranges = new List<CellRangeBase>();
			// One range per zone, in cache order.
			for (int i = 0; i < zonesCache.Count; i++) {
				PivotTableLocationZone zone = zonesCache[i];
				// Keeps the zone's first column from its top row to its bottom row; a zone B2:C4
				// yields B2:B4.
				ranges.Add(new CellRange(worksheet, zone.TopLeft, new CellPosition(zone.TopLeft.Column, zone.BottomRight.Row)));
			}
			return new CellUnion(ranges);
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstPageFieldLabels);
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatPageFieldValuesRangeHelper
	/// <summary>
	/// Formats the value cells of each page field zone: everything to the right of the label
	/// column.
	/// </summary>
	public struct PivotStyleFormatPageFieldValuesRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Uses the same zone emptiness test as the labels helper, but checks the values
			// element's own formatting.
			return !owner.Location.Cache.PageFieldsZonesCache.IsEmpty && styleCache.HasDifferentialFormatting(TableStyleElementType.FirstPageFieldValues);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			ICellTable worksheet = owner.Location.WholeRange.Worksheet;
			PivotTableLocationPageFieldsZonesCache zonesCache = owner.Location.Cache.PageFieldsZonesCache;
			List<CellRangeBase> ranges = new List<CellRangeBase>();
			for (int i = 0; i < zonesCache.Count; i++) {
				PivotTableLocationZone zone = zonesCache[i];
				// Starts one column right of the zone's top-left and ends at its bottom-right; a
				// zone B2:C4 yields C2:C4, complementing the labels range B2:B4.
				ranges.Add(new CellRange(worksheet, new CellPosition(zone.TopLeft.Column + 1, zone.TopLeft.Row), zone.BottomRight));
			}
			return new CellUnion(ranges);
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstPageFieldValues);
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatFirstSubtotalColumnRangeHelper
	/// <summary>
	/// The subtotal and subheading helpers below share this shape: CheckPrepare reads a flag from
	/// the owner's PivotZoneCache and ignores the style cache, and the range comes from the pivot
	/// zone style owner.
	/// </summary>
	public struct PivotStyleFormatFirstSubtotalColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// The decision rests entirely on the zone cache flag; the style cache passed in is not
			// consulted here.
			return owner.PivotZoneCache.HasFirstSubtotalColumnFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstSubtotalColumn);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Passing 1 selects the first subtotal column range, matching the FirstSubtotalColumn
			// format index above.
			return owner.GetPivotZoneStyleOwner().GetSubtotalColumnRange(1);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatSecondSubtotalColumnRangeHelper
	/// <summary>
	/// Same pattern as the first subtotal column helper, at the second level.
	/// </summary>
	public struct PivotStyleFormatSecondSubtotalColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasSecondSubtotalColumnFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondSubtotalColumn);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Passing 2 selects the second subtotal column range, matching SecondSubtotalColumn.
			return owner.GetPivotZoneStyleOwner().GetSubtotalColumnRange(2);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatThirdSubtotalColumnRangeHelper
	/// <summary>
	/// Same pattern, at the third level.
	/// </summary>
	public struct PivotStyleFormatThirdSubtotalColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasThirdSubtotalColumnFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.ThirdSubtotalColumn);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Passing 3 selects the third subtotal column range, matching ThirdSubtotalColumn.
			return owner.GetPivotZoneStyleOwner().GetSubtotalColumnRange(3);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatFirstSubtotalRowRangeHelper
	/// <summary>
	/// Row counterpart of the subtotal column helpers; it asks the pivot zone style owner for row
	/// ranges instead.
	/// </summary>
	public struct PivotStyleFormatFirstSubtotalRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasFirstSubtotalRowFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstSubtotalRow);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 1 pairs with FirstSubtotalRow.
			return owner.GetPivotZoneStyleOwner().GetSubtotalRowRange(1);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatSecondSubtotalRowRangeHelper
	/// <summary>
	/// Second level of the subtotal row helpers.
	/// </summary>
	public struct PivotStyleFormatSecondSubtotalRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasSecondSubtotalRowFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondSubtotalRow);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 2 pairs with SecondSubtotalRow.
			return owner.GetPivotZoneStyleOwner().GetSubtotalRowRange(2);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatThirdSubtotalRowRangeHelper
	/// <summary>
	/// Third level of the subtotal row helpers.
	/// </summary>
	public struct PivotStyleFormatThirdSubtotalRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasThirdSubtotalRowFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.ThirdSubtotalRow);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 3 pairs with ThirdSubtotalRow.
			return owner.GetPivotZoneStyleOwner().GetSubtotalRowRange(3);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatBlankRowRangeHelper
	/// <summary>
	/// Blank rows take no level argument: one zone cache flag and one range request cover them.
	/// </summary>
	public struct PivotStyleFormatBlankRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasBlankRowFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.BlankRow);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// The pivot zone style owner supplies the blank row cells, and they are formatted with
			// the BlankRow index.
			return owner.GetPivotZoneStyleOwner().GetBlankRowRange();
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatFirstSubheadingColumnRangeHelper
	/// <summary>
	/// Subheading column helpers follow the subtotal pattern, with flags and ranges for column
	/// subheadings.
	/// </summary>
	public struct PivotStyleFormatFirstSubheadingColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasFirstColumnSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstColumnSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 1 pairs with FirstColumnSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingColumnRange(1);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatSecondSubheadingColumnRangeHelper
	/// <summary>
	/// Second level of the column subheading helpers.
	/// </summary>
	public struct PivotStyleFormatSecondSubheadingColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasSecondColumnSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondColumnSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 2 pairs with SecondColumnSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingColumnRange(2);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatThirdSubheadingColumnRangeHelper
	/// <summary>
	/// Third level of the column subheading helpers.
	/// </summary>
	public struct PivotStyleFormatThirdSubheadingColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasThirdColumnSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.ThirdColumnSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 3 pairs with ThirdColumnSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingColumnRange(3);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatFirstSubheadingRowRangeHelper
	/// <summary>
	/// Row subheading helpers. The zone cache flag names put Row before Subheading, unlike the
	/// style element names; both are kept paired here.
	/// </summary>
	public struct PivotStyleFormatFirstSubheadingRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasFirstRowSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.FirstRowSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 1 pairs with FirstRowSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingRowRange(1);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatSecondSubheadingRowRangeHelper
	/// <summary>
	/// Second level of the row subheading helpers.
	/// </summary>
	public struct PivotStyleFormatSecondSubheadingRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasSecondRowSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.SecondRowSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 2 pairs with SecondRowSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingRowRange(2);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatThirdSubheadingRowRangeHelper
	/// <summary>
	/// Third level of the row subheading helpers.
	/// </summary>
	public struct PivotStyleFormatThirdSubheadingRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasThirdRowSubheadingFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.ThirdRowSubheading);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// Level 3 pairs with ThirdRowSubheading.
			return owner.GetPivotZoneStyleOwner().GetSubheadingRowRange(3);
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatGrandTotalColumnRangeHelper
	/// <summary>
	/// Grand total column: a single zone cache flag and a single range, with no level argument.
	/// </summary>
	public struct PivotStyleFormatGrandTotalColumnRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasGrandTotalColumnFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.GrandTotalColumn);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// The grand total column cells come from the pivot zone style owner and take the
			// GrandTotalColumn format.
			return owner.GetPivotZoneStyleOwner().GetGrandTotalColumnRange();
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
	#region PivotStyleFormatGrandTotalRowRangeHelper
	/// <summary>
	/// Grand total row: the same shape as the grand total column helper, for the row.
	/// </summary>
	public struct PivotStyleFormatGrandTotalRowRangeHelper : ITableStyleFormatRangeHelper<IPivotStyleOwner> {
		#region ITableStyleFormatRangeHelper<IPivotStyleOwner> Members
		public bool CheckPrepare(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			return owner.PivotZoneCache.HasGrandTotalRowFormatting;
		}
		public int GetDifferentialFormatIndex(TableStyleElementInfoCache styleCache) {
			return styleCache.GetDifferentialFormatIndex(TableStyleElementType.GrandTotalRow);
		}
		public CellRangeBase GetFormatRanges(IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
			// The grand total row cells come from the pivot zone style owner and take the
			// GrandTotalRow format.
			return owner.GetPivotZoneStyleOwner().GetGrandTotalRowRange();
		}
		public void RegisterPositionInfo(ActualTableStyleCellFormatting formatting, CellPosition absolutePosition, IPivotStyleOwner owner, TableStyleElementInfoCache styleCache) {
		}
		#endregion
	}
	#endregion
}
