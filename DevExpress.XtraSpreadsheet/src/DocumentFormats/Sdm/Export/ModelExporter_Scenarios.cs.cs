/*
 * Serializes a worksheet's scenarios to the binary writer: the collection's persistent id, its
 * shared cell range and selected and shown indexes, then a count and one record per scenario. Each
 * scenario record holds its id, name, user, comment, hidden and locked flags, followed by its
 * input cells as an id, a count and one record per cell.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteScenarios(Worksheet sheet) {
			ScenarioCollection collection = sheet.Scenarios;
			WritePersistentId(collection);
			// The shared range and selected/shown indexes come before the scenario count.
			WriteCellRangeBase(collection.CellRange);
			writer.Write(collection.SelectedIndex);
			writer.Write(collection.ShowIndex);
			int count = collection.Count;
			writer.Write(count);
			// The count written above is the only record boundary, so a reader must take exactly
			// that many scenario records; zero writes none.
			for (int i = 0; i < count; i++) {
				Scenario scenario = collection[i];
				WriteScenario(scenario);
			}
		}
		void WriteScenario(Scenario item) {
			WritePersistentId(item);
			WriteUnicodeString(item.Name);
			WriteUnicodeString(item.User);
			WriteUnicodeString(item.Comment);
			writer.Write(item.Hidden);
			writer.Write(item.Locked);
			WriteInputCells(item.InputCells);
		}
		void WriteInputCells(InputCellCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				InputCell inputCell = collection[i];
				WriteInputCell(inputCell);
			}
		}
		void WriteInputCell(InputCell item) {
			WritePersistentId(item);
			// The reference writes itself to the stream, so its layout is defined by that type.
			item.Reference.Write(writer);
			WriteUnicodeString(item.DefaultValue);
			writer.Write(item.NumberFormatIndex);
			writer.Write(item.Deleted);
			writer.Write(item.Undone);
		}
	}
}
