/*
 * Rebuilds worksheet features from a sequential binary stream read through the shared reader
 * field: conditional formatting rules, auto filters with their columns and sort state, tables,
 * custom in-place editors, sparkline groups, scenarios and pivot tables. Each method consumes
 * fields in one fixed order, so the order of reads here is the stream layout, and reading one
 * field too many or too few shifts every later value. Most objects start with an integer that
 * RegisterHistoryTarget binds to the new object. Formulas parsed by ReadExpressionBinary run with
 * the sheet, and usually an anchor cell, pushed on the data context, and finally blocks pop them
 * so the stack stays balanced even if parsing throws.
 */
#region #using Directives
using System;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class ModelImporter : IHistoryReader {
		#region Conditional Formatting
		/// <summary>
		/// Reads a fixed header first (priority, formatting index, differential format index), then
		/// a short rule type that decides which subtype-specific fields follow. The header values
		/// are held in locals and applied after the switch, because the concrete object cannot
		/// exist until the rule type is known. For TopOrBottomValue, for example, the stream
		/// continues with an Int16 condition and then an Int32, and both go to the rank
		/// constructor.
		/// </summary>
		ConditionalFormatting ReadFormulaCF(Worksheet sheet, CellRangeBase range) {
			int priority = reader.ReadInt32();
			int cfIndex = reader.ReadInt32();
			int formatIndex = reader.ReadInt32();
			ConditionalFormattingRuleType type = (ConditionalFormattingRuleType)reader.ReadInt16();
			ConditionalFormatting result = null;
			switch (type) {
				case ConditionalFormattingRuleType.AboveOrBelowAverage:
					// C# evaluates arguments left to right, so the Int16 condition is read before
					// the Int32 value. Swapping the arguments would change the stream layout.
					result = new AverageFormulaConditionalFormatting(sheet, range, (ConditionalFormattingAverageCondition)reader.ReadInt16(), reader.ReadInt32());
					break;
				case ConditionalFormattingRuleType.ContainsText:
				case ConditionalFormattingRuleType.NotContainsText:
				case ConditionalFormattingRuleType.BeginsWithText:
				case ConditionalFormattingRuleType.EndsWithText:
					result = ReadTextFormulaCF(sheet, range);
					break;
				case ConditionalFormattingRuleType.CellIsBlank:
				case ConditionalFormattingRuleType.CellIsNotBlank:
				case ConditionalFormattingRuleType.ContainsErrors:
				case ConditionalFormattingRuleType.NotContainsErrors:
				case ConditionalFormattingRuleType.DuplicateValues:
				case ConditionalFormattingRuleType.UniqueValue:
					result = new SpecialFormulaConditionalFormatting(sheet, range, (ConditionalFormattingSpecialCondition)reader.ReadInt16());
					break;
				case ConditionalFormattingRuleType.InsideDatePeriod:
					result = new TimePeriodFormulaConditionalFormatting(sheet, range, (ConditionalFormattingTimePeriod)reader.ReadInt16());
					break;
				case ConditionalFormattingRuleType.TopOrBottomValue:
					result = new RankFormulaConditionalFormatting(sheet, range, (ConditionalFormattingRankCondition)reader.ReadInt16(), reader.ReadInt32());
					break;
				case ConditionalFormattingRuleType.CompareWithFormulaResult:
				case ConditionalFormattingRuleType.ExpressionIsTrue:
					// Both rule types share this branch, so the subtype comes from this flag and
					// not from the type value. True builds an expression rule. False builds a
					// range rule that carries two formulas.
					bool isExpressionCF = reader.ReadBoolean();
					if (isExpressionCF)
						result = ReadExpressionCF(sheet, range);
					else
						result = ReadRangeFormulaCF(sheet, range);
					break;
			}
			// Applied to whichever subtype the switch created. The header fields sit before the
			// type-specific fields in the stream, but they can only be set once the object exists.
			result.SetPriorityCore(priority);
			result.ConditionalFormattingIndex = cfIndex;
			result.DifferentialFormatIndex = formatIndex;
			return result;
		}
		/// <summary>
		/// Reads the same three header fields as ReadFormulaCF, in the same order, straight onto an
		/// existing rule instead of holding them until construction.
		/// </summary>
		void ReadCommonCF(ConditionalFormatting item) {
			item.SetPriorityCore(reader.ReadInt32());
			item.ConditionalFormattingIndex = reader.ReadInt32();
			item.DifferentialFormatIndex = reader.ReadInt32();
		}
		/// <summary>
		/// The condition short is read before the formula because of argument order. The formula is
		/// parsed with the target sheet and the range's top-left cell as current, so relative
		/// references resolve against that corner.
		/// </summary>
		TextFormulaConditionalFormatting ReadTextFormulaCF(Worksheet sheet, CellRangeBase range) {
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorksheet(sheet);
			context.PushCurrentCell(range.TopLeft);
			try {
				return new TextFormulaConditionalFormatting(sheet, range, (ConditionalFormattingTextCondition)reader.ReadInt16(), ReadExpressionBinary());
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// Same push, parse and pop pattern as ReadTextFormulaCF, anchored at the top-left cell of
		/// the range, but reading an expression condition.
		/// </summary>
		ExpressionFormulaConditionalFormatting ReadExpressionCF(Worksheet sheet, CellRangeBase range) {
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorksheet(sheet);
			context.PushCurrentCell(range.TopLeft);
			try {
				return new ExpressionFormulaConditionalFormatting(sheet, range, (ConditionalFormattingExpressionCondition)reader.ReadInt16(), ReadExpressionBinary());
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// A range rule carries two formulas. Both are parsed in argument order under the same
		/// pushed sheet and anchor cell, so the first ReadExpressionBinary in the stream becomes
		/// the first constructor formula.
		/// </summary>
		RangeFormulaConditionalFormatting ReadRangeFormulaCF(Worksheet sheet, CellRangeBase range) {
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorksheet(sheet);
			context.PushCurrentCell(range.TopLeft);
			try {
				return new RangeFormulaConditionalFormatting(sheet, range, (ConditionalFormattingRangeCondition)reader.ReadInt16(), ReadExpressionBinary(), ReadExpressionBinary());
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
			}
		}
		#endregion
		#region Filters
		/// <summary>
		/// The allow-expand flag is present in the stream only when the filter is enabled after the
		/// common part is read. Reading it unconditionally would consume a byte that belongs to the
		/// next structure.
		/// </summary>
		void ReadAutoFilter(Worksheet sheet) {
			SheetAutoFilter autoFilter = sheet.AutoFilter;
			ReadAutoFilterBase(autoFilter, sheet);
			if (!autoFilter.Enabled)
				return;
			autoFilter.SetAllowExpandCore(reader.ReadBoolean());
		}
		/// <summary>
		/// Shared layout for sheet, table and pivot auto filters: history index, range-present
		/// flag, optional range, filter columns, then sort state.
		/// </summary>
		void ReadAutoFilterBase(AutoFilterBase autoFilter, Worksheet sheet) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, autoFilter);
			bool isRangeExist = reader.ReadBoolean();
			if (isRangeExist) {
				CellRange range = ReadCellRange(sheet);
				autoFilter.SetRange(range);
			}
			else {
				// When no range is stored, the range is explicitly set to null, so a filter object
				// reused from the sheet keeps no earlier range.
				autoFilter.SetRangeCore((CellRange)null);
			}
			ReadAutoFilterColumns(autoFilter.FilterColumns, sheet);
			ReadSortState(autoFilter.SortState);
		}
		void ReadAutoFilterColumns(AutoFilterColumnCollection collection, Worksheet sheet) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, collection);
			// The collection is emptied before columns are appended, so reading into an existing
			// sheet filter does not mix old and new columns.
			collection.ClearCore(); 
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				AutoFilterColumn column = ReadAutoFilterColumn(sheet);
				collection.AddCore(column);
			}
		}
		/// <summary>
		/// Column layout: history index, column id, info index, format index, a double, then custom
		/// filters and filter criteria as nested structures.
		/// </summary>
		AutoFilterColumn ReadAutoFilterColumn(Worksheet sheet) {
			AutoFilterColumn column = new AutoFilterColumn(sheet);
			int columnIndex = reader.ReadInt32();
			RegisterHistoryTarget(columnIndex, column);
			column.SetColumnIdCore(reader.ReadInt32());
			column.AssignInfoIndex(reader.ReadInt32());
			column.AssignFormatIndex(reader.ReadInt32());
			column.Top10FilterValue = reader.ReadDouble();
			ReadCustomFilters(column.CustomFilters);
			ReadFilterCriteria(column.FilterCriteria);
			return column;
		}
		void ReadCustomFilters(CustomFilterCollection collection) {
			int collectionIndex = reader.ReadInt32();
			RegisterHistoryTarget(collectionIndex, collection);
			collection.SetCriterionAndCore(reader.ReadBoolean());
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				CustomFilter customFilter = ReadCustomFilter();
				// UpdateNumericValue is called with the workbook data context on each filter after
				// its string Value has been read, so it works from the value just taken from the
				// stream before the filter joins the collection.
				customFilter.UpdateNumericValue(model.DataContext, false);
				collection.Add(customFilter);
			}
		}
		CustomFilter ReadCustomFilter() {
			CustomFilter filter = new CustomFilter();
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, filter);
			// The operator is stored as a single byte and cast to the enum. The comparison value
			// follows as a Unicode string.
			filter.FilterOperator = (FilterComparisonOperator)reader.ReadByte();
			filter.Value = ReadUnicodeString();
			return filter;
		}
		/// <summary>
		/// Layout: history index, blank flag, calendar byte, then two lists, each with its own
		/// history index and count. String filters come first, then date groupings.
		/// </summary>
		void ReadFilterCriteria(FilterCriteria criteria) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, criteria);
			criteria.SetFilterByBlankCore(reader.ReadBoolean());
			criteria.CalendarType = (CalendarType)reader.ReadByte();
			index = reader.ReadInt32(); 
			RegisterHistoryTarget(index, criteria.Filters);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				((UndoableCollection<string>)criteria.Filters).AddInternal(ReadUnicodeString());
			index = reader.ReadInt32();
			RegisterHistoryTarget(index, criteria.DateGroupings);
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// Each date grouping has its own history index followed by one Int32 passed to
				// SetIndexInitial.
				DateGrouping dateGrouping = new DateGrouping(criteria.Sheet);
				index = reader.ReadInt32();
				RegisterHistoryTarget(index, dateGrouping);
				dateGrouping.SetIndexInitial(reader.ReadInt32());
				criteria.DateGroupings.AddInternal(dateGrouping);
			}
		}
		/// <summary>
		/// Layout: history index, Int32 for SetIndexInitial, sort range, then the history index and
		/// count of the sort conditions. The sheet is taken from the sort state itself rather than
		/// passed in.
		/// </summary>
		void ReadSortState(SortState sortState) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, sortState);
			sortState.SetIndexInitial(reader.ReadInt32());
			Worksheet sheet = sortState.Sheet;
			sortState.SetSortRangeCore(ReadCellRange(sheet));
			index = reader.ReadInt32();
			RegisterHistoryTarget(index, sortState.SortConditions);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SortCondition sortCondition = ReadSortCondition(sheet);
				sortState.SortConditions.AddCore(sortCondition);
			}
		}
		SortCondition ReadSortCondition(Worksheet sheet) {
			int index = reader.ReadInt32();
			// The history index comes before the range in the stream. It is registered only after
			// construction because the constructor needs the range.
			SortCondition condition = new SortCondition(sheet, ReadCellRange(sheet));
			RegisterHistoryTarget(index, condition);
			condition.SetIndexInitial(reader.ReadInt32());
			return condition;
		}
		#endregion
		#region Tables
		void ReadTables(Worksheet sheet) {
			TableCollection collection = sheet.Tables;
			int collecionIndex = reader.ReadInt32();
			RegisterHistoryTarget(collecionIndex, collection);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				Table table = ReadTable(sheet);
				((UndoableCollection<Table>)collection).AddInternal(table);
			}
		}
		Table ReadTable(Worksheet sheet) {
			int index = reader.ReadInt32();
			// The constructor arguments are read left to right: two Unicode strings, a cell range,
			// then a boolean. The history index read just before is bound once the table exists.
			Table table = new Table(sheet, ReadUnicodeString(), ReadUnicodeString(), ReadCellRange(sheet), reader.ReadBoolean());
			RegisterHistoryTarget(index, table);
			table.SetHasTotalsRowCore(reader.ReadBoolean());
			table.QueryTableContentId = reader.ReadInt32();
			table.AssignTableInfoIndex(reader.ReadInt32());
			table.AssignApplyFlagsIndex(reader.ReadInt32());
			// These arrays always take exactly three entries, so the stream stores no count for
			// them.
			for (int i = 0; i < 3; i++)
				table.DifferentialFormatIndexes[i] = reader.ReadInt32();
			for (int i = 0; i < 3; i++)
				table.CellFormatIndexes[i] = reader.ReadInt32();
			for (int i = 0; i < 3; i++)
				table.BorderFormatIndexes[i] = reader.ReadInt32();
			ReadTableColumns(table);
			ReadTableAutoFilter(table);
			return table;
		}
		/// <summary>
		/// Unlike most collections here, the column list has no history index in the stream, only a
		/// count.
		/// </summary>
		void ReadTableColumns(Table table) {
			TableColumnInfoCollection collection = table.Columns;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				TableColumn column = ReadTableColumn(table);
				((DXCollectionBase<TableColumn>)collection).Add(column);
			}
		}
		TableColumn ReadTableColumn(Table table) {
			TableColumn column = new TableColumn(table);
			int columnIndex = reader.ReadInt32();
			RegisterHistoryTarget(columnIndex, column);
			column.Id = reader.ReadInt32();
			column.SetNameCore(ReadUnicodeString());
			column.UniqueName = ReadUnicodeString();
			column.AssignApplyFlagsIndex(reader.ReadInt32());
			for (int i = 0; i < 3; i++)
				column.CellFormatIndexes[i] = reader.ReadInt32();
			for (int i = 0; i < 3; i++)
				column.DifferentialFormatIndexes[i] = reader.ReadInt32();
			column.QueryTableFieldId = reader.ReadInt32();
			column.SetTotalsRowFunctionCore((TotalsRowFunctionType)reader.ReadByte());
			column.SetTotalsRowLabelCore(ReadUnicodeString());
			// Both formulas are optional and flagged. When present, each provider gets its own
			// history index, and the raw bytes are stored as BinaryFormula without being parsed
			// here. No worksheet or cell is pushed for them.
			bool isColumnFormula = reader.ReadBoolean();
			if (isColumnFormula) {
				int formulaIndex = reader.ReadInt32();
				RegisterHistoryTarget(formulaIndex, column.ColumnFormulaProvider);
				column.ColumnFormulaProvider.BinaryFormula = ReadByteArray();
			}
			bool isTotalsRowFormula = reader.ReadBoolean();
			if (isTotalsRowFormula) {
				int formulaIndex = reader.ReadInt32();
				RegisterHistoryTarget(formulaIndex, column.TotalsRowFormulaProvider);
				column.TotalsRowFormulaProvider.BinaryFormula = ReadByteArray();
			}
			ReadXmlColumnProperties(column);
			return column;
		}
		void ReadXmlColumnProperties(TableColumn column) {
			// XmlProperties is assigned only when the flag is set. Otherwise the column keeps
			// whatever value it already had.
			bool isExists = reader.ReadBoolean();
			if (isExists) {
				column.XmlProperties = new XmlColumnProperties();
				column.XmlProperties.Denormalized = reader.ReadBoolean();
				column.XmlProperties.MapId = reader.ReadInt32();
				column.XmlProperties.XmlDataType = ReadUnicodeString();
				column.XmlProperties.Xpath = ReadUnicodeString();
			}
		}
		void ReadTableAutoFilter(Table table) {
			// Tables use only the shared filter layout, so unlike ReadAutoFilter no allow-expand
			// flag is read after it.
			ReadAutoFilterBase(table.AutoFilter, table.Worksheet);
		}
		#endregion
		#region Custom Cell Inline Editors
		/// <summary>
		/// The collection has no history index in the stream, only a count. Each item's index is
		/// read first but registered only after its expression is set, and items go directly into
		/// InnerList.
		/// </summary>
		void ReadCustomCellInplaceEditors(Worksheet sheet) {
			WorkbookDataContext context = model.DataContext;
			CustomCellInplaceEditorCollection collection = sheet.CustomCellInplaceEditors;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int index = reader.ReadInt32();
				CustomCellInplaceEditorInfo item = new CustomCellInplaceEditorInfo((CustomCellInplaceEditorType)reader.ReadByte(), ReadCellRangeBase(sheet));
				item.NumberFormatIndex = reader.ReadInt32();
				item.UseOnlyVisibleDataRange = reader.ReadBoolean();
				item.ExpressionType = (CustomCellInplaceEditorExpressionType)reader.ReadByte();
				// Pushed only after the range has been read, because the anchor cell for parsing
				// is the top-left cell of the editor's own range.
				context.PushCurrentWorksheet(sheet);
				context.PushCurrentCell(item.Range.TopLeft);
				try {
					item.SetExpressionCore(ReadExpressionBinary(), model);
				}
				finally {
					context.PopCurrentCell();
					context.PopCurrentWorksheet();
				}
				RegisterHistoryTarget(index, item);
				collection.InnerList.Add(item);
			}
		}
		#endregion
		#region Spark Lines
		/// <summary>
		/// Layout: history index, then count, then groups. The collection is emptied first so
		/// reloading does not append to existing groups.
		/// </summary>
		void ReadSparklineGroups(Worksheet sheet) {
			SparklineGroupCollection collection = sheet.SparklineGroups;
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, collection);
			collection.ClearCore(); 
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SparklineGroup item = ReadSparklineGroup(sheet);
				collection.AddInternal(item);
			}
		}
		/// <summary>
		/// Layout: history index, Int32 for SetIndexInitial, eight color indexes, the group
		/// formula, then the sparkline list. The group formula is parsed with only the worksheet
		/// pushed, without a current cell, unlike each single sparkline.
		/// </summary>
		SparklineGroup ReadSparklineGroup(Worksheet sheet) {
			SparklineGroup group = new SparklineGroup(sheet);
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, group);
			group.SetIndexInitial(reader.ReadInt32());
			ReadSparklineColorIndexes(group);
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorksheet(sheet);
			try {
				group.SetExpressionCore(ReadExpressionBinary());
			}
			finally {
				context.PopCurrentWorksheet();
			}
			ReadSparklineCollection(group.Sparklines);
			return group;
		}
		void ReadSparklineColorIndexes(SparklineGroup sparklineGroup) {
			// Exactly eight color slots are stored, with no count in the stream.
			for (int i = 0; i < 8; i++)
				sparklineGroup.ColorIndexes[i] = reader.ReadInt32();
		}
		void ReadSparklineCollection(SparklineCollection collection) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, collection);
			collection.ClearCore(); 
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelSparkline item = ReadSparkline(collection.Sheet);
				collection.AddInternal(item);
			}
		}
		ModelSparkline ReadSparkline(Worksheet sheet) {
			ModelSparkline item = new ModelSparkline(sheet);
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, item);
			// The position is read first because it becomes the current cell for parsing this
			// sparkline's formula.
			item.SetPositionCore(CellPosition.Read(reader));
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorksheet(sheet);
			context.PushCurrentCell(item.Position);
			try {
				item.SetExpressionCore(ReadExpressionBinary());
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
			}
			return item;
		}
		#endregion
		#region Scenarios
		/// <summary>
		/// Layout: history index, range, selected index, show index, count, then scenarios. The
		/// collection is cleared before its range and indexes are overwritten.
		/// </summary>
		void ReadScenarios(Worksheet sheet) {
			ScenarioCollection collection = sheet.Scenarios;
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, collection);
			collection.ClearCore();
			collection.SetRangeCore(ReadCellRangeBase(sheet));
			collection.SetSelectedIndexCore(reader.ReadInt32());
			collection.SetShowIndexCore(reader.ReadInt32());
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				Scenario scenario = ReadScenario();
				collection.AddInternal(scenario); 
			}
		}
		Scenario ReadScenario() {
			int index = reader.ReadInt32();
			// The history index precedes the name, which the constructor needs. It is registered
			// right after construction, and the user, comment and flags follow.
			Scenario scenario = new Scenario(model, ReadUnicodeString());
			RegisterHistoryTarget(index, scenario);
			scenario.SetUserCore(ReadUnicodeString());
			scenario.SetCommentCore(ReadUnicodeString());
			scenario.SetHiddenCore(reader.ReadBoolean());
			scenario.SetLockedCore(reader.ReadBoolean());
			ReadInputCells(scenario.InputCells);
			return scenario;
		}
		void ReadInputCells(InputCellCollection collection) {
			int collectionIndex = reader.ReadInt32();
			RegisterHistoryTarget(collectionIndex, collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				InputCell cell = ReadInputCell();
				collection.AddInternal(cell);
			}
		}
		InputCell ReadInputCell() {
			int index = reader.ReadInt32();
			// The position is read through CellPosition.Read before the default value, number
			// format index and the two flags.
			InputCell cell = new InputCell(model, CellPosition.Read(reader));
			RegisterHistoryTarget(index, cell);
			cell.SetDefaultValueCore(ReadUnicodeString());
			cell.SetNumberFormatIndexCore(reader.ReadInt32());
			cell.SetDeletedCore(reader.ReadBoolean());
			cell.SetUndoneCore(reader.ReadBoolean());
			return cell;
		}
		#endregion
		#region ReadPivotTables
		/// <summary>
		/// Layout: history index, count, then the tables. Each table is added through the cast to
		/// UndoableCollection to reach AddCore.
		/// </summary>
		void ReadPivotTables(Worksheet sheet) {
			PivotTableCollection collection = sheet.PivotTables;
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, collection);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotTable table = ReadPivotTable(sheet);
				((UndoableCollection<PivotTable>)collection).AddCore(table);
			}
		}
		PivotTable ReadPivotTable(Worksheet sheet) {
			int index = reader.ReadInt32();
			string name = ReadUnicodeString();
			int pivotCacheId = reader.ReadInt32();
			// Looked up by the id from the stream, so importedPivotCaches must already be filled;
			// pivot caches have to be imported before any pivot table.
			var cache = importedPivotCaches[pivotCacheId];
			PivotTableLocation location = ReadPivotTableLocation(sheet);
			PivotTable table = new PivotTable(model, name, location, cache);
			RegisterHistoryTarget(index, table);
			table.SetIndexInitial(reader.ReadInt32());
			// The nested structures follow in this fixed order, and each one consumes its own
			// history indexes and counts.
			ReadPivotFilterCollection(table.Filters, sheet);
			ReadPivotFields(table.Fields, table);
			ReadPivotPageFields(table.PageFields, table);
			// The same reader serves column and row fields. Column fields come first in the
			// stream.
			ReadPivotTableColumnRowFieldIndices(table.ColumnFields);
			ReadPivotTableColumnRowFieldIndices(table.RowFields);
			ReadPivotDataFields(table.DataFields, table);
			ReadPivotFormats(table.Formats, sheet);
			ReadPivotConditionalFormats(table.ConditionalFormats, sheet);
			ReadPivotChartFormats(table.ChartFormats, sheet);
			ReadPivotHierarchies(table.Hierarchies);
			ReadHierarchiesUsage(table.RowHierarchiesUsage);
			ReadHierarchiesUsage(table.ColHierarchiesUsage);
			ReadPivotCalculationInfo(table.CalculationInfo);
			ReadPivotTableStyleInfo(table.StyleInfo);
			ReadPivotUISettings(table.UISettings);
			// Twelve Unicode strings close the table record, in exactly this order.
			table.SetDataCaptionCore(ReadUnicodeString());
			table.SetColHeaderCaptionCore(ReadUnicodeString());
			table.SetErrorCaptionCore(ReadUnicodeString());
			table.SetGrandTotalCaptionCore(ReadUnicodeString());
			table.SetMissingCaptionCore(ReadUnicodeString());
			table.SetPageStyleCore(ReadUnicodeString());
			table.SetPivotTableStyleCore(ReadUnicodeString());
			table.SetRowHeaderCaptionCore(ReadUnicodeString());
			table.SetTagCore(ReadUnicodeString());
			table.SetVacatedStyleCore(ReadUnicodeString());
			table.SetAltTextCore(ReadUnicodeString());
			table.SetAltTextSummaryCore(ReadUnicodeString());
			return table;
		}
		/// <summary>
		/// The main range is read once. It is passed to the constructor and then again to SetRange
		/// together with two more ranges read afterwards, before five Int32 layout values.
		/// </summary>
		PivotTableLocation ReadPivotTableLocation(Worksheet sheet) {
			int index = reader.ReadInt32();
			var range = ReadCellRange(sheet);
			var location = new PivotTableLocation(range);
			RegisterHistoryTarget(index, location);
			location.SetRange(range, ReadCellRangeBase(sheet), ReadCellRangeBase(sheet));
			location.SetFirstHeaderRowCore(reader.ReadInt32());
			location.SetFirstDataRowCore(reader.ReadInt32());
			location.SetFirstDataColumnCore(reader.ReadInt32());
			location.SetRowPageCountCore(reader.ReadInt32());
			location.SetColumnPageCountCore(reader.ReadInt32());
			return location;
		}
		void ReadPivotFilterCollection(PivotFilterCollection filters, Worksheet sheet) {
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, filters);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotFilter filter = ReadPivotFilter(sheet);
				filters.AddCore(filter);
			}
		}
		/// <summary>
		/// Layout: history index, three nullable integers, three Int32 values, four Unicode
		/// strings, a filter type byte, then the embedded auto filter.
		/// </summary>
		PivotFilter ReadPivotFilter(Worksheet sheet) {
			PivotFilter filter = new PivotFilter(model);
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, filter);
			filter.SetMeasureFieldIndexCore(ReadNullableInt());
			filter.SetMeasureIndexCore(ReadNullableInt());
			filter.SetMemberPropertyFieldIdCore(ReadNullableInt());
			filter.SetFieldIndexCore(reader.ReadInt32());
			filter.SetPivotFilterIdCore(reader.ReadInt32());
			filter.SetEvalOrderCore(reader.ReadInt32());
			filter.SetDescriptionCore(ReadUnicodeString());
			filter.SetNameCore(ReadUnicodeString());
			filter.SetLabelPivotCore(ReadUnicodeString());
			filter.SetLabelPivotFilterCore(ReadUnicodeString());
			filter.SetFilterTypeCore(reader.ReadByte());
			ReadPivotAutoFilter(filter.AutoFilter, sheet);
			return filter;
		}
		void ReadPivotAutoFilter(PivotAutoFilter filter, Worksheet sheet) {
			// Pivot filters reuse only the shared filter layout, so no allow-expand flag follows.
			ReadAutoFilterBase(filter, sheet);
		}
		void ReadPivotFields(PivotFieldCollection fields, PivotTable table) {
			int collectionIndex = reader.ReadInt32();
			RegisterHistoryTarget(collectionIndex, fields);
			int count = reader.ReadInt32();
			for (var i = 0; i < count; i++) {
				var field = ReadPivotField(table);
				fields.AddCore(field);
			}
		}
		/// <summary>
		/// Layout: history index, Int32 for SetIndexInitial, the items list, the sort area, then
		/// the name, subtotal caption and unique member property strings.
		/// </summary>
		PivotField ReadPivotField(PivotTable table) {
			PivotField field = new PivotField(table);
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, field);
			field.SetIndexInitial(reader.ReadInt32());
			ReadPivotItems(field.Items, table);
			ReadPivotArea(field.SortArea, table.Worksheet);
			field.SetNameCore(ReadUnicodeString());
			field.SetSubtotalCaptionCore(ReadUnicodeString());
			field.SetUniqueMemberPropertyCore(ReadUnicodeString());
			return field;
		}
		void ReadPivotItems(PivotItemCollection items, PivotTable table) {
			int collectionIndex = reader.ReadInt32();
			RegisterHistoryTarget(collectionIndex, items);
			int count = reader.ReadInt32();
			for (var i = 0; i < count; i++) {
				var item = ReadPivotItem(table);
				items.AddCore(item);
			}
		}
		PivotItem ReadPivotItem(PivotTable table) {
			PivotItem item = new PivotItem(table);
			int index = reader.ReadInt32();
			RegisterHistoryTarget(index, item);
			// PackedValues is read as one raw UInt32 and assigned as is. The item index and user
			// caption follow.
			item.PackedValues = reader.ReadUInt32();
			item.SetItemIndexCore(reader.ReadInt32());
			item.SetItemUserCaptionCore(ReadUnicodeString());
			return item;
		}
		#endregion
	}
}
