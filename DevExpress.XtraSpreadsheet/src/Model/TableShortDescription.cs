/*
 * Keeps a table's name, cell range, header and totals flags and a map from column name to column
 * index, storing each given reference as it is, and looks up column indexes by name.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class TableShortDescription {
		readonly CellRange range;
		readonly IDictionary<string, int> columnIndices;
		readonly bool hasHeaders;
		readonly bool hasTotals;
		readonly string tableName;
		public TableShortDescription(string tableName, CellRange range, IDictionary<string, int> columnIndices, bool hasHeaders, bool hasTotals) {
			this.tableName = tableName;
			this.range = range;
			this.columnIndices = columnIndices;
			this.hasHeaders = hasHeaders;
			this.hasTotals = hasTotals;
		}
		public CellRange Range { get { return range; } }
		public bool HasHeadersRow { get { return hasHeaders; } }
		public bool HasTotalsRow { get { return hasTotals; } }
		public string TableName { get { return tableName; } }
		public IDictionary<string, int> ColumnIndices { get { return columnIndices; } }
		/// <summary>
		/// Returns the mapped index, or -1 when the name is not in the map; name matching follows
		/// whatever comparer the supplied dictionary uses.
		/// </summary>
		public int GetColumnIndexByName(string columnName) {
			int result = 0;
			if (columnIndices.TryGetValue(columnName, out result))
				return result;
			return -1;
		}
	}
}
