/*
 * Turns a worksheet cell range into a data source for data binding. The constructor reads the
 * options, runs the binding, visible-column and hidden-row checks, and builds one property
 * descriptor per data column, then wraps itself in a RangeDataSource. After that, cell edits, row
 * inserts and removals, recalculation and sorting in the sheet are passed on to the data source as
 * ListChanged notifications. The copy constructor takes over another instance's descriptor
 * collection and data source and points both at the new instance. DisposeCore either disposes the
 * data source or invalidates it and detaches the descriptors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;

namespace DevExpress.XtraSpreadsheet.Model {
	public class BoundedRangeSender : BoundedRange {
		#region Fields
		RangeDataSource dataSource;
		/// <summary>
		/// Built once in the constructor and handed on unchanged to copies; each descriptor holds a
		/// reference back to its owning range.
		/// </summary>
		PropertyDescriptorCollection propertyDescriptorCollectionCache;
		/// <summary>
		/// Optional comparer from the options; when null, sorting falls back to the base class
		/// comparers.
		/// </summary>
		IComparer<CellValue> cellValueComparer;
		#endregion
		public BoundedRangeSender(Worksheet worksheet, Range nativeRange, CellRange range, IErrorHandler errorHandler, RangeDataSourceOptions options, API.Native.Implementation.IVariantValueConverter converter)
			: base(worksheet, options, errorHandler, converter) {
			this.Range = range;
			// Null options are replaced with defaults only from here on; the base constructor has
			// already received the original value.
			if (options == null)
				options = new RangeDataSourceOptions();
			this.EditingOptions = options.EditingOptions;
			this.PreserveFormulas = options.PreserveFormulas;
			this.HasHeader = options.UseFirstRowAsHeader;
			this.cellValueComparer = options.CellValueComparer;
			this.CheckAnotherDataBinding();
			this.CheckVisibleColumns(Range.LeftColumnIndex, Range.RightColumnIndex, false);
			this.CheckHiddenRows();
			// Runs after HasHeader is set, because the descriptors take their names from the
			// header row when there is one.
			this.propertyDescriptorCollectionCache = new PropertyDescriptorCollection(this.GetPropertyDescriptors(nativeRange, options));
			this.dataSource = CreateDataSource(options);
		}
		public BoundedRangeSender(BoundedRangeSender other)
			: base(other) {
			this.cellValueComparer = other.cellValueComparer;
			ChangeReferencesInPropertyDescriptorCollection(other.propertyDescriptorCollectionCache);
			ChangeReferencesInDataSource(other.dataSource);
		}
		public override object DataSource { get { return dataSource; } }
		public override PropertyDescriptorCollection PropertyDescriptorCollection { get { return propertyDescriptorCollectionCache; } }
		protected override bool CanRemoveLastRow { get { return false; } }
		/// <summary>
		/// Creation happens inside one workbook update batch that also applies ClearHistory, so the
		/// undo history is cleared in the same batch.
		/// </summary>
		RangeDataSource CreateDataSource(RangeDataSourceOptions options) {
			Worksheet.Workbook.BeginUpdate();
			RangeDataSource rangeDataSource = new RangeDataSource(this, options.EditingOptions);
			Worksheet.Workbook.ApplyChanges(DocumentModelChangeActions.ClearHistory);
			Worksheet.Workbook.EndUpdate();
			return rangeDataSource;
		}
		PropertyDescriptor[] GetPropertyDescriptors(Range nativeRange, RangeDataSourceOptions options) {
			IDataSourceColumnTypeDetector defaultTypeDetector = new DefaultColumnTypeDetector();
			IDataSourceColumnTypeDetector typeDetector = options.DataSourceColumnTypeDetector;
			// With an index table, only the listed columns become properties. For example, a range
			// 5 wide with table [0, 2, 3] gives 3 descriptors with data-source offsets 0, 2 and 3.
			int count = InRangeColumnIndexesTable == null ? Range.Width : InRangeColumnIndexesTable.Count;
			string[] propertiesName = HasHeader ? ReadHeader(count) : null;
			PropertyDescriptor[] result = new PropertyDescriptor[count];
			for (int i = 0; i < count; i++) {
				int offsetColumnInDataSource = InRangeColumnIndexesTable == null ? i : InRangeColumnIndexesTable[i];
				string name = GetPropertyName(typeDetector, defaultTypeDetector, propertiesName, result, i, offsetColumnInDataSource, nativeRange);
				Type type = GetPropertyType(typeDetector, defaultTypeDetector, i, offsetColumnInDataSource, nativeRange);
				// The descriptor stores both the data-source offset and its position i, and is
				// read-only whenever AllowEdit is false.
				result[i] = new RangeDataRowPropertyDescriptor(name, type, offsetColumnInDataSource, i, !AllowEdit, this);
			}
			return result;
		}
		/// <summary>
		/// A name is chosen in this order: the custom detector's name, then the header text, then a
		/// default name. Detector and header names that repeat an earlier column throw, while
		/// default names are retried until unique.
		/// </summary>
		string GetPropertyName(IDataSourceColumnTypeDetector typeDetector, IDataSourceColumnTypeDetector defaultDetector, string[] propertiesNames, PropertyDescriptor[] properties, int index, int offsetColumnInDataSource, Range nativeRange) {
			// With no detector and no header, the default name is returned as is, without a
			// duplicate check.
			if (typeDetector == null && !HasHeader)
				return defaultDetector.GetColumnName(index, offsetColumnInDataSource, nativeRange);
			string result = null;
			if (typeDetector != null)
				result = typeDetector.GetColumnName(index, offsetColumnInDataSource, nativeRange);
			if (HasHeader && string.IsNullOrEmpty(result))
				result = propertiesNames[index];
			if (!string.IsNullOrEmpty(result)) {
				if (CheckDuplicateName(properties, index, result))
					throw new ArgumentException(string.Format("Range has a header. Column name \"{0}\" is duplicate", result));
				return result;
			}
			// Only the index passed to the default detector grows. For example, if the default
			// name for index 2 repeats an earlier header name, indexes 3, 4 and so on are tried
			// until a new name turns up.
			for (int i = index; ; i++) {
				result = defaultDetector.GetColumnName(i, offsetColumnInDataSource, nativeRange);
				if (!CheckDuplicateName(properties, index, result))
					break;
			}
			return result;
		}
		/// <summary>
		/// Only cells that exist in the top row are read, so missing cells leave null entries,
		/// which GetPropertyName then replaces with default names.
		/// </summary>
		string[] ReadHeader(int count) {
			int currentColumnIndex = Range.LeftColumnIndex;
			string[] result = new string[count];
			IEnumerable<ICell> cells = Worksheet.Rows[Range.TopRowIndex].Cells.GetExistingCells(currentColumnIndex, Range.RightColumnIndex, false);
			foreach (ICell cell in cells) {
				int offsetColumnInDataSource = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - currentColumnIndex);
				// -1 means the sheet column has no data-source column, so its header text is
				// skipped.
				if (offsetColumnInDataSource != -1) {
					result[offsetColumnInDataSource] = 
						cell.Value.ToText(Worksheet.DataContext).GetTextValue(Worksheet.SharedStringTable);
				}
			}
			return result;
		}
		/// <summary>
		/// Only descriptors before index are checked, because later ones are not built yet. The
		/// comparison is case-sensitive and uses the workbook culture.
		/// </summary>
		bool CheckDuplicateName(PropertyDescriptor[] properties, int index, string newName) {
			System.Globalization.CultureInfo culture = Worksheet.DataContext.Culture;
			for (int i = 0; i < index; i++)
				if (string.Compare(properties[i].Name, newName, false, culture) == 0)
					return true;
			return false;
		}
		Type GetPropertyType(IDataSourceColumnTypeDetector typeDetector, IDataSourceColumnTypeDetector defaultDetector, int index, int offsetColumnInDataSource, Range nativeRange) {
			if (typeDetector == null)
				return defaultDetector.GetColumnType(index, offsetColumnInDataSource, nativeRange);
			Type result = typeDetector.GetColumnType(index, offsetColumnInDataSource, nativeRange);
			// A null from a custom detector is an error, but the default detector's result is used
			// without this check.
			if (result == null)
				throw new ArgumentException("DataSourceColumnTypeDetector returns null instead of the column type (column index = " + index + ")");
			return result;
		}
		void ChangeReferencesInPropertyDescriptorCollection(PropertyDescriptorCollection propertyDescriptorCollectionOfOther) {
			this.propertyDescriptorCollectionCache = propertyDescriptorCollectionOfOther;
			ChangeInnerReferencesInPropertyDescriptorCollection(this);
		}
		/// <summary>
		/// Passing null detaches every descriptor from any range, as DisposeCore does.
		/// </summary>
		void ChangeInnerReferencesInPropertyDescriptorCollection(BoundedRangeSender newBoundedRange) {
			for (int i = 0; i < propertyDescriptorCollectionCache.Count; i++)
				((RangeDataRowPropertyDescriptor)propertyDescriptorCollectionCache[i]).ChangeBoundedRange(newBoundedRange);
		}
		void ChangeReferencesInDataSource(RangeDataSource otherDataSource) {
			dataSource = otherDataSource;
			dataSource.ChangeBoundedRange(this);
		}
		/// <summary>
		/// When the data source is kept, it is invalidated and the descriptors are cut loose
		/// instead. In both cases this instance then drops all its references.
		/// </summary>
		protected override void DisposeCore(bool disposeDataSource) {
			if (disposeDataSource)
				dataSource.SetDisposed(this);
			else {
				dataSource.Invalidate();
				ChangeInnerReferencesInPropertyDescriptorCollection(null);
			}
			dataSource = null;
			this.propertyDescriptorCollectionCache = null;
			cellValueComparer = null;
		}
		protected override void RaiseDataBindingError(DataBindingErrorType errorType, int rowIndex, int columnIndex) {
			// Errors from this range are reported in the DataSourceUpdate direction.
			Worksheet.BoundedRanges.RaiseDataBindingError(this, new DataBindingErrorEventArgs(errorType, DataBindingDirection.DataSourceUpdate, rowIndex, columnIndex));
		}
		#region Sorting
		/// <summary>
		/// Builds a single sort field from the descriptor's ColumnIndex and passes it to the shared
		/// sort routine.
		/// </summary>
		public void Sort(PropertyDescriptor property, bool ascending) {
			RangeDataRowPropertyDescriptor descriptor = (RangeDataRowPropertyDescriptor)property;
			ModelSortField field = CreateSortField(descriptor.ColumnIndex, ascending);
			IList<ModelSortField> sortFields = new List<ModelSortField>();
			sortFields.Add(field);
			SortCore(sortFields);
		}
		protected override bool ApplySortCore(IList<ModelSortField> sortFields) {
			// Returning false for multi-column sorts or unmapped columns leaves the request
			// unhandled here.
			if (sortFields.Count != 1)
				return false;
			ModelSortField field = sortFields[0];
			int offsetColumnInDataSourceIndex = TranslateOfDataSourceColumnIndex(field.ColumnOffset);
			if (offsetColumnInDataSourceIndex == -1)
				return false;
			bool descending = false;
			// Only default comparers are replaced by the custom comparer. Direction is read only
			// in this branch, so any other comparer is reported as ascending.
			if (field.Comparer is DefaultVariantValueComparer) {
				descending = field.Comparer is DescendingSortVariantValueComparer;
				if (cellValueComparer != null) {
					if (descending)
						field.Comparer = new ApiCellValueComparer(Worksheet.DataContext, new OppositeCellValueComparer(cellValueComparer));
					else
						field.Comparer = new ApiCellValueComparer(Worksheet.DataContext, cellValueComparer);
				}
			}
			// Sorting and the notifications share one update batch, so the workbook ends the
			// update even if sorting throws.
			Worksheet.Workbook.BeginUpdate();
			try {
				SortCore(sortFields);
				this.dataSource.SetSortingProperties(this.propertyDescriptorCollectionCache[offsetColumnInDataSourceIndex], descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
				// A Reset tells bound controls to reload every row, since sorting moves rows
				// arbitrarily.
				dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
			}
			finally {
				Worksheet.Workbook.EndUpdate();
			}
			return true;
		}
		protected override IComparer<VariantValue> SetComparer(bool ascending) {
			if (cellValueComparer == null)
				return base.SetComparer(ascending);
			if (ascending)
				return new ApiCellValueComparer(Worksheet.DataContext, cellValueComparer);
			return new ApiCellValueComparer(Worksheet.DataContext, new OppositeCellValueComparer(cellValueComparer));
		}
		/// <summary>
		/// Reverses an ascending comparer: a result of 1 becomes -1 and the other way round, giving
		/// descending order.
		/// </summary>
		class OppositeCellValueComparer : IComparer<CellValue> {
			IComparer<CellValue> comparer;
			public OppositeCellValueComparer(IComparer<CellValue> comparer) {
				this.comparer = comparer;
			}
			#region IComparer<CellValue> Members
			public int Compare(CellValue x, CellValue y) {
				return comparer.Compare(x, y) * -1;
			}
			#endregion
		}
		#endregion
		/// <summary>
		/// Rebinds the same data source to a table through a table-aware wrapper.
		/// </summary>
		public override IBoundedRange ConvertToDataBoundTable(Table table) {
			return new DataSourceRangeBoundTable(this, table);
		}
		#region Notifications
		protected override void OnAfterSingleRangeInserted(CellRange range, RemoveCellMode mode) { }
		public override long GetRowCount() {
			// Hidden rows and the header are not data rows. For example, a height of 10 with 2
			// hidden rows and a header gives 7 rows.
			return Range.Height - HiddenRowsCount - (HasHeader ? 1 : 0);
		}
		protected override void ChangeRowCount(int difference) { }
		protected override void OnCellValueChangedCore(ICell cell) {
			// Sheet positions are translated to data-source row and column; -1 in either means the
			// cell is not mapped to bound data, so no event is raised.
			int rowIndex = TranslateRealOfDataSourceIndex(cell.RowIndex - TopRowIndex);
			int offsetColumnInDataSourceIndex = TranslateOfDataSourceColumnIndex(cell.ColumnIndex - Range.LeftColumnIndex);
			if (offsetColumnInDataSourceIndex == -1 || rowIndex == -1)
				return;
			PropertyDescriptor property = this.propertyDescriptorCollectionCache[offsetColumnInDataSourceIndex];
			dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, rowIndex, property));
		}
		protected override void InsertRow(int index) {
			if (!ShouldProcessNotification)
				return;
			// Inserted and restored rows both appear to bound controls as ItemAdded at the same
			// index.
			dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}
		protected override void RestoreRow(int index) {
			if (!ShouldProcessNotification)
				return;
			dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}
		protected override void RemoveRowsCore(int index) {
			if (!ShouldProcessNotification)
				return;
			dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}
		protected override void CalculationCompletedCore() {
			if (!ShouldProcessNotification)
				return;
			// After recalculation any bound cell may have changed, so the whole list is reset.
			dataSource.RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		/// <summary>
		/// On this side of the binding, property changes and row inserts are never blocked.
		/// </summary>
		protected override bool CanPropertyChange(int columnIndex) {
			return true;
		}
		protected override bool CanPropertiesChange(CellRange intersectedRange) {
			return true;
		}
		protected override bool CanRowsInsert(int inSheetRowIndex) {
			return true;
		}
		#endregion
		protected override IModelErrorInfo CanApplyAutoFilterCore(CellRange filterRange) {
			bool isWholeDataSourceRange = filterRange.EqualsPosition(Range) || filterRange.EqualsPosition(GetDataRange());
			// A filter over only part of the range is refused only when hidden rows are skipped.
			if (!isWholeDataSourceRange && SkipHiddenRows)
				return new DataBindingErrorInfo(ModelErrorType.CannotFilterPartDataSourceRange);
			return null;
		}
		protected override IModelErrorInfo CanSortRangeCore(CellRange sortRange, bool isEquals) {
			// Sorting exactly the bound range needs AllowSort. Sorting a different range that
			// touches it needs editing rights and, when formulas are preserved, no formulas in
			// that range.
			if (!AllowSort & isEquals)
				return new DataBindingErrorInfo(ModelErrorType.UnableToSortRangeContainsBindingRange);
			if (!isEquals && !AllowEdit)
				return new DataBindingErrorInfo(ModelErrorType.BindedDataSourceDoesNotAllowEditing);
			if (!isEquals && PreserveFormulas && HasRangeFormulas(sortRange))
				return new DataBindingErrorInfo(ModelErrorType.CannotBeModifiedCellsWithFormulasInBindingRange);
			return null;
		}
		/// <summary>
		/// No row is excluded from binding and intersecting ranges are used unchanged, so the whole
		/// Range takes part.
		/// </summary>
		protected override bool ContainsIntersectingRangeUnhiddenSkipRows(CellRange intersectingRange) { return false; }
		protected override bool IncludeDataBindingThisRow(int rowIndex) {
			return true;
		}
		protected override CellRange CorrectRangeForDataBinding(CellRange intersectingRange, bool includeHeader) {
			return intersectingRange;
		}
		/// <summary>
		/// Row inserts and removals always create history items.
		/// </summary>
		protected override bool NeedToCreateInsertedHistoryItem(int inRangeRowIndex) {
			return true;
		}
		protected override bool NeedToCreateRemovedHistoryItem(CellRange removingRange) {
			return true;
		}
		protected override CellRange GetPreliminaryRange() {
			return Range;
		}
	}
}
