/*
 * Declares a [Flags] set of chart block kinds, one bit each from 0x0001 to 0x0800, with None as
 * zero. For example, AxisGroup | Frame gives 0x0021, marking both at once.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region XlsBlockWritten
	[Flags]
	public enum XlsBlockWritten {
		None							= 0x0000,
		AxisGroup						= 0x0001,
		AttachedLabel					= 0x0002,
		Axis							= 0x0004,
		ChartGroup						= 0x0008,
		DataTable						= 0x0010,
		Frame							= 0x0020,
		Legend							= 0x0040,
		LegendException					= 0x0080,
		Series							= 0x0100,
		Chart							= 0x0200,
		DataFormat						= 0x0400,
		DropBar							= 0x0800
	}
	#endregion
}
