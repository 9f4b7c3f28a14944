/*
 * Holds a chart number format code and whether it is linked to the source data; Clone copies both
 * and maps null to null.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region ChartNumberFormat
	public class ChartNumberFormat {
		public string FormatCode { get; set; }
		public bool SourceLinked { get; set; }
		public static ChartNumberFormat Clone(ChartNumberFormat other) {
			if (other == null)
				return null;
			ChartNumberFormat result = new ChartNumberFormat();
			result.SourceLinked = other.SourceLinked;
			result.FormatCode = other.FormatCode;
			return result;
		}
	}
	#endregion
}
