/*
 * Dispatches each slicer child of a slicer list to a new SlicerItemDestination, which resolves the
 * referenced slicer part. The list itself reads no attributes and keeps no state, and children
 * with other names have no handler here.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SlicerListDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        /// <summary>
        /// Built once and shared by all instances, which works because the handlers are static and
        /// hold no per-list state.
        /// </summary>
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();

        public SlicerListDestination(SpreadsheetMLBaseImporter importer) : base(importer)
        {
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicer", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicer));
            return table;
        }

        private static Destination OnSlicer(SpreadsheetMLBaseImporter importer, XmlReader reader) => 
            new SlicerItemDestination(importer);

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
