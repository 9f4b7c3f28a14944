/*
 * Fills a RangeFormatCache with the formats of the conditional formattings, tables, pivot tables,
 * columns and merged cells of a print range's worksheet. Build makes an empty cache and hands it
 * to Populate. Populate runs one overload per source in a fixed order: conditional formattings,
 * tables, pivot tables, columns, then merged cells. Each overload checks the requested owner types
 * and the source's item count, and only then calls its sub-builder with the cache and the shared
 * updater. Populate is virtual so a subclass can change which range reaches these overloads.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;


namespace DevExpress.XtraSpreadsheet.Layout {
	public class RangeFormatCacheBuilder {
		/// <summary>
		/// One updater instance is passed with the cache to every sub-builder, so all sources write
		/// into the cache through the same object.
		/// </summary>
		readonly RangeFormatCacheUpdater updater = new RangeFormatCacheUpdater();
		readonly ConditionalFormattingsRangeFormatsCacheBuilder cfsBuilder = new ConditionalFormattingsRangeFormatsCacheBuilder();
		readonly TablesRangeFormatsCacheBuilder tablesBuilder = new TablesRangeFormatsCacheBuilder();
		readonly PivotTablesRangeFormatsCacheBuilder pivotsBuilder = new PivotTablesRangeFormatsCacheBuilder();
		readonly ColumnsRangeFormatsCacheBuilder columnsBuilder = new ColumnsRangeFormatsCacheBuilder();
		readonly MergedCellsFormatsCacheBuilder mergedCellsBuilder = new MergedCellsFormatsCacheBuilder();

		/// <summary>
		/// A fresh cache is created on each call; only the builders and the updater persist between
		/// calls.
		/// </summary>
		public RangeFormatCache Build(CellRange printRange, FormattingOwnerType type) {
			RangeFormatCache cache = new RangeFormatCache();
			Populate(cache, printRange, type);
			return cache;
		}

		protected virtual void Populate(RangeFormatCache cache, CellRange printRange, FormattingOwnerType type) {
			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;

			// The range's worksheet is cast to the concrete Worksheet to reach its format sources;
			// any other type throws InvalidCastException here.
			Worksheet worksheet = ((Worksheet)printRange.Worksheet);

			Populate(cache, worksheet.ConditionalFormattings, topLeft, bottomRight, type);
			Populate(cache, worksheet.Tables, topLeft, bottomRight, type);
			Populate(cache, worksheet.PivotTables, topLeft, bottomRight, type);
			Populate(cache, worksheet.Columns, topLeft, bottomRight, type);
			Populate(cache, worksheet.MergedCells, printRange, type);
		}

		/// <summary>
		/// A source is processed only when its flag is present in the requested type and it has at
		/// least one item. For example, with Table in the type but zero tables, this returns false
		/// and the table builder is skipped.
		/// </summary>
		bool CheckPopulate(FormattingOwnerType processedType, FormattingOwnerType checkedType, int count) {
			return ((processedType & checkedType) != 0) && (count > 0);
		}

		void Populate(RangeFormatCache cache, ConditionalFormattingCollection conditionalFormattings, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
			if (CheckPopulate(type, FormattingOwnerType.ConditionalFormatting, conditionalFormattings.Count))
				cfsBuilder.Build(cache, updater, conditionalFormattings, topLeft, bottomRight);
		}

		void Populate(RangeFormatCache cache, TableCollection tables, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
			if (CheckPopulate(type, FormattingOwnerType.Table, tables.Count))
				tablesBuilder.Build(cache, updater, tables, topLeft, bottomRight);
		}

		void Populate(RangeFormatCache cache, PivotTableCollection pivotTables, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
			if (CheckPopulate(type, FormattingOwnerType.PivotTable, pivotTables.Count))
				pivotsBuilder.Build(cache, updater, pivotTables, topLeft, bottomRight);
		}

		void Populate(RangeFormatCache cache, ColumnCollection columns, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
			if (CheckPopulate(type, FormattingOwnerType.Column, columns.Count))
				columnsBuilder.Build(cache, updater, columns, topLeft, bottomRight);
		}

		/// <summary>
		/// Unlike the other sources, merged cells receive the whole range rather than its two
		/// corner positions.
		/// </summary>
		void Populate(RangeFormatCache cache, MergedCellCollection mergedCells, CellRange range, FormattingOwnerType type) {
			if (CheckPopulate(type, FormattingOwnerType.MergedCells, mergedCells.Count))
				mergedCellsBuilder.Build(cache, updater, mergedCells, range);
		}

	}
}
