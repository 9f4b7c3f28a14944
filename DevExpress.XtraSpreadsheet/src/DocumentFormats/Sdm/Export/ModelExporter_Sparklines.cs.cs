/*
 * Writes a worksheet's sparkline groups. Each group is written as its id, index, eight color
 * indexes and formula, followed by its sparklines, each with a position and a formula. Formulas
 * are encoded with the owning sheet pushed on the data context. A sparkline's formula also has its
 * own position pushed as the current cell, while a group formula has only the sheet.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WriteSparklineGroups(Worksheet sheet) {
			SparklineGroupCollection collection = sheet.SparklineGroups;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				SparklineGroup group = collection[i];
				WriteSparklineGroup(group);
			}
		}
		void WriteSparklineGroup(SparklineGroup item) {
			WritePersistentId(item);
			writer.Write(item.Index);
			WriteSparklineColorIndexes(item);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			try {
				WriteExpressionBinary(item.Expression);
			}
			finally {
				dataContext.PopCurrentWorksheet();
			}
			WriteSparklineCollection(item.Sparklines);
		}
		void WriteSparklineColorIndexes(SparklineGroup sparklineGroup) {
			// Exactly eight color indexes are written with no count, so ColorIndexes needs at
			// least eight entries and the layout relies on that fixed size.
			for (int i = 0; i < 8; i++) {
				writer.Write(sparklineGroup.ColorIndexes[i]);
			}
		}
		void WriteSparklineCollection(SparklineCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ModelSparkline item = collection[i];
				WriteSparkline(item);
			}
		}
		void WriteSparkline(ModelSparkline item) {
			WritePersistentId(item);
			// The position serializes itself and is then reused as the current cell for the
			// formula.
			item.Position.Write(writer);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			dataContext.PushCurrentCell(item.Position);
			try {
				WriteExpressionBinary(item.Expression);
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
		}
	}
}
