/*
 * Reads the root of a slicer part and keeps no state of its own. Its static table sends each
 * slicer child to SlicerDestination, which reads the attributes and adds the slicer to the
 * worksheet by itself.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Root of a slicer part; each slicer child becomes one slicer on the current worksheet.
    /// </summary>
    public class SlicersDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();

        public SlicersDestination(SpreadsheetMLBaseImporter importer) : base(importer)
        {
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicer", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicer));
            return table;
        }

        /// <summary>
        /// Each child gets a fresh destination because SlicerDestination does all its work in its
        /// own open handler.
        /// </summary>
        private static Destination OnSlicer(SpreadsheetMLBaseImporter importer, XmlReader reader) => 
            new SlicerDestination(importer);

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
