/*
 * Describes the formats a cell or range takes part in: a cell format index, one index into the
 * sheet's tables or pivot tables, a list of conditional formatting indexes, and flags packed into
 * one byte. The cache builders fill fresh providers through the Update methods. The TryGet and Get
 * methods resolve these indexes against a worksheet or a cell format cache. Clone gives an
 * independent copy, which the joined enumerator takes before overriding the cell format.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region FormatProvider
	public class FormatProvider {
		#region Fields
		internal const ushort MaxCellFormatCount = 64000;
		internal const int DefaultCellFormatIndex = -1;
		const byte HasTableMask = 0x1;
		const byte HasPivotMask = 0x2;
		const byte HasCellMask = 0x4;
		const byte IsMergedMask = 0x8;
		/// <summary>
		/// Shared by tables and pivot tables; HasTable or HasPivot tells which collection it
		/// indexes.
		/// </summary>
		int tableIndex;
		/// <summary>
		/// Holds the HasTable, HasPivot, HasCell and IsMerged bits, read and written through the
		/// masks above.
		/// </summary>
		byte packedValues;
		readonly List<int> conditionalFormattingsIndexes = new List<int>();
		/// <summary>
		/// -1 means no cell format has been set.
		/// </summary>
		int cellFormatIndex = DefaultCellFormatIndex;
		#endregion
		#region Properties
		public List<int> ConditionalFormattingsIndexes { get { return conditionalFormattingsIndexes; } }
		public int PackedValues { get { return packedValues; } }
		public bool HasCell { get { return GetBoolValue(HasCellMask); } private set { SetBoolValue(HasCellMask, value); } }
		public bool HasTable { get { return GetBoolValue(HasTableMask); } private set { SetBoolValue(HasTableMask, value); } }
		public bool HasPivot { get { return GetBoolValue(HasPivotMask); } private set { SetBoolValue(HasPivotMask, value); } }
		public bool IsMerged { get { return GetBoolValue(IsMergedMask); } set { SetBoolValue(IsMergedMask, value); } }
		public int CellFormatIndex { get { return cellFormatIndex; } }
		public int TableIndex { get { return tableIndex; } }
		public bool HasConditionalFormatting { get { return conditionalFormattingsIndexes.Count > 0; } }
		#endregion
		bool GetBoolValue(byte mask) {
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// Clearing ANDs with the inverted mask cast to byte; for example, mask 0x4 becomes 0xFB,
		/// which leaves the other flags untouched.
		/// </summary>
		void SetBoolValue(byte mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= (byte)(~mask);
		}
		public void UpdateConditionalFormattingIndexes(FormatProvider other) {
			UpdateConditionalFormattingIndexes(other.conditionalFormattingsIndexes);
		}
		/// <summary>
		/// Appends, so passing the same list twice stores its indexes twice.
		/// </summary>
		public void UpdateConditionalFormattingIndexes(List<int> indexes) {
			if (indexes.Count > 0)
				conditionalFormattingsIndexes.AddRange(indexes);
		}
		public void UpdateConditionalFormattingIndexes(int collectionIndex) {
			conditionalFormattingsIndexes.Add(collectionIndex);
		}
		public void UpdateCellFormatIndex(int cellFormatIndex, bool hasCell) {
			this.cellFormatIndex = cellFormatIndex;
			this.HasCell = hasCell;
		}
		/// <summary>
		/// Does not clear HasPivot; TryGetTable checks HasTable first.
		/// </summary>
		public void UpdateTableIndex(int tableIndex) {
			this.tableIndex = tableIndex;
			HasTable = true;
		}
		public void UpdatePivotTableIndex(int pivotTableIndex) {
			this.tableIndex = pivotTableIndex;
			HasPivot = true;
		}
		public ITableBase TryGetTable(Worksheet sheet) {
			if (HasTable)
				return sheet.Tables[tableIndex];
			if (HasPivot)
				return sheet.PivotTables[tableIndex];
			return null;
		}
		public bool TryGetMergedRange(Worksheet sheet) {
			return IsMerged;
		}
		public CellFormatBase TryGetCellFormat(CellFormatCache cache) {
			// Index 0 and the default of -1 give null here.
			if (cellFormatIndex == 0 || cellFormatIndex == DefaultCellFormatIndex)
				return null;
			return cache[cellFormatIndex];
		}
		/// <summary>
		/// Without HasCell the sheet is not read at all, and an empty value is returned.
		/// </summary>
		public VariantValue GetCellValue(Worksheet sheet, CellPosition position) {
			if (HasCell)
				return GetCell(sheet, position).Value;
			return VariantValue.Empty;
		}
		public FormulaBase TryGetCellFormula(Worksheet sheet, CellPosition position) {
			if (HasCell)
				return GetCell(sheet, position).Formula;
			return null;
		}
		public ICell TryGetCell(Worksheet sheet, CellPosition position) {
			if (HasCell)
				return GetCell(sheet, position);
			return null;
		}
		ICell GetCell(Worksheet sheet, CellPosition position) {
			return sheet[position];
		}
		public FormatProvider Clone() {
			FormatProvider result = new FormatProvider();
			result.CopyFrom(this);
			return result;
		}
		/// <summary>
		/// The new provider's list starts empty, so appending copies the indexes into a separate
		/// list. The flags and both indexes are copied as plain values.
		/// </summary>
		void CopyFrom(FormatProvider other) {
			UpdateConditionalFormattingIndexes(other);
			packedValues = other.packedValues;
			cellFormatIndex = other.cellFormatIndex;
			tableIndex = other.tableIndex;
		}
	}
	#endregion
}
