/*
 * Reads an external reference element, whose relationship id attribute is required, and appends
 * each id to the importer's ExternalReferenceIdCollection in document order.
 */
using System;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class ExternalReferenceDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        #region ExternalReferenceDestination
        public ExternalReferenceDestination(SpreadsheetMLBaseImporter importer)
            : base(importer) {
        }
        #endregion
        #region ProcessElementOpen
        public override void ProcessElementOpen(XmlReader reader) {
            string relationId = Importer.ReadRelationAttribute(reader, "id");
            // A missing or empty id marks the file invalid, so no id is added.
            if (String.IsNullOrEmpty(relationId))
                Importer.ThrowInvalidFile();
            Importer.ExternalReferenceIdCollection.Add(relationId);
        }
        #endregion
    }
}
