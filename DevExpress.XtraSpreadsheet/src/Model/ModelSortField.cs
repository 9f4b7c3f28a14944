/*
 * Holds a column offset and a VariantValue comparer as settable properties, with no validation.
 */
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class ModelSortField {
		IComparer<VariantValue> comparer;
		int columnOffset;
		public IComparer<VariantValue> Comparer { get { return comparer; } set { comparer = value; } }
		public int ColumnOffset { get { return columnOffset; } set { columnOffset = value; } }
	}
}
