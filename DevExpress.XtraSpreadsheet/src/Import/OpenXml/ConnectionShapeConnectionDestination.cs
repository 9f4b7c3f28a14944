/*
 * Reads a leaf connection element during spreadsheet XML import and records it on the given
 * connection shape as either its start or its end link, using the element's integer id and idx
 * attributes.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class ConnectionShapeConnectionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        #region Fields

        readonly ConnectionShape connectionShape;
        /// <summary>
        /// Fixed at construction, so each instance handles only one end of the connector.
        /// </summary>
        bool isStart;

        #endregion

        public ConnectionShapeConnectionDestination(SpreadsheetMLBaseImporter importer, ConnectionShape connectionShape, bool isStart) : base(importer) {
            this.connectionShape = connectionShape;
            this.isStart = isStart;
        }

        public override void ProcessElementOpen(XmlReader reader) {
            string id = reader.GetAttribute("id");
            string idx = reader.GetAttribute("idx");
            int idIntValue;
            // Both attributes must be present and parse as integers; if either fails, the importer
            // reports an invalid file and no connection is recorded.
            if (string.IsNullOrEmpty(id) || !int.TryParse(id, out idIntValue)) {
                Importer.ThrowInvalidFile("Invalid DrawingElementId");
                return;
            }

            int idxIntValue;
            if (string.IsNullOrEmpty(idx) || !int.TryParse(idx, out idxIntValue)) {
                Importer.ThrowInvalidFile("Invalid idx");
                return;
            }

            // For example, id "5" and idx "2" with isStart true become StartConnectCore(5, 2).
            if (isStart)
                connectionShape.StartConnectCore(idIntValue, idxIntValue);
            else
                connectionShape.EndConnectCore(idIntValue, idxIntValue);
        }
    }
}
