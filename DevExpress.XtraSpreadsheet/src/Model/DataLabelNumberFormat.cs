/*
 * Pairs a data label's own number format options with its parent's options; both are set once in
 * the constructor and are read-only afterwards.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region DataLabelNumberFormat
	public class DataLabelNumberFormat {
		public DataLabelNumberFormat(NumberFormatOptions format, NumberFormatOptions parentFormat) {
			Format = format;
			ParentFormat = parentFormat;
		}
		#region Properties
		public NumberFormatOptions Format { get; private set; }
		public NumberFormatOptions ParentFormat { get; private set; }
		#endregion
	}
	#endregion
}
