/*
 * Writes a worksheet's custom in-place cell editors as a count followed by each editor's id, type
 * byte, range, number format index, visible-range flag, expression type byte and formula. Each
 * formula is encoded with the sheet and the top-left cell of the editor's range pushed on the data
 * context, and both are popped in a finally block.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteCustomCellInplaceEditors(Worksheet sheet) {
			WorkbookDataContext dataContext = model.DataContext;
			XtraSpreadsheet.Internal.CustomCellInplaceEditorCollection collection = sheet.CustomCellInplaceEditors;
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				XtraSpreadsheet.Internal.CustomCellInplaceEditorInfo item = collection[i];
				WritePersistentId(item);
				writer.Write((byte)item.Type);
				WriteCellRangeBase(item.Range);
				writer.Write(item.NumberFormatIndex);
				writer.Write(item.UseOnlyVisibleDataRange);
				writer.Write((byte)item.ExpressionType);
				dataContext.PushCurrentWorksheet(sheet);
				dataContext.PushCurrentCell(item.Range.TopLeft);
				try {
					WriteExpressionBinary(item.Expression);
				}
				finally {
					dataContext.PopCurrentCell();
					dataContext.PopCurrentWorksheet();
				}
			}
		}
	}
}
