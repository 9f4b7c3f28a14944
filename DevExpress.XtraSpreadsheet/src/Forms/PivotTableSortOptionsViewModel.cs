/*
 * Backs a pivot-table field sort dialog by holding the chosen direction (manual, ascending or
 * descending), whether sorting follows a data field, which data field each direction uses, and a
 * localized description of the current choice. Three boolean flags drive SortType: setting one
 * clears the other two. Ascending and descending each remember their own data-field index and
 * restore it when reselected. The description comes from the zone of the active sheet's pivot
 * table under Selection, with a row or column info helper supplying the axis-specific strings and
 * layout items. GetReference turns the choice into an absolute cell address, while Validate and
 * ApplyChanges hand the model to a PivotTableSortOptionsCommand.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Model;
	using System.Collections.Generic;
	using System.Text;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	#region PivotTableSortOptionsViewModel
	public class PivotTableSortOptionsViewModel : ReferenceEditViewModel {
		#region Fields
		PivotTableSortTypeField sortType;
		bool sortTypeManual;
		bool sortTypeAscending;
		bool sortTypeDescending;
		bool hasSortingByDataField;
		int sortingDataFieldIndex;
		/// <summary>
		/// -1 means no data field is chosen for that direction. The direction setters copy it into
		/// SortingDataFieldIndex, which turns data-field sorting off for a negative value.
		/// </summary>
		int sortingFieldIndexAscending = -1;
		int sortingFieldIndexDescending = -1;
		/// <summary>
		/// Maps a data-field index to its display name and is searched both ways.
		/// SortingFieldsValues lists the names in the dictionary's enumeration order.
		/// </summary>
		Dictionary<int, string> sortingFieldsTable;
		bool sortAutomatically;
		bool sortByGrandTotal;
		string reference;
		CellRange selection;
		#endregion
		public PivotTableSortOptionsViewModel(ISpreadsheetControl control) : base(control) {
		}
		#region Properies
		public ISortOptionsForm SortOptionsForm { get; set; }
		public PivotTable PivotTable { get; set; }
		public int FieldIndex { get; set; }
		/// <summary>
		/// Read from the pivot cache's field list, so PivotTable and FieldIndex must be set first.
		/// </summary>
		public string FieldName { get { return PivotTable.Cache.CacheFields[FieldIndex].Name; } }
		public string DescriptionSortOptions {
			get {
				if (SortType != PivotTableSortTypeField.Manual)
					return GetNonManualDescription();
				else
					return string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortTypeManualDescription), FieldName);
			}
		}
		public PivotTableAxis Axis { get; set; }
		public string Reference {
			get { return reference; }
			set {
				if (Reference == value)
					return;
				this.reference = value;
			}
		}
		public CellRange Selection {
			get { return selection; }
			set {
				if (Selection == value)
					return;
				this.selection = value;
				// Raised because the description depends on the pivot zone under the selection's
				// top-left cell.
				OnPropertyChanged("DescriptionSortOptions");
			}
		}
		public List<PivotItemReference> ItemReferences { get; set; }
		public string FormTitleSortOptions { get { return string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForm_Title), FieldName); } }
		public PivotTableSortTypeField SortType {
			get { return sortType; }
			set {
				if (SortType == value)
					return;
				this.sortType = value;
				OnPropertyChanged("SortType");
			}
		}
		public bool SortTypeManual {
			get { return sortTypeManual; }
			set {
				if (SortTypeManual == value)
					return;
				// Clearing this flag is ignored while neither other flag is set, so once an option
				// has been chosen one always stays selected.
				if (!value && !SortTypeAscending && !SortTypeDescending)
					return;
				this.sortTypeManual = value;
				// Clearing the other two flags is accepted by their setters because this flag is
				// already true, and their own clearing code leaves this setter alone.
				if (sortTypeManual) {
					this.SortType = PivotTableSortTypeField.Manual;
					this.SortTypeAscending = false;
					this.SortTypeDescending = false;
				}
				OnPropertyChanged("SortTypeManual");
				OnPropertyChanged("Description");
			}
		}
		public bool SortTypeAscending {
			get { return sortTypeAscending; }
			set {
				if (SortTypeAscending == value)
					return;
				if (!value && !SortTypeManual && !SortTypeDescending)
					return;
				this.sortTypeAscending = value;
				if (sortTypeAscending) {
					this.SortType = PivotTableSortTypeField.Ascending;
					this.SortTypeManual = false;
					this.SortTypeDescending = false;
					// Restores the index remembered for ascending. For example, with field 2
					// picked for ascending and -1 for descending, switching back to ascending sets
					// 2, which turns data-field sorting on again.
					this.SortingDataFieldIndex = sortingFieldIndexAscending;
					// Needed because the SortingDataFieldIndex setter returns early when the index
					// is unchanged and would then leave HasSortingByDataField as it was.
					if (SortingDataFieldIndex < 0)
						HasSortingByDataField = false;
				}
				OnPropertyChanged("SortTypeAscending");
				OnPropertyChanged("SortTypeAscendingEnabled");
				OnPropertyChanged("DescriptionSortOptions");
			}
		}
		public bool SortTypeAscendingEnabled { get { return SortTypeAscending; } }
		public bool SortTypeDescending {
			get { return sortTypeDescending; }
			set {
				if (SortTypeDescending == value)
					return;
				if (!value && !SortTypeManual && !SortTypeAscending)
					return;
				this.sortTypeDescending = value;
				if (sortTypeDescending) {
					this.SortType = PivotTableSortTypeField.Descending;
					this.SortTypeManual = false;
					this.SortTypeAscending = false;
					this.SortingDataFieldIndex = sortingFieldIndexDescending;
					if (SortingDataFieldIndex < 0)
						HasSortingByDataField = false;
				}
				OnPropertyChanged("SortTypeDescending");
				OnPropertyChanged("SortTypeDescendingEnabled");
				OnPropertyChanged("DescriptionSortOptions");
			}
		}
		public bool SortTypeDescendingEnabled { get { return SortTypeDescending; } }
		public bool HasSortingByDataField {
			get { return hasSortingByDataField; }
			set {
				if (HasSortingByDataField == value)
					return;
				this.hasSortingByDataField = value;
				OnPropertyChanged("HasSortingByDataField");
			}
		}
		public Dictionary<int, string> SortingFieldsTable {
			get { return sortingFieldsTable; }
			set {
				if (SortingFieldsTable == value)
					return;
				this.sortingFieldsTable = value;
			}
		}
		/// <summary>
		/// Builds a new list on each read.
		/// </summary>
		public List<string> SortingFieldsValues { get { return new List<string>(sortingFieldsTable.Values); } }
		public int SortingDataFieldIndex {
			get { return sortingDataFieldIndex; }
			set {
				if (SortingDataFieldIndex == value)
					return;
				this.sortingDataFieldIndex = value;
				// Any nonnegative index turns data-field sorting on, and -1 turns it off.
				HasSortingByDataField = sortingDataFieldIndex >= 0;
				OnPropertyChanged("SortingDataFieldIndex");
			}
		}
		public string SortingFieldIndexAscending {
			get { return GetSortingFieldStringByInt(sortingFieldIndexAscending); }
			set {
				// The getter is consulted only when a nonnegative index is stored, so the -1
				// sentinel is never looked up in the table.
				if (sortingFieldIndexAscending >= 0 && SortingFieldIndexAscending == value)
					return;
				this.sortingFieldIndexAscending = GetSortingFieldByString(value);
				this.SortingDataFieldIndex = sortingFieldIndexAscending;
				OnPropertyChanged("SortingFieldIndexAscending");
				OnPropertyChanged("DescriptionSortOptions");
			}
		}
		public string SortingFieldIndexDescending {
			get { return GetSortingFieldStringByInt(sortingFieldIndexDescending); }
			set {
				if (sortingFieldIndexDescending >= 0 && SortingFieldIndexDescending == value)
					return;
				this.sortingFieldIndexDescending = GetSortingFieldByString(value);
				this.SortingDataFieldIndex = sortingFieldIndexDescending;
				OnPropertyChanged("SortingFieldIndexDescending");
				OnPropertyChanged("DescriptionSortOptions");
			}
		}
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for an index that isn't in the table.
		/// </summary>
		public string GetSortingFieldStringByInt(int sortingFieldIndex) { return sortingFieldsTable[sortingFieldIndex]; }
		/// <summary>
		/// Does a linear search by name and returns the first matching key in enumeration order
		/// when names repeat. An unknown name raises an internal exception, and -1 is returned only
		/// if that call comes back.
		/// </summary>
		public int GetSortingFieldByString(string sortingField) {
			foreach(int key in sortingFieldsTable.Keys)
				if (sortingFieldsTable[key] == sortingField)
					return key;
			Exceptions.ThrowInternalException();
			return -1; 
		}
		public bool SortAutomatically {
			get { return sortAutomatically; }
			set {
				if (SortAutomatically == value)
					return;
				this.sortAutomatically = value;
				OnPropertyChanged("SortAutomatically");
			}
		}
		public bool SortByGrandTotal {
			get { return sortByGrandTotal; }
			set {
				if (SortByGrandTotal == value)
					return;
				this.sortByGrandTotal = value;
				OnPropertyChanged("SortByGrandTotal");
				// SortByValuesEnabled in the derived model depends on this flag.
				OnPropertyChanged("SortByValuesEnabled");
			}
		}
		/// <summary>
		/// Set by GetNonManualDescription from the selection's top-left cell and read later by
		/// PreValidate.
		/// </summary>
		public PivotZone Zone { get; set; }
		#endregion
		/// <summary>
		/// Checks run in this order: without a data field it gives the plain direction text, and
		/// with a grand-total sort it names the data field. It then resolves the zone under the
		/// selection. A selection on this field's own header gives the plain text. A non-data zone,
		/// or a cross-axis grand total, gives the invalid-reference text. Otherwise the result
		/// names the chosen items.
		/// </summary>
		string GetNonManualDescription() {
			// A row field sorts by values in a column, so the row helper reads the column axis.
			// The column helper reads the row axis.
			PivotTableSortOptionsViewModelRowInfo info = (Axis == PivotTableAxis.Row ? new PivotTableSortOptionsViewModelRowInfo(this) : new PivotTableSortOptionsViewModelColumnInfo(this));
			if (!HasSortingByDataField)
				return info.NonDataFieldDescription;
			if (SortByGrandTotal) {
				return info.GetGrandTotalDescription(SortingDataFieldIndex);
			}
			Worksheet activeSheet = Control.InnerControl.DocumentModel.ActiveSheet;
			PivotTable table = activeSheet.PivotTables[activeSheet.PivotTableStaticInfo.TableIndex];
			if (table == null)
				return info.InvalidReferenceDescription;
			string items = null;
			if (Selection == null) {
				items = GetItemsDescription(table, activeSheet.DataContext);
				return info.InvalidReferenceDescription;
			}
			else
				Zone = table.CalculationInfo.GetPivotZoneByCellPosition(Selection.TopLeft);
			if (Zone.GetActiveFieldIndex() == FieldIndex && Zone.Type == info.CurrentHeaderType)
				return info.NonDataFieldDescription;
			// PivotZoneType is tested as a flag set, so any zone carrying the Data bit passes.
			if ((Zone.Type & PivotZoneType.Data) == 0 || info.GetOtherLayoutItem(Zone).Type == PivotFieldItemType.Grand)
				return info.InvalidReferenceDescription;
			items = GetDescriptionItemsAndSetItemsReference(Zone, table, activeSheet.DataContext, info);
			if (string.IsNullOrEmpty(items))
				return info.GetGrandTotalDescription(Zone);
			else
				return info.GetDataFieldDescription(Zone, items);
		}
		/// <summary>
		/// A grand-total layout item on the cross axis is described by its caption. Otherwise
		/// ItemReferences is rebuilt from the zone's item indices, and the item captions are
		/// joined.
		/// </summary>
		string GetDescriptionItemsAndSetItemsReference(PivotZone zone, PivotTable table, WorkbookDataContext context, PivotTableSortOptionsViewModelRowInfo info) { 
			if (info.GetLayoutItem(zone).Type == PivotFieldItemType.Grand)
				return GetGrandTotalItemDescription(zone, context, info);
			List<int> layoutItemIndices = zone.GetPivotItemIndices(Axis == PivotTableAxis.Row);
			SetItemReferences(layoutItemIndices, info);
			return GetItemsDescription(table, context);
		}
		/// <summary>
		/// Pairs each key field of info.Fields, in order, with the zone item index at the same
		/// position. With 3 fields and 2 items only 2 references are made, and items beyond the
		/// field count are ignored.
		/// </summary>
		void SetItemReferences(List<int> items, PivotTableSortOptionsViewModelRowInfo info) {
			PivotTableColumnRowFieldIndices indices = info.Fields;
			ItemReferences = new List<PivotItemReference>(items.Count);
			int CurrentItemIndexInZone = 0;
			foreach (int fieldIndex in indices.GetKeyIndicesEnumerable()) {
				if (CurrentItemIndexInZone >= items.Count)
					return;
				else
					ItemReferences.Add(new PivotItemReference(fieldIndex, items[CurrentItemIndexInZone++]));
			}
		}
		/// <summary>
		/// The caption is formatted with the workbook number format that its NumberFormatId
		/// selects.
		/// </summary>
		string GetGrandTotalItemDescription(PivotZone zone, WorkbookDataContext context, PivotTableSortOptionsViewModelRowInfo info) {
			FormattedVariantValue header = PivotRefreshDataOnWorksheetCommand.GetGrandTotalHeaderCaption(PivotTable, info.GetLayoutItem(zone), info.Fields);
			NumberFormat numberFormat = context.Workbook.Cache.NumberFormatCache[header.NumberFormatId];
			return numberFormat.Format(header.Value, context).Text;
		}
		/// <summary>
		/// Joins the formatted captions of ItemReferences with ':', so captions "East" and "Q1"
		/// give "East:Q1". An empty result is treated by the caller as a grand total.
		/// </summary>
		string GetItemsDescription(PivotTable table, WorkbookDataContext context) {
			if (ItemReferences.Count == 0)
				return string.Empty;
			StringBuilder items = new StringBuilder();
			for (int i = 0; i < ItemReferences.Count;i++ ) {
				FormattedVariantValue header = PivotRefreshDataOnWorksheetCommand.GetItemHeaderCaption(table, ItemReferences[i].FieldIndex, ItemReferences[i].ItemIndex, context);
				NumberFormat numberFormat = context.Workbook.Cache.NumberFormatCache[header.NumberFormatId];
				items.Append(numberFormat.Format(header.Value, context).Text);
				items.Append(":");
			}
			// Removes the trailing separator. At least one caption was appended, because an empty
			// list returned earlier.
			items.Remove(items.Length - 1, 1);
			return items.ToString();
		}
		/// <summary>
		/// Formats the position as an absolute address using the document model's data context.
		/// </summary>
		public string GetReference() {
			CellPosition res;
			if (HasSortingByDataField)
				res = GetDataReference();
			else
				res = GetHeaderReference();
			return res.AsAbsolute().ToString(Control.Document.Model.DocumentModel.DataContext);
		}
		/// <summary>
		/// Starts at the first data cell, which is the range's top-left plus the location offsets.
		/// It then moves along columns for a row field or along rows for a column field. For
		/// example, range column 1, FirstDataColumn 1 and layout index 3 give column 5.
		/// </summary>
		CellPosition GetDataReference() {
			int fc = PivotTable.Range.LeftColumnIndex + PivotTable.Location.FirstDataColumn;
			int fr = PivotTable.Range.TopRowIndex + PivotTable.Location.FirstDataRow;
			if (PivotTable.Fields[FieldIndex].Axis == PivotTableAxis.Row) {
				fc += GetPivotDataCalculator.GetLayoutIndexCore(PivotTable, SortingDataFieldIndex, GetItemReferences(), true);
			}
			else {
				fr += GetPivotDataCalculator.GetLayoutIndexCore(PivotTable, SortingDataFieldIndex, GetItemReferences(), false);
			}
			return new CellPosition(fc, fr);
		}
		/// <summary>
		/// Counts the fields before FieldIndex that take their own header slot: every column field,
		/// and row fields not in compact form. It then picks the first layout item deep enough to
		/// reach this field and asks the builder for that header cell.
		/// </summary>
		CellPosition GetHeaderReference() {
			bool isColumn = PivotTable.Fields[FieldIndex].Axis == PivotTableAxis.Column;
			PivotReportHeadersBuilder HeadersBuilder = isColumn
					? (PivotReportHeadersBuilder)new PivotReportColumnHeadersBuilder(PivotTable)
					: new PivotReportRowHeadersBuilder(PivotTable);
			int currentField = 0;
			int currentItem = 0;
			int pivotIndex = -1;
			for (int i = 0; i < HeadersBuilder.Fields.Count; i++) {
				int fieldIndex = (int)HeadersBuilder.Fields[i];
				if (fieldIndex == FieldIndex) {
					pivotIndex = i;
					break;
				}
				else
					if (isColumn || !PivotTable.FieldIsCompactForm(fieldIndex))
					currentField++;
			}
			for (int i = 0; i < HeadersBuilder.ItemsCount; i++) {
				IPivotLayoutItem item = HeadersBuilder.GetItem(i);
				// An item reaches the field once its repeated count plus its own indices exceed
				// the field's position. For example, position 1 is reached by an item with 1
				// repeated index and 1 own index.
				if ((item.RepeatedItemsCount + item.PivotFieldItemIndices.Length) > pivotIndex) {
					currentItem += i;
					break;
				}
			}
			return HeadersBuilder.GetHeaderPosition(currentField, currentItem);
		}
		/// <summary>
		/// Skips reference 0 and yields the field and the first shared-item index of each later
		/// sort-area reference, lazily.
		/// </summary>
		IEnumerable<PivotItemReference> GetItemReferences() {
			for (int i = 1; i < PivotTable.Fields[FieldIndex].SortArea.References.Count; i++) {
				PivotAreaReference reference = PivotTable.Fields[FieldIndex].SortArea.References[i];
				yield return new PivotItemReference((int)reference.Field.Value, (int)reference.SharedItemsIndex[0]);
			}
		}
		/// <summary>
		/// Uses the command the control creates for this id when it has the expected type, and
		/// otherwise builds one. A fresh command is obtained on each call.
		/// </summary>
		PivotTableSortOptionsCommand CreateCommand() {
			PivotTableSortOptionsCommand command = Control.CreateCommand(SpreadsheetCommandId.PivotTableSortOptions) as PivotTableSortOptionsCommand;
			if (command == null)
				command = new PivotTableSortOptionsCommand(Control);
			return command;
		}
		public virtual bool Validate() {
			return CreateCommand().Validate(this);
		}
		public void ApplyChanges() {
			CreateCommand().ApplyChanges(this);
		}
	}
	#endregion
	#region PivotTableMoreSortOptionsViewModel
	/// <summary>
	/// Copies the state of a sort dialog model for a follow-up dialog. The direction flags, the
	/// per-direction indices and Zone are not copied, and the fields table and item references are
	/// shared rather than duplicated.
	/// </summary>
	public class PivotTableMoreSortOptionsViewModel : PivotTableSortOptionsViewModel {
		public PivotTableMoreSortOptionsViewModel(PivotTableSortOptionsViewModel viewModel)
			: base(viewModel.Control) {
			this.SortOptionsForm = viewModel.SortOptionsForm;
			this.PivotTable = viewModel.PivotTable;
			this.FieldIndex = viewModel.FieldIndex;
			this.SortType = viewModel.SortType;
			this.HasSortingByDataField = viewModel.HasSortingByDataField;
			// This setter also sets HasSortingByDataField whenever the index changes. The copied
			// flag therefore survives only when the index equals the fresh default of 0.
			this.SortingDataFieldIndex = viewModel.SortingDataFieldIndex;
			this.SortingFieldsTable = viewModel.SortingFieldsTable;
			this.SortAutomatically = viewModel.SortAutomatically;
			this.SortByGrandTotal = viewModel.SortByGrandTotal;
			this.Reference = viewModel.Reference;
			this.Selection = viewModel.Selection;
			this.ItemReferences = viewModel.ItemReferences;
			this.Axis = viewModel.Axis;
		}
		public string FormTitleMoreSortOptions { get { return string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableMoreSortOptionsForm_Title), FieldName); } }
		public string DescriptionSortByValues {
			get {
				if (Axis == PivotTableAxis.Row)
					return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableMoreSortOptionsForm_ValuesInSelectedColumn);
				else
					return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableMoreSortOptionsForm_ValuesInSelectedRow);
			}
		}
		public bool SortByEnabled { get { return SortType != PivotTableSortTypeField.Manual && HasSortingByDataField; } }
		public bool SortByValuesEnabled { get { return !SortByGrandTotal && HasSortingByDataField; } }
		/// <summary>
		/// Returns true when there is no error or when the control's error handler does not answer
		/// Abort.
		/// </summary>
		protected bool HandleError(IModelErrorInfo error) {
			if (error != null) {
				if (Control.InnerControl.ErrorHandler.HandleError(error) == ErrorHandlingResult.Abort)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Needs a zone with axis info. A selection on this field's own row or column header
		/// switches data-field sorting off. Otherwise the data-field index is taken from the
		/// cross-axis layout item of the zone.
		/// </summary>
		public void PreValidate() {
			if (Zone == null || (Zone.ColumnAxisInfo == null && Zone.RowAxisInfo == null))
				return;
			if (Zone.GetActiveFieldIndex() == FieldIndex) {
				if (Zone.Type == PivotZoneType.RowHeader || Zone.Type == PivotZoneType.ColumnHeader) {
					HasSortingByDataField = false;
					SortingDataFieldIndex = -1;
				}
			}
			if (HasSortingByDataField)
				SortingDataFieldIndex = Axis == PivotTableAxis.Row ? Zone.ColumnAxisInfo.LayoutItem.DataFieldIndex : Zone.RowAxisInfo.LayoutItem.DataFieldIndex;
		}
		/// <summary>
		/// Reports PivotSortReferenceIsNotValid through the error handler and returns false only on
		/// Abort. The command's validation is not called.
		/// </summary>
		public override bool Validate() {
			PivotTableSortOptionsViewModelRowInfo info = (Axis == PivotTableAxis.Row ? new PivotTableSortOptionsViewModelRowInfo(this) : new PivotTableSortOptionsViewModelColumnInfo(this));
			// Reading DescriptionSortOptions recomputes the description and, for a non-manual sort
			// with a selection, also updates Zone.
			if (Selection == null || DescriptionSortOptions == info.InvalidReferenceDescription) {
				if (!HandleError(new ModelErrorInfo(ModelErrorType.PivotSortReferenceIsNotValid)))
					return false;
			}
			return true;
		}
	}
	#endregion
	#region PivotTableSortOptionsViewModelRowInfo
	/// <summary>
	/// Supplies the axis-specific pieces for sorting a row field, which reads positions and fields
	/// from the column axis. The column variant overrides these to read the row axis.
	/// </summary>
	public class PivotTableSortOptionsViewModelRowInfo {
		PivotTableSortOptionsViewModel viewModel;
		public PivotTableSortOptionsViewModelRowInfo(PivotTableSortOptionsViewModel viewModel) {
			this.viewModel = viewModel;
		}
		public virtual PivotZoneType CurrentHeaderType { get { return PivotZoneType.RowHeader; } }
		public virtual XtraSpreadsheetStringId NonManualDataFieldSortStringId { get { return XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldUsingValuesInColumnDescription; } }
		public virtual PivotTableColumnRowFieldIndices Fields { get { return viewModel.PivotTable.ColumnFields; } }
		public virtual PivotLayoutItems LayoutItems { get { return ViewModel.PivotTable.ColumnItems; } }
		public virtual IPivotLayoutItem GetLayoutItem(PivotZone zone) { return zone.ColumnAxisInfo.LayoutItem; }
		public virtual IPivotLayoutItem GetOtherLayoutItem(PivotZone zone) { return zone.RowAxisInfo.LayoutItem; }
		string FieldName { get { return viewModel.FieldName; } }
		/// <summary>
		/// Any direction other than Ascending, Manual included, yields the descending text.
		/// </summary>
		string SortType {
			get {
				if (viewModel.SortType != PivotTableSortTypeField.Ascending)
					return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortInDescendingOrder);
				else
					return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortInAscendingOrder);
			}
		}
		protected PivotTableSortOptionsViewModel ViewModel { get { return viewModel; } }
		public string InvalidReferenceDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableMoreSortOptionsForm_SortReferenceIsNotValid); } }
		public string NonDataFieldDescription {
			get {
				return string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortTypeNonManualDescription), FieldName, SortType);
			}
		}
		int GetDataFieldIndex(PivotZone zone) { return GetLayoutItem(zone).DataFieldIndex; }
		public string GetDataFieldDescription(PivotZone zone, string items) {
			int dataField = GetDataFieldIndex(zone);
			// Format arguments in order: field name, data field name, direction text, joined item
			// captions.
			return string.Format(XtraSpreadsheetLocalizer.GetString(NonManualDataFieldSortStringId), FieldName, viewModel.GetSortingFieldStringByInt(dataField), SortType, items);
		}
		public string GetGrandTotalDescription(int dataFieldIndex) {
			return string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldDescription), FieldName, viewModel.GetSortingFieldStringByInt(dataFieldIndex), SortType);
		}
		public string GetGrandTotalDescription(PivotZone zone) {
			int dataField = GetDataFieldIndex(zone);
			return GetGrandTotalDescription(dataField);
		}
	}
	#endregion
	#region PivotTableSortOptionsViewModelColumnInfo
	/// <summary>
	/// Swaps every axis-specific member of the row helper to the row axis and row-oriented text.
	/// </summary>
	public class PivotTableSortOptionsViewModelColumnInfo : PivotTableSortOptionsViewModelRowInfo{
		public PivotTableSortOptionsViewModelColumnInfo(PivotTableSortOptionsViewModel viewModel)
			: base(viewModel) {
		}
		public override PivotZoneType CurrentHeaderType { get { return PivotZoneType.ColumnHeader; } }
		public override XtraSpreadsheetStringId NonManualDataFieldSortStringId { get { return XtraSpreadsheetStringId.PivotTableSortOptionsForms_SortTypeNonManualByPivotDataFieldUsingValuesInRowDescription; } }
		public override PivotTableColumnRowFieldIndices Fields { get { return ViewModel.PivotTable.RowFields; } }
		public override IPivotLayoutItem GetLayoutItem(PivotZone zone) { return zone.RowAxisInfo.LayoutItem; }
		public override IPivotLayoutItem GetOtherLayoutItem(PivotZone zone) { return zone.ColumnAxisInfo.LayoutItem; }
	}
	#endregion
}
