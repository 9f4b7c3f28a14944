/*
 * Describes column names to be placed in one row starting at a given column, and writes itself to
 * or reads itself from an undo-history stream in a fixed field order that Write and Read must keep
 * identical.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;

namespace DevExpress.XtraSpreadsheet.Model {
	public class InsertableTableColumnsDescription {
		int rowIndex;
		int firstCellColumnIndex;
		List<string> columnsNames;
		public InsertableTableColumnsDescription(int rowIndex, int firstColumnIndex, List<string> columnsNames) {
			this.rowIndex = rowIndex;
			this.firstCellColumnIndex = firstColumnIndex;
			this.columnsNames = columnsNames;
		}
		/// <summary>
		/// Leaves ColumnsNames null, for instances whose fields are filled in afterwards by Read.
		/// </summary>
		public InsertableTableColumnsDescription() { }
		public int RowIndex { get { return rowIndex; } }
		public int FirstCellColumnIndex { get { return firstCellColumnIndex; } }
		public List<string> ColumnsNames { get { return columnsNames; } }
		/// <summary>
		/// With first column 3 and two names this gives 3 + 2 - 1 = 4; ColumnsNames must not be
		/// null here.
		/// </summary>
		public int LastCellColumnIndex { get { return firstCellColumnIndex + ColumnsNames.Count - 1; } }
		internal void Write(IHistoryWriter writer) {
			writer.Write(rowIndex);
			writer.Write(firstCellColumnIndex);
			// The flag lets a null name list round-trip as null instead of becoming an empty list.
			bool hasColumnNames = columnsNames != null;
			writer.Write(hasColumnNames);
			if (hasColumnNames) {
				writer.Write(columnsNames.Count);
				for (int i = 0; i < columnsNames.Count; i++) {
					writer.Write(columnsNames[i]);
				}
			}
		}
		/// <summary>
		/// When the flag is false no list is read and columnsNames keeps its current value, which
		/// is null on an instance made with the parameterless constructor.
		/// </summary>
		internal void Read(IHistoryReader reader) {
			rowIndex = reader.ReadInt32();
			firstCellColumnIndex = reader.ReadInt32();
			bool hasColumnNames = reader.ReadBoolean();
			if (hasColumnNames) {
				int nameCount = reader.ReadInt32();
				columnsNames = new List<string>(nameCount);
				for (int i = 0; i < nameCount; i++) {
					columnsNames.Add(reader.ReadString());
				}
			}
		}
	}
}
