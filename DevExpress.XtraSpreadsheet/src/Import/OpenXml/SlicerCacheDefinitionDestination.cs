/*
 * Collects a slicer cache definition from XML into an ImportSlicerCacheInfo, then turns it into a
 * SlicerCache that is added to the document model when the definition element closes.
 * SlicerCacheDefinitionDestination reads the name and source name on open. It routes the
 * pivotTables, data and extLst children to child destinations that all fill the same info object.
 * Through extLst and then ext, the table slicer cache and hide-items-with-no-data elements reach
 * their own destinations. ToCache runs on close, after all children have been read.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class ImportSlicerCacheInfo {
		/// <summary>
		/// PivotTables is created up front, so it is never null even when the definition has no
		/// pivotTables element.
		/// </summary>
		public ImportSlicerCacheInfo(DocumentModel documentModel) { PivotTables = new SlicerCachePivotTableCollection(documentModel); }
		public string Name { get; set; }
		public string SourceName { get; set; }
		public bool HideItemsWithNoData { get; set; }
		public SlicerCachePivotTableCollection PivotTables { get; set; }
		public ISlicerCacheData Data { get; set; }
		public TableSlicerCache TableCache { get; set; }
		/// <summary>
		/// A table cache takes precedence. When TableCache has been set, only HideItemsWithNoData
		/// is copied onto it, and Name, SourceName, PivotTables and Data are ignored. Otherwise a
		/// PivotSlicerCache is built from the collected values. For example, a definition with both
		/// pivotTables and a tableSlicerCache extension yields the table cache.
		/// </summary>
		public SlicerCache ToCache() {
			if (TableCache != null) {
				TableCache.HideItemsWithNoData = HideItemsWithNoData;
				return TableCache;
			}
			return new PivotSlicerCache(Name, SourceName, PivotTables, Data) { HideItemsWithNoData = HideItemsWithNoData };
		}
	}
	#region SlicerCacheDefinitionDestination
	public class SlicerCacheDefinitionDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportSlicerCacheInfo info;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("pivotTables", OnPivotTables);
			result.Add("data", OnData);
			result.Add("extLst", OnExtLst);
			return result;
		}
		#endregion
		public SlicerCacheDefinitionDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
			// Each destination instance has its own info, so every slicer cache definition element
			// starts from fresh state.
			info = new ImportSlicerCacheInfo(importer.DocumentModel);
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#region ElementHandlers
		public override void ProcessElementOpen(XmlReader reader) {
			// Name and sourceName are read from attributes through GetWpSTXString before any child
			// element is handled.
			info.Name = Importer.GetWpSTXString(reader, "name");
			info.SourceName = Importer.GetWpSTXString(reader, "sourceName");
		}
		public override void ProcessElementClose(XmlReader reader) {
			// Built on close, so values set by child destinations, including those under extLst,
			// are already in info.
			SlicerCache cache = info.ToCache();
			Importer.DocumentModel.SlicerCaches.AddCore(cache);
		}
		#endregion
		/// <summary>
		/// The static handlers get the current instance from the top of the destination stack, so
		/// they can pass on its shared info.
		/// </summary>
		static SlicerCacheDefinitionDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (SlicerCacheDefinitionDestination)importer.PeekDestination();
		}
		static Destination OnPivotTables(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionDestination destination = GetThis(importer);
			return new SlicerCachePivotTablesDestination(importer, destination.info);
		}
		static Destination OnData(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionDestination destination = GetThis(importer);
			return new SlicerCacheDataDestination(importer, destination.info);
		}
		static Destination OnExtLst(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionDestination destination = GetThis(importer);
			return new SlicerCacheDefinitionExtLstDestination(importer, destination.info);
		}
	}
	#endregion
	#region SlicerCacheDefinitionExtLstDestination
	public class SlicerCacheDefinitionExtLstDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportSlicerCacheInfo info;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("ext", OnExt);
			return result;
		}
		#endregion
		public SlicerCacheDefinitionExtLstDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) { this.info = info; }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Same lookup as in the definition destination; the shared info is passed down unchanged.
		/// </summary>
		static SlicerCacheDefinitionExtLstDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (SlicerCacheDefinitionExtLstDestination)importer.PeekDestination();
		}
		#region ElementHandlers
		static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionExtLstDestination destination = GetThis(importer);
			return new SlicerCacheDefinitionExtDestination(importer, destination.info);
		}
		#endregion
	}
	#endregion
	#region SlicerCacheDefinitionExtDestination
	public class SlicerCacheDefinitionExtDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportSlicerCacheInfo info;
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("tableSlicerCache", OnTableSlicerCache);
			result.Add("slicerCacheHideItemsWithNoData", OnSlicerCacheHideItemsWithNoData);
			return result;
		}
		#endregion
		public SlicerCacheDefinitionExtDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer) { this.info = info; }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Both extension handlers below pass the same info, so a table cache and the hide-items
		/// flag end up on one object.
		/// </summary>
		static SlicerCacheDefinitionExtDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (SlicerCacheDefinitionExtDestination)importer.PeekDestination();
		}
		#region ElementHandlers
		static Destination OnTableSlicerCache(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionExtDestination destination = GetThis(importer);
			return new TableSlicerCacheDestination(importer, destination.info);
		}
		static Destination OnSlicerCacheHideItemsWithNoData(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			SlicerCacheDefinitionExtDestination destination = GetThis(importer);
			return new SlicerCacheHideItemsWithNoDataDestination(importer, destination.info);
		}
		#endregion
	}
	#endregion
}
