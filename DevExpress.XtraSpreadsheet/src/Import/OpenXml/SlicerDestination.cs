/*
 * Builds a Slicer from one slicer element's attributes and appends it to the worksheet currently
 * being imported. The cache attribute is looked up in the document model's slicer caches, so those
 * caches must already be loaded when this element is read.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.XtraSpreadsheet.Utils;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SlicerDestination : LeafElementDestination<SpreadsheetMLBaseImporter>
    {
        public SlicerDestination(SpreadsheetMLBaseImporter importer) : base(importer)
        {
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            // The name is decoded from its escaped form, while caption and style are stored as
            // read.
            string name = EscapedStringHelper.DecodeString(base.Importer.GetWpSTXString(reader, "name"));
            string cacheId = base.Importer.GetWpSTXString(reader, "cache");
            SlicerCache cache = base.Importer.DocumentModel.SlicerCaches[cacheId];
            Slicer slicer = new Slicer(name, cache);
            slicer.Caption = base.Importer.GetWpSTXString(reader, "caption");
            // A missing startItem becomes 0 and a missing columnCount 1, so a bare slicer starts
            // at the first item in one column.
            slicer.StartItem = base.Importer.GetWpSTIntegerValue(reader, "startItem", 0);
            slicer.ColumnCount = base.Importer.GetWpSTIntegerValue(reader, "columnCount", 1);
            slicer.ShowCaption = base.Importer.GetOnOffValue(reader, "showCaption", true);
            // The level attribute is read only for a pivot slicer cache whose data is OLAP; for
            // other caches OlapLevel keeps the value the Slicer constructor gives it.
            if ((cache is PivotSlicerCache) && (((PivotSlicerCache) cache).Data is OlapSlicerCacheData))
            {
                slicer.OlapLevel = base.Importer.GetWpSTIntegerValue(reader, "level", 0);
            }
            slicer.StyleName = base.Importer.GetWpSTXString(reader, "style");
            slicer.Locked = base.Importer.GetOnOffValue(reader, "lockedPosition", false);
            slicer.RowHeight = base.Importer.GetWpSTIntegerValue(reader, "rowHeight");
            base.Importer.CurrentWorksheet.Slicers.Add(slicer);
        }
    }
}
