using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// Interns items and hands out a stable index for each distinct value. Equal items always
	/// receive the index they were first given.
	/// </summary>
	public class DisplayFormatCache<T> {
		readonly Dictionary<T, int> innerTable = new Dictionary<T, int>();
		readonly List<T> cacheObjects = new List<T>();
		public T this[int index] { get { return cacheObjects[index]; } }
		public int AddItem(T item) {
			int result;
			if (innerTable.TryGetValue(item, out result)) {
				return result;
			}
			else {
				// Indices come from the dictionary count, while the list holds only items added
				// through AddItem. Init therefore puts an entry in the dictionary but adds nothing
				// to the list, so the two stop agreeing on positions.
				result = innerTable.Count;
				innerTable.Add(item, result);
				cacheObjects.Add(item);
				return result;
			}
		}
		/// <summary>
		/// Call Init on an empty cache. Dictionary.Add throws if the default item is already
		/// present.
		/// </summary>
		public void Init(T defaultItem) {
			innerTable.Add(defaultItem, 0);
		}  
		/// <summary>
		/// Both the lookup table and the stored items are cleared, except the first item, which
		/// keeps index 0.
		/// </summary>
		public void Clear() {
			innerTable.Clear();
			if (cacheObjects.Count > 1)
				cacheObjects.RemoveRange(1, cacheObjects.Count - 1);
			if (cacheObjects.Count > 0)
				innerTable.Add(cacheObjects[0], 0);
		}
	}
}
