/*
 * Packs a sheet id, column and row into one long value, which serves for equality, hashing and
 * ordering.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DevExpress.Spreadsheet {
	[Serializable]
	[ComVisible(false)]
	public struct CellKey : IComparable<CellKey>, IEquatable<CellKey> {
		readonly long m_value;
		[DebuggerStepThrough]
		public CellKey(int sheetId, int columnIndex, int rowIndex) : this() {
			// The row takes the low 20 bits, the column bits 20 to 33, and the sheet id bits 34
			// and up. For example, sheet 1, column 2 and row 3 give 17179869184 + 2097152 + 3 =
			// 17181966339. Because the parts are added rather than masked, a row above 1048575 or
			// a column above 16383 spills into the next field.
			m_value = ((long)sheetId << 34) + ((long)columnIndex << 20) + rowIndex;
		}
		internal CellKey(XtraSpreadsheet.Model.CellKey modelKey) {
			m_value = modelKey.ToLong();
		}
		public int RowIndex { get { return (int)(m_value & 0xFFFFF); } }
		public int ColumnIndex { get { return (int)((m_value >> 20) & 0x3FFF); } }
		public int SheetId { get { return (int)(m_value >> 34); } }
		public override bool Equals(object obj) {
			if (!(obj is CellKey))
				return false;
			CellKey index = (CellKey)obj;
			return m_value == index.m_value;
		}
		public bool Equals(CellKey other) {
			return m_value == other.m_value;
		}
		public override int GetHashCode() {
			return m_value.GetHashCode();
		}
		public override string ToString() {
			return String.Format("Column={0}, Row={1}, SheetId={2}, m_value={3}", ColumnIndex, RowIndex, SheetId, m_value);
		}
		public static bool operator ==(CellKey index1, CellKey index2) {
			return index1.m_value == index2.m_value;
		}
		public static bool operator !=(CellKey index1, CellKey index2) {
			return index1.m_value != index2.m_value;
		}
		public long ToLong() {
			return m_value;
		}
		#region IComparable<CellKey> Members
		/// <summary>
		/// Comparing the raw value orders keys by sheet id, then column, then row, for non-negative
		/// parts.
		/// </summary>
		public int CompareTo(CellKey other) {
			if (m_value < other.m_value)
				return -1;
			else if (m_value > other.m_value)
				return 1;
			else
				return 0;
		}
		#endregion
	}
}
