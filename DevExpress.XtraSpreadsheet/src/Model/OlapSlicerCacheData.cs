/*
 * Holds the slicer cache content for a pivot cache fed by an OLAP source, kept as plain in-memory
 * lists: levels split into ranges of items, plus the current selections and the hidden items with
 * no data. The lists start empty and are filled through the public properties, and nothing in
 * these types checks what goes into them. Through ISlicerCacheData the owner reports pivot cache
 * swaps, which rebind the cache under history, and refreshes, which leave the data unchanged.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region OlapSlicerCacheData
	public class OlapSlicerCacheData : ISlicerCacheData {
		readonly OlapSlicerCacheLevels levels;
		readonly OlapSlicerCacheSelections selections;
		readonly OlapSlicerHiddenItemsWithNoData hiddenItems;
		PivotCache pivotCache;
		/// <summary>
		/// pivotCache is only stored here, not dereferenced, so a null cache is accepted. The three
		/// lists are created empty and are never replaced; only their contents change.
		/// </summary>
		public OlapSlicerCacheData(PivotCache pivotCache) {
			this.pivotCache = pivotCache;
			this.levels = new OlapSlicerCacheLevels();
			this.selections = new OlapSlicerCacheSelections();
			this.hiddenItems = new OlapSlicerHiddenItemsWithNoData();
		}
		public PivotCache PivotCache { get { return pivotCache; } }
		public OlapSlicerCacheLevels Levels { get { return levels; } }
		public OlapSlicerCacheSelections Selections { get { return selections; } }
		public OlapSlicerHiddenItemsWithNoData HiddenItems { get { return hiddenItems; } }
		#region ISlicerCacheData Members
		/// <summary>
		/// Reports success for every refresh without reading sourceName, cache or info. As a
		/// result, refreshes never update the OLAP levels and never mark this data as failed.
		/// </summary>
		bool ISlicerCacheData.OnPivotCacheRefreshed(string sourceName, PivotCache cache, PivotTableCacheRefreshInfo info) {
			return true;
		}
		/// <summary>
		/// Swaps of any cache other than the bound one are ignored. For the bound cache, the
		/// reassignment goes through an ActionPivotCacheHistoryItem built on the new cache's
		/// document model, with SetCacheCore as its setter. newCache is dereferenced, so it must be
		/// non-null.
		/// </summary>
		void ISlicerCacheData.OnPivotCacheChanged(PivotCache oldCache, PivotCache newCache) {
			if (this.PivotCache != oldCache)
				return;
			HistoryHelper.ApplyHistory(new ActionPivotCacheHistoryItem(newCache.DocumentModel, oldCache, newCache, SetCacheCore));
		}
		/// <summary>
		/// This setter is handed to the history item, so OnPivotCacheChanged never assigns the
		/// field directly.
		/// </summary>
		void SetCacheCore(PivotCache value) {
			this.pivotCache = value;
		}
		#endregion
	}
	#endregion
	#region OlapSlicerCacheLevels
	public class OlapSlicerCacheLevels : List<OlapSlicerCacheLevel> {
		public OlapSlicerCacheLevels() {		
		}
	}
	#endregion
	#region OlapSlicerCacheLevel
	public class OlapSlicerCacheLevel {
		string name;
		string sourceCaption;
		int count;
		OlapSlicerCacheRanges ranges;
		public OlapSlicerCacheLevel(string name, string sourceCaption, int count) {
			this.name = name;
			this.sourceCaption = sourceCaption;
			this.count = count;
			this.ranges = new OlapSlicerCacheRanges();
			// New levels default to natural sort order and to showing items with data at the top;
			// both settings can be changed afterwards.
			this.SortOrder = OlapSlicerCacheSortOrder.Natural;
			this.CrossFilter = SlicerCacheCrossFilter.ShowItemsWithDataAtTop;
		}
		public string Name { get { return name; } }
		public string SourceCaption { get { return sourceCaption; } }
		public int Count { get { return count; } }
		public OlapSlicerCacheRanges Ranges { get { return ranges; } }
		public OlapSlicerCacheSortOrder SortOrder { get; set; }
		public SlicerCacheCrossFilter CrossFilter { get; set; }
	}
	#endregion
	#region OlapSlicerCacheRanges
	public class OlapSlicerCacheRanges : List<OlapSlicerCacheRange> {
		public OlapSlicerCacheRanges() {
		}
	}
	#endregion
	#region OlapSlicerCacheRange
	/// <summary>
	/// A run of items within a level, beginning at StartItem. Its Items list starts empty, and
	/// nothing ties startItem to the list's length.
	/// </summary>
	public class OlapSlicerCacheRange {
		int startItem;
		OlapSlicerCacheItemCollection items;
		public OlapSlicerCacheRange(int startItem) {
			this.startItem = startItem;
			this.items = new OlapSlicerCacheItemCollection();
		}
		public int StartItem { get { return startItem; } }
		public OlapSlicerCacheItemCollection Items { get { return items; } }
	}
	#endregion
	#region OlapSlicerCacheItemCollection
	public class OlapSlicerCacheItemCollection : List<OlapSlicerCacheItem> {
		public OlapSlicerCacheItemCollection() {
		}
	}
	#endregion
	#region OlapSlicerCacheItem
	public class OlapSlicerCacheItem {
		string mdxName;
		string mdxParentName;
		/// <summary>
		/// Identifies an item by its MDX name and its parent's MDX name. Caption stays null and
		/// NoData stays false until they are set.
		/// </summary>
		public OlapSlicerCacheItem(string mdxName, string mdxParentName) {
			this.mdxName = mdxName;
			this.mdxParentName = mdxParentName;
		}
		public string MdxName { get { return mdxName; } }
		public string MdxParentName { get { return mdxParentName; } }
		public string Caption { get; set; }
		public bool NoData { get; set; }
	}
	#endregion
	#region OlapSlicerCacheSelections
	public class OlapSlicerCacheSelections : List<OlapSlicerCacheSelection> {
		public OlapSlicerCacheSelections() {
		}
	}
	#endregion
	#region OlapSlicerCacheSelection
	public class OlapSlicerCacheSelection {
		string mdxName;
		string mdxParentName;
		/// <summary>
		/// Uses the same name pair as OlapSlicerCacheItem but is held in its own list, separate
		/// from the level items.
		/// </summary>
		public OlapSlicerCacheSelection(string mdxName, string mdxParentName) {
			this.mdxName = mdxName;
			this.mdxParentName = mdxParentName;
		}
		public string MdxName { get { return mdxName; } }
		public string MdxParentName { get { return mdxParentName; } }
	}
	#endregion
	#region OlapSlicerHiddenItemsWithNoData
	public class OlapSlicerHiddenItemsWithNoData : List<OlapSlicerHiddenItemWithNoData> {
		public OlapSlicerHiddenItemsWithNoData() {
		}
	}
	#endregion
	#region OlapSlicerHiddenItemWithNoData
	public class OlapSlicerHiddenItemWithNoData {
		int count;
		string uniqueName;
		/// <summary>
		/// Both values are fixed at construction and have no setters.
		/// </summary>
		public OlapSlicerHiddenItemWithNoData(int count, string uniqueName) {
			this.count = count;
			this.uniqueName = uniqueName;
		}
		public int Count { get { return count; } }
		public string UniqueName { get { return uniqueName; } }
	}
	#endregion
}
