/*
 * Reads an external link element into the document model. An externalBook or ddeLink child is
 * routed through the handler table to a static handler. That handler builds an ExternalLink,
 * stores it on the destination at the top of the importer's stack, and returns a child destination
 * that fills in the workbook or DDE connection. On close, the stored link is appended to the
 * model's external links.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.External;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class ExternalLinkDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        ExternalLink link;
        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            result.Add("externalBook", OnExternalBook);
            result.Add("ddeLink", OnDdeLink);
            return result;
        }
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        /// <summary>
        /// The handlers are static, so they reach the current instance through the importer; the
        /// cast expects this destination to be on top while its children open.
        /// </summary>
        static ExternalLinkDestination GetThis(SpreadsheetMLBaseImporter importer) {
            return (ExternalLinkDestination)importer.PeekDestination();
        }
        public ExternalLinkDestination(SpreadsheetMLBaseImporter importer, int index)
            : base(importer) {
        }
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        public ExternalLink Link { get { return link; } private set { link = value; } }
        public override void ProcessElementClose(XmlReader reader) {
            // With no recognised child, Link stays null and nothing is added; a second child
            // replaces the first link, so only the last one is kept.
            if (Link != null)
                Importer.DocumentModel.ExternalLinks.InnerList.Add(Link);
        }
        static Destination OnExternalBook(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            ExternalLink link = new ExternalLink(importer.DocumentModel);
            GetThis(importer).Link = link;
            return new ExternalWorkbookDestination(importer, link.Workbook);
        }
        static Destination OnDdeLink(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            ExternalLink link = new ExternalLink(new DdeExternalWorkbook(importer.DocumentModel));
            GetThis(importer).Link = link;
            return new ExternalDdeConnectionDestination(importer, link);
        }
    }
}
