/*
 * Reads the attributes of a pivot table style element into the style info of an existing pivot
 * table. The constructor takes the pivot table's StyleInfo. When the element opens, its name and
 * five on/off flags are assigned to that StyleInfo. Child elements are not processed, because the
 * handler table is empty.
 */
using System.Xml;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region PivotTableStyleInfoDestination
	public class PivotTableStyleInfoDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// The table gets no handlers, so this destination has nothing to dispatch child elements
		/// to.
		/// </summary>
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			return result;
		}
		/// <summary>
		/// Taken from the pivot table in the constructor; ProcessElementOpen later assigns the
		/// parsed attributes to it.
		/// </summary>
		readonly PivotTableStyleInfo styleInfo;
		public PivotTableStyleInfoDestination(SpreadsheetMLBaseImporter importer, PivotTable pivotTable) : base(importer) {
			styleInfo = pivotTable.StyleInfo;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		PivotTableStyleInfo StyleInfo { get { return styleInfo; } }
		/// <summary>
		/// The base handling runs first; then each attribute is read and assigned. A missing flag
		/// takes the default passed here. For example, an element with only name="X" ends up with
		/// row and column stripes off and last column, row headers and column headers on.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// XML-encoded characters in the name are decoded before it is stored.
			string name = Importer.GetWpSTXStringDecodeXmlChars(reader, "name");
			StyleInfo.StyleName = name;
			bool showRowStripes = Importer.GetWpSTOnOffValue(reader, "showRowStripes", false);
			StyleInfo.ShowRowStripes = showRowStripes;
			// The attribute is spelled showColStripes, while the property is ShowColumnStripes;
			// showColHeaders below follows the same pattern.
			bool showColumnStripes = Importer.GetWpSTOnOffValue(reader, "showColStripes", false);
			StyleInfo.ShowColumnStripes = showColumnStripes;
			bool showLastColumn = Importer.GetWpSTOnOffValue(reader, "showLastColumn", true);
			StyleInfo.ShowLastColumn = showLastColumn;
			bool showRowHeaders = Importer.GetWpSTOnOffValue(reader, "showRowHeaders", true);
			StyleInfo.ShowRowHeaders = showRowHeaders;
			bool showColumnHeaders = Importer.GetWpSTOnOffValue(reader, "showColHeaders", true);
			StyleInfo.ShowColumnHeaders = showColumnHeaders;
		}
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
	}
	#endregion
}
