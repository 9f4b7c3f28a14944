/*
 * Two flag sets record which page setup ranges are invalid or multi-selected, and All combines
 * every bit in each set. For example, PrintArea | RowPrintTitle is 0x0005.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region PageSetupInvalidRangeError
	[Flags]
	public enum PageSetupInvalidRangeError {
		None = 0,
		PrintArea = 0x0001,
		ColumnPrintTitle = 0x0002,
		RowPrintTitle = 0x0004,
		All = PrintArea | ColumnPrintTitle | RowPrintTitle
	}
	#endregion
	#region PageSetupMultiSelectError
	[Flags]
	public enum PageSetupMultiSelectError {
		None = 0,
		ColumnPrintTitle = 0x0001,
		RowPrintTitle = 0x0002,
		All = ColumnPrintTitle | RowPrintTitle
	}
	#endregion
}
