/*
 * Replaces this list's contents with another list's items, sharing the same instances rather than
 * copying them.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CustomDataCollection : List<CustomData> {
		public void CopyFrom(CustomDataCollection from) {
			Clear();
			from.ForEach(item => Add(item));
		}
	}
}
