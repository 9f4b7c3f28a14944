/*
 * Turns the hide-items-with-no-data flag on for the slicer cache being imported and passes each
 * OLAP level name child to its own leaf destination. All of them share one ImportSlicerCacheInfo,
 * so the flag and any hidden levels end up on the same cache. The static handler table maps the
 * child element name to OnSlicerCacheOlapLevelName. That handler finds this instance through the
 * importer's destination stack, not through a field.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using System.Xml;

    /// <summary>
    /// The presence of this element alone turns on hiding of items with no data, even with no
    /// children.
    /// </summary>
    public class SlicerCacheHideItemsWithNoDataDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        /// <summary>
        /// Built once and shared by every instance, so it can hold only static handlers;
        /// per-element state is reached through GetThis.
        /// </summary>
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly ImportSlicerCacheInfo info;

        public SlicerCacheHideItemsWithNoDataDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer)
        {
            this.info = info;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicerCacheOlapLevelName", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicerCacheOlapLevelName));
            return table;
        }

        private static SlicerCacheHideItemsWithNoDataDestination GetThis(SpreadsheetMLBaseImporter importer) => 
            (SlicerCacheHideItemsWithNoDataDestination) importer.PeekDestination();

        /// <summary>
        /// Each OLAP level name child records one hidden level on the same import info.
        /// </summary>
        private static Destination OnSlicerCacheOlapLevelName(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            // While this element's children are dispatched, its destination is on top of the
            // importer's stack, so the cast gets the instance whose info should be filled.
            SlicerCacheHideItemsWithNoDataDestination self = GetThis(importer);
            return new SlicerCacheOlapLevelNameDestination(importer, self.info);
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            // The flag is set on open, before any child is read, and no close step clears it, so
            // it stays on even when no level names follow.
            this.info.HideItemsWithNoData = true;
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
