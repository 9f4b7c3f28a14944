/*
 * A leaf tree node that carries a value of type T. ChangeCoordinateAndValue copies both the
 * coordinates and the value from another entry.
 */
namespace DevExpress.XtraSpreadsheet.Utils.Trees {
	public class Entry<T> : Node {
		T value;
		public Entry(int columnIndex, int rowIndex, int width, int height, T value) : base(columnIndex, rowIndex, width, height, true) {
			this.value = value;
		}
		public T Value { get { return value; } set { this.value = value; } }
		public void ChangeCoordinateAndValue(Entry<T> pattern) {
			this.ChangeCoordinate(pattern);
			this.Value = pattern.value;
		}
	}
}
