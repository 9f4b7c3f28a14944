/*
 * Reads one sheet name element of an external workbook. It appends an ExternalWorksheet with that
 * name to the workbook's sheet list, so the sheets keep the order in which they appear.
 */
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System.Xml;
using DevExpress.XtraSpreadsheet.Model.External;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class ExternalSheetNameDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        readonly ExternalWorkbook workbook;
        public ExternalSheetNameDestination(SpreadsheetMLBaseImporter importer, ExternalWorkbook workbook)
            : base(importer) {
            Guard.ArgumentNotNull(workbook, "workbook");
            this.workbook = workbook;
        }
        public override void ProcessElementOpen(XmlReader reader) {
            string name = Importer.ReadAttribute(reader, "val");
            // Only a missing val attribute is rejected; an empty name is still added as a sheet.
            if (name == null)
                Importer.ThrowInvalidFile();
            workbook.Sheets.Add(new ExternalWorksheet(workbook, name));
        }
    }
}
