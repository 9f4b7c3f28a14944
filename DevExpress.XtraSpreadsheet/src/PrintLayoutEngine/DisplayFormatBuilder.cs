/*
 * Builds the DisplayFormat for one cell position by recording in DisplayFormatOptions which
 * formatting sources apply (cell value, cell format, table style, conditional formats). It then
 * passes those options, the cell format index, the table formatting and the conditional-format
 * updater to a new DisplayFormatAccumulator. Each call to the public CreateDisplayFormat
 * overwrites the per-cell state, so one builder handles one cell after another.
 */
using System.Collections.Generic;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Utils;
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.Office;
using System;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class DisplayFormatBuilder {
		readonly DisplayFormatOptions options = new DisplayFormatOptions();
		readonly ConditionalFormatDisplayFormatUpdater conditionalFormattingsUpdater = new ConditionalFormatDisplayFormatUpdater();
		protected Worksheet Sheet { get; set; }
		protected CellPosition Position { get; set; }
		protected ICell Cell { get; set; }
		protected int CellFormatIndex { get; set; }
		protected ActualTableStyleCellFormatting TableFormatting { get; set; }
		protected internal DisplayFormatOptions Options { get { return options; } }
		DocumentModel DocumentModel { get { return Sheet.Workbook; } }
		/// <summary>
		/// The options are cleared first so flags from the previous cell do not carry over; cell
		/// options are set before conditional formatting because that step reads CellValueType.
		/// </summary>
		public DisplayFormat CreateDisplayFormat(Worksheet sheet, CellPosition position, FormatProvider provider) {
			Sheet = sheet;
			Position = position;
			options.Clear();
			Cell = provider.TryGetCell(sheet, position);
			// When no cell exists at the position, cell-specific options are skipped, but cell,
			// table and conditional formats are still collected from the provider.
			if (Cell != null)
				InitCellOptions();
			InitCellFormatting(provider.CellFormatIndex);
			InitTableFormatting(provider.TryGetTable(Sheet));
			InitConditionalFormatting(provider.ConditionalFormattingsIndexes);
			return CreateDisplayFormat();
		}
		DisplayFormat CreateDisplayFormat() {
			DisplayFormatAccumulator accumulator = new DisplayFormatAccumulator();
			return accumulator.CreateDisplayFormat(DocumentModel, options, conditionalFormattingsUpdater, CellFormatIndex, TableFormatting);
		}
	   
		void InitCellOptions() {
		   Options.HasFormula = Cell.HasFormula;
		   Options.CellValueType = Cell.Value.Type;
		}
		void InitCellFormatting(int cellFormatIndex) {
		  CellFormatIndex = cellFormatIndex;
		  // A cell format index of -1 means no cell format.
		  Options.HasCellFormat = cellFormatIndex > -1;
		}
		void InitTableFormatting(ITableBase table) {
			if (table == null) {
				// Reset so that the previous cell's table formatting is not reused.
				TableFormatting = null;
				return;
			}
			Options.HasTableFormat = true;
			TableFormatting = table.GetActualCellFormatting(Position);
		}
		void InitConditionalFormatting(List<int> cfIndexes) {
			// With no indexes, the updater is not initialized and HasConditionalFormat keeps the
			// value Clear gave it.
			if (cfIndexes.Count <= 0)
				return;
			// Cell.Value is read only when the recorded value type is not None; otherwise the
			// updater gets VariantValue.Empty.
			VariantValue cellValue = Options.CellValueType == VariantValueType.None ? VariantValue.Empty : Cell.Value;
			conditionalFormattingsUpdater.Init(Sheet, Position, cellValue, cfIndexes);
			Options.HasConditionalFormat = true;
		}
	}
}
