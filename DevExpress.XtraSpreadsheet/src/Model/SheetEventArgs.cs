/*
 * Event argument types that carry a sheet name, which is passed to the base class, plus the
 * details of one change: the old and new visibility state, the old and new tab color, or the key
 * of a cell being removed. Each value is fixed at construction and is exposed only through
 * read-only properties.
 */
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet.Model {
	public class SheetVisibleStateChangedEventArgs : SheetEventArgsBase {
		SheetVisibleState oldValue;
		SheetVisibleState newValue;
		public SheetVisibleStateChangedEventArgs(string sheetName, SheetVisibleState oldValue, SheetVisibleState newValue)
			: base(sheetName) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}
		#region Properties
		public SheetVisibleState OldValue { get { return oldValue; } }
		public SheetVisibleState NewValue { get { return newValue; } }
		#endregion
	}
	public class SheetTabColorChangedEventArgs : SheetEventArgsBase {
		System.Drawing.Color oldValue;
		System.Drawing.Color newValue;
		public SheetTabColorChangedEventArgs(string sheetName, System.Drawing.Color oldValue, System.Drawing.Color newValue)
			: base(sheetName) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}
		#region Properties
		public System.Drawing.Color OldValue { get { return oldValue; } }
		public System.Drawing.Color NewValue { get { return newValue; } }
		#endregion
	}
	public class CellRemovingEventArgs : SheetEventArgsBase {
		CellKey key;
		public CellRemovingEventArgs(string sheetName, CellKey key)
			: base(sheetName) {
			this.key = key;
		}
		#region Properties
		public CellKey Key { get { return key; } }
		#endregion
	}
}
