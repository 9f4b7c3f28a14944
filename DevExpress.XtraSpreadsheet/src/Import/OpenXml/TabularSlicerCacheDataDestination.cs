/*
 * Reads the tabular slicer cache data element. On open it finds the pivot cache by pivotCacheId
 * and creates a SlicerCacheData for it with its sort, missing-item and cross-filter settings. It
 * then stores that data on the shared ImportSlicerCacheInfo. An items child is handed the same
 * data object so its items fill Items, which requires ProcessElementOpen to run before OnItems.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Export.OpenXml;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class TabularSlicerCacheDataDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly ImportSlicerCacheInfo info;
        /// <summary>
        /// Created on open; OnItems passes it to the items destination, and it is null before the
        /// element opens.
        /// </summary>
        private SlicerCacheData data;

        public TabularSlicerCacheDataDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer)
        {
            this.info = info;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("items", new ElementHandler<SpreadsheetMLBaseImporter>(OnItems));
            return table;
        }

        private static TabularSlicerCacheDataDestination GetThis(SpreadsheetMLBaseImporter importer) => 
            (TabularSlicerCacheDataDestination) importer.PeekDestination();

        private static Destination OnItems(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            TabularSlicerCacheDataDestination self = GetThis(importer);
            return new TabularSlicerCacheItemsDestination(importer, self.data);
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            int pivotCacheId = base.Importer.GetWpSTIntegerValue(reader, "pivotCacheId");
            // The id is resolved through the importer's pivot cache id table, so pivot caches must
            // be registered before slicer caches are read; an unknown id is not checked here.
            PivotCache cache = this.Importer.PivotCacheIdsTable[pivotCacheId];
            this.data = new SlicerCacheData(cache);
            this.data.SortOrder = this.Importer.GetWpEnumValue<SlicerCacheSortOrder>(reader, "sortOrder", OpenXmlExporter.SlicerCacheSortOrderTable, SlicerCacheSortOrder.Ascending);
            // customListSort and showMissing default to true when absent, while sortOrder defaults
            // to Ascending and crossFilter to ShowItemsWithDataAtTop.
            this.data.CustomListSort = this.Importer.GetOnOffValue(reader, "customListSort", true);
            this.data.ShowMissing = this.Importer.GetOnOffValue(reader, "showMissing", true);
            this.data.CrossFilter = this.Importer.GetWpEnumValue<SlicerCacheCrossFilter>(reader, "crossFilter", OpenXmlExporter.SlicerCacheCrossFilterTable, SlicerCacheCrossFilter.ShowItemsWithDataAtTop);
            // Other destinations that share info read Data from here afterwards.
            this.info.Data = this.data;
        }

        /// <summary>
        /// Narrows the importer for PivotCacheIdsTable; the cast throws with any other importer
        /// type.
        /// </summary>
        internal OpenXmlImporter Importer =>
            (OpenXmlImporter) base.Importer;

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
