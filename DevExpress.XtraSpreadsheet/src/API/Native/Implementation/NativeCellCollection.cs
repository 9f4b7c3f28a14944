/*
 * Exposes a cell range through the public cell collection API, but string indexing resolves the
 * position through the owning worksheet rather than through this range.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeCellCollection
	class NativeCellCollection : NativeRange, CellCollection {
		public NativeCellCollection(CellRange range, NativeWorksheet nativeWorksheet)
			: base(range, nativeWorksheet) {
		}
		public DevExpress.Spreadsheet.Cell this[string position] {
			get {
				// Worksheet is cast to NativeWorksheet, the type given to the constructor, to
				// reach GetCell.
				NativeCell result = ((NativeWorksheet)Worksheet).GetCell(position);
				return result;
			}
		}
	}
	#endregion
}
