/*
 * Backs the conditional formatting rules manager dialog. It builds a list of rule sources: the
 * current selection, this worksheet, an optional enclosing table, the other worksheets and every
 * sheet's tables. For each sheet it visits, it builds a collection of view infos from that sheet's
 * valid conditional formattings. Each view info records in OwnerIndexes which sources on its sheet
 * it belongs to, so the dialog can filter rules by the chosen source. Adding, editing, reordering,
 * deleting or re-referencing rules changes the view infos and sets IsInitialStateChanged, and
 * ApplyChanges then passes the whole view model to a command that writes the rules back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using DevExpress.Office.Drawing;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region ConditionalFormattingRulesManagerViewModel
	public class ConditionalFormattingRulesManagerViewModel : ReferenceEditViewModel {
		readonly ConditionalFormattingViewInfoCreator viewInfoCreator;
		/// <summary>
		/// View info collections keyed by sheet index. A sheet's collection is created the first
		/// time a rule source on that sheet becomes current.
		/// </summary>
		readonly Dictionary<int, ConditionalFormattingViewInfoCollection> viewInfoCollections;
		/// <summary>
		/// Rule sources in display order; each source's Index equals its position here, because
		/// AddRuleSource uses the list's Count.
		/// </summary>
		readonly List<ConditionalFormattingRuleSource> ruleSourceList;
		/// <summary>
		/// View infos whose OwnerIndexes must be recomputed against the current sheet; the list is
		/// emptied after each recomputation.
		/// </summary>
		readonly List<IConditionalFormattingViewInfo> viewInfosToUpdate;
		CellRangeBase selectedRanges;
		int currentSheetIndex;
		/// <summary>
		/// Stays 0 (current selection) unless TryAddThisTableSource selects the enclosing table
		/// source during construction.
		/// </summary>
		int currentRuleSourceIndex;
		bool isInitialStateChanged;
		/// <summary>
		/// Order matters: rule sources must exist before the first collection is populated, because
		/// SetOwnerIndexes reads ruleSourceList for every view info it builds.
		/// </summary>
		public ConditionalFormattingRulesManagerViewModel(ISpreadsheetControl control)
			: base(control) {
			this.viewInfoCreator = new ConditionalFormattingViewInfoCreator();
			this.viewInfoCollections = new Dictionary<int, ConditionalFormattingViewInfoCollection>();
			this.ruleSourceList = new List<ConditionalFormattingRuleSource>();
			this.viewInfosToUpdate = new List<IConditionalFormattingViewInfo>();
			this.selectedRanges = ActiveSheet.Selection.AsRange();
			this.currentSheetIndex = DocumentModel.Sheets.GetIndexById(ActiveSheet.SheetId);
			PopulateRuleSources();
			PopulateViewInfoCollection();
		}
		DocumentModel DocumentModel { get { return Control.InnerControl.DocumentModel; } }
		Worksheet ActiveSheet { get { return DocumentModel.ActiveSheet; } }
		Worksheet CurrentRuleSourceSheet { get { return DocumentModel.Sheets[currentSheetIndex]; } }
		public Dictionary<int, ConditionalFormattingViewInfoCollection> ViewInfoCollections { get { return viewInfoCollections; } }
		public ConditionalFormattingViewInfoCollection CurrentCollection { get { return viewInfoCollections[currentSheetIndex]; } }
		public CellRangeBase SelectedRanges { get { return selectedRanges; } }
		public List<ConditionalFormattingRuleSource> RuleSourceList { get { return ruleSourceList; } }
		public ConditionalFormattingRuleSource CurrentRuleSource { get { return ruleSourceList[currentRuleSourceIndex]; } }
		/// <summary>
		/// Pending owner indexes are recomputed before the sheet switch, so they are evaluated
		/// against the sheet the pending view infos were changed on.
		/// </summary>
		public int CurrentRuleSourceIndex {
			get { return currentRuleSourceIndex; }
			set {
				if (currentRuleSourceIndex == value)
					return;
				currentRuleSourceIndex = value;
				UpdateViewInfoOwnerIndexes();
				ChangeCurrentSheetIndex();
				OnPropertyChanged("CurrentRuleSourceIndex");
			}
		}
		public bool IsInitialStateChanged {
			get { return isInitialStateChanged; }
			set {
				// Changing this also changes CancelButtonCaption, hence the second notification.
				if (IsInitialStateChanged == value)
					return;
				isInitialStateChanged = value;
				OnPropertyChanged("IsInitialStateChanged");
				OnPropertyChanged("CancelButtonCaption");
			}
		}
		public string CancelButtonCaption {
			get {
				XtraSpreadsheetStringId captionId = isInitialStateChanged ? XtraSpreadsheetStringId.CancelButton_AbandonCaption : XtraSpreadsheetStringId.Cancel;
				return XtraSpreadsheetLocalizer.GetString(captionId);
			}
		}
		/// <summary>
		/// Source 0 is the current selection, which is always added for the sheet active when the
		/// dialog opened.
		/// </summary>
		public int InitialSheetIndex { get { return RuleSourceList[0].SheetIndex; } }
		public bool CurrentSheetIsInitial { get { return currentSheetIndex == InitialSheetIndex; } }
		/// <summary>
		/// Loads a collection only for a sheet not visited before; collections already built keep
		/// any unapplied edits.
		/// </summary>
		void ChangeCurrentSheetIndex() {
			int sheetIndex = CurrentRuleSource.SheetIndex;
			if (currentSheetIndex != sheetIndex) {
				currentSheetIndex = sheetIndex;
				if(!viewInfoCollections.ContainsKey(currentSheetIndex))
					PopulateViewInfoCollection();
			}
		}
		/// <summary>
		/// Resulting order: index 0 current selection and 1 this worksheet (both on the active
		/// sheet), then an optional "this table" entry, then the other worksheets, then tables
		/// sheet by sheet.
		/// </summary>
		void PopulateRuleSources() {
			AddRuleSource(currentSheetIndex, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_CurrentSelection), ConditionalFormattingRuleSourceType.CurrentSelection);
			AddRuleSource(currentSheetIndex, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_ThisWorksheet), ConditionalFormattingRuleSourceType.ThisWorksheet);
			Worksheet activeSheet = ActiveSheet;
			CellPosition activeCell = activeSheet.Selection.ActiveCell;
			Table table = TryAddThisTableSource(activeSheet, activeCell);
			WorksheetCollection sheets = DocumentModel.Sheets;
			AddSheetSources(sheets);
			AddTableSources(sheets, table);
		}
		/// <summary>
		/// A table counts only when it holds the active cell and covers the whole selection. Its
		/// position becomes the initial current source, and its stored caption still carries
		/// "prefix: name" so GetNamePart can find the table.
		/// </summary>
		Table TryAddThisTableSource(Worksheet activeSheet, CellPosition activeCell) {
			Table table = activeSheet.Tables.TryGetItem(activeCell);
			if (table != null && table.Range.Includes(selectedRanges)) {
				currentRuleSourceIndex = ruleSourceList.Count;
				string caption = CreateTableSourceCaption(table.Name);
				AddRuleSource(currentSheetIndex, caption, ConditionalFormattingRuleSourceType.ThisTable);
				return table;
			}
			return null;
		}
		PivotTable TryAddThisPivotTableSource(Worksheet activeSheet, CellPosition activeCell) {
			PivotTable pivotTable = activeSheet.PivotTables.TryGetItem(activeCell);
			if (pivotTable != null && pivotTable.Range.Includes(selectedRanges)) {
				currentRuleSourceIndex = ruleSourceList.Count;
				string caption = CreatePivotSourceCaption(pivotTable.Name);
				AddRuleSource(currentSheetIndex, caption, ConditionalFormattingRuleSourceType.ThisPivotTable);
				return pivotTable;
			}
			return null;
		}
		void AddSheetSources(WorksheetCollection sheets) {
			for (int i = 0, count = sheets.Count; i < count; i++) {
				if (i == currentSheetIndex)
					continue;
				string caption = CreateSheetSourceCaption(sheets[i].Name);
				AddRuleSource(i, caption, ConditionalFormattingRuleSourceType.Worksheet);
			}
		}
		void AddTableSources(WorksheetCollection sheets, Table activeTable) {
			for (int i = 0, count = sheets.Count; i < count; i++)
				AddTableSourcesCore(sheets[i], i, activeTable);
		}
		/// <summary>
		/// When an enclosing table was added as "this table", every table on the active sheet is
		/// left out of the generic table entries, not just the enclosing one.
		/// </summary>
		void AddTableSourcesCore(Worksheet sheet, int sheetIndex, Table activeTable) {
			bool isCurrentSheet = sheetIndex == currentSheetIndex;
			foreach (Table table in sheet.Tables) {
				if (isCurrentSheet && activeTable != null)
					continue;
				string caption = CreateTableSourceCaption(table.Name);
				AddRuleSource(sheetIndex, caption, ConditionalFormattingRuleSourceType.Table);
			}
		}
		void AddPivotTableSources(WorksheetCollection sheets, PivotTable activePivotTable) {
			for (int i = 0, count = sheets.Count; i < count; i++)
				AddPivotTableSourcesCore(sheets[i], i, activePivotTable);
		}
		void AddPivotTableSourcesCore(Worksheet sheet, int sheetIndex, PivotTable activePivotTable) {
			bool isCurrentSheet = sheetIndex == currentSheetIndex;
			foreach (PivotTable pivot in sheet.PivotTables) {
				if (isCurrentSheet && activePivotTable != null)
					continue;
				string caption = CreatePivotSourceCaption(pivot.Name);
				AddRuleSource(sheetIndex, caption, ConditionalFormattingRuleSourceType.PivotTable);
			}
		}
		string CreateSheetSourceCaption(string sheetName) {
			return CreateSourceCaptionCore(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_Worksheet), sheetName);
		}
		string CreateTableSourceCaption(string tableName) {
			return CreateSourceCaptionCore(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_Table), tableName);
		}
		string CreatePivotSourceCaption(string pivotName) {
			return CreateSourceCaptionCore(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_PivotTable), pivotName);
		}
		/// <summary>
		/// Produces "type: name". GetNamePart depends on this exact ": " separator to cut the name
		/// back out.
		/// </summary>
		string CreateSourceCaptionCore(string sourceType, string sourceName) {
			return string.Format("{0}: {1}", sourceType, sourceName);
		}
		void AddRuleSource(int sheetIndex, string caption, ConditionalFormattingRuleSourceType type) {
			this.ruleSourceList.Add(new ConditionalFormattingRuleSource(ruleSourceList.Count, sheetIndex, caption, type));
		}
		/// <summary>
		/// Uses currentSheetIndex as the key, and Dictionary.Add throws on a duplicate key, so
		/// callers call this only for a sheet without a collection. ModelIndex keeps the position
		/// in the sheet's formatting collection, so invalid entries that are skipped leave gaps.
		/// </summary>
		void PopulateViewInfoCollection() {
			viewInfoCollections.Add(currentSheetIndex, new ConditionalFormattingViewInfoCollection());
			Worksheet sheet = CurrentRuleSourceSheet;
			ConditionalFormattingCollection collection = sheet.ConditionalFormattings;
			for (int i = 0; i < collection.Count; i++) {
				ConditionalFormatting formatting = collection[i];
				if (formatting.IsValid == false)
					continue;
				IConditionalFormattingViewInfo viewInfo = viewInfoCreator.Create(formatting);
				viewInfo.ModelIndex = i;
				SetOwnerIndexes(sheet, viewInfo);
				CurrentCollection.Add(viewInfo);
			}
		}
		/// <summary>
		/// Only sources on the current sheet are tested, so a view info never receives owner
		/// indexes from another sheet.
		/// </summary>
		void SetOwnerIndexes(Worksheet sheet, IConditionalFormattingViewInfo viewInfo) {
			foreach (ConditionalFormattingRuleSource source in ruleSourceList) {
				if (source.SheetIndex != currentSheetIndex)
					continue;
				CellRangeBase viewInfoRange = viewInfo.GetRange(sheet);
				if (ShouldSetOwnerIndex(sheet, viewInfoRange, source))
					viewInfo.OwnerIndexes.Add(source.Index);
			}
		}
		/// <summary>
		/// A rule belongs to a worksheet source unconditionally, to the selection when its range
		/// intersects it, and to a table when a table with the name cut from the caption exists on
		/// the sheet and intersects the rule's range.
		/// </summary>
		bool ShouldSetOwnerIndex(Worksheet sheet, CellRangeBase range, ConditionalFormattingRuleSource source) {
			ConditionalFormattingRuleSourceType sourceType = source.Type;
			switch (sourceType) {
				case ConditionalFormattingRuleSourceType.CurrentSelection:
					return range.Intersects(selectedRanges);
				case ConditionalFormattingRuleSourceType.ThisWorksheet:
				case ConditionalFormattingRuleSourceType.Worksheet:
					return true;
				case ConditionalFormattingRuleSourceType.ThisTable:
				case ConditionalFormattingRuleSourceType.Table:
					Table table;
					if (sheet.Tables.TryGetItemByName(source.GetNamePart(), out table) && range.Intersects(table.Range))
						return true;
					break;
				case ConditionalFormattingRuleSourceType.ThisPivotTable:
				case ConditionalFormattingRuleSourceType.PivotTable:
					PivotTable pivotTable;
					if (sheet.PivotTables.TryGetItemByName(source.GetNamePart(), out pivotTable) && range.Intersects(pivotTable.Range))
						return true;
					break;
			}
			return false;
		}
		/// <summary>
		/// Selecting source 0 switches back to the initial sheet first. The new rule is then
		/// inserted at the top and queued so its owner indexes are computed right away.
		/// </summary>
		public void ApplyNewRuleFormChanges(ConditionalFormattingRuleViewModelBase childFormViewModel) {
			CurrentRuleSourceIndex = 0;
			IConditionalFormattingViewInfo viewInfo = CreateViewInfo(childFormViewModel);
			CurrentCollection.Insert(0, viewInfo);
			viewInfosToUpdate.Add(viewInfo);
			UpdateIndexesAndChangeState();
		}
		/// <summary>
		/// An unchanged result leaves the collection as is but still marks the state changed. A
		/// changed rule keeps the old model position, the old StopIfTrue value and the old owners.
		/// </summary>
		public void ApplyEditRuleFormChanges(ConditionalFormattingRuleViewModelBase childFormViewModel, IConditionalFormattingViewInfo oldViewInfo) {
			IConditionalFormattingViewInfo viewInfo = CreateViewInfo(childFormViewModel);
			if(viewInfo.Equals(oldViewInfo) == false) {
				viewInfo.IsEdited = true;
				viewInfo.ModelIndex = oldViewInfo.ModelIndex;
				viewInfo.StopIfTrue = oldViewInfo.StopIfTrue;
				viewInfo.OwnerIndexes.AddRange(oldViewInfo.OwnerIndexes);
				CurrentCollection.Replace(viewInfo, oldViewInfo);
			}
			UpdateIndexesAndChangeState();
		}
		IConditionalFormattingViewInfo CreateViewInfo(ConditionalFormattingRuleViewModelBase childFormViewModel) {
			ConditionalFormattingViewInfoRuleCreator viewInfoCreator = new ConditionalFormattingViewInfoRuleCreator(childFormViewModel);
			return viewInfoCreator.Create();
		}
		public void ExchangeRules(IConditionalFormattingViewInfo first, IConditionalFormattingViewInfo second) {
			CurrentCollection.ExchangeItems(first, second);
			UpdateIndexesAndChangeState();
		}
		public void DeleteRule(IConditionalFormattingViewInfo viewInfo) {
			CurrentCollection.Remove(viewInfo);
			UpdateIndexesAndChangeState();
		}
		/// <summary>
		/// Recomputes queued owner indexes and marks the dialog dirty; every editing operation ends
		/// here.
		/// </summary>
		void UpdateIndexesAndChangeState() {
			UpdateViewInfoOwnerIndexes();
			IsInitialStateChanged = true;
		}
		void UpdateViewInfoOwnerIndexes() {
			if(viewInfosToUpdate.Count == 0)
				return;
			Worksheet currentSheet = CurrentRuleSourceSheet;
			foreach(IConditionalFormattingViewInfo viewInfo in viewInfosToUpdate) {
				viewInfo.OwnerIndexes.Clear();
				SetOwnerIndexes(currentSheet, viewInfo);
			}
			viewInfosToUpdate.Clear();
		}
		public NewConditionalFormattingRuleManagerViewModel CreateNewRuleViewModel() {
			NewConditionalFormattingRuleManagerViewModel viewModel = new NewConditionalFormattingRuleManagerViewModel(Control);
			viewModel.Range = selectedRanges;
			return viewModel;
		}
		public EditConditionalFormattingRuleViewModel CreateEditRuleViewModel(IConditionalFormattingViewInfo viewInfo) {
			EditConditionalFormattingRuleViewModelCreator viewModelCreator = new EditConditionalFormattingRuleViewModelCreator(Control, viewInfo);
			return viewModelCreator.Create(CurrentRuleSourceSheet);
		}
		/// <summary>
		/// Nothing is written to the document when no edit was made.
		/// </summary>
		public void ApplyChanges() {
			if (isInitialStateChanged) { 
				ConditionalFormattingRulesManagerCommand command = new ConditionalFormattingRulesManagerCommand(Control);
				command.ApplyChanges(this);
			}
		}
		/// <summary>
		/// Returns true only when the text parses to a range on the current rule source sheet and
		/// differs from the old reference after normalization. In every other case the old
		/// reference is restored or left unchanged.
		/// </summary>
		public bool TrySetReference(IConditionalFormattingViewInfo viewInfo,string reference) {
			if (viewInfo == null || string.IsNullOrEmpty(reference))
				return false;
			// Strips one leading "=": "=A1:B2" becomes "A1:B2", while "==A1" becomes "=A1" and is
			// rejected.
			if (reference.StartsWith("=") && reference.Length > 1) {
				reference = reference.Substring(1);
				if (reference.StartsWith("="))
					return false;
			}
			string initialReference = viewInfo.Reference;
			if (String.Compare(reference, initialReference) == 0)
				return false;
			viewInfo.Reference = reference;
			// Parsed relative to the active sheet, then accepted only when the resolved range lies
			// on the current rule source sheet.
			CellRangeBase viewInfoRange = viewInfo.GetRange(ActiveSheet);
			Worksheet currentRuleSourceSheet = CurrentRuleSourceSheet;
			if (viewInfoRange != null && viewInfoRange.Worksheet == currentRuleSourceSheet) {
				viewInfo.SetReference(viewInfoRange);
				// SetReference rewrites the text in normalized form. If the input was only a
				// different spelling of the old reference, no change is recorded.
				if (String.Compare(viewInfo.Reference, initialReference) == 0)
					return false;
				if (viewInfosToUpdate.Contains(viewInfo) == false)
					viewInfosToUpdate.Add(viewInfo);
				IsInitialStateChanged = true;
				return true;
			}
			viewInfo.Reference = initialReference;
			return false;
		}
		/// <summary>
		/// Example: "A1,C3" on a non-initial sheet named Sheet2 gives the pattern "Sheet2!{0}" and
		/// the result "=Sheet2!A1,Sheet2!C3". On the initial sheet the result is "=A1,C3". The
		/// trailing comma from the loop is cut off at the end.
		/// </summary>
		public string GetFormattedReference(string reference) {
			if (string.IsNullOrEmpty(reference))
				return reference;
			string formattedReference = "=";
			char rangesSeparator = ',';
			string formatPattern = GetReferenceFormat();
			string[] references = reference.Split(rangesSeparator);
			foreach (string item in references)
				formattedReference = formattedReference + string.Format(formatPattern, item) + rangesSeparator;
			formattedReference = formattedReference.Substring(0, formattedReference.Length - 1);
			return formattedReference;
		}
		string GetReferenceFormat() {
			string formatPattern = "{0}";
			if (CurrentSheetIsInitial == false)
				formatPattern = string.Format("{0}!{1}", CurrentRuleSourceSheet.Name, formatPattern);
			return formatPattern;
		}
	}
	#endregion
	#region ConditionalFormattingRuleSource
	/// <summary>
	/// Describes one entry in the dialog's source list: its position, the sheet it belongs to, its
	/// stored caption and its kind.
	/// </summary>
	public struct ConditionalFormattingRuleSource {
		int index;
		int sheetIndex;
		string caption;
		ConditionalFormattingRuleSourceType type;
		 public ConditionalFormattingRuleSource(int index, int sheetIndex, string caption, ConditionalFormattingRuleSourceType type) {
			this.index = index;
			this.sheetIndex = sheetIndex;
			this.caption = caption;
			this.type = type;
		}
		public int Index { get { return index; } }
		public int SheetIndex { get { return sheetIndex; } }
		public string Caption { get { return GetCaption(); } }
		public ConditionalFormattingRuleSourceType Type { get { return type; } }
		/// <summary>
		/// "This table" entries show a fixed localized label, while the stored caption keeps the
		/// table name for GetNamePart.
		/// </summary>
		string GetCaption() {
			if (type == ConditionalFormattingRuleSourceType.ThisTable)
				return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_ThisTable);
			if (type == ConditionalFormattingRuleSourceType.ThisPivotTable)
				return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionalFormattingRulesManagerForm_ThisPivotTable);
			return caption;
		}
		/// <summary>
		/// Returns null for the selection and this-worksheet kinds. Otherwise it skips the colon
		/// and the following space: for a caption "T: Table1" the colon is at 1, the start becomes
		/// 3, and the result is "Table1".
		/// </summary>
		public string GetNamePart() {
			if (type == ConditionalFormattingRuleSourceType.CurrentSelection || type == ConditionalFormattingRuleSourceType.ThisWorksheet)
				return null;
			int colonIndex = caption.IndexOf(':');
			colonIndex = colonIndex + 2;
			return caption.Substring(colonIndex, caption.Length - colonIndex);
		}
		public override string ToString() { return Caption; }
	}
	#endregion
}
