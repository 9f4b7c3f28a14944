/*
 * Converts one slicer style element into a SlicerStyleElement and appends it to the collection of
 * the style being read.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Export.OpenXml;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SlicerStyleElementDestination : LeafElementDestination<SpreadsheetMLBaseImporter>
    {
        private readonly SlicerStyleElementCollection elements;

        public SlicerStyleElementDestination(SpreadsheetMLBaseImporter importer, SlicerStyleElementCollection elements) : base(importer)
        {
            this.elements = elements;
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            SlicerStyleElement element = new SlicerStyleElement();
            // The type name is mapped through the exporter's table, so import and export share one
            // mapping; a missing attribute falls back to UnselectedItemWithData.
            element.Type = base.Importer.GetWpEnumValue<SlicerStyleElementType>(reader, "type", OpenXmlExporter.SlicerStyleElementTypeTable, SlicerStyleElementType.UnselectedItemWithData);
            // dxfId is kept as an index into the differential formats, with no range check here.
            element.DifferentialFormatIndex = base.Importer.GetWpSTIntegerValue(reader, "dxfId");
            this.elements.Add(element);
        }
    }
}
