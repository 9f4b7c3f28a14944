/*
 * Reads one OLAP slicer cache selection element and appends an OlapSlicerCacheSelection to the
 * collection it was given. On open it keeps the "n" attribute as the name. A nested "p" child goes
 * to OlapSlicerCacheItemParentDestination, whose callback writes the parent name back into this
 * instance. On close both names become one selection, so the parent name must arrive before the
 * element closes; it stays null if no "p" child appears.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System;
    using System.Xml;

    public class OlapSlicerCacheSelectionDestination : ElementDestination<SpreadsheetMLBaseImporter>
    {
        private static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        private readonly OlapSlicerCacheSelections selections;
        private string mdxName;
        private string mdxParentName;

        public OlapSlicerCacheSelectionDestination(SpreadsheetMLBaseImporter importer, OlapSlicerCacheSelections selections) : base(importer)
        {
            this.selections = selections;
        }

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
        {
            ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            table.Add("p", new ElementHandler<SpreadsheetMLBaseImporter>(OnParent));
            return table;
        }

        /// <summary>
        /// Handlers are static and get no instance, so they take the destination on top of the
        /// importer's stack; the direct cast throws if a different destination type is on top.
        /// </summary>
        private static OlapSlicerCacheSelectionDestination GetThis(SpreadsheetMLBaseImporter importer) => 
            (OlapSlicerCacheSelectionDestination) importer.PeekDestination();

        private static Destination OnParent(SpreadsheetMLBaseImporter importer, XmlReader reader)
        {
            OlapSlicerCacheSelectionDestination self = GetThis(importer);
            // The closure captures this instance, so the parent name reaches this selection even
            // while the child destination is the one being processed.
            Action<string> setParentName = delegate (string x) {
                self.mdxParentName = x;
            };
            return new OlapSlicerCacheItemParentDestination(importer, setParentName);
        }

        public override void ProcessElementClose(XmlReader reader)
        {
            // Built at close rather than open because only then is the parent name from the child
            // known.
            OlapSlicerCacheSelection selection = new OlapSlicerCacheSelection(this.mdxName, this.mdxParentName);
            this.selections.Add(selection);
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            this.mdxName = base.Importer.GetWpSTXString(reader, "n");
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable =>
            handlerTable;
    }
}
