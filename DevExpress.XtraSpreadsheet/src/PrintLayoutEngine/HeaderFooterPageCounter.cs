/*
 * Numbers header and footer pages across consecutive sheets.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.Printing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region HeaderFooterPageCounter
	public class HeaderFooterPageCounter {
		string currentSheetName;
		int currentIndex;
		/// <summary>
		/// Consecutive calls for one sheet count up. A new sheet name starts at its first page
		/// number if one is set, otherwise it continues the count. Two pages of sheet A give 1 and
		/// 2, and sheet B without a first page number then starts at 3.
		/// </summary>
		public int GetPageIndex(InternalSheetBase sheet) {
			string sheetName = sheet.Name;
			if (currentSheetName == sheetName) {
				return ++currentIndex;
			} else {
				this.currentSheetName = sheetName;
				PrintSetupBase printSetup = sheet.Properties.PrintSetup;
				this.currentIndex = printSetup.UseFirstPageNumber ? printSetup.FirstPageNumber : currentIndex + 1;
				return currentIndex;
			}
		}
	}
	#endregion
}
