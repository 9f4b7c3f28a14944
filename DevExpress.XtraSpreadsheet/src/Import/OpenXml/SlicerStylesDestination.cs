/*
 * Reads the slicer styles container. On open it sets the default slicer style name, and each
 * slicerStyle child gets a SlicerStyleDestination that adds its style to the same collection. The
 * collection is the document model's style-sheet slicer styles, taken in the constructor, so
 * imported styles go straight into the model.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Xml;

    public class SlicerStylesDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly SlicerStyleCollection styles;

        public SlicerStylesDestination(SpreadsheetMLBaseImporter importer) : base(importer)
        {
            this.styles = importer.DocumentModel.StyleSheet.SlicerStyles;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicerStyle", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicerStyle));
            return table;
        }

        private static Destination OnSlicerStyle(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            // Handlers are static, so the collection is taken from the destination on top of the
            // importer's stack; if that is not this type, self is null and the access throws.
            SlicerStylesDestination self = importer.PeekDestination() as SlicerStylesDestination;
            return new SlicerStyleDestination(importer, self.styles);
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            // The default name is stored before the child styles are read, so it can name a style
            // that a later child adds.
            this.styles.DefaultSlicerStyleName = base.Importer.GetWpSTXString(reader, "defaultSlicerStyle");
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
