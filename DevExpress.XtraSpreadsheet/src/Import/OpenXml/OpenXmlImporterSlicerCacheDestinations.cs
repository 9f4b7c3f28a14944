/*
 * Turns the slicer-cache elements of a SpreadsheetML document into model objects by giving each
 * XML element its own destination object. A parent destination maps child element names to static
 * handler methods. Each handler fetches the parent from the top of the importer's destination
 * stack and creates a child destination bound to the model object that child must fill. Attributes
 * are read when an element opens, and the results land in a shared ImportSlicerCacheInfo or in
 * nested OLAP collections: levels, their ranges, and the items of each range. Ids in the XML are
 * turned into workbook objects through the importer's table, sheet and pivot cache id lookups, so
 * those lookups need their entries before these elements are read.
 */
using System;
using System.Xml;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Import.OpenXml;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region TableSlicerCacheDestination
	/// <summary>
	/// Builds a table slicer cache from the attributes of a single element and stores it on the
	/// shared import info.
	/// </summary>
	public class TableSlicerCacheDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportSlicerCacheInfo info;
		public TableSlicerCacheDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) {
			this.info = info;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			int tableId = Importer.GetWpSTIntegerValue(reader, "tableId");
			// The numeric tableId is resolved through the importer's id table, which is why the
			// importer is cast to OpenXmlImporter. The column attribute then picks the column
			// whose Id matches, not the column at that position: column="3" finds the column with
			// Id 3 even if it sits first in the list.
			Table table = ((OpenXmlImporter)Importer).TableIdsTable[tableId];
			int columnId = Importer.GetWpSTIntegerValue(reader, "column");
			TableColumn column = table.Columns.Find(x => x.Id == columnId);
			// The cache is created before its options are set, since sort order, custom list sort
			// and cross filter are assigned as properties of the new object; Ascending and
			// ShowItemsWithDataAtTop are the enum values passed as fallbacks.
			info.TableCache = new TableSlicerCache(info.Name, column);
			info.TableCache.SortOrder = Importer.GetWpEnumValue<SlicerCacheSortOrder>(reader, "sortOrder", OpenXmlExporter.SlicerCacheSortOrderTable, SlicerCacheSortOrder.Ascending);
			info.TableCache.CustomListSort = Importer.GetOnOffValue(reader, "customListSort", true);
			info.TableCache.CrossFilter = Importer.GetWpEnumValue<SlicerCacheCrossFilter>(reader, "crossFilter", OpenXmlExporter.SlicerCacheCrossFilterTable, SlicerCacheCrossFilter.ShowItemsWithDataAtTop);
		}
	}
	#endregion
	#region SlicerCachePivotTablesDestination
	/// <summary>
	/// Handles the list of pivot tables a slicer cache is connected to; each pivotTable child adds
	/// one entry to info.PivotTables.
	/// </summary>
	public class SlicerCachePivotTablesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static
		/// <summary>
		/// Built once per type and shared by every instance, so the handlers are static and reach
		/// instance state only through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("pivotTable", OnPivotTable);
			return result;
		}
		static SlicerCachePivotTablesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			// The handler runs while this destination is the one on top of the importer's stack,
			// which the cast depends on; if another destination type were on top, the cast would
			// throw InvalidCastException.
			return (SlicerCachePivotTablesDestination)importer.PeekDestination();
		}
		static Destination OnPivotTable(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCachePivotTablesDestination parent = GetThis(importer);
			// The child gets the shared collection itself rather than the info, so all it can do
			// is add pivot tables to it.
			return new SlicerCachePivotTableDestination(importer, parent.info.PivotTables);
		}
		#endregion
		readonly ImportSlicerCacheInfo info;
		public SlicerCachePivotTablesDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) {
			this.info = info;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
	#region SlicerCachePivotTableDestination
	/// <summary>
	/// Resolves one pivotTable element to a PivotTable object and adds it to the collection handed
	/// in by its parent.
	/// </summary>
	public class SlicerCachePivotTableDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly SlicerCachePivotTableCollection pivotTables;
		public SlicerCachePivotTableDestination(SpreadsheetMLBaseImporter importer, SlicerCachePivotTableCollection pivotTables) : base(importer) {
			this.pivotTables = pivotTables;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			int tabId = Importer.GetWpSTIntegerValue(reader, "tabId");
			string name = Importer.GetWpSTXString(reader, "name");
			// tabId selects the worksheet through the importer's sheet id table, and name is then
			// looked up only among that sheet's pivot tables, so both attributes are needed to
			// find the target.
			Worksheet sheet = ((OpenXmlImporter)Importer).SheetIdsTable[tabId];
			PivotTable target = sheet.PivotTables[name];
			pivotTables.Add(target);
		}
	}
	#endregion
	#region SlicerCacheDataDestination
	/// <summary>
	/// Dispatches slicer cache data to an OLAP or a tabular destination by the child element's
	/// name; both get the same shared info object.
	/// </summary>
	public class SlicerCacheDataDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("olap", OnOlap);
			result.Add("tabular", OnTabular);
			return result;
		}
		static SlicerCacheDataDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (SlicerCacheDataDestination)importer.PeekDestination();
		}
		static Destination OnOlap(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDataDestination parent = GetThis(importer);
			return new OlapSlicerCacheDestination(importer, parent.info);
		}
		static Destination OnTabular(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDataDestination parent = GetThis(importer);
			return new TabularSlicerCacheDataDestination(importer, parent.info);
		}
		#endregion
		readonly ImportSlicerCacheInfo info;
		public SlicerCacheDataDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) {
			this.info = info;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
	#region OlapSlicerCacheDestination
	/// <summary>
	/// Reads OLAP slicer cache data. The opening element supplies the pivot cache id, and its
	/// levels and selections children fill collections on the data object created at that point.
	/// </summary>
	public class OlapSlicerCacheDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportSlicerCacheInfo info;
		/// <summary>
		/// Set in ProcessElementOpen; OnLevels and OnSelections dereference it, so the element's
		/// open must be processed before its children are dispatched, or they would hit a null
		/// reference.
		/// </summary>
		OlapSlicerCacheData data;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("levels", OnLevels);
			result.Add("selections", OnSelections);
			return result;
		}
		static OlapSlicerCacheDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheDestination)importer.PeekDestination();
		}
		static Destination OnLevels(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheDestination parent = GetThis(importer);
			return new OlapSlicerCacheLevelsDestination(importer, parent.data.Levels);
		}
		static Destination OnSelections(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheDestination parent = GetThis(importer);
			return new OlapSlicerCacheSelectionsDestination(importer, parent.data.Selections);
		}
		#endregion
		public OlapSlicerCacheDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) {
			this.info = info;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Hides the base Importer with a typed version so PivotCacheIdsTable can be reached
		/// without a cast at each use.
		/// </summary>
		internal new OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public override void ProcessElementOpen(XmlReader reader) {
			int pivotCacheId = Importer.GetWpSTIntegerValue(reader, "pivotCacheId");
			PivotCache cache = Importer.PivotCacheIdsTable[pivotCacheId];
			// The data object is created here and published to info.Data at once, so the info
			// already refers to it while levels and selections are still being added.
			data = new OlapSlicerCacheData(cache);
			info.Data = data;
		}
	}
	#endregion
	#region OlapSlicerCacheLevelsDestination
	/// <summary>
	/// Passes each level child the shared levels collection; the level destination adds its own
	/// level to it.
	/// </summary>
	public class OlapSlicerCacheLevelsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheLevels levels;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("level", OnLevel);
			return result;
		}
		static OlapSlicerCacheLevelsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheLevelsDestination)importer.PeekDestination();
		}
		static Destination OnLevel(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheLevelsDestination parent = GetThis(importer);
			return new OlapSlicerCacheLevelDestination(importer, parent.levels);
		}
		#endregion
		public OlapSlicerCacheLevelsDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheLevels levels) : base(importer) {
			this.levels = levels;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
	#region OlapSlicerCacheLevelDestination
	/// <summary>
	/// Creates one OLAP level from its attributes and adds it to the levels collection. It keeps
	/// the level so its ranges child can attach ranges to it.
	/// </summary>
	public class OlapSlicerCacheLevelDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheLevels levels;
		/// <summary>
		/// Assigned on open; OnRanges passes it on, so it must be set before the ranges child is
		/// handled.
		/// </summary>
		OlapSlicerCacheLevel level;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("ranges", OnRanges);
			return result;
		}
		static OlapSlicerCacheLevelDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheLevelDestination)importer.PeekDestination();
		}
		static Destination OnRanges(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheLevelDestination parent = GetThis(importer);
			return new OlapSlicerCacheRangesDestination(importer, parent.level);
		}
		#endregion
		public OlapSlicerCacheLevelDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheLevels levels) : base(importer) {
			this.levels = levels;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(XmlReader reader) {
			string uniqueName = Importer.GetWpSTXString(reader, "uniqueName");
			string sourceCaption = Importer.GetWpSTXString(reader, "sourceCaption");
			int count = Importer.GetWpSTIntegerValue(reader, "count");
			// uniqueName, sourceCaption and count go to the constructor; sort order and cross
			// filter are assigned afterwards, with Natural and ShowItemsWithDataAtTop passed as
			// fallback values.
			level = new OlapSlicerCacheLevel(uniqueName, sourceCaption, count);
			level.SortOrder =  Importer.GetWpEnumValue<OlapSlicerCacheSortOrder>(reader, "sortOrder", OpenXmlExporter.OlapSlicerCacheSortOrderTable, OlapSlicerCacheSortOrder.Natural);
			level.CrossFilter = Importer.GetWpEnumValue<SlicerCacheCrossFilter>(reader, "crossFilter", OpenXmlExporter.SlicerCacheCrossFilterTable, SlicerCacheCrossFilter.ShowItemsWithDataAtTop);
			// The level is added at open time, before its ranges are read; ranges are attached to
			// the same object later, so the collection holds the complete level once the element
			// closes.
			levels.Add(level);
		}
	}
	#endregion
	#region OlapSlicerCacheRangesDestination
	/// <summary>
	/// Holds the level whose Ranges collection each range child fills.
	/// </summary>
	public class OlapSlicerCacheRangesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheLevel level;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("range", OnRange);
			return result;
		}
		static OlapSlicerCacheRangesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheRangesDestination)importer.PeekDestination();
		}
		static Destination OnRange(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheRangesDestination parent = GetThis(importer);
			// Only the level's Ranges collection is passed on, so a range destination cannot reach
			// the level itself.
			return new OlapSlicerCacheRangeDestination(importer, parent.level.Ranges);
		}
		#endregion
		public OlapSlicerCacheRangesDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheLevel level) : base(importer) {
			this.level = level;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
	#region OlapSlicerCacheRangeDestination
	/// <summary>
	/// Creates a range from its startItem attribute and keeps it so each i child can add items to
	/// it.
	/// </summary>
	public class OlapSlicerCacheRangeDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheRanges ranges;
		OlapSlicerCacheRange range;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("i", OnItem);
			return result;
		}
		static OlapSlicerCacheRangeDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheRangeDestination)importer.PeekDestination();
		}
		static Destination OnItem(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheRangeDestination parent = GetThis(importer);
			// Each item destination is tied to the range created when this element opened.
			return new OlapSlicerCacheItemDestination(importer, parent.range);
		}
		#endregion
		public OlapSlicerCacheRangeDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheRanges ranges) : base(importer) {
			this.ranges = ranges;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(XmlReader reader) {
			int startItem = Importer.GetWpSTIntegerValue(reader, "startItem");
			// For startItem="5" the range is created with 5 and added to ranges before any of its
			// items are read; the items then go into this range's Items collection.
			range = new OlapSlicerCacheRange(startItem);
			ranges.Add(range);
		}
	}
	#endregion
	#region OlapSlicerCacheItemDestination
	/// <summary>
	/// Collects one item's attributes when the element opens and builds the item only when it
	/// closes, because the parent name comes from a nested p element read in between.
	/// </summary>
	public class OlapSlicerCacheItemDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheRange range;
		/// <summary>
		/// These fields carry values from the open step, and from the p child, to
		/// ProcessElementClose.
		/// </summary>
		string mdxName;
		string mdxParentName;
		string caption;
		bool noData;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("p", OnParent);
			return result;
		}
		static OlapSlicerCacheItemDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheItemDestination)importer.PeekDestination();
		}
		static Destination OnParent(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheItemDestination self = GetThis(importer);
			// The child receives only a setter, so it can write the parent name without knowing
			// this destination's type; if several p elements appear, the last one read wins.
			Action<string> setName = x => { self.mdxParentName = x;  };
			return new OlapSlicerCacheItemParentDestination(importer, setName);
		}
		#endregion
		public OlapSlicerCacheItemDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheRange range) : base(importer) {
			this.range = range;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(XmlReader reader) {
			mdxName = Importer.GetWpSTXString(reader, "n");
			caption = Importer.GetWpSTXString(reader, "c");
			noData = Importer.GetOnOffValue(reader, "nd", false);
		}
		public override void ProcessElementClose(XmlReader reader) {
				// With n="[a]", c="[b]" and one p child with n="[p]", this builds an item named
				// [a] with parent [p] and caption [b]. Without any p child, mdxParentName keeps
				// its field default of null.
				OlapSlicerCacheItem item = new OlapSlicerCacheItem(mdxName, mdxParentName);
				item.Caption = caption;
 				item.NoData = noData;
 				range.Items.Add(item);
		}
	}
	#endregion
	#region OlapSlicerCacheItemParentDestination
	/// <summary>
	/// Reads the n attribute of a p element and hands it to the callback supplied by the item
	/// destination that created it.
	/// </summary>
	public class OlapSlicerCacheItemParentDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly Action<string> setNameAction;
		public OlapSlicerCacheItemParentDestination(SpreadsheetMLBaseImporter importer, Action<string> setNameAction) : base(importer) {
			this.setNameAction = setNameAction;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			string name = Importer.GetWpSTXString(reader, "n");
			setNameAction(name);
		}
	}
	#endregion
	#region OlapSlicerCacheSelectionsDestination
	/// <summary>
	/// Passes each selection child the shared selections collection of the OLAP data.
	/// </summary>
	public class OlapSlicerCacheSelectionsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly OlapSlicerCacheSelections selections;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("selection", OnSelection);
			return result;
		}
		static OlapSlicerCacheSelectionsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (OlapSlicerCacheSelectionsDestination)importer.PeekDestination();
		}
		static Destination OnSelection(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OlapSlicerCacheSelectionsDestination parent = GetThis(importer);
			return new OlapSlicerCacheSelectionDestination(importer, parent.selections);
		}
		#endregion
		public OlapSlicerCacheSelectionsDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheSelections selections) : base(importer) {
			this.selections = selections;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
}
