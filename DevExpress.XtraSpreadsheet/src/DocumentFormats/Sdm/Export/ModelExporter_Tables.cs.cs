/*
 * Serializes a worksheet's tables as a collection id and count, then per table its names, range,
 * header and totals flags, format indexes, columns and auto-filter, in that order. Each column
 * ends with an optional column formula, an optional totals-row formula and optional XML
 * properties. Each of these optional parts comes after a presence flag that the reader must check
 * before reading further.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteTables(Worksheet sheet) {
			TableCollection collection = sheet.Tables;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				Table table = collection[i];
				WriteTable(table);
			}
		}
		void WriteTable(Table item) {
			WritePersistentId(item);
			WriteUnicodeString(item.OriginalName);
			WriteUnicodeString(item.Name);
			WriteCellRange(item.Range);
			writer.Write(item.HasHeadersRow);
			writer.Write(item.HasTotalsRow);
			writer.Write(item.QueryTableContentId);
			writer.Write(item.TableInfoIndex);
			writer.Write(item.ApplyFlagsIndex);
			// Each of these index arrays is written as exactly three entries with no count, so at
			// least three must exist.
			for (int i = 0; i < 3; i++)
				writer.Write(item.DifferentialFormatIndexes[i]);
			for (int i = 0; i < 3; i++)
				writer.Write(item.CellFormatIndexes[i]);
			for (int i = 0; i < 3; i++)
				writer.Write(item.BorderFormatIndexes[i]);
			WriteTableColumns(item);
			WriteTableAutoFilter(item);
		}
		/// <summary>
		/// The column collection writes its count with no persistent id first, unlike the table
		/// collection.
		/// </summary>
		void WriteTableColumns(Table table) {
			TableColumnInfoCollection collection = table.Columns;
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				TableColumn column = collection[i];
				WriteTableColumn(column);
			}
		}
		void WriteTableColumn(TableColumn item) {
			WritePersistentId(item);
			writer.Write(item.Id);
			WriteUnicodeString(item.Name);
			WriteUnicodeString(item.UniqueName);
			writer.Write(item.ApplyFlagsIndex);
			// Columns write cell format indexes before differential ones, the reverse of the order
			// in the table record above, so the two readers must keep their own orders.
			for (int i = 0; i < 3; i++)
				writer.Write(item.CellFormatIndexes[i]);
			for (int i = 0; i < 3; i++)
				writer.Write(item.DifferentialFormatIndexes[i]);
			writer.Write(item.QueryTableFieldId);
			writer.Write((byte)item.TotalsRowFunction);
			WriteUnicodeString(item.TotalsRowLabel);
			bool hasColumnFormula = item.HasColumnFormula;
			writer.Write(hasColumnFormula);
			// The flag tells the reader whether an id and a formula byte array follow.
			if (hasColumnFormula) {
				WritePersistentId(item.ColumnFormulaProvider);
				WriteByteArray(item.ColumnFormulaProvider.BinaryFormula);
			}
			bool hasTotalsRowFormula = item.HasTotalsRowFormula;
			writer.Write(hasTotalsRowFormula);
			// Same flag-then-payload pattern as the column formula; after a false flag the next
			// value is the XML properties flag.
			if (hasTotalsRowFormula) {
				WritePersistentId(item.TotalsRowFormulaProvider);
				WriteByteArray(item.TotalsRowFormulaProvider.BinaryFormula);
			}
			WriteXmlColumnProperties(item);
		}
		void WriteXmlColumnProperties(TableColumn column) {
			XmlColumnProperties props = column.XmlProperties;
			// A false flag stands for null properties; nothing else is written for them.
			if (props == null) {
				writer.Write(false);
				return;
			}
			writer.Write(true);
			writer.Write(props.Denormalized);
			writer.Write(props.MapId);
			WriteUnicodeString(props.XmlDataType);
			WriteUnicodeString(props.Xpath);
		}
		/// <summary>
		/// Tables reuse the shared auto-filter layout and so write no AllowExpand value, unlike the
		/// sheet auto-filter.
		/// </summary>
		void WriteTableAutoFilter(Table table) {
			WriteAutoFilterBase(table.AutoFilter);
		}
	}
}
