/*
 * Gives the API read and write access to the workbook's mail merge setting for template sheet
 * names, going straight to the model workbook with no caching and no validity check.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeSpreadsheetMailMergeOptions
	internal class NativeSpreadsheetMailMergeOptions : SpreadsheetMailMergeOptions {
		readonly NativeWorkbook workbook;
		public NativeSpreadsheetMailMergeOptions(NativeWorkbook workbook) {
			this.workbook = workbook;
		}
		#region SpreadsheetMailMergeOptions Members
		public bool UseTemplateSheetNames {
			get { return workbook.ModelWorkbook.MailMergeUseTemplateSheetNames; }
			set { workbook.ModelWorkbook.MailMergeUseTemplateSheetNames = value; }
		}
		#endregion
	}
	#endregion
}
