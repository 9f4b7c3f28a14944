/*
 * Hands a merged differential format to the shared Format Cells model base so that the form edits
 * that format. The constructor rejects a null format through a guard, and Format returns the same
 * instance it was given.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	#region ConditionalFormattingFormatCellsModel
	public class ConditionalFormattingFormatCellsModel : FormatCellsModelBase {
		#region Fields
		readonly DevExpress.XtraSpreadsheet.Model.MergedDifferentialFormat format;
		#endregion
		public ConditionalFormattingFormatCellsModel(ISpreadsheetControl control, DevExpress.XtraSpreadsheet.Model.MergedDifferentialFormat format)
			: base(control) {
			DevExpress.Utils.Guard.ArgumentNotNull(format, "format");
			this.format = format;
		}
		public override DevExpress.XtraSpreadsheet.Model.IMergedFormat Format { get { return format; } }
	}
	#endregion
}
