/*
 * Reads one slicer cache item. The x attribute gives its index, and s and nd give its selected and
 * no-data flags, both false when absent. The item is then appended to the cache's item collection.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class TabularSlicerCacheItemDestination : LeafElementDestination<SpreadsheetMLBaseImporter>
    {
        private readonly SlicerCacheItemCollection items;

        public TabularSlicerCacheItemDestination(SpreadsheetMLBaseImporter importer, SlicerCacheItemCollection items) : base(importer)
        {
            this.items = items;
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            int ind = base.Importer.GetWpSTIntegerValue(reader, "x");
            SlicerCacheItem item = new SlicerCacheItem(ind, base.Importer.DocumentModel);
            item.SetSelectedCore(base.Importer.GetWpSTOnOffValue(reader, "s", false));
            item.SetNoDataCore(base.Importer.GetWpSTOnOffValue(reader, "nd", false));
            // Items are appended in document order, so their position in the collection follows
            // the i elements, not their x index.
            this.items.AddCore(item);
        }
    }
}
