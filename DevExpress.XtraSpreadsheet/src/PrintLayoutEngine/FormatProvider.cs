/*
 * Describes what a printed cell or range takes its formatting from: a cell format index, a table
 * or pivot table index, and a list of conditional formatting indexes, with three presence flags
 * packed into one byte. The Update methods fill these values in. The TryGet and Get methods
 * resolve them on demand against a worksheet or a format cache, and return null or an empty value
 * when the matching flag or index is absent. Clone makes an independent provider with its own
 * index list.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.Printing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region FormatProvider
	public class FormatProvider {
		internal const ushort MaxCellFormatCount = 64000;
		internal const int DefaultCellFormatIndex = -1;
		const byte HasTableMask = 1;
		const byte HasPivotMask = 2;
		const byte HasCellMask = 4;
		readonly List<int> conditionalFormattingsIndexes = new List<int>();
		/// <summary>
		/// Starts at -1, which TryGetCellFormat treats the same as index 0: no explicit format.
		/// </summary>
		int cellFormatIndex = DefaultCellFormatIndex;
		/// <summary>
		/// Shared by regular and pivot tables; the HasTable and HasPivot flags decide which
		/// collection it indexes.
		/// </summary>
		int tableIndex;
		/// <summary>
		/// Bit flags combined from the three masks; a cell inside a table gives 4 | 1 = 5.
		/// </summary>
		byte packedValues;
		public List<int> ConditionalFormattingsIndexes { get { return conditionalFormattingsIndexes; } }
		public int PackedValues { get { return packedValues; } }
		public bool HasCell { get { return GetBoolValue(HasCellMask); } private set { SetBoolValue(HasCellMask, value); } }
		public bool HasTable { get { return GetBoolValue(HasTableMask); } private set { SetBoolValue(HasTableMask, value); } }
		public bool HasPivot { get { return GetBoolValue(HasPivotMask); } private set { SetBoolValue(HasPivotMask, value); } }
		public int CellFormatIndex { get { return cellFormatIndex;} }
		public int TableIndex { get { return tableIndex; } }
		public bool HasConditionalFormatting { get { return conditionalFormattingsIndexes.Count > 0; } }
		bool GetBoolValue(byte mask) {
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// Changes only the bits in mask. The byte cast is needed because ~ on a byte yields an
		/// int.
		/// </summary>
		void SetBoolValue(byte mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= (byte)~mask;
		}
		public void UpdateConditionalFormattingIndexes(FormatProvider other) {
			UpdateConditionalFormattingIndexes(other.conditionalFormattingsIndexes);
		}
		/// <summary>
		/// Appends rather than replaces, so providers merged in turn accumulate all their indexes,
		/// duplicates included.
		/// </summary>
		public void UpdateConditionalFormattingIndexes(List<int> indexes) {
			if (indexes.Count > 0)
				conditionalFormattingsIndexes.AddRange(indexes);
		}
		public void UpdateConditionalFormattingIndexes(int collectionIndex) {
			conditionalFormattingsIndexes.Add(collectionIndex);
		}
		/// <summary>
		/// Sets HasCell from the argument, so it can also clear the flag; the other Update methods
		/// only ever set theirs.
		/// </summary>
		public void UpdateCellFormatIndex(int cellFormatIndex, bool hasCell) {
			this.cellFormatIndex = cellFormatIndex;
			HasCell = hasCell;
		}
		public void UpdateTableIndex(int tableIndex) {
			this.tableIndex = tableIndex;
			HasTable = true;
		}
		public void UpdatePivotTableIndex(int pivotTableIndex) {
			this.tableIndex = pivotTableIndex;
			HasPivot = true;
		}
		/// <summary>
		/// A regular table wins over a pivot table when both flags are set, since both share
		/// tableIndex.
		/// </summary>
		public ITableBase TryGetTable(Worksheet sheet) {
			if (HasTable)
				return sheet.Tables[tableIndex];
			if (HasPivot)
				return sheet.PivotTables[tableIndex];
			return null;
		}
		public CellFormatBase TryGetCellFormat(CellFormatCache cache) {
			if (cellFormatIndex == 0 || cellFormatIndex == DefaultCellFormatIndex)
				return null;
			return cache[cellFormatIndex];
		}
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
		/// <summary>
		/// Indexes the sheet directly; every caller checks HasCell first.
		/// </summary>
		ICell GetCell(Worksheet sheet, CellPosition position) {
			return sheet[position];
		}
		public FormatProvider Clone() {
			FormatProvider result = new FormatProvider();
			result.CopyFrom(this);
			return result;
		}
		/// <summary>
		/// The indexes are appended to this provider's own list. On a fresh clone that list is
		/// empty, so the copy matches the source without sharing its list.
		/// </summary>
		void CopyFrom(FormatProvider other) {
			UpdateConditionalFormattingIndexes(other);
			this.packedValues = other.packedValues;
			this.cellFormatIndex = other.cellFormatIndex;
			this.tableIndex = other.tableIndex;
		}
		/// <summary>
		/// Returns the indent flag recorded for the cell in the pivot table's layout cell cache.
		/// Returns false for a non-pivot provider or a cell without a button entry.
		/// </summary>
		public bool GetHasPivotIndent(PivotTableCollection pivotTables, CellPosition cellPosition) {
			if (!HasPivot) return false;
			PivotTable pivotTable = pivotTables[tableIndex];
			PivotLayoutCellInfo info;
			if (pivotTable.LayoutCellCache.TryGetButtonInfo(cellPosition, out info))
				return info.Indent;
			return false;
		}
	}
	#endregion
}
