/*
 * Routes each i child of a tabular slicer cache items element to a
 * TabularSlicerCacheItemDestination that appends to the Items of the SlicerCacheData given here.
 * The element's own attributes are not read, and the data object comes from
 * TabularSlicerCacheDataDestination.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class TabularSlicerCacheItemsDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly SlicerCacheData data;

        public TabularSlicerCacheItemsDestination(SpreadsheetMLBaseImporter importer, SlicerCacheData data) : base(importer)
        {
            this.data = data;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("i", new ElementHandler<SpreadsheetMLBaseImporter>(OnItem));
            return table;
        }

        /// <summary>
        /// Static handlers get no instance, so the current destination is taken from the top of the
        /// importer's stack; the direct cast throws if a different destination type is on top.
        /// </summary>
        private static TabularSlicerCacheItemsDestination GetThis(SpreadsheetMLBaseImporter importer) => 
            (TabularSlicerCacheItemsDestination) importer.PeekDestination();

        private static Destination OnItem(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            TabularSlicerCacheItemsDestination self = GetThis(importer);
            // Every item destination adds to this one collection, so the items keep the order of
            // the i elements.
            return new TabularSlicerCacheItemDestination(importer, self.data.Items);
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
