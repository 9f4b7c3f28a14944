/*
 * Keeps a worksheet's public data bindings in step with the model's list of bounded ranges. Each
 * binding is a native wrapper in InnerList, paired with a model object at the same index in
 * ModelWorksheet.BoundedRanges, and every add and remove updates both lists together. Binding to
 * an external source first prepares the source and its property descriptors, then builds a model
 * receiver or data-bound table, registers it, and only then reads the data. Exposing a range as a
 * data source builds a sender instead. Table events are subscribed only while the collection is
 * non-empty, so that adding, removing or clearing tables can reattach or drop the affected
 * bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.Data.Utils;
using DevExpress.DataAccess.Native.ObjectBinding;
using DevExpress.Office;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DataBoundTable = DevExpress.XtraSpreadsheet.Model.DataBoundTable;
using DataSourceRangeBoundTable = DevExpress.XtraSpreadsheet.Model.DataSourceRangeBoundTable;
using Cell = DevExpress.XtraSpreadsheet.Model.Cell;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	/// <summary>
	/// InnerList and ModelWorksheet.BoundedRanges must stay index-aligned, because RemoveAtCore and
	/// AssociateTableWithBindingRange address both lists by the same position.
	/// </summary>
	class NativeBindingRangeCollection : NativeCollectionBase<WorksheetDataBinding, NativeWorksheetDataBinding, IBoundedRange>, WorksheetDataBindingCollection {
		/// <summary>
		/// At construction it subscribes only to data-source disposal and to model binding errors;
		/// table events wait until the first binding is added.
		/// </summary>
		public NativeBindingRangeCollection(NativeWorksheet worksheet)
			: base(worksheet) {
			Worksheet.ModelWorkbook.InternalAPI.RangeDataSourceDisposed += OnRangeDataSourceDisposed;
			ModelWorksheet.BoundedRanges.OnError += RaiseDataBindingError;
		}
		public override int ModelCollectionCount { get { return ModelWorksheet.BoundedRanges.Count; } }
		public override IEnumerable<IBoundedRange> GetModelItemEnumerable() {
			return ModelWorksheet.BoundedRanges;
		}
		protected override void ClearModelObjects() {
			// Walks from the end so that removing an item never shifts the indices still to be
			// visited. The final unsubscribe also covers a collection that was already empty.
			for(int i = Count - 1; i >= 0; i--) {
				RemoveModelObjectAt(i);
			}
			UnsubscribeTablesEvents();
		}
		protected override NativeWorksheetDataBinding CreateNativeObject(IBoundedRange modelObject) {
			return new NativeWorksheetDataBinding(Worksheet, modelObject);
		}
		NativeWorksheetTableDataBinding CreateNativeObject(DataBoundTable modelObject) {
			return new NativeWorksheetTableDataBinding(Worksheet, modelObject);
		}
		NativeWorksheetTableDataBinding CreateNativeObject(DataSourceRangeBoundTable modelObject) {
			return new NativeWorksheetTableDataBinding(Worksheet, modelObject);
		}
		protected override void InvalidateItem(NativeWorksheetDataBinding item) {
			item.Invalidate();
		}
		protected override void RemoveModelObjectAt(int index) {
			RemoveAtCore(index);
		}
		#region dataSource API
		public WorksheetDataBinding CreateDataSource(Spreadsheet.Range range) {
			return CreateDataSource(range, null);
		}
		public WorksheetDataBinding CreateDataSource(Spreadsheet.Range range, RangeDataSourceOptions options) {
			// Rejects any merged cell inside the range, then relies on GetDataSource having
			// appended the new binding as the last item.
			CheckMergedCells(range);
			GetDataSource(range, options);
			return InnerList[Count - 1];
		}
		public WorksheetDataBinding BindToDataSource(object dataSource) {
			return BindToDataSource(dataSource, 0, 0, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetDataBinding BindToDataSource(object dataSource, int rowIndex, int columnIndex) {
			return BindToDataSource(dataSource, rowIndex, columnIndex, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetDataBinding BindToDataSource(object dataSource, int rowIndex, int columnIndex, ExternalDataSourceOptions options) {
			// The source may be replaced here (a DataTable by its DefaultView, a non-enumerable
			// object by a typed list), so the prepared value is the one handed to the model
			// object.
			dataSource = PreparуDataSource(dataSource, rowIndex, columnIndex);
			PropertyDescriptorCollection properties = GetSourceProperties(dataSource, options);
			BoundedRangeReceiver modelObject = new BoundedRangeReceiver(ModelWorksheet, dataSource, rowIndex, columnIndex, properties, ApiErrorHandler.Instance, options, InitConverter(options));
			NativeWorksheetDataBinding nativeObject = CreateNativeObject(modelObject);
			Add(modelObject, nativeObject);
			// Data is read only after Add, so the binding is already in both lists, and table
			// events are subscribed, while the cells are filled.
			modelObject.ReadDataSource();
			return nativeObject;
		}
		public WorksheetDataBinding BindToDataSource(object dataSource, Spreadsheet.Range range) {
			return BindToDataSource(dataSource, range, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetDataBinding BindToDataSource(object dataSource, Spreadsheet.Range range, ExternalDataSourceOptions options) {
			// Only the top-left corner of the range is passed on; the rest of its size is ignored
			// here.
			return BindToDataSource(dataSource, range.TopRowIndex, range.LeftColumnIndex, options);
		}
		public WorksheetTableDataBinding BindTableToDataSource(object dataSource) {
			return BindTableToDataSource(dataSource, 0, 0, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetTableDataBinding BindTableToDataSource(object dataSource, int rowIndex, int columnIndex) {
			return BindTableToDataSource(dataSource, rowIndex, columnIndex, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetTableDataBinding BindTableToDataSource(object dataSource, int rowIndex, int columnIndex, ExternalDataSourceOptions options) {
			dataSource = PreparуDataSource(dataSource, rowIndex, columnIndex);
			PropertyDescriptorCollection properties = GetSourceProperties(dataSource, options);
			// Follows the same flow as BindToDataSource, but the model object is a DataBoundTable,
			// so the binding is wrapped as a table binding.
			DataBoundTable dataBoundTable = new DataBoundTable(ModelWorksheet, dataSource, rowIndex, columnIndex, properties, ApiErrorHandler.Instance, options, InitConverter(options));
			NativeWorksheetTableDataBinding nativeDataBoundTable = CreateNativeObject(dataBoundTable);
			Add(dataBoundTable, nativeDataBoundTable);
			dataBoundTable.ReadDataSource();
			return nativeDataBoundTable;
		}
		public WorksheetTableDataBinding BindTableToDataSource(object dataSource, Spreadsheet.Range range) {
			return BindTableToDataSource(dataSource, range, new DevExpress.Spreadsheet.ExternalDataSourceOptions());
		}
		public WorksheetTableDataBinding BindTableToDataSource(object dataSource, Spreadsheet.Range range, ExternalDataSourceOptions options) {
			return BindTableToDataSource(dataSource, range.TopRowIndex, range.LeftColumnIndex, options);
		}
		public IList<WorksheetDataBinding> GetDataBindings(Spreadsheet.Range range) {
			List<WorksheetDataBinding> result = new List<WorksheetDataBinding>();
			// A null range, or one from another worksheet, yields an empty list rather than an
			// error. Otherwise every binding whose range intersects is returned, in collection
			// order.
			if (range == null || !object.ReferenceEquals(range.Worksheet, this.Worksheet))
				return result;
			foreach (WorksheetDataBinding item in this.InnerList) {
				if (range.IsIntersecting(item.Range))
					result.Add(item);
			}
			return result;
		}
		public WorksheetDataBinding GetDataBinding(Cell cell) {
			if (cell == null || !object.ReferenceEquals(cell.Worksheet, this.Worksheet))
				return null;
			// Returns the first binding in collection order whose range intersects the cell, or
			// null when none does.
			for (int i = 0; i < this.Count; i++) {
				WorksheetDataBinding item = this.InnerList[i];
				if (cell.IsIntersecting(item.Range))
					return item;
			}
			return null;
		}
		public void Remove(object dataSource) {
			// Sources are matched by reference. An unknown source gives index -1, which
			// RemoveAtCore treats as a no-op.
			int index = FindItem(dataSource);
			RemoveAtCore(index);
		}
		event DataBindingErrorEventHandler onError;
		public event DataBindingErrorEventHandler Error {
			add { onError += value; }
			remove { onError -= value; }
		}
		#endregion
		/// <summary>
		/// Registers the model object before the wrapper. Table events are subscribed only when the
		/// collection goes from empty to its first binding, so they are not attached twice.
		/// </summary>
		internal WorksheetDataBinding Add(IBoundedRange modelObject, NativeWorksheetDataBinding nativeObject) {
			ModelWorksheet.BoundedRanges.Add(modelObject);
			if (Count == 0) {
				SubscribeTablesEvents();
			}
			InnerList.Add(nativeObject);
			return InnerList[Count - 1];
		}
		int FindItem(object dataSource) {
			for (int i = 0; i < Count; i++) {
				// Uses reference equality on object, so a source that is equal but distinct is not
				// found.
				if (dataSource == InnerList[i].DataSource)
					return i;
			}
			return -1;
		}
		public void RemoveAtCore(int index) {
			if (index == -1)
				return;
			// The wrapper is invalidated before the model object is disposed, and both lists drop
			// the same index. When the last binding goes, table events are unsubscribed.
			InnerList[index].Invalidate();
			ModelWorksheet.BoundedRanges[index].Dispose();
			ModelWorksheet.BoundedRanges.RemoveAt(index);
			InnerList.RemoveAt(index);
			if (Count == 0) {
				UnsubscribeTablesEvents();
			}
		}
		internal object GetDataSource(Spreadsheet.Range range, RangeDataSourceOptions options) {
			// The model range is taken from the range as given; when the first row is a header,
			// only the native range passed on moves down one row. For example, rows 1 to 10 with
			// UseFirstRowAsHeader give a model range of rows 1 to 10 and a native range of rows 2
			// to 10.
			CellRange modelRange = Worksheet.GetModelSingleRange(range);
			if (options != null && options.UseFirstRowAsHeader)
				range = Worksheet.Range.FromLTRB(range.LeftColumnIndex, range.TopRowIndex + 1, range.RightColumnIndex, range.BottomRowIndex);
			BoundedRangeSender dataBoundRange = new BoundedRangeSender(ModelWorksheet, range, modelRange, ApiErrorHandler.Instance, options, InitConverter(options));
			NativeWorksheetDataBinding dataBindingRange = CreateNativeObject(dataBoundRange);
			Add(dataBoundRange, dataBindingRange);
			return dataBoundRange.DataSource;
		}
		internal object GetDataSource(NativeTable table, DevExpress.Spreadsheet.RangeDataSourceOptions options) {
			DevExpress.XtraSpreadsheet.Model.Table modelTable = table.ModelTable;
			CellRange modelTableRange = modelTable.GetDataRange();
			// With a header row, the header range passed on is the data range resized by offsets
			// (0, -1, 0, 0); without one, the data range itself is used.
			CellRange headerRowRange = modelTable.HasHeadersRow ? modelTableRange.GetResized(0, -1, 0, 0) : modelTableRange; 
			Spreadsheet.Range nativeTableRange = Worksheet.CreateRange(modelTableRange);
			DataSourceRangeBoundTable dataBoundTable = new DataSourceRangeBoundTable(ModelWorksheet, table.ModelTable, nativeTableRange, headerRowRange, ApiErrorHandler.Instance, options, InitConverter(options));
			NativeWorksheetDataBinding nativeDataBoundTable = CreateNativeObject(dataBoundTable);
			Add(dataBoundTable, nativeDataBoundTable);
			return dataBoundTable.DataSource;
		}
		internal WorksheetTableDataBinding BindTableRangeToDataSource(object dataSource, Spreadsheet.Range range, ExternalDataSourceOptions options) {
			// Unlike BindTableToDataSource, the whole range goes to the model table, not just its
			// top-left corner. Merged cells are still checked only at that corner.
			dataSource = PreparуDataSource(dataSource, range.TopRowIndex, range.LeftColumnIndex);
			PropertyDescriptorCollection properties = GetSourceProperties(dataSource, options);
			CellRange modelRange = Worksheet.GetModelSingleRange(range);
			DataBoundTable dataBoundTable = new DataBoundTable(ModelWorksheet, dataSource, modelRange, properties, ApiErrorHandler.Instance, options, InitConverter(options));
			NativeWorksheetTableDataBinding nativeDataBoundTable = CreateNativeObject(dataBoundTable);
			Add(dataBoundTable, nativeDataBoundTable);
			dataBoundTable.ReadDataSource();
			return nativeDataBoundTable;
		}
		IVariantValueConverter InitConverter(DataSourceOptionsBase options) {
			// A user converter is wrapped in a proxy with the workbook's data context. Null
			// options, or options without a converter, fall back to the default converter on the
			// same context.
			if (options != null && options.CellValueConverter != null)
				return new CellValueConverterProxy(options.CellValueConverter, ModelWorksheet.Workbook.DataContext);
			return new DefaultVariantValueConverter(ModelWorksheet.Workbook.DataContext);
		}
		object PreparуDataSource(object dataSource, int rowIndex, int columnIndex) {
			// Only the anchor cell is checked for merging here, unlike CreateDataSource, which
			// checks the whole range.
			CheckMergedCells(rowIndex, columnIndex);
			DataTable dataTable = dataSource as DataTable;
			if (dataTable != null)
				dataSource = dataTable.DefaultView;
			System.Collections.IEnumerable enumerable = dataSource as System.Collections.IEnumerable;
			// A DataView is enumerable, so a converted DataTable skips this step; only
			// non-enumerable objects become a typed list named "data".
			if (enumerable == null) {
				ResultTypedList resultTypedList = ObjectDataSourceFillHelper.CreateTypedList(dataSource, "data");
				dataSource = resultTypedList;
			}
			return dataSource;
		}
		PropertyDescriptorCollection GetSourceProperties(object dataSource, ExternalDataSourceOptions options) {
			PropertyDescriptorCollection properties = Worksheet.GetSourceProperties(dataSource);
			// A null or empty property set fails with a plain Exception before any model object is
			// created.
			if (properties == null || properties.Count <= 0)
				throw new Exception(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_CouldNotCreatePropertyDecsriptorCollection));
			// Captions apply only to DataView sources that have a table, which includes any
			// DataTable converted to its DefaultView earlier.
			if (options != null && options.ImportHeaders) {
				DataView dataView = dataSource as DataView;
				if (dataView != null && dataView.Table != null)
					properties = SetDisplayNamesFromCaption(dataView.Table, properties);
			}
			return properties;
		}
		void CheckMergedCells(DevExpress.Spreadsheet.Range range) {
			IList<Spreadsheet.Range> mergedRanges = range.GetMergedRanges();
			if (mergedRanges != null && mergedRanges.Count > 0)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_BindingRangeHasMergedCells));
		}
		void CheckMergedCells(int rowIndex, int columnIndex) {
			// FindMergedCell takes the column before the row.
			CellRange mergedRange = ModelWorksheet.MergedCells.FindMergedCell(columnIndex, rowIndex);
			if (mergedRange != null)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_TopLeftOfBindingRangeBelongsMergedCells));
		}
		PropertyDescriptorCollection SetDisplayNamesFromCaption(DataTable dTable, PropertyDescriptorCollection properties) {
			DataColumnCollection columns = dTable.Columns;
			int count = properties.Count;
			PropertyDescriptor[] outProperties = new PropertyDescriptor[count];
			// Keeps the original order and count of the properties. A property with no column of
			// the same name keeps its own descriptor, since the DataColumnCollection name indexer
			// returns null for a missing column.
			for (int j = 0; j < count; j++) {
				PropertyDescriptor p = properties[j];
				DataColumn column = columns[p.Name];
				if (column != null) {
					p = new PropertyDescriptorWrapper(p, column.Caption);
				}
				outProperties[j] = p;
			}
			return new PropertyDescriptorCollection(outProperties);
		}
		void OnRangeDataSourceDisposed(object sender, RangeDataSourceDisposedEventArgs e) {
			// Ignores notices for other worksheets. For this one, the binding whose DataSource is
			// the disposed object is removed, if there is one.
			if (object.ReferenceEquals(e.Worksheet, Worksheet.ModelWorksheet))
				Remove(e.DataSource);
		}
		void RaiseDataBindingError(object sender, DataBindingErrorEventArgs e) {
			// With no subscribers, nothing is done. Otherwise the wrapper whose model object is
			// the sender becomes the event sender and is stored in the arguments; when no wrapper
			// matches, the collection itself is the sender.
			if (onError != null) {
				IBoundedRange modelObject = sender as IBoundedRange;
				if (sender == null)
					return;
				foreach (NativeWorksheetDataBinding dataBinding in InnerList) {
					if (object.ReferenceEquals(dataBinding.ModelBoundedRange, modelObject)) {
						e.SetDataBinding(dataBinding);
						onError(dataBinding, e);
						return;
					}
				}
				onError(this, e);
			}
		}
		void SubscribeTablesEvents() {
			InternalAPI api = Worksheet.ModelWorkbook.InternalAPI;
			api.TableAdd += OnTableAdd;
			api.TableCollectionClear += OnTableCollectionClear;
			Worksheet.ModelWorksheet.Tables.OnRemoveAt += OnTableRemoveAt;
		}
		void UnsubscribeTablesEvents() {
			InternalAPI api = Worksheet.ModelWorkbook.InternalAPI;
			api.TableAdd -= OnTableAdd;
			api.TableCollectionClear -= OnTableCollectionClear;
			Worksheet.ModelWorksheet.Tables.OnRemoveAt -= OnTableRemoveAt;
		}
		void OnTableRemoveAt(object sender, Office.Model.UndoableCollectionRemoveAtEventArgs e) {
			// Reads the table at the removed index and drops at most one binding tied to it,
			// searching from the end.
			DevExpress.XtraSpreadsheet.Model.Table tbl = Worksheet.ModelWorksheet.Tables[e.Index];
			for (int i = Count - 1; i >= 0; i--) {
				if (object.ReferenceEquals(tbl, InnerList[i].ModelBoundedRange.Table)) {
					RemoveAtCore(i);
					return;
				}
			}
		}
		void OnTableCollectionClear(object sender, TableCollectionClearEventArgs e) {
			if (!object.ReferenceEquals(e.Worksheet, Worksheet.ModelWorksheet))
				return;
			// Only table bindings are removed; plain range bindings survive a table clear.
			for (int i = Count - 1; i >= 0; i--) {
				NativeWorksheetTableDataBinding nativeTableBinding = InnerList[i] as NativeWorksheetTableDataBinding;
				if (nativeTableBinding != null)
					RemoveAtCore(i);
			}
		}
		void OnTableAdd(object sender, TableAddEventArgs e) {
			if (!object.ReferenceEquals(e.Worksheet, Worksheet.ModelWorksheet))
				return;
			DevExpress.XtraSpreadsheet.Model.Table modelTable = e.Table;
			// A new table on this sheet is attached to the last non-table binding whose range it
			// intersects. With no match, nothing changes.
			int index = SearchBindingRangeForTable(modelTable);
			if (index >= 0)
				AssociateTableWithBindingRange(index, modelTable);
		}
		void AssociateTableWithBindingRange(int index, DevExpress.XtraSpreadsheet.Model.Table modelTable) {
			NativeWorksheetDataBinding nativeBoundedRange = InnerList[index];
			// The model collection returns the bounded range now associated with the table at that
			// index, and the existing wrapper is repointed to it, so callers keep the same binding
			// object.
			IBoundedRange fаrModelTableBoundedRange = ModelWorksheet.BoundedRanges.AssociateTableWithBoundedRange(index, modelTable);
			nativeBoundedRange.SetModelBoundedRange(fаrModelTableBoundedRange);
		}
		int SearchBindingRangeForTable(DevExpress.XtraSpreadsheet.Model.Table modelTable) {
			NativeWorksheetDataBinding nativeBindingRange = null;
			// Searches from the end and skips wrappers of type NativeWorksheetTableDataBinding.
			for (int i = Count - 1; i >= 0; i--) {
				nativeBindingRange = InnerList[i];
				if (nativeBindingRange is NativeWorksheetTableDataBinding)
					continue;
				if (modelTable.Range.Intersects(nativeBindingRange.ModelBoundedRange.Range))
					return i;
			}
			return -1;
		}
	}
}
