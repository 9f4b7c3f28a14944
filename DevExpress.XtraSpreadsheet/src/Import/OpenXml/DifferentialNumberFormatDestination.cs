/*
 * Copies the number format code that the base NumberFormatDestination collected into a
 * differential format once its element closes.
 */
using System.Xml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region DifferentialNumberFormatDestination
	public class DifferentialNumberFormatDestination : NumberFormatDestination {
		#region Fields
		readonly DifferentialFormat format;
		#endregion
		public DifferentialNumberFormatDestination(SpreadsheetMLBaseImporter importer, DifferentialFormat format)
			: base(importer) {
			this.format = format;
		}
		#region Element Handlers 
		/// <summary>
		/// By close, NumberFormatCode holds the code read by the base class; this override does not
		/// call base.ProcessElementClose.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			format.FormatString = NumberFormatCode;
		} 
		#endregion
	}
	#endregion
}
