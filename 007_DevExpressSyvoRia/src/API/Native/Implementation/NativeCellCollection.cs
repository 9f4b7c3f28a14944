using DevExpress.Spreadsheet;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.History;
using DevExpress.SyvoRia.Utils.Commands;
namespace DevExpress.SyvoRia.API.Native.Implementation {
	#region NativeCellCollection
	class NativeCellCollection : NativeRange, CellCollection {
		public NativeCellCollection(CellRange range, NativeWorksheet nativeWorksheet)
			: base(range, nativeWorksheet) {
		}
		public DevExpress.Spreadsheet.Cell this[string position] {
			get {
				// The address is resolved by the owning worksheet, not against this collection's
				// range, so any cell of the sheet can be returned.
				NativeCell result = ((NativeWorksheet)Worksheet).GetCell(position);
				return result;
			}
		}
	}
	#endregion
}
