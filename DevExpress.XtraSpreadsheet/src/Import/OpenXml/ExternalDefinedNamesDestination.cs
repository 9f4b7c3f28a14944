/*
 * Reads the defined names of an external workbook by reusing the shared defined-names reading of
 * its base class and supplying only the destination that handles a single external name.
 */
using DevExpress.Office;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model.External;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region ExternalDefinedNamesDestination
	public class ExternalDefinedNamesDestination : DefinedNamesDestinationBase<ExternalDefinedName> {
		public ExternalDefinedNamesDestination(SpreadsheetMLBaseImporter importer, IModelWorkbook workbook)
			: base(importer, workbook) {
		}
		/// <summary>
		/// Each call builds a fresh ExternalDefinedNameDestination for the given workbook, so no
		/// state is shared between names.
		/// </summary>
		protected internal override Destination GetDefinedNameDestination(SpreadsheetMLBaseImporter importer, IModelWorkbook workbook) {
			return new ExternalDefinedNameDestination(importer, workbook);
		}
	}
	#endregion
}
