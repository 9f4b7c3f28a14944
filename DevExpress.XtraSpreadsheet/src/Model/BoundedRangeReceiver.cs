/*
 * Keeps a worksheet range in step with an external list, showing each record as a row and each
 * bound property as a column. Construction uses the source as an IBindingList, or wraps a plain
 * IList in an adapter. It then sizes the range to the visible columns, derives editing options
 * from the list, writes an optional header row and subscribes to ListChanged. ReadDataSource fills
 * the rows, OnDataChanged turns list events into row inserts, removals or rereads, and
 * OnCellValueChangedCore and UpdateDataSource write cell edits back into item properties.
 * ShouldCellValueChangedNotification, changedCellPosition with newValue, and the pending-add
 * fields stop one direction's writes from echoing back through the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DevExpress.Data;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.Printing;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model
{
    public class BoundedRangeReceiver : BoundedRange {
        object dataSource;
        /// <summary>
        /// Holds the source itself when it implements IBindingList, an adapter when it is only an
        /// IList, and null otherwise; list events, editing and row insertion all go through this
        /// field.
        /// </summary>
        IBindingList dataSourceAsBindingList;
        /// <summary>
        /// True only when the source itself is an IBindingList, not when an adapter wraps it;
        /// AddNew, list sorting and the AllowSort flag depend on it.
        /// </summary>
        bool isBindingList;
        PropertyDescriptorCollection sourceProperties;
        /// <summary>
        /// Number of bound properties that got a sheet column; properties at or past this index are
        /// never read from or written to the sheet.
        /// </summary>
        int columnCount;
        bool hasReadOnlyProperties;
        /// <summary>
        /// Public parameterless constructor of the first item's runtime type, or null when the list
        /// was empty or the type has none; sheet-side row insertion needs it.
        /// </summary>
        ConstructorInfo defaultConstructor;
        /// <summary>
        /// Number of records the range currently shows; handlers compare it with the list Count to
        /// detect that sheet and list are out of step.
        /// </summary>
        int rowCount;
        /// <summary>
        /// True when Converter is not a DefaultVariantValueConverter, which changes how null values
        /// are compared and written back.
        /// </summary>
        bool isCustomConverter;
        /// <summary>
        /// addNewItem, addNewIndex and successfullyAdded describe a pending add: the item and index
        /// seen by the first ItemAdded event or created by a sheet-side insert, and whether its row
        /// was inserted.
        /// </summary>
        object addNewItem;
        int addNewIndex = -1;
        bool successfullyAdded;
        /// <summary>
        /// changedCellPosition and newValue are set only while a cell value is being written into
        /// an item, so the list's own ItemChanged reply for that cell can be recognised and
        /// ignored.
        /// </summary>
        CellPosition changedCellPosition = CellPosition.InvalidValue;
        object newValue;
        /// <summary>
        /// Counts cells whose values were not written back immediately (formula cells, or empty
        /// cells in the sort column); a non-zero count makes CalculationCompletedCore write all
        /// rows back.
        /// </summary>
        int formulasCount;
        /// <summary>
        /// Last ItemMoved event; UpdateDataSource clears it before each row so it can tell whether
        /// writing that row moved the item inside a sorted list.
        /// </summary>
        ListChangedEventArgs lastItemMovedArg;
        /// <summary>
        /// Set only while OnCellCalculated runs, so that a formula cell's calculated result is
        /// written to the source at once instead of being counted in formulasCount.
        /// </summary>
        bool singleCellCalculatedMode;

        /// <summary>
        /// The right column is derived from the property count, e.g. left column 2 with four
        /// properties gives 5, and expandRange is true so the binding may grow past hidden columns.
        /// </summary>
        public BoundedRangeReceiver(Worksheet worksheet, object dataSource, int topRow, int leftColumn, PropertyDescriptorCollection properties, IErrorHandler errorHandler, ExternalDataSourceOptions options, IVariantValueConverter converter)
            : base(worksheet, options, errorHandler, converter) {
            Initialize(dataSource, properties, options, topRow, leftColumn, leftColumn + properties.Count - 1, true);
        }

        /// <summary>
        /// Takes its columns from an existing range and passes expandRange false, so the given
        /// right column limits the binding.
        /// </summary>
        public BoundedRangeReceiver(Worksheet worksheet, object dataSource, CellRange range, PropertyDescriptorCollection properties, IErrorHandler errorHandler, ExternalDataSourceOptions options, IVariantValueConverter converter)
            : base(worksheet, options, errorHandler, converter) {
            Initialize(dataSource, properties, options, range.TopRowIndex, range.LeftColumnIndex, range.RightColumnIndex, false);
        }

        /// <summary>
        /// Shares the list and property collection of the other instance and subscribes this
        /// instance's own handler to the same list.
        /// </summary>
        public BoundedRangeReceiver(BoundedRangeReceiver other)
            : base(other) {
            CopyFrom(other);
            SubscribeListChangedEvents();
        }

        public override object DataSource { get { return this.dataSource; } }
        public override PropertyDescriptorCollection PropertyDescriptorCollection { get { return this.sourceProperties; } }
        protected IBindingList DataSourceAsBindingList { get { return this.dataSourceAsBindingList; } }
        protected int ColumnCount {
            get { return columnCount; }
        }
        /// <summary>
        /// False in this class, so the hidden-row branches (first-visible-row search, reference
        /// tables, autofilter refusal) stay inactive unless a subclass overrides it.
        /// </summary>
        protected override bool SkipHiddenRows {
            get { return false; }
        }
        protected override bool CanRemoveLastRow {
            get { return true; }
        }
        protected bool IsBindingList { get { return this.isBindingList; } }
        protected bool ShouldCellValueChangedNotification { get; set; }
        bool HasDefaultConstructor { get { return (defaultConstructor != null); } }
        /// <summary>
        /// True only when the list supports sorting and currently has a sort applied; edits to the
        /// sort property then trigger a full reread of the rows.
        /// </summary>
        bool IsSortedDataSource {
            get { return (dataSourceAsBindingList != null) && dataSourceAsBindingList.SupportsSorting && dataSourceAsBindingList.IsSorted; }
        }
        #region Set Range
        /// <summary>
        /// The order of steps matters: properties must be stored before SetRange reads their count,
        /// SetRange sets columnCount before the read-only check uses it, the data source must be
        /// set before the editing options and constructor are derived, and the header is written
        /// last because SetHeader checks the finished Range.
        /// </summary>
        void Initialize(object dataSource, PropertyDescriptorCollection properties, ExternalDataSourceOptions options,
            int topRowIndex, int leftColumnIndex, int rightColumnIndex,
            bool expandRange) {
            this.sourceProperties = properties;
            // A null options object means no header row.
            this.HasHeader = options != null ? options.ImportHeaders : false;
            SetDataSource(dataSource);
            SetRange(topRowIndex, leftColumnIndex, rightColumnIndex, expandRange);
            CheckAnotherDataBinding();
            this.EditingOptions = CreateEditingOptions();
            this.PreserveFormulas = false;
            this.hasReadOnlyProperties = CheckedReadOnlyProperties();
            this.defaultConstructor = GetDefaultConstructor();
            this.isCustomConverter = CheckConverter();
            this.ShouldCellValueChangedNotification = true;
            SubscribeListChangedEvents();
            if (this.HasHeader)
                SetHeader(topRowIndex, leftColumnIndex);
        }
        /// <summary>
        /// The range starts one row high at topRowIndex and spans the bound columns plus the hidden
        /// columns between them. For example, left 2, columnCount 3 and HiddenColumnsCount 1 give
        /// right = 2 + 3 + 1 - 1 = 5. HiddenColumnsCount is read after CheckHiddenColumns has run.
        /// </summary>
        void SetRange(int topRowIndex, int leftColumnIndex, int rightColumnIndex, bool expandRange) {
            columnCount = CheckHiddenColumns(leftColumnIndex, rightColumnIndex, expandRange);
            rightColumnIndex = leftColumnIndex + columnCount + HiddenColumnsCount - 1;
            this.Range = new CellRange(Worksheet, new CellPosition(leftColumnIndex, topRowIndex), new CellPosition(rightColumnIndex, topRowIndex));
        }
        /// <summary>
        /// A real IBindingList is used as it is. An IList is wrapped in an adapter set to raise
        /// ItemChanged when an item's properties change, so that edits made through the items reach
        /// OnDataChanged. Any other enumerable leaves the binding list null and can only be read.
        /// </summary>
        void SetDataSource(object dataSource) {
            this.dataSource = dataSource;
            this.dataSourceAsBindingList = dataSource as IBindingList;
            if (dataSourceAsBindingList != null) {
                isBindingList = true;
                return;
            }
            IList list = dataSource as IList;
            if (list != null) {
                this.dataSourceAsBindingList = BindingListAdapterBase.CreateFromList(list, ItemPropertyNotificationMode.PropertyChanged);
                BindingListAdapterBase dataSourceAsBindingListAdapter = (BindingListAdapterBase)dataSourceAsBindingList;
                dataSourceAsBindingListAdapter.OriginalDataSource = dataSource;
                dataSourceAsBindingListAdapter.RaisesItemChangedEvents = true;
            }
        }
        /// <summary>
        /// Starts from ReadOnly and adds a flag for each capability the list reports. A real
        /// binding list maps AllowEdit, AllowNew, AllowRemove and SupportsSorting. An adapter over
        /// a writable IList allows editing, and also adds and removals when it is not fixed size.
        /// An adapter never gets AllowSort.
        /// </summary>
        DataSourceEditingOptions CreateEditingOptions() {
            DataSourceEditingOptions result = DataSourceEditingOptions.ReadOnly;
            if (isBindingList) {
                if (dataSourceAsBindingList.AllowEdit)
                    result |= DataSourceEditingOptions.AllowEdit;
                if (dataSourceAsBindingList.AllowNew)
                    result |= DataSourceEditingOptions.AllowNew;
                if (dataSourceAsBindingList.AllowRemove)
                    result |= DataSourceEditingOptions.AllowRemove;
                if (dataSourceAsBindingList.SupportsSorting)
                    result |= DataSourceEditingOptions.AllowSort;
            } else if (dataSourceAsBindingList != null && !dataSourceAsBindingList.IsReadOnly) {
                result |= DataSourceEditingOptions.AllowEdit;
                if (!dataSourceAsBindingList.IsFixedSize)
                    result |= DataSourceEditingOptions.AllowNew | DataSourceEditingOptions.AllowRemove;
            }
            // Once any capability is added the ReadOnly bit is still set in result, so subtracting
            // it clears just that bit, e.g. ReadOnly|AllowEdit becomes AllowEdit.
            if (result != DataSourceEditingOptions.ReadOnly)
                result -= DataSourceEditingOptions.ReadOnly;
            return result;
        }
        /// <summary>
        /// Checks only the first columnCount properties, the ones that are actually bound to
        /// columns.
        /// </summary>
        bool CheckedReadOnlyProperties() {
            for (int i = 0; i < columnCount; i++) {
                PropertyDescriptor currentProperty = sourceProperties[i];
                if (currentProperty.IsReadOnly)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Reflects on the runtime type of the item at index 0, so a list of mixed types creates
        /// new items of that first item's type; an empty list yields null until a later add calls
        /// this again.
        /// </summary>
        ConstructorInfo GetDefaultConstructor() {
            if (dataSourceAsBindingList == null || dataSourceAsBindingList.Count == 0)
                return null;
            ConstructorInfo[] constructors = dataSourceAsBindingList[0].GetType().GetConstructors(BindingFlags.Public | BindingFlags.Instance | BindingFlags.CreateInstance);
            if (constructors.Length == 0)
                return null;
            for (int i = 0; i < constructors.Length; i++) {
                ParameterInfo[] parameters = constructors[i].GetParameters();
                if (parameters.Length == 0)
                    return constructors[i];
            }
            return null;
        }
        /// <summary>
        /// Besides reporting whether a custom converter is in use, it switches the default
        /// converter to allow null results as a side effect.
        /// </summary>
        bool CheckConverter() {
            bool isDefaultConverter = this.Converter is DefaultVariantValueConverter;
            if (isDefaultConverter)
                ((DefaultVariantValueConverter)this.Converter).AllowUseNull = true;
            return !isDefaultConverter;
        }
        /// <summary>
        /// Returns how many properties to bind, capped at the number of visible columns available.
        /// If there are more visible columns than properties, all properties are bound. If there
        /// are fewer, a data-binding error is raised but binding goes on with only the visible
        /// count. For example, five properties and three columns bind the first three. Zero or
        /// fewer visible columns throws ArgumentException.
        /// </summary>
        int CheckHiddenColumns(int leftColumnIndex, int rightColumnIndex, bool expandRange) {
            int propertiesCount = sourceProperties.Count;
            int visibleColumnsCount = CheckVisibleColumns(leftColumnIndex, rightColumnIndex, expandRange);
            if (visibleColumnsCount > propertiesCount)
                return propertiesCount;
            if (visibleColumnsCount < propertiesCount) {
                if (visibleColumnsCount <= 0)
                    throw new ArgumentException("The binding range can not be obtained for a given columnIndex " + leftColumnIndex + ".");
                // Tells apart running into the sheet's last column from a plain mismatch, using
                // the rightmost sheet column the binding would reach.
                if (leftColumnIndex + visibleColumnsCount + HiddenColumnsCount - 1 >= IndicesChecker.MaxColumnIndex)
                    RaiseDataBindingError(DataBindingErrorType.MaximumNumberOfColumnsExceeded, -1, -1);
                else
                    RaiseDataBindingError(DataBindingErrorType.ColumnCountMismatch, -1, -1);
            }
            return visibleColumnsCount;
        }
        /// <summary>
        /// Writes each bound property's DisplayName into the header row at its translated column,
        /// replacing a formula if the cell has one. The whole binding range must have no merged
        /// cells. The writes are batched between BeginUpdate and EndUpdate, and the layout is reset
        /// in finally even if a write throws.
        /// </summary>
        protected virtual void SetHeader(int topRow, int leftColumn) {
            if (Worksheet.MergedCells.HasMergedCellRanges(Range))
                throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_BindingRangeHasMergedCells));
            ICellCollection cells = Worksheet.Rows[topRow].Cells;
            Worksheet.Workbook.BeginUpdate();
            try {
                for (int i = 0; i < columnCount; i++) {
                    // TranslateOfRealColumnIndex turns a property index into a column offset that
                    // skips hidden columns, and the left column is added to get the sheet column.
                    int sheetColumnIndex = TranslateOfRealColumnIndex(i) + leftColumn;
                    ICell cell = cells.GetCellAssumeSequential(sheetColumnIndex);
                    if (cell.HasFormula)
                        cell.ReplaceFormulaByValue(sourceProperties[i].DisplayName);
                    else
                        cell.ReplaceValueByValueCore(sourceProperties[i].DisplayName);
                    Worksheet.OnCellValueChanged(cell);
                }
            } finally {
                Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
                Worksheet.Workbook.EndUpdate();
            }
        }
        #endregion
        /// <summary>
        /// Copies the shared list, property and state fields; changedCellPosition, newValue and
        /// singleCellCalculatedMode are not copied, so they start at their defaults.
        /// </summary>
        void CopyFrom(BoundedRangeReceiver other) {
            sourceProperties = other.sourceProperties;
            columnCount = other.columnCount;
            hasReadOnlyProperties = other.hasReadOnlyProperties;
            dataSource = other.dataSource;
            dataSourceAsBindingList = other.dataSourceAsBindingList;
            isBindingList = other.isBindingList;
            rowCount = other.rowCount;
            defaultConstructor = other.defaultConstructor;
            isCustomConverter = other.isCustomConverter;
            ShouldCellValueChangedNotification = other.ShouldCellValueChangedNotification;
            addNewIndex = other.addNewIndex;
            addNewItem = other.addNewItem;
            successfullyAdded = other.successfullyAdded;
            formulasCount = other.formulasCount;
            lastItemMovedArg = other.lastItemMovedArg;
        }

        #region ReadDataSource
        /// <summary>
        /// Reloads the whole range from the source. IsReset is raised for the duration and restored
        /// afterwards. The hidden-row count and reference tables are dropped so a new read can
        /// rebuild them. In finally, dependent formulas are marked for recalculation, web ranges
        /// are updated, and the undo history is cleared, so a reload cannot be undone.
        /// </summary>
        public void ReadDataSource() {
            bool oldIsReseted = IsReset;
            this.IsReset = true;
            this.HiddenRowsCount = 0;
            RemoveReferenceTables();
            Worksheet.Workbook.BeginUpdate();
            try {
                ReadDataSourceCore();
            } finally {
                Worksheet.Workbook.CalculationChain.MarkupDependentsForRecalculation(this.Range, true);
                Worksheet.WebRanges.ChangeRange(this.Range);
                Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ResetAllLayout | DocumentModelChangeActions.ClearHistory);
                Worksheet.Workbook.EndUpdate();
                IsReset = oldIsReseted;
            }
        }
        /// <summary>
        /// Enumerates the source and writes each non-null item into the next sheet row from
        /// TopRowIndex. A null item is skipped without using up a row. It stops early with an error
        /// when rows run out or a merged cell is reached, and ends with UpdateRange set to the
        /// number of rows written.
        /// </summary>
        void ReadDataSourceCore() {
            int currentRowIndex = TopRowIndex;
            int bottomRowIndex = IndicesChecker.MaxRowIndex;
            int leftColumnIndex = this.Range.LeftColumnIndex;
            int rightColumnIndex = this.Range.RightColumnIndex;
            IRowCollection rows = this.Worksheet.Rows;
            int sheetRowIndex;
            if (this.SkipHiddenRows)
                sheetRowIndex = rows.RowsVisibility.GetFirstVisibleRowIndex(currentRowIndex, bottomRowIndex);
            else
                sheetRowIndex = currentRowIndex;
            // Enumerates the original source rather than the binding list, so a source that is
            // only IEnumerable can still be read.
            IEnumerable enumerable = dataSource as IEnumerable;
            int inRangeIndex = 0;
            // lastUncheckedRowIndex starts one row above the top, and firstUncheckedRowIndex marks
            // the first row not yet scanned for merged cells.
            int lastUncheckedRowIndex = currentRowIndex - 1;
            int firstUncheckedRowIndex = lastUncheckedRowIndex;
            bool hasMergedCells = false;
            int topLeftPositionMergedCells = -1;
            foreach (object item in enumerable) {
                // Running past the last sheet row truncates the range to the rows already written
                // before the error is reported.
                if (sheetRowIndex > bottomRowIndex) {
                    UpdateRange(inRangeIndex);
                    RaiseDataBindingError(DataBindingErrorType.MaximumNumberOfRowsExceeded, -1, -1);
                    return;
                }
                if (item == null) continue;
                Row row = rows.GetRow(sheetRowIndex);
                // Scans ahead in ten-row blocks until the scan covers the current row. For
                // example, writing row 5 with a merge whose top is row 8: the first scan sets the
                // boundary to 8, rows 5 to 7 are written, and at row 8 the boundary is reached
                // with a merge pending, so the range is cut to three rows and the error reports
                // row 8 and the merge's left column.
                while (firstUncheckedRowIndex <= sheetRowIndex) {
                    if (hasMergedCells && firstUncheckedRowIndex == sheetRowIndex) {
                        UpdateRange(inRangeIndex);
                        RaiseDataBindingError(DataBindingErrorType.BindingRangeHasMergedCells, firstUncheckedRowIndex, topLeftPositionMergedCells);
                        return;
                    }
                    hasMergedCells = CheckMergedCells(sheetRowIndex, leftColumnIndex, rightColumnIndex, out firstUncheckedRowIndex, out topLeftPositionMergedCells);
                }
                // Clears only the bound cells of the row before writing, so stale values do not
                // stay in columns whose new value is null.
                ClearRowContent(row);
                ReadDataSourceRow(row, leftColumnIndex, item);
                // In the hidden-row mode the reference tables record the skipped rows and the next
                // row of the same visibility is used; otherwise rows are taken one after another.
                if (this.SkipHiddenRows) {
                    SetValueInRowsReferenceTables(currentRowIndex, lastUncheckedRowIndex, sheetRowIndex, inRangeIndex);
                    lastUncheckedRowIndex = sheetRowIndex;
                    sheetRowIndex = rows.RowsVisibility.GetNextRowIndexOfSameVisibility(sheetRowIndex);
                }
                else {
                    lastUncheckedRowIndex = sheetRowIndex;
                    sheetRowIndex++;
                }
                inRangeIndex++;
            }
            UpdateRange(inRangeIndex);
        }
        /// <summary>
        /// Visits only cells that already exist; a column that maps to no property (-1) keeps its
        /// contents.
        /// </summary>
        void ClearRowContent(Row row) {
            int startColumn = Range.LeftColumnIndex;
            IEnumerable<ICell> cells = row.Cells.GetExistingCells(startColumn, Range.RightColumnIndex, false);
            foreach (ICell cell in cells) {
                int columnIndex = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - startColumn);
                if (columnIndex != -1)
                    cell.ClearContent();
            }
        }
        /// <summary>
        /// Rewrites records start to finish inclusive, by list index, into their rows without
        /// clearing them first. Cell-change notifications are turned off so that these writes are
        /// not sent back into the source. The previous flag value, recalculation marks, layout
        /// reset and history clearing are all handled in finally.
        /// </summary>
        void ReadPartDataSource(int start, int finish) {
            bool oldChange = ShouldCellValueChangedNotification;
            ShouldCellValueChangedNotification = false;
            int topRowIndex = TopRowIndex;
            IRowCollection rows = Worksheet.Rows;
            int leftColumnIndex = Range.LeftColumnIndex;
            Worksheet.Workbook.BeginUpdate();
            try {
                for (int i = start; i <= finish; i++) {
                    object recordsource = dataSourceAsBindingList[i];
                    int realRowIndex = TranslateDataSourceOfRealIndex(i) + topRowIndex;
                    ReadDataSourceRow(rows.GetRow(realRowIndex), leftColumnIndex, recordsource);
                }
            } finally {
                Worksheet.Workbook.CalculationChain.MarkupDependentsForRecalculation(this.Range, true);
                Worksheet.WebRanges.ChangeRange(this.Range);
                Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ResetAllLayout | DocumentModelChangeActions.ClearHistory);
                Worksheet.Workbook.EndUpdate();
                ShouldCellValueChangedNotification = oldChange;
            }
        }
        /// <summary>
        /// Reads every bound property of the item and writes it into the row; the row's cells are
        /// fetched once and reused for all columns.
        /// </summary>
        void ReadDataSourceRow(Row row, int startColumn, object item) {
            ICellCollection cells = row.Cells;
            for (int i = 0; i < columnCount; i++) {
                PropertyDescriptor property = sourceProperties[i];
                object propertyValue = property.GetValue(item);
                SetBoundedRangeValue(propertyValue, cells, i, startColumn, property);
            }
        }
        #endregion
        /// <summary>
        /// Rereads one record into its row. A null item leaves the row as it is, though the finally
        /// block still applies changes. clearHistory is true for list-driven updates and false when
        /// called from a sheet-side insert, which keeps that insert in the undo history.
        /// </summary>
        void SetBoundedRangeRowValues(int inDataSourceRowIndex, bool clearHistory) {
            Worksheet.Workbook.BeginUpdate();
            try {
                object rowItem = dataSourceAsBindingList[inDataSourceRowIndex];
                if (rowItem == null) return;
                int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
                ReadDataSourceRow(Worksheet.Rows.GetRow(realRowIndex), Range.LeftColumnIndex, rowItem);
            } finally {
                DocumentModelChangeActions actions = DocumentModelChangeActions.ResetAllLayout;
                if (clearHistory)
                    actions |= DocumentModelChangeActions.ClearHistory;
                Worksheet.Workbook.ApplyChanges(actions);
                Worksheet.Workbook.EndUpdate();
            }
        }
        /// <summary>
        /// Writes only the properties that are neither null nor DBNull, so a freshly added blank
        /// item does not overwrite the newly inserted row with empty values. The row is looked up
        /// on the first value that needs writing, and changes are applied only if something was
        /// written; EndUpdate runs in every case.
        /// </summary>
        void SetBoundedRangeRowValuesIfNotEmpty(object item, int inDataSourceRowIndex) {
            bool applyChanges = false;
            Worksheet.Workbook.BeginUpdate();
            try {
                if (item == null)
                    return;
                ICellCollection cells = null;
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                    PropertyDescriptor property = sourceProperties[columnIndex];
                    object propertyValue = property.GetValue(item);
                    if (propertyValue != null && propertyValue != DBNull.Value) {
                        if (cells == null) {
                            int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
                            cells = Worksheet.Rows.GetRow(realRowIndex).Cells;
                        }
                        SetBoundedRangeValue(propertyValue, cells, columnIndex, Range.LeftColumnIndex, property);
                        applyChanges = true;
                    }
                }
            } finally {
                if (applyChanges) {
                    DocumentModelChangeActions actions = DocumentModelChangeActions.ResetAllLayout;
                    actions |= DocumentModelChangeActions.ClearHistory;
                    Worksheet.Workbook.ApplyChanges(actions);
                }
                Worksheet.Workbook.EndUpdate();
            }
        }
        /// <summary>
        /// Rewrites every bound cell of the record's row except the one in the given cell's column.
        /// It uses SetValueCore directly with notifications off, so these writes raise no
        /// cell-changed handling, and sets the flag to true afterwards. sheetBottomRowIndex holds
        /// the range's left column here.
        /// </summary>
        protected void SetBoundedRangeRowValuesWithout(ICell cell, int inDataSourceRowIndex) {
            int sheetBottomRowIndex = Range.LeftColumnIndex;
            int columnIndex = cell.ColumnIndex;
            this.ShouldCellValueChangedNotification = false;
            try {
                object rowItem = dataSourceAsBindingList[inDataSourceRowIndex];
                if (rowItem == null)
                    return;
                int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
                ICellCollection cells = Worksheet.Rows.GetRow(realRowIndex).Cells;
                for (int inDataSourceColumnIndex = 0; inDataSourceColumnIndex < columnCount; inDataSourceColumnIndex++) {
                    int bodyRealColumnIndex = TranslateOfRealColumnIndex(inDataSourceColumnIndex) + sheetBottomRowIndex;
                    if (bodyRealColumnIndex != columnIndex) {
                        PropertyDescriptor property = sourceProperties[inDataSourceColumnIndex];
                        object value = property.GetValue(rowItem);
                        SetValueCore(cells.GetCell(bodyRealColumnIndex), value, property.PropertyType);
                    }
                }
            } finally {
                Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
                this.ShouldCellValueChangedNotification = true;
            }
        }
        /// <summary>
        /// Turns the property index into a sheet column, converts the value using the property's
        /// type, and then tells the worksheet the cell changed.
        /// </summary>
        void SetBoundedRangeValue(object value, ICellCollection cells, int columnIndex, int startColumn, PropertyDescriptor property) {
            int sheetColumnIndex = TranslateOfRealColumnIndex(columnIndex) + startColumn;
            ICell cell = cells.GetCell(sheetColumnIndex);
            SetValueCore(cell, value, property.PropertyType);
            cell.Worksheet.OnCellValueChanged(cell);
        }
        /// <summary>
        /// Handles an ItemChanged event that names no property. If the record's row is not the one
        /// currently being written from the sheet, the whole row is reread. Otherwise only the
        /// cells whose value differs from the item are overwritten, so the row being edited is not
        /// clobbered by the item's reply.
        /// </summary>
        void ChangedBoundedRangeRowValues(int inDataSourceRowIndex) {
            int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
            if (this.changedCellPosition.Row != realRowIndex)
                SetBoundedRangeRowValues(inDataSourceRowIndex, true);
            else {
                try {
                    object item = dataSourceAsBindingList[inDataSourceRowIndex];
                    if (item == null)
                        return;
                    ICellCollection cells = Worksheet.Rows.GetRow(realRowIndex).Cells;
                    int sheetBottomRowIndex = Range.LeftColumnIndex;
                    for (int inDataSourceColumnIndex = 0; inDataSourceColumnIndex < columnCount; inDataSourceColumnIndex++) {
                        PropertyDescriptor property = sourceProperties[inDataSourceColumnIndex];
                        object propertyValue = property.GetValue(item);
                        int bodyRealColumnIndex = TranslateOfRealColumnIndex(inDataSourceColumnIndex) + sheetBottomRowIndex;
                        ICell cell = cells.GetCell(bodyRealColumnIndex);
                        object cellValue = GetCellValue(cell, inDataSourceColumnIndex, property.PropertyType);
                        if (!IsValuesEqual(propertyValue, cell, cellValue)) {
                            this.ShouldCellValueChangedNotification = false;
                            SetCellValue(cell, propertyValue, property.PropertyType);
                        }
                    }
                } finally {
                    this.ShouldCellValueChangedNotification = true;
                }
            }
        }
        /// <summary>
        /// sourceProperties.IndexOf gives the column; properties past columnCount are not bound and
        /// are ignored, and so is a null item.
        /// </summary>
        void ChangeBoundedRangeValue(int inDataSourceRowIndex, PropertyDescriptor property) {
            // IndexOf returns -1 for an unknown property, which is skipped like an unbound column.
            int inDataSourceColumnIndex = sourceProperties.IndexOf(property);
            if (inDataSourceColumnIndex < 0 || inDataSourceColumnIndex >= columnCount)
                return;
            object item = dataSourceAsBindingList[inDataSourceRowIndex];
            if (item == null)
                return;
            ChangeBoundedRangeValueCore(item, inDataSourceRowIndex, inDataSourceColumnIndex, property);
        }
        /// <summary>
        /// Skips the write when the target cell is the one currently being written back and the
        /// item now holds the same value. For example, a user enters 5 in C4: WriteDataSourceValue
        /// records C4 and 5, the property is set, the list reports ItemChanged, and here 5 equals
        /// newValue, so the cell keeps what the user typed.
        /// </summary>
        void ChangeBoundedRangeValueCore(object item, int inDataSourceRowIndex, int inDataSourceColumnIndex, PropertyDescriptor property) {
            try {
                int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
                int realColumnIndex = TranslateOfRealColumnIndex(inDataSourceColumnIndex) + Range.LeftColumnIndex;
                ICell cell = Worksheet[realColumnIndex, realRowIndex];
                object value = property.GetValue(item);
                if (changedCellPosition.EqualsPosition(cell.Position) && IsValuesEqual(value, cell, newValue))
                    return;
                this.ShouldCellValueChangedNotification = false;
                SetCellValue(cell, value, property.PropertyType);
            } finally {
                this.ShouldCellValueChangedNotification = true;
            }
        }
        /// <summary>
        /// A null or DBNull source value matches only an empty cell. Otherwise the source value's
        /// Equals decides, so a boxed int 5 and a boxed double 5 count as different.
        /// </summary>
        bool IsValuesEqual(object dataSourceValue, ICell currentCell, object currentValue) {
            if (dataSourceValue == null || dataSourceValue == DBNull.Value)
                return currentCell.Value.IsEmpty;
            return dataSourceValue.Equals(currentValue);
        }
        /// <summary>
        /// Scans a block of ten rows starting at the current row across the bound columns. Without
        /// merges it returns false and sets the next scan to start ten rows on. With merges it
        /// returns the smallest merge top row, clamped up to the current row, along with that
        /// merge's left column.
        /// </summary>
        bool CheckMergedCells(int currentRowIndex, int startColumnIndex, int finishColumnIndex, out int firstUncheckedRow, out int leftPositionMergedCells) {
            firstUncheckedRow = currentRowIndex + 10;
            leftPositionMergedCells = -1;
            CellRange block = new CellRange(Worksheet, new CellPosition(startColumnIndex, currentRowIndex), new CellPosition(finishColumnIndex, firstUncheckedRow - 1));
            List<CellRange> mergedCellRanges = Worksheet.MergedCells.GetMergedCellRangesIntersectsRange(block);
            if (mergedCellRanges == null || mergedCellRanges.Count == 0)
                return false;
            foreach (CellRange mergedCellRange in mergedCellRanges)
                if (firstUncheckedRow >= mergedCellRange.TopRowIndex) {
                    firstUncheckedRow = mergedCellRange.TopRowIndex;
                    leftPositionMergedCells = mergedCellRange.LeftColumnIndex;
                }
            if (firstUncheckedRow < currentRowIndex)
                firstUncheckedRow = currentRowIndex;
            return true;
        }
        /// <summary>
        /// Builds the maps between sheet rows and records when hidden rows are skipped. The tables
        /// are created at the first gap and backfilled for the rows before it. For example, top 10,
        /// previous 11, current 14 and index 2 give InDataSourceIndexesTable [0,1,-1,-1,2] and
        /// InRangeIndexesTable [0,1,4], with HiddenRowsCount increased by 2.
        /// </summary>
        void SetValueInRowsReferenceTables(int topRowIndex, int previousRowIndex, int currentRowIndex, int index) {
            int hiddenRowsCount = currentRowIndex - previousRowIndex - 1;
            if (!ExistReferenceTables) {
                if (hiddenRowsCount == 0)
                    return;
                CreateReferenceTables();
                for (int i = (previousRowIndex - topRowIndex), n = 0; n <= i; n++) {
                    InDataSourceIndexesTable.Add(n);
                    InRangeIndexesTable.Add(n);
                }
            }
            for (int i = 0; i < hiddenRowsCount; i++) {
                HiddenRowsCount++;
                InDataSourceIndexesTable.Add(-1);
            }
            InDataSourceIndexesTable.Add(index);
            InRangeIndexesTable.Add(currentRowIndex - topRowIndex);
        }
        /// <summary>
        /// Stores count as the record count. The bottom row counts the hidden rows between records,
        /// e.g. TopRowIndex 10, count 3 and one hidden row give bottom 13; zero records leave the
        /// range one row high at Range.TopRowIndex.
        /// </summary>
        protected virtual void UpdateRange(int count) {
            rowCount = count;
            if (count == 0)
                SetBottomRowInRange(Range.TopRowIndex);
            else
                SetBottomRowInRange(TopRowIndex + count + HiddenRowsCount - 1);
        }
        /// <summary>
        /// Keeps the top-left corner and right column, and replaces Range only when the bottom
        /// actually changes.
        /// </summary>
        protected void SetBottomRowInRange(int bottomRowIndex) {
            if (bottomRowIndex != this.Range.BottomRowIndex)
                this.Range = new CellRange(Worksheet, this.Range.TopLeft, new CellPosition(this.Range.RightColumnIndex, bottomRowIndex));
        }
        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription of this instance's
        /// handler, even when called repeatedly after sheet-side edits.
        /// </summary>
        void SubscribeListChangedEvents() {
            if (dataSourceAsBindingList != null) {
                dataSourceAsBindingList.ListChanged -= OnDataChanged;
                dataSourceAsBindingList.ListChanged += OnDataChanged;
            }
        }
        void UnSubscribeListChangedEvents() {
            if (dataSourceAsBindingList != null)
                dataSourceAsBindingList.ListChanged -= OnDataChanged;
        }
        /// <summary>
        /// Estimates the rows the binding will cover before it is read. A range already taller than
        /// one row is returned as it is. Otherwise items are counted (ICollection.Count including
        /// nulls, or non-null items by enumeration), plus one for a header, e.g. top 5, three items
        /// and a header give rows 5 to 8. The result is clamped to the last sheet row.
        /// </summary>
        protected override CellRange GetPreliminaryRange() {
            if (Range.Height > 1)
                return Range;
            ICollection collection = dataSource as ICollection;
            int itemCount = 0;
            if (collection != null)
                itemCount = collection.Count;
            else
                foreach (object item in (IEnumerable)dataSource)
                    if (item != null) itemCount++;
            if (HasHeader)
                itemCount++;
            int fromRow = Range.TopRowIndex;
            int toRow = fromRow + itemCount - 1;
            int maxRowIndex= IndicesChecker.MaxRowIndex;
            if (SkipHiddenRows) {
                int hiddenRowsCount;
                // Each pass counts the hidden rows in the latest window and extends the end by
                // that many, then checks the newly added rows in turn, until a window has no
                // hidden rows or the end passes the last sheet row.
                do {
                    hiddenRowsCount = Worksheet.Rows.RowsVisibility.GetHiddenRowsCount(fromRow, toRow);
                    fromRow = toRow + 1;
                    toRow = toRow + hiddenRowsCount;
                }
                while (hiddenRowsCount > 0 && toRow <= maxRowIndex);
            }
            return new CellRange(Worksheet, Range.LeftColumnIndex, Range.TopRowIndex, Range.RightColumnIndex, (toRow <= maxRowIndex ? toRow : maxRowIndex));
        }
        /// <summary>
        /// Reports through the worksheet's bounded-range collection with direction RangeUpdate; -1
        /// for the row or column means no particular cell.
        /// </summary>
        protected override void RaiseDataBindingError(DataBindingErrorType errorType, int rowIndex, int columnIndex) {
            Worksheet.BoundedRanges.RaiseDataBindingError(this, new DataBindingErrorEventArgs(errorType, DataBindingDirection.RangeUpdate, rowIndex, columnIndex));
        }
        /// <summary>
        /// Sends each list event to its handler. ItemMoved is also kept for UpdateDataSource, Reset
        /// drops any pending add before reloading, and any other change type, such as
        /// property-descriptor changes, throws NotSupportedException.
        /// </summary>
        protected virtual void OnDataChanged(object sender, ListChangedEventArgs e) {
            ListChangedType changedType = e.ListChangedType;
            int index = e.NewIndex;
            switch (changedType) {
                case ListChangedType.ItemAdded:
                    OnDataChanged_ItemAdded(index);
                    break;
                case ListChangedType.ItemDeleted:
                    OnDataChanged_ItemDeleted(index);
                    break;
                case ListChangedType.ItemChanged:
                    OnDataChanged_ItemChanged(index, e.PropertyDescriptor);
                    break;
                case ListChangedType.ItemMoved:
                    lastItemMovedArg = e;
                    OnDataChanged_ItemMoved(index, e.OldIndex);
                    break;
                case ListChangedType.Reset:
                    EndAddNew();
                    OnDataChangedReset();
                    break;
                default: throw new NotSupportedException("ListChangedType: " + changedType);
            }
        }
        void EndAddNew() {
            this.addNewIndex = -1;
            this.addNewItem = null;
            this.successfullyAdded = false;
        }
        /// <summary>
        /// Handles three cases. An event for the item already pending finishes the add, rereading
        /// its row if a row was inserted. A null item at the pending index simply finishes it.
        /// Anything else starts a new pending add and inserts a sheet row. Sync is expected when
        /// rowCount equals Count - 1 before the insert; for example, rowCount 3 with Count 5 still
        /// inserts the row but then reports DataOutOfSync.
        /// </summary>
        void OnDataChanged_ItemAdded(int index) {
            object newItem = null;
            int itemCount = dataSourceAsBindingList.Count;
            // An index at or past Count leaves newItem null.
            if (index < itemCount)
                newItem = dataSourceAsBindingList[index];
            if (addNewItem == newItem) {
                if (successfullyAdded)
                    SetBoundedRangeRowValues(index, true);
                EndAddNew();
                return;
            }
            if (newItem == null && addNewIndex == index) {
                EndAddNew();
                return;
            }
            addNewIndex = index;
            addNewItem = newItem;
            // A row can be inserted at most at rowCount, the position just after the last shown
            // record; anything further is reported at the row below the range.
            if (index > rowCount) {
                RaiseDataBindingError(DataBindingErrorType.CannotInsertRows, this.Range.BottomRowIndex + 1, -1);
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
                successfullyAdded = false;
                return;
            }
            bool needToRestoreSync = false;
            if (rowCount != itemCount - 1)
                needToRestoreSync = true;
            successfullyAdded = TryAddItemCore(newItem, index);
            if (needToRestoreSync)
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
        }
        /// <summary>
        /// IsReset is raised only around the base row insertion. When this is the first record, the
        /// constructor lookup is retried now that the list has an item, and the range is restored
        /// before the count rises and any non-empty values are written.
        /// </summary>
        bool TryAddItemCore(object newItem, int index) {
            this.IsReset = true;
            bool success = TryInsertRow(index);
            this.IsReset = false;
            if (success) {
                if (rowCount == 0) {
                    if (!HasDefaultConstructor)
                        defaultConstructor = GetDefaultConstructor();
                    RestoreRange();
                }
                rowCount++;
                SetBoundedRangeRowValuesIfNotEmpty(newItem, index);
            }
            return success;
        }
        /// <summary>
        /// An index at or past rowCount is not shown, so only an out-of-sync error is raised. Sync
        /// is expected when rowCount is one more than the list Count after the deletion; the sheet
        /// row is removed either way, and the count drops only if that removal succeeds.
        /// </summary>
        void OnDataChanged_ItemDeleted(int index) {
            if (index >= rowCount) {
                this.RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
                return;
            }
            bool needToRestoreSync = false;
            if (rowCount != dataSourceAsBindingList.Count + 1)
                needToRestoreSync = true;
            this.IsReset = true;
            bool success = TryRemoveRowAt(index);
            this.IsReset = false;
            if (success)
                rowCount--;
            if (needToRestoreSync)
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
        }
        /// <summary>
        /// When the list is sorted and the change may reorder it (no property named, or the sort
        /// property changed), all shown rows are reread first and the formula count is reset; the
        /// changed record itself is then updated by property or as a whole row.
        /// </summary>
        void OnDataChanged_ItemChanged(int index, PropertyDescriptor property) {
            if (index >= rowCount) {
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
                return;
            }
            if (IsSortedDataSource && (property == null || property.Equals(dataSourceAsBindingList.SortProperty))) {
                formulasCount = 0;
                ReadPartDataSource(0, rowCount - 1);
            }
            if (property != null)
                ChangeBoundedRangeValue(index, property);
            else
                ChangedBoundedRangeRowValues(index);
        }
        /// <summary>
        /// Every record between the old and new positions shifts by one, so the whole inclusive
        /// span is reread, e.g. a move from 2 to 5 rewrites rows 2 to 5. A new index equal to
        /// rowCount is accepted.
        /// </summary>
        void OnDataChanged_ItemMoved(int newIndex, int oldIndex) {
            if (newIndex > rowCount || oldIndex >= rowCount) {
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, -1, -1);
                return;
            }
            if (newIndex < oldIndex)
                ReadPartDataSource(newIndex, oldIndex);
            else
                ReadPartDataSource(oldIndex, newIndex);
        }
        /// <summary>
        /// Reloads everything while the workbook uses an empty history, so the reload leaves no
        /// undo step, and switches back in finally. Rows vacated by a shorter result are cleared:
        /// bottom 20 before and 15 after clears 16 to 20, and a now empty range also clears its
        /// single remaining row.
        /// </summary>
        protected virtual void OnDataChangedReset() {
            bool oldIsReseted = IsReset;
            IsReset = true;
            bool isNormalHistory = Worksheet.Workbook.IsNormalHistory;
            if  (isNormalHistory)
                Worksheet.Workbook.SwitchToEmptyHistory(true);
            try {
                formulasCount = 0;
                int bottomRowIndexBefore = Range.BottomRowIndex;
                ReadDataSource();
                int bottomRowIndexAfter = Range.BottomRowIndex + (IsAbsolutelyEmptyRange ? -1 : 0);
                if (bottomRowIndexBefore > bottomRowIndexAfter)
                    ClearCellContents(bottomRowIndexAfter + 1, bottomRowIndexBefore);
            }
            finally {
                if (isNormalHistory)
                    Worksheet.Workbook.SwitchToNormalHistory(true);
                IsReset = oldIsReseted;
            }
        }
        /// <summary>
        /// Clears the full width of the range, including hidden columns, for the given rows,
        /// reporting problems through ErrorHandler.
        /// </summary>
        protected virtual void ClearCellContents(int top, int bottom) {
            Worksheet.ClearContents(new CellRange(Worksheet, new CellPosition(Range.LeftColumnIndex, top), new CellPosition(Range.RightColumnIndex, bottom)), ErrorHandler);
        }
        /// <summary>
        /// Acts only on cells inside the data range. The flag lets a recalculated formula's result
        /// be written back at once instead of being deferred.
        /// </summary>
        public override void OnCellCalculated(ICell cell) {
            CellRange dataRange = GetDataRange();
            if (dataRange == null || !dataRange.ContainsCell(cell.ColumnIndex, cell.RowIndex))
                return;
            this.singleCellCalculatedMode = true;
            try {
                  OnCellValueChangedCore(cell);
            } finally {
                this.singleCellCalculatedMode = false;
            }
        }
        /// <summary>
        /// Writes one edited cell back to its item. A -1 from either translation means a skipped
        /// row or an unbound column, which is ignored. A row past the list's end raises
        /// DataOutOfSync. A formula cell outside single-cell mode, or an empty cell in the sort
        /// column of a sorted list, is only counted, and its write is left to
        /// CalculationCompletedCore.
        /// </summary>
        protected override void OnCellValueChangedCore(ICell cell) {
            if (!this.ShouldCellValueChangedNotification)
                return;
            int inDataSourceRowIndex = TranslateRealOfDataSourceIndex(cell.RowIndex - TopRowIndex);
            int inDataSourceColumnIndex = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - Range.LeftColumnIndex);
            if (inDataSourceRowIndex == -1 || inDataSourceColumnIndex == -1)
                return;
            if (inDataSourceRowIndex >= dataSourceAsBindingList.Count) {
                RaiseDataBindingError(DataBindingErrorType.DataOutOfSync, cell.RowIndex, cell.ColumnIndex);
                return;
            }
            if (cell.HasFormula && !this.singleCellCalculatedMode
                || cell.Value.IsEmpty && IsSortedDataSource && sourceProperties[inDataSourceColumnIndex].Equals(dataSourceAsBindingList.SortProperty)) {
                formulasCount++;
                return;
            }
            ChangeDataSourceValue(cell, inDataSourceRowIndex, inDataSourceColumnIndex);
        }
        protected override void InsertRow(int index) {
            InsertRowCore(index, true);
        }
        /// <summary>
        /// Inserts a record for a new sheet row while unsubscribed, so the list's own ItemAdded
        /// event does not insert a second row. A real binding list appends with AddNew; otherwise
        /// an item from the parameterless constructor is inserted at index. If the list grew by
        /// exactly one, the add is kept pending so its later event can finish it; otherwise the
        /// pending state is cleared.
        /// </summary>
        protected void InsertRowCore(int index, bool readDataSource) {
            UnSubscribeListChangedEvents();
            try {
                int originalItemCount = dataSourceAsBindingList.Count;
                if (index == dataSourceAsBindingList.Count && isBindingList)
                    addNewItem = dataSourceAsBindingList.AddNew();
                else {
                    addNewItem = CreateNewItem();
                    dataSourceAsBindingList.Insert(index, addNewItem);
                }
                if (rowCount == 0) {
                    RestoreRange();
                    if (!HasDefaultConstructor)
                        defaultConstructor = GetDefaultConstructor();
                }
                rowCount++;
                if (dataSourceAsBindingList.Count == originalItemCount + 1) {
                    addNewIndex = index;
                    this.successfullyAdded = true;
                    if (readDataSource)
                        SetBoundedRangeRowValues(index, false);
                } else
                    EndAddNew();
            } finally {
                SubscribeListChangedEvents();
            }
        }
        /// <summary>
        /// Performs the same insertion as InsertRowCore, but then copies the sheet row's existing
        /// cell values into the new item instead of reading the item into the row.
        /// </summary>
        protected override void RestoreRow(int index) {
            UnSubscribeListChangedEvents();
            try {
                int originalItemCount = dataSourceAsBindingList.Count;
                if (index == dataSourceAsBindingList.Count && isBindingList)
                    addNewItem = dataSourceAsBindingList.AddNew();
                else {
                    addNewItem = CreateNewItem();
                    dataSourceAsBindingList.Insert(index, addNewItem);
                }
                if (rowCount == 0)
                    RestoreRange();
                rowCount++;
                if (dataSourceAsBindingList.Count == originalItemCount + 1) {
                    addNewIndex = index;
                    this.successfullyAdded = true;
                    SetDataSourceRowValues(index);
                }
                else
                    EndAddNew();
            } finally {
                SubscribeListChangedEvents();
            }
        }
        /// <summary>
        /// Uses the parameterless constructor found earlier; CanRowsInsert allows sheet-side
        /// insertion only when one exists.
        /// </summary>
        object CreateNewItem() {
            return defaultConstructor.Invoke(new object[0]);
        }
        /// <summary>
        /// Removes the record while unsubscribed so the list's ItemDeleted event does not remove a
        /// second sheet row; with no rows or an empty list it does nothing.
        /// </summary>
        protected override void RemoveRowsCore(int inDataSourceIndex) {
            if (rowCount == 0 || dataSourceAsBindingList.Count == 0)
                return;
            UnSubscribeListChangedEvents();
            try {
                dataSourceAsBindingList.RemoveAt(inDataSourceIndex);
                rowCount--;
            } finally {
                SubscribeListChangedEvents();
            }
        }
        /// <summary>
        /// Filtering is refused only in the hidden-row mode, where hidden rows already stand for
        /// gaps in the records.
        /// </summary>
        protected override IModelErrorInfo CanApplyAutoFilterCore(CellRange filterRange) {
            if (SkipHiddenRows)
                return new DataBindingErrorInfo(ModelErrorType.CannotFilterInBindingRange);
            return null;
        }
        /// <summary>
        /// A real binding list that allows sorting, with isEquals set, is always allowed because
        /// the list sorts itself. Otherwise the cell sort must cover every bound column, ending at
        /// or past the range's right edge and starting at or before the first bound column. The
        /// source must also allow editing and have no read-only properties, because the sorted
        /// values are written back into the items.
        /// </summary>
        protected override IModelErrorInfo CanSortRangeCore(CellRange sortRange, bool isEquals) {
            if (isBindingList && AllowSort && isEquals)
                return null;
            if (sortRange.RightColumnIndex < Range.RightColumnIndex || sortRange.LeftColumnIndex > Range.LeftColumnIndex + TranslateOfRealColumnIndex(0))
                return new DataBindingErrorInfo(ModelErrorType.RangeNotContainAllColumnsOfBindingRange);
            if (!AllowEdit)
                return new DataBindingErrorInfo(ModelErrorType.BindedDataSourceDoesNotAllowEditing);
            if (hasReadOnlyProperties)
                return new DataBindingErrorInfo(ModelErrorType.BindedDataSourcePropertyIsReadonly);
            return null;
        }
        protected override bool ApplySortCore(SortState sortState) {
            SortConditionCollection sortConditions = sortState.SortConditions;
            if (!isBindingList || !AllowSort)
                return false;
            return base.ApplySortCore(sortState);
        }
        /// <summary>
        /// Hands the sort to the list only for a real binding list with AllowSort and exactly one
        /// sort field. A comparer that is not a DefaultVariantValueComparer removes any list sort
        /// and returns false. An unbound column also returns false, and descending order is taken
        /// from the comparer's type.
        /// </summary>
        protected override bool ApplySortCore(IList<ModelSortField> sortFields) {
            if (!isBindingList || sortFields.Count != 1 || !AllowSort)
                return false;
            ModelSortField sortField = sortFields[0];
            if (!(sortField.Comparer is DefaultVariantValueComparer)) {
                dataSourceAsBindingList.RemoveSort();
                return false;
            }
            int inDataSourceColumnIndex = TranslateOfDataSourceColumnIndex(sortField.ColumnOffset);
            if (inDataSourceColumnIndex == -1)
                return false;
            bool isDescending = (sortField.Comparer is DescendingSortVariantValueComparer) ? true : false;
            dataSourceAsBindingList.ApplySort(sourceProperties[inDataSourceColumnIndex], isDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            return true;
        }
        /// <summary>
        /// columnIndex is an offset within the range; columns not bound to a property can always
        /// change.
        /// </summary>
        protected override bool CanPropertyChange(int columnIndex) {
            if (!hasReadOnlyProperties)
                return true;
            int inDataSourceColumnIndex = TranslateOfDataSourceColumnIndex(columnIndex);
            if (inDataSourceColumnIndex == -1)
                return true;
            return !sourceProperties[inDataSourceColumnIndex].IsReadOnly;
        }
        /// <summary>
        /// Converts the intersected columns to offsets from the range's left column and requires
        /// every one of them to be writable.
        /// </summary>
        protected override bool CanPropertiesChange(CellRange intersectedRange) {
            if (!hasReadOnlyProperties)
                return true;
            int endIndex = intersectedRange.RightColumnIndex - Range.LeftColumnIndex;
            for (int i = intersectedRange.LeftColumnIndex - Range.LeftColumnIndex; i <= endIndex; i++)
                if (!CanPropertyChange(i))
                    return false;
            return true;
        }
        protected override bool CanRowsInsert(int inSheetRowIndex) {
            return this.HasDefaultConstructor;
        }
        protected override bool ContainsIntersectingRangeUnhiddenSkipRows(CellRange intersectingRange) {
            if (!SkipHiddenRows || !ExistReferenceTables)
                return false;
            int rangeTopRowIndex = this.TopRowIndex;
            int topInsertRangeIndex = Math.Max(this.TopRowIndex, intersectingRange.TopRowIndex);
            for (int i = intersectingRange.BottomRowIndex; i >= topInsertRangeIndex; i--) {
                if (InDataSourceIndexesTable[i - rangeTopRowIndex] == -1 && Worksheet.IsRowVisible(i))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts an index equal to Count, the position just after the last record where a new
        /// record would be appended.
        /// </summary>
        protected override bool IncludeDataBindingThisRow(int inDataSourceRowIndex) {
            if (inDataSourceRowIndex <= dataSourceAsBindingList.Count)
                return true;
            return false;
        }
        /// <summary>
        /// Trims a range that reaches below the last record so that it ends at that record's sheet
        /// row. It returns null when even the first data row (after the header when includeHeader
        /// is set) lies past the records. A bottom within the list, or exactly at Count while
        /// rowCount equals Count, keeps the range unchanged.
        /// </summary>
        protected override CellRange CorrectRangeForDataBinding(CellRange intersectingRange, bool includeHeader) {
            int dataSourceCount = dataSourceAsBindingList.Count;
            int inDataSourceBottomRowIndex = FindInDataSourceIndex(intersectingRange.BottomRowIndex - TopRowIndex);
            if (inDataSourceBottomRowIndex < dataSourceCount || (inDataSourceBottomRowIndex == dataSourceCount && dataSourceCount == RowCount))
                return intersectingRange;
            int inDataSourceTopRowIndex = FindInDataSourceIndex(intersectingRange.TopRowIndex - TopRowIndex + (includeHeader ? 1 : 0));
            if (inDataSourceTopRowIndex >= dataSourceCount)
                return null;
            int realBottomRowIndex = TranslateDataSourceOfRealIndex(dataSourceCount - 1) + TopRowIndex;
            return new CellRange(Worksheet, intersectingRange.TopLeft, new CellPosition(intersectingRange.RightColumnIndex, realBottomRowIndex));
        }
        protected override bool NeedToCreateInsertedHistoryItem(int inSheetRowIndex) {
            return AllowRemove && !hasReadOnlyProperties;
        }
        /// <summary>
        /// Re-creating removed records needs AllowNew and writable properties. With a constructor,
        /// items can be inserted anywhere; without one, only AddNew on a real binding list is
        /// available, and InsertRowCore uses it only to append, so the removed rows must end at the
        /// last record.
        /// </summary>
        protected override bool NeedToCreateRemovedHistoryItem(CellRange removingRange) {
            if (!AllowNew || hasReadOnlyProperties)
                return false;
            if (defaultConstructor != null)
                return true;
            if (!isBindingList)
                return false;
            return NeedToCreateRemovedHistoryItemCore(removingRange);
        }
        /// <summary>
        /// Walks up from the range's bottom to the first row that maps to a record and requires
        /// that record to be the last one shown; a range with no mapped row is accepted.
        /// </summary>
        protected virtual bool NeedToCreateRemovedHistoryItemCore(CellRange removingRange) {
            int currentBottomRowIndex = removingRange.BottomRowIndex;
            int minTopRowIndex = removingRange.TopRowIndex;
            int inDataSourceIndex;
            do {
                inDataSourceIndex = TranslateRealOfDataSourceIndex( currentBottomRowIndex - TopRowIndex);
                if (inDataSourceIndex != -1)
                    return inDataSourceIndex == rowCount - 1;
                currentBottomRowIndex--;
            } while (currentBottomRowIndex >= minTopRowIndex);
            return true;
        }
        /// <summary>
        /// Runs the deferred write-back only when some cell values were counted instead of written.
        /// </summary>
        protected override void CalculationCompletedCore() {
            if (formulasCount == 0)
                return;
            UpdateDataSource();
        }
        /// <summary>
        /// Writes every shown row back to its item after calculation. The source is enumerated
        /// alongside the sheet rows, and the row enumerator is advanced until it reaches each
        /// record's row. The formula count is reset and then rebuilt from the formula cells met in
        /// this pass. When a write moves the item inside a sorted list, the record counter jumps
        /// past its new index.
        /// </summary>
        void UpdateDataSource() {
            formulasCount = 0;
            int topRowIndex = TopRowIndex;
            IEnumerator<Row> rows = Worksheet.Rows.GetOrCreateAllRows(topRowIndex, Range.BottomRowIndex).GetEnumerator();
            IEnumerable sourceEnumerable = dataSource as IEnumerable;
            int dataSourceIndex = 0; int realRowIndex;
            foreach (object item in sourceEnumerable) {
                if (item != null) {
                    if (dataSourceIndex >= rowCount)
                        return;
                    realRowIndex = TranslateDataSourceOfRealIndex(dataSourceIndex) + topRowIndex;
                    // The empty loop body only advances the row enumerator; rows come in ascending
                    // order, so it moves forward until it reaches the record's row or runs out.
                    do {
                    } while (rows.MoveNext() && rows.Current.Index != realRowIndex);
                    lastItemMovedArg = null;
                    WriteDataSourceRow(dataSourceIndex, rows.Current, item);
                    if (lastItemMovedArg != null && lastItemMovedArg.NewIndex > dataSourceIndex)
                        dataSourceIndex = lastItemMovedArg.NewIndex;
                    dataSourceIndex++;
                }
            }
        }
        /// <summary>
        /// Visits existing cells of the row, counting each formula cell, and stops right after a
        /// write that caused an ItemMoved event, because the item no longer sits at this index.
        /// </summary>
        void WriteDataSourceRow(int inDataSourceRowIndex, Row row, object item) {
            int startColumn = Range.LeftColumnIndex;
            IEnumerable<ICell> cells = row.Cells.GetExistingCells(startColumn, Range.RightColumnIndex, false);
            foreach (var cell in cells) {
                if (cell.HasFormula)
                    formulasCount++;
                int columnIndex = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - startColumn);
                if (columnIndex != -1) {
                    WriteDataSourceValue(cell, inDataSourceRowIndex, columnIndex, item, true);
                    if(lastItemMovedArg != null)
                        return;
                }
            }
        }
        /// <summary>
        /// Copies existing sheet cells into the item without recording the cell position, so the
        /// item's replies are processed normally.
        /// </summary>
        protected void SetDataSourceRowValues(int inDataSourceRowIndex) {
            object item = dataSourceAsBindingList[inDataSourceRowIndex];
            if (item == null)
                return;
            int realRowIndex = TranslateDataSourceOfRealIndex(inDataSourceRowIndex) + TopRowIndex;
            int startColumn = Range.LeftColumnIndex;
            Row row = Worksheet.Rows.GetRow(realRowIndex);
            IEnumerable<ICell> cells = row.Cells.GetExistingCells(startColumn, Range.RightColumnIndex, false);
            foreach (var cell in cells) {
                int columnIndex = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - startColumn);
                if (columnIndex != -1)
                    WriteDataSourceValue(cell, inDataSourceRowIndex, columnIndex, item, false);
            }
        }
        void ChangeDataSourceValue(ICell cell, int inDataSourceRowIndex, int inDataSourceColumnIndex) {
            object item = dataSourceAsBindingList[inDataSourceRowIndex];
            if (item == null)
                return;
            WriteDataSourceValue(cell, inDataSourceRowIndex, inDataSourceColumnIndex, item, true);
        }
        /// <summary>
        /// Read-only properties are skipped, and the cell value is converted to the property's type
        /// and compared first, so an unchanged value causes no write. needRemember records the cell
        /// and value so the ItemChanged reply for this write is ignored.
        /// </summary>
        void WriteDataSourceValue(ICell cell, int inDataSourceRowIndex, int inDataSourceColumnIndex, object item, bool needRemember) {
            PropertyDescriptor sourceProperty = sourceProperties[inDataSourceColumnIndex];
            if (sourceProperty.IsReadOnly)
                return;
            object newValue = GetCellValue(cell, inDataSourceColumnIndex, sourceProperty.PropertyType);
            if (IsDataSourceValuesEqual(item, newValue, sourceProperty, cell))
                return;
            if (needRemember) {
                RememberAndChangeDataSourceItemValue(cell.Position, item, newValue, sourceProperty);
                return;
            }
            ChangeDataSourceItemValue(item, newValue, sourceProperty);
        }
        /// <summary>
        /// For a null or DBNull property, a null new value counts as equal. A non-null new value
        /// counts as equal only with the default converter and an empty cell, and with a custom
        /// converter it always counts as different. Otherwise the property value's Equals decides.
        /// </summary>
        bool IsDataSourceValuesEqual(object item, object newValue, PropertyDescriptor sourceProperty, ICell cell) {
            object sourcePropertyValue = sourceProperty.GetValue(item);
            if (sourcePropertyValue == null || sourcePropertyValue == DBNull.Value) {
                if (newValue != null && newValue != DBNull.Value)
                    return !isCustomConverter ? cell.Value.IsEmpty : false;
                return true; 
            }
            return sourcePropertyValue.Equals(newValue);
        }
        /// <summary>
        /// The position and value are set only for the duration of the synchronous property write,
        /// so only events raised during that write see them.
        /// </summary>
        void RememberAndChangeDataSourceItemValue(CellPosition cellPosition, object item, object value, PropertyDescriptor sourceProperty) {
            this.changedCellPosition = cellPosition;
            this.newValue = value;
            ChangeDataSourceItemValue(item, value, sourceProperty);
            this.changedCellPosition = CellPosition.InvalidValue;
            this.newValue = null;
        }
        /// <summary>
        /// Wraps the write in BeginEdit and EndEdit. A failed write is cancelled and rethrown,
        /// as a write to a plain record would throw.
        /// </summary>
        void ChangeDataSourceItemValue(object item, object newValue, PropertyDescriptor sourceProperty) {
            IEditableObject editableObject = item as IEditableObject;
            if (editableObject != null) {
                editableObject.BeginEdit();
                try {
                    ChangeDataSourceItemValueCore(item, newValue, sourceProperty);

                } catch  {
                    editableObject.CancelEdit();
                    throw;
                }
                editableObject.EndEdit();
            } else
                ChangeDataSourceItemValueCore(item, newValue, sourceProperty);
        }
        /// <summary>
        /// A null value with the default converter resets the property when it can be reset, or
        /// else sets the property type's default object; a custom converter's value, null included,
        /// is set as it is.
        /// </summary>
        void ChangeDataSourceItemValueCore(object item, object newValue, PropertyDescriptor sourceProperty) {
            if (newValue != null || isCustomConverter)
                sourceProperty.SetValue(item, newValue);
            else {
                if (sourceProperty.CanResetValue(item))
                    sourceProperty.ResetValue(item);
                else
                    sourceProperty.SetValue(item, DefaultVariantValueConverter.CreateDefaultObject(sourceProperty.PropertyType));
            }
        }
        public override IBoundedRange ConvertToDataBoundTable(Table table) {
            return new DataBoundTable(this, table);
        }
        /// <summary>
        /// Deliberately does nothing here.
        /// </summary>
        protected override void OnAfterSingleRangeInserted(CellRange range, RemoveCellMode mode) {  }
        public override long GetRowCount() {
            return rowCount;
        }
        /// <summary>
        /// difference may be negative when rows are removed.
        /// </summary>
        protected override void ChangeRowCount(int difference) {
            this.rowCount += difference;
        }
        protected virtual void RestoreRange() {
            if (IsAbsolutelyEmptyRange)
                ResizeRange(0, 0, 0, -1);
        }
        /// <summary>
        /// Detaches the list handler before dropping the references, so no further list events
        /// reach this instance.
        /// </summary>
        protected override void DisposeCore(bool disposeDataSource) {
            UnSubscribeListChangedEvents();
            dataSource = null;
            sourceProperties = null;
            dataSourceAsBindingList = null;
        }
    }
}
