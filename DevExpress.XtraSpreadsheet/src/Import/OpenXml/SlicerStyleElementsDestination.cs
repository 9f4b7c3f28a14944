/*
 * Links a custom slicer style to its format elements. It gets the style from
 * SlicerStyleDestination and sends each slicerStyleElement child to a new
 * SlicerStyleElementDestination, which appends to that style's Elements collection. The container
 * reads no attributes of its own.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Passes the style's element collection to each child that reads one element.
    /// </summary>
    public class SlicerStyleElementsDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        /// <summary>
        /// The parent has already added this style to the style collection on open, so elements
        /// written here land in the stored style and no close step is needed.
        /// </summary>
        private readonly SlicerStyle style;

        public SlicerStyleElementsDestination(SpreadsheetMLBaseImporter importer, SlicerStyle style) : base(importer)
        {
            this.style = style;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("slicerStyleElement", new ElementHandler<SpreadsheetMLBaseImporter>(OnSlicerStyleElement));
            return table;
        }

        private static Destination OnSlicerStyleElement(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            // While children are dispatched this container is on top of the stack, so self carries
            // the style given to the constructor.
            SlicerStyleElementsDestination self = importer.PeekDestination() as SlicerStyleElementsDestination;
            return new SlicerStyleElementDestination(importer, self.style.Elements);
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
