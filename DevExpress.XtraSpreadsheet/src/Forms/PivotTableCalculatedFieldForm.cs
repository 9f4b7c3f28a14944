/*
 * Backs the dialogs that insert calculated fields and calculated items into a pivot table. An
 * abstract base holds the pivot table, the formula text, the selected source field and the
 * Add/Modify/Delete button states. It maps between field indexes and display names through
 * FieldTable. Two subclasses list the existing calculated fields or calculated items and load an
 * entry's formula into Formula when that entry is selected. They enable Add by checking the typed
 * name against names that already exist. Validate creates the matching command and must run before
 * ApplyChanges, which hands the whole view model to that command.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using System;
    using System.Collections.Generic;
    using DevExpress.Office.Utils;
    using DevExpress.XtraSpreadsheet.Commands;
    using DevExpress.XtraSpreadsheet.Commands.Internal;
    using DevExpress.XtraSpreadsheet.Localization;
    using DevExpress.XtraSpreadsheet.Model;

    #region PivotTableCalculatedFieldItemViewModel
    /// <summary>
    /// PivotTable and FieldTable must be set before the field lookups, FieldNameValues,
    /// GetNonCalculatedFields or FindFieldIndex are used, because these members read them directly.
    /// </summary>
    public abstract class PivotTableCalculatedFieldItemViewModel : ViewModelBase {
        ISpreadsheetControl control;
        PivotTable pivotTable;
        string fieldName;
        int field;
        bool isModifyVisible;
        bool isModifyEnabled;
        bool isDeleteEnabled;
        IErrorHandler errorHandler;
        /// <summary>
        /// The formula starts as "= 0" (an equals sign, a space and a zero) until an existing
        /// entry's formula is loaded.
        /// </summary>
        string formula = string.Concat("=", " 0");

        protected PivotTableCalculatedFieldItemViewModel(ISpreadsheetControl control) {
            this.control = control;
        }

        public ISpreadsheetControl Control { get { return control; } }
        public DocumentModel DocumentModel { get { return control.Document.Model.DocumentModel; } }
        /// <summary>
        /// Unlike Formula, setting PivotTable or ErrorHandler raises no change notification.
        /// </summary>
        public PivotTable PivotTable { get { return pivotTable; } set { if(PivotTable == value) return; pivotTable = value; } }
        public IErrorHandler ErrorHandler { get { return errorHandler; } set { if(ErrorHandler == value) return; errorHandler = value; } }
        public string Formula { get { return formula; } set { if(Formula == value) return; formula = value; OnPropertyChanged("Formula"); } }
        public Dictionary<int, string> FieldTable { get; set; }
        /// <summary>
        /// Each read returns a new list of the names in the dictionary's enumeration order, so
        /// edits to that list never reach FieldTable.
        /// </summary>
        public List<string> FieldNameValues { get { return new List<string>(FieldTable.Values); } }

        #region Commands
        // Commands
        public abstract string FormTitle { get; }
        public abstract bool IsAddEnabled { get; }
        public abstract bool IsItemElementsVisible { get; }

        public abstract bool Validate();

        public abstract void ApplyChanges();
        #endregion

        /// <summary>
        /// Setting the name also looks up its index and stores it in Field, so a name that is not
        /// in FieldTable throws through GetFieldByString. The Field notification is raised before
        /// the FieldName notification.
        /// </summary>
        public string FieldName {
            get { return fieldName; }
            set {
                if(FieldName == value)
                    return;
                fieldName = value;
                Field = GetFieldByString(fieldName);
                OnPropertyChanged("FieldName"); } }
        public int Field {
            get { return field; }
            set {
                if(Field == value)
                    return;
                field = value;
                OnPropertyChanged("Field");
            }
        }

        #region Methods
        /// <summary>
        /// An index with no entry in FieldTable throws KeyNotFoundException, as the dictionary
        /// indexer does.
        /// </summary>
        public string GetFieldNameStringByInt(int field) {
            return FieldTable[field];
        }

        /// <summary>
        /// Searches linearly by value. If two fields share a display name, the first key enumerated
        /// wins. An unknown name goes to the internal exception, so the trailing -1 is reached only
        /// if that call returns.
        /// </summary>
        public int GetFieldByString(string field) {
            foreach(int key in FieldTable.Keys) {
                if(FieldTable[key] == field)
                    return key;
            }
            Exceptions.ThrowInternalException();
            return -1;
        }

        /// <summary>
        /// Adds one entry for each index from 0 to Fields.Count - 1. A field with a null or empty
        /// Name falls back to the table's caption for that index. For example, an unnamed field at
        /// index 2 is listed under GetFieldCaption(2).
        /// </summary>
        public Dictionary<int, string> PopulateFieldTable() {
            Dictionary<int, string> table = new Dictionary<int, string>();
            int count = pivotTable.Fields.Count;
            for(int i = 0; i < count; i++) {
                if(!string.IsNullOrEmpty(pivotTable.Fields[i].Name))
                    table.Add(i, pivotTable.Fields[i].Name);
                else
                    table.Add(i, pivotTable.GetFieldCaption(i));
            }
            return table;
        }
        #endregion

        /// <summary>
        /// Add and Modify are never visible together, because IsAddVisible is always the inverse of
        /// IsModifyVisible. This is why the IsModifyVisible setter also announces IsAddVisible.
        /// </summary>
        public bool IsAddVisible { get { return !IsModifyVisible; } }
        public bool IsModifyVisible {
            get { return isModifyVisible; }
            set {
                if (IsModifyVisible == value)
                    return;
                isModifyVisible = value;
                OnPropertyChanged("IsModifyVisible");
                OnPropertyChanged("IsAddVisible");
            }
        }
        public bool IsModifyEnabled {
            get { return isModifyEnabled; }
            set {
                if (IsModifyEnabled == value)
                    return;
                isModifyEnabled = value;
                OnPropertyChanged("IsModifyEnabled");
            }
        }
        public bool IsDeleteEnabled {
            get { return isDeleteEnabled; }
            set {
                if (IsDeleteEnabled == value)
                    return;
                isDeleteEnabled = value;
                OnPropertyChanged("IsDeleteEnabled");
            }
        }

        /// <summary>
        /// Keeps the cache fields in cache order and drops every calculated one. The
        /// calculated-field view model uses this list to reject a new name that matches a source
        /// field.
        /// </summary>
        public List<PivotCacheField> GetNonCalculatedFields() {
            List<PivotCacheField> items = new List<PivotCacheField>();
            foreach(PivotCacheField item in pivotTable.Cache.CacheFields) {
                if(!item.IsCalculated)
                    items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Returns the field's position among all cache fields, calculated ones included, or -1
        /// when no field's name is exactly equal to name.
        /// </summary>
        public int FindFieldIndex(string name) {
            PivotCacheFieldsCollection collection = PivotTable.Cache.CacheFields;
            foreach (PivotCacheField field in collection) {
                if (field.Name == name)
                    return collection.IndexOf(field);
            }
            return -1;
        }
    }
    #endregion

    #region PivotTableCalculatedFieldViewModel
    /// <summary>
    /// Lists calculated fields keyed by their cache field object. While no existing field is
    /// selected, the typed NewFieldName stands for the field to be added.
    /// </summary>
    public class PivotTableCalculatedFieldViewModel : PivotTableCalculatedFieldItemViewModel {
        string newFieldName;
        PivotCacheField calculatedField;
        PivotTableCalculatedFieldCommand command;

        public PivotTableCalculatedFieldViewModel(ISpreadsheetControl control)
            : base(control) {
            IsNewCalculatedFieldNeedsToAdd = true;
        }

        public string NewFieldName {
            get { return newFieldName; }
            set {
                if (NewFieldName == value)
                    return;
                newFieldName = value;
                OnPropertyChanged("NewFieldName");
                OnPropertyChanged("IsAddEnabled");
            }
        }
        /// <summary>
        /// Must be filled, for example from GetCalculatedFields, before CalculatedField,
        /// CalculatedFieldsValues or GetPivotCacheFieldByString is used.
        /// </summary>
        public Dictionary<PivotCacheField, string> CalculatedFieldsTable { get; set; }
        public List<string> CalculatedFieldsValues { get { return new List<string>(CalculatedFieldsTable.Values); } }

        /// <summary>
        /// Setting a name that is not in CalculatedFieldsTable clears the selection to null but
        /// leaves Formula and IsModifyEnabled unchanged. In every case all the button-state
        /// properties are announced again so the form refreshes.
        /// </summary>
        public string CalculatedField {
            get { return GetFieldNameByPivotCacheField(calculatedField); }
            set {
                if(CalculatedField == value)
                    return;
                calculatedField = GetPivotCacheFieldByString(value);
                if (calculatedField != null) {
                    Formula = GetFormula(calculatedField);
                    IsModifyEnabled = true;
                }
                OnPropertyChanged("CalculatedField");
                OnPropertyChanged("IsAddVisible");
                OnPropertyChanged("IsAddEnabled");
                OnPropertyChanged("IsModifyVisible");
                OnPropertyChanged("IsModifyEnabled");
                OnPropertyChanged("IsDeleteEnabled");
            }
        }

        /// <summary>
        /// Makes this pivot table the data context's current pivot table while the formula is read.
        /// The finally block restores the previous table even if reading throws.
        /// </summary>
        string GetFormula(PivotCacheField cacheField) {
            WorkbookDataContext context = PivotTable.DocumentModel.DataContext;
            PivotTable oldPivotTable = context.CurrentPivotTable;
            context.CurrentPivotTable = PivotTable;
            try {
                return "=" + cacheField.Formula;
            }
            finally {
                context.CurrentPivotTable = oldPivotTable;
            }
        }

        /// <summary>
        /// A null field means nothing existing is selected, so the name being typed is returned. A
        /// field that is not in CalculatedFieldsTable throws KeyNotFoundException.
        /// </summary>
        public string GetFieldNameByPivotCacheField(PivotCacheField field) {
            if (field == null)
                return NewFieldName;
            return CalculatedFieldsTable[field];
        }

        /// <summary>
        /// Reverse lookup by display name; returns null when no calculated field has that name.
        /// </summary>
        public PivotCacheField GetPivotCacheFieldByString(string item) {
            foreach(PivotCacheField calculatedField in CalculatedFieldsTable.Keys) {
                if(CalculatedFieldsTable[calculatedField] == item)
                    return calculatedField;
            }
            return null;
        }

        /// <summary>
        /// Builds a table of calculated cache fields, each keyed by the field object with its Name
        /// as the value, which is the shape CalculatedFieldsTable expects.
        /// </summary>
        public Dictionary<PivotCacheField, string> GetCalculatedFields() {
            Dictionary<PivotCacheField, string> table = new Dictionary<PivotCacheField, string>();
            foreach (PivotCacheField item in PivotTable.Cache.CacheFields) {
                if (item.IsCalculated)
                    table.Add(item, item.Name);
            }
            return table;
        }

        /// <summary>
        /// These flags are plain state with no notification. The constructor starts in add-new
        /// mode.
        /// </summary>
        public bool IsNewCalculatedFieldNeedsToAdd { get; set; }
        public bool IsCalculatedFieldNeedsToBeUpdated { get; set; }

        #region Commands
        public override string FormTitle { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableCalculatedFieldAndItemForm_InsertCalculatedField); } }
        /// <summary>
        /// Add is enabled only for a non-empty name that matches no non-calculated cache field.
        /// </summary>
        public override bool IsAddEnabled { get { return !string.IsNullOrEmpty(newFieldName) && !IsNewFieldNameExisting(newFieldName); } }
        public override bool IsItemElementsVisible { get { return false; } }

        bool IsNewFieldNameExisting(string value) {
            foreach (PivotCacheField field in GetNonCalculatedFields()) {
                if (value == field.Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the command the control creates for this id. If the control returns none, or a
        /// command of another type, one is built directly.
        /// </summary>
        void CreateCommand() {
            command = Control.CreateCommand(SpreadsheetCommandId.PivotTableCalculatedField) as PivotTableCalculatedFieldCommand;
            if (command == null) {
                command = new PivotTableCalculatedFieldCommand(Control);
            }
        }
        /// <summary>
        /// Each call creates a new command. ApplyChanges reuses the command from the most recent
        /// Validate, so Validate must be called first.
        /// </summary>
        public override bool Validate() {
            CreateCommand();
            return command.Validate(this);
        }

        public override void ApplyChanges() {
            command.ApplyChanges(this);
        }
        #endregion
    }
    #endregion

    #region PivotTableCalculatedItemViewModel
    /// <summary>
    /// Lists the calculated items that belong to the field at SelectedFieldIndex. Each item is
    /// keyed by its display name and maps to its index in the cache's calculated-item collection.
    /// Selecting an item loads its formula for that field.
    /// </summary>
    public class PivotTableCalculatedItemViewModel : PivotTableCalculatedFieldItemViewModel {
        string newCalculatedItemName;
        string calcualtedItem;
        string itemName;
        PivotTableCalculatedItemCommand command;

        public PivotTableCalculatedItemViewModel(ISpreadsheetControl control)
            : base(control) {
            IsNewCalculatedItemNeedsToAdd = true;
        }

        public string NewCalculatedItemName {
            get { return newCalculatedItemName; }
            set {
                if (NewCalculatedItemName == value)
                    return;
                newCalculatedItemName = value;
                OnPropertyChanged("NewCalculatedItemName");
                OnPropertyChanged("IsAddEnabled");
            }
        }

        /// <summary>
        /// Must be set before FormTitle, IsAddEnabled or a CalculatedItem selection is used,
        /// because each of them reads the field at this index.
        /// </summary>
        public int SelectedFieldIndex { get; set; }
        public Dictionary<string, int> CalculatedItemsTable { get; set; }
        public List<string> CalculatedItems { get { return new List<string>(CalculatedItemsTable.Keys); } }

        /// <summary>
        /// If a non-empty name is not found in CalculatedItemsTable, the setter returns after
        /// storing it and raises no notification. An empty or null value only announces the
        /// selection and button states again.
        /// </summary>
        public string CalculatedItem {
            get { return GetitemName(); }
            set {
                if(CalculatedItem == value)
                    return;
                calcualtedItem = value;
                if (!string.IsNullOrEmpty(calcualtedItem)) {
                    int calculatedIndex = GetCalculatedIndex(calcualtedItem);
                    if (calculatedIndex == -1)
                        return;
                    // The formula text comes from the calculated item for this pivot table and the
                    // selected field, with "=" added in front.
                    Formula = "=" + PivotTable.Cache.CalculatedItems[calculatedIndex].GetFormula(PivotTable, SelectedFieldIndex);
                    IsModifyEnabled = true;
                }
                OnPropertyChanged("CalculatedItem");
                OnPropertyChanged("IsAddVisible");
                OnPropertyChanged("IsAddEnabled");
                OnPropertyChanged("IsModifyVisible");
                OnPropertyChanged("IsModifyEnabled");
                OnPropertyChanged("IsDeleteEnabled");
            }
        }

        /// <summary>
        /// Returns the selected item, or the typed new name while nothing has been selected.
        /// </summary>
        string GetitemName() {
            if (calcualtedItem == null)
                return NewCalculatedItemName;
            return calcualtedItem;
        }
        int GetCalculatedIndex(string calculatedItem) {
            foreach(string itemName in CalculatedItemsTable.Keys) {
                if(itemName == calcualtedItem)
                    return CalculatedItemsTable[calcualtedItem];
            }
            return -1;
        }

        /// <summary>
        /// Keeps only calculated items whose pivot area has exactly one reference, where that
        /// reference targets the given field. Each item is keyed by the display name of the field
        /// item it refers to. That name is found by converting the reference's first shared-item
        /// index into the field's item index. The value is the item's position in the cache
        /// collection. For example, if only the third calculated item references field 1, the
        /// result maps that item's name to 2. A repeated name makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, int> PopulateCalculatedItemsTable(int field) {
            Dictionary<string, int> calculatedItems = new Dictionary<string, int>();
            PivotCacheCalculatedItemCollection items = PivotTable.Cache.CalculatedItems;
            int count = items.Count;
            for(int i = 0; i < count; i++) {
                PivotCacheCalculatedItem item = items[i];
                if (item.PivotArea.References.Count == 1) {
                    PivotAreaReference reference = item.PivotArea.References[0];
                    if (reference.Field == field)
                        calculatedItems.Add(PivotTableFieldsFilterItemsCommandBase.GetItemName(PivotTable, field, 
                            PivotTable.Fields[field].Items.GetIndexBySharedItemIndex((int)reference.SharedItemsIndex[0])), i);
                }
            }
            return calculatedItems;
        }

        #region List of Items
        public List<string> Items { get; set; }

        public string ItemName {
            get { return itemName; }
            set {
                if (ItemName == value)
                    return;
                itemName = value;
                OnPropertyChanged("ItemName");
                OnPropertyChanged("IsInsertItemEnabled");
            }
        }

        /// <summary>
        /// Returns the names of the first DataItemsCount items of the field, by index. A field with
        /// no items yields an empty list.
        /// </summary>
        public List<string> PopulateItemsList(int field) {
            WorkbookDataContext workbookDataContext = Control.Document.Model.DocumentModel.DataContext;
            List<string> items = new List<string>();
            PivotItemCollection pivotItemCollection = PivotTable.Fields[field].Items;
            if (pivotItemCollection.Count == 0)
                return items;
            for (int i = 0; i < pivotItemCollection.DataItemsCount; i++) 
                items.Add(PivotTableFieldsFilterItemsCommandBase.GetItemName(PivotTable, field, i));
            return items;
        }
        #endregion

        /// <summary>
        /// These flags are plain state with no notification. The constructor starts in add-new
        /// mode.
        /// </summary>
        public bool IsNewCalculatedItemNeedsToAdd { get; set; }
        public bool IsCalculatedItemNeedsToBeUpdated { get; set; }

        #region Commands
        /// <summary>
        /// The title puts the name of the cache field at SelectedFieldIndex into the localized
        /// format string.
        /// </summary>
        public override string FormTitle { get { return String.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.PivotTableCalculatedFieldAndItemForm_InsertCalculatedItemIn), GetFieldName()); } }
        public override bool IsAddEnabled { get { return !string.IsNullOrEmpty(newCalculatedItemName) && !IsNewCalculatedItemNameExisting(newCalculatedItemName); } }
        public override bool IsItemElementsVisible { get { return true; } }
        /// <summary>
        /// Insert Item is enabled as soon as any item name is picked, because ItemName is only
        /// compared with null.
        /// </summary>
        public bool IsInsertItemEnabled { get { return ItemName != null; } }

        public string GetFieldName() {
            return PivotTable.Cache.CacheFields[SelectedFieldIndex].Name;
        }
        /// <summary>
        /// A new name clashes only with a data item of the selected field that is not itself a
        /// calculated member and whose display name matches exactly.
        /// </summary>
        bool IsNewCalculatedItemNameExisting(string value) {
            PivotItemCollection items = PivotTable.Fields[SelectedFieldIndex].Items;
            WorkbookDataContext context = Control.Document.Model.DocumentModel.DataContext;
            foreach (PivotItem item in items) {
                if (!item.IsDataItem || item.CalculatedMember || item.GetName(PivotTable, SelectedFieldIndex, context) != value) 
                    continue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the command the control creates for this id. If the control returns none, or a
        /// command of another type, one is built directly.
        /// </summary>
        void CreateCommand() {
            command = Control.CreateCommand(SpreadsheetCommandId.PivotTableCalculatedItem) as PivotTableCalculatedItemCommand;
            if (command == null) {
                command = new PivotTableCalculatedItemCommand(Control);
            }
        }
        public override void ApplyChanges() {
            command.ApplyChanges(this);
        }

        /// <summary>
        /// ApplyChanges uses the command that this call creates, so Validate must run first.
        /// </summary>
        public override bool Validate() {
            CreateCommand();
            return command.Validate(this);
        }
        #endregion
    }
    #endregion
}
