/*
 * Keeps one ISheetLayout slot per sheet of a document model and totals their printed pages.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	public class DocumentLayout {
		readonly DocumentModel documentModel;

		public DocumentLayout(DocumentModel documentModel, int sheetCount) {
			Guard.ArgumentNotNull(documentModel, "documentModel");

			this.documentModel = documentModel;
			// Every slot starts as null until a caller assigns a layout; null slots are skipped
			// when counting.
			this.sheetLayouts = new ISheetLayout[sheetCount];
		}

		#region Properties
		public DocumentModel DocumentModel { get { return documentModel; } }
		readonly ISheetLayout[] sheetLayouts;
		public ISheetLayout[] SheetLayouts { get { return sheetLayouts; } }
		#endregion

		/// <summary>
		/// Worksheet layouts add their page count and any other non-null layout counts as one page.
		/// For example, a 3-page worksheet, a chartsheet and an empty slot give 4.
		/// </summary>
		public int GetTotalPagesCount() {
			int result = 0;
			for (int i = 0; i < sheetLayouts.Length; i++) {
				ISheetLayout sheetLayout = sheetLayouts[i];
				if (sheetLayout == null)
					continue;
				WorksheetLayout worksheetLayout = sheetLayout as WorksheetLayout;
				if (worksheetLayout != null)
					result += worksheetLayout.Pages.Count;
				else
					result++;
			}
			return result;
		}
		public void Reset() {
		}
	}
}
