/*
 * Reads one slicer style. On open it creates a SlicerStyle named by the name attribute and adds it
 * to the shared collection. A nested slicerStyleElements child is handed that same style so its
 * elements fill it in, which requires the open step to run before the child handler.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Xml;

    public class SlicerStyleDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly SlicerStyleCollection styles;
        /// <summary>
        /// Set on open and read by OnSlicerStyleElements; null until the element opens.
        /// </summary>
        private SlicerStyle style;

        public SlicerStyleDestination(SpreadsheetMLBaseImporter importer, SlicerStyleCollection styles) : base(importer)
        {
            this.styles = styles;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicerStyleElements", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicerStyleElements));
            return table;
        }

        private static Destination OnSlicerStyleElements(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            // If the top of the stack were another type, self would be null and reading its style
            // would throw.
            SlicerStyleDestination self = importer.PeekDestination() as SlicerStyleDestination;
            return new SlicerStyleElementsDestination(importer, self.style);
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            string name = base.Importer.GetWpSTXString(reader, "name");
            // Adding at open, before any children are read, puts the style in the collection even
            // when it has no elements.
            this.style = new SlicerStyle(name);
            this.styles.Add(this.style);
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
