/*
 * Gives each sheet a 1024-wide block of shape ids, chosen from its SheetId.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using DevExpress.XtraSpreadsheet.Model;
	
	public static class XlsTopmostShapeIdHelper {
		public static int GetTopmostShapeId(this DevExpress.XtraSpreadsheet.Model.InternalSheetBase sheet, int sheetsCount) {
			if (sheetsCount == 0)
				sheetsCount++;
			// For example, SheetId 2 with 3 sheets gives ((1 % 3) + 1) × 1024 = 2048.
			return ((sheet.SheetId - 1) % sheetsCount + 1) * 1024; // cluster size
		}
	}
}
