/*
 * Turns one OLAP level name element into a hidden-with-no-data entry on the slicer cache being
 * imported, using its count and uniqueName attributes.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SlicerCacheOlapLevelNameDestination : LeafElementDestination<SpreadsheetMLBaseImporter>
    {
        private readonly ImportSlicerCacheInfo info;

        public SlicerCacheOlapLevelNameDestination(SpreadsheetMLBaseImporter importer, ImportSlicerCacheInfo info) : base(importer)
        {
            this.info = info;
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            OlapSlicerCacheData olapData = this.info.Data as OlapSlicerCacheData;
            // Only OLAP cache data has this HiddenItems list; when Data is another kind or still
            // null, the element is read and ignored.
            if (olapData != null)
            {
                int count = base.Importer.GetWpSTIntegerValue(reader, "count");
                string name = base.Importer.GetWpSTXString(reader, "uniqueName");
                olapData.HiddenItems.Add(new OlapSlicerHiddenItemWithNoData(count, name));
            }
        }
    }
}
