/*
 * Holds one run of a run-length encoding: a value and the index range it covers, with both ends
 * included.
 */
#region Using
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.Utils {
	public class RleItem<T> : IIndexRange {
		public RleItem() {
		}
		public RleItem(T value, int startIndex, int endIndex) {
			this.Value = value;
			this.StartIndex = startIndex;
			this.EndIndex = endIndex;
		}
		public RleItem(RleItem<T> other) {
			this.Value = other.Value;
			this.StartIndex = other.StartIndex;
			this.EndIndex = other.EndIndex;
		}
		public T Value { get; set; }
		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		/// <summary>
		/// Both ends are inclusive, so StartIndex 3 and EndIndex 5 give a Count of 3.
		/// </summary>
		public int Count { get { return EndIndex - StartIndex + 1; } }
	}
}
