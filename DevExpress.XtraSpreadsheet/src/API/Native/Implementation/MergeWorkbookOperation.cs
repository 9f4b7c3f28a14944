/*
 * Merges every sheet of a source workbook into the target DocumentModel by appending them after
 * the target's existing sheets. Merge first builds a case-insensitive table from source names to
 * target names, renaming clashes, then adds blank worksheets and chartsheets with those names,
 * then copies each source sheet into its blank counterpart. All per-sheet copies share one
 * MergeWorkbookState, so sheet renames, copy caches, table-name renames and defined-name
 * resolution carry from one sheet to the next. After every sheet is copied, references in the new
 * worksheets, the defined names and the pivot caches are walked for renamed tables, all inside one
 * BeginUpdate/EndUpdate batch.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using DevExpress.XtraSpreadsheet.Services;
using System;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class MergeWorkbookOperation { 
		DocumentModel targetModel;
		IWorksheetNameCreationService worksheetNameCreationService;
		/// <summary>
		/// Added to reversedStringLengthForSheetNumber in GetValidSheetName to give the number of
		/// characters kept free for the postfix when a long name is cut.
		/// </summary>
		const int additionNewNameFormatLenght = 2 + 1;
		/// <summary>
		/// Length limit the truncation in GetValidSheetName works against.
		/// </summary>
		const int SheetNameMaxLength = 31;
		string[] emptyArray = new string[0];
		/// <summary>
		/// Pattern GetNameForDuplicate uses to build a postfixed name for a clashing sheet.
		/// </summary>
		INameWithPostfixPattern newNameFormat = NameWithParenthesesPostfixPattern.Instance;
		public MergeWorkbookOperation(DocumentModel targetModel) {
			this.targetModel = targetModel;
			// Resolved once here; GetValidSheetName uses it to verify every generated name.
			this.worksheetNameCreationService = targetModel.GetService<IWorksheetNameCreationService>();
		}
		private SheetOrderCollection TargetSheetOrder {
			get { return targetModel.SheetOrderCollection; }
		}
		public void Merge(DocumentModel sourceWorkbook) {
			// Captured before any sheet is added: the blank sheets go after this index, and
			// CopySheets finds each one at this count plus its source position.
			int oldSheetCount = TargetSheetOrder.Count;
			targetModel.BeginUpdate();
			try {
				// Name resolution has to come first, because the same table feeds the blank-sheet
				// names, the copy options' sheet mappings and the sheet-definition cache.
				SheetNamesInfo sheetNamesInfo = CalculateValidSheetNames(sourceWorkbook);
				AddEmptyWorksheets(sourceWorkbook.SheetOrderCollection, sheetNamesInfo);
				// ReferencedSheetMappings lets formulas that name a source sheet point to its
				// renamed target sheet.
				DevExpress.Spreadsheet.WorksheetCopyOptions options = new DevExpress.Spreadsheet.WorksheetCopyOptions() { ReferencedSheetMappings = sheetNamesInfo.SourceTargetNameTranslationTable };
				// One state object is shared by all sheet copies, so caches, renamed tables and
				// resolved defined names build up across the whole merge.
				MergeWorkbookState state = new MergeWorkbookState() { 
					SourceToTargetCache = SetSheetRenamePairs(sourceWorkbook.DataContext, targetModel.DataContext, sheetNamesInfo.SourceTargetNameTranslationTable), 
					Options = options, 
					SourceWorkbookFilePath = sourceWorkbook.DocumentSaveOptions.CurrentFileName,
					Cache = new ReusablePartsForRangeCopy(),
					TableNamePairsFromPreviousOperation = new CopiedTableNameProvider(),
					ResolvedGlobalNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase),
					SourceTargetKnownGlobalDefinedNamesSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase),
					ExistingTargetTableNameSet = GetTargetTableNames()
				};
				CopySheets(sourceWorkbook, oldSheetCount, sheetNamesInfo, state);
				targetModel.ActiveSheetIndex = 0;
			} finally {
				targetModel.EndUpdate();
			}
			// Outside the try, so it runs only when the merge finished without throwing; once
			// history is cleared, nothing can be undone back across the merge.
			ClearHistory(targetModel);
		}
		/// <summary>
		/// Walks the source sheets by position and pairs each with the target sheet at
		/// firstNewSheetIndex plus that position, which matches only because AddEmptyWorksheets
		/// added the blanks in the same order. Sheets that are neither regular nor chart sheets are
		/// passed over.
		/// </summary>
		void CopySheets(DocumentModel sourceWorkbook, int firstNewSheetIndex, SheetNamesInfo info, MergeWorkbookState state) {
			int sheetCount = sourceWorkbook.SheetOrderCollection.Count;
			for (int sheetIndex = 0; sheetIndex < sheetCount; sheetIndex++) {
				InternalSheetBase sourceSheet = sourceWorkbook.SheetOrderCollection[sheetIndex];
				string oldName = info.SourceTargetNameTranslationTable[sourceSheet.Name];
				int newSheetIndex = firstNewSheetIndex + sheetIndex;
				InternalSheetBase newSheet = TargetSheetOrder[newSheetIndex];
				if (sourceSheet.SheetType == SheetType.RegularWorksheet) {
					Worksheet sourceWorksheet = sourceSheet as Worksheet;
					Worksheet targetWorksheet = newSheet as Worksheet;
					CopySingleRegularWorksheet(sourceWorksheet, targetWorksheet, state);
				} else if (sourceSheet.SheetType == SheetType.ChartSheet) {
					Chartsheet source = sourceSheet as Chartsheet;
					Chartsheet target = newSheet as Chartsheet;
					CopySingleChartSheet(source, target, state);
				}
			}
			// Runs after every sheet is copied, so formulas in an early sheet that point to a
			// table renamed while copying a later sheet are updated too.
			UpdateFormulasFromOldToNewTableNames(firstNewSheetIndex, state.TableNamePairsFromPreviousOperation, sheetCount);
		}
		/// <summary>
		/// Snapshot taken before any copying; the same set is handed to every sheet copy through
		/// SetupCopyOperation.
		/// </summary>
		HashSet<string> GetTargetTableNames() {
			List<string> allTargetTableNames = targetModel.GetTableNames();
			HashSet<string> existingTableNames = new HashSet<string>(allTargetTableNames, StringComparer.OrdinalIgnoreCase);
			return existingTableNames;
		}
		/// <summary>
		/// Only worksheets are walked, since chart sheets fail the as-cast. Defined names and pivot
		/// caches are processed for the whole target workbook, not just the new sheets.
		/// </summary>
		void UpdateFormulasFromOldToNewTableNames(int firstNewSheetIndex, ICopiedTableNameProvider tableNamePairsFromPreviousOperation, int sourcesheetsCount) {
			RenameTableNameInReferenceVisitor procesor = new RenameTableNameInReferenceVisitor(targetModel.DataContext, tableNamePairsFromPreviousOperation);
			for (int sheetIndex = 0; sheetIndex < sourcesheetsCount; sheetIndex++) {
				int newSheetIndex = firstNewSheetIndex + sheetIndex;
				InternalSheetBase newSheet = TargetSheetOrder[newSheetIndex];
				Worksheet newSheetAsWorksheet = newSheet as Worksheet;
				if (newSheetAsWorksheet != null) {
					procesor.Walk(newSheetAsWorksheet);
				}
			}
			procesor.ProcessDefinedNameCollection(targetModel.DefinedNames);
			foreach (PivotCache cache in targetModel.PivotCaches) {
				procesor.Walk(cache);
			}
		}
		/// <summary>
		/// Builds a case-insensitive map from each source sheet name to a name unused in the
		/// target. reversedStringLengthForSheetNumber is one less than the digit count of the final
		/// sheet total: with 3 target and 9 source sheets, floor(log10(12)) is 1.
		/// </summary>
		SheetNamesInfo CalculateValidSheetNames(DocumentModel sourceWorkbook) {
			List<string> sourceSheetNames = sourceWorkbook.SheetOrderCollection.Select(sheet => sheet.Name).ToList();
			int inputSheetCount = sourceSheetNames.Count;
			List<string> existingSheetNames = targetModel.SheetOrderCollection.GetSheetNames().ToList();
			HashSet<string> existingSheetNamesSet = new HashSet<string>(existingSheetNames, StringComparer.OrdinalIgnoreCase);
			Dictionary<string, string> newToOldSheetNames = new Dictionary<string, string>(inputSheetCount, StringComparer.OrdinalIgnoreCase);
			int oldSheetCount = TargetSheetOrder.Count;
			int reversedStringLengthForSheetNumber = (int)Math.Floor(Math.Log10(oldSheetCount + inputSheetCount));
			foreach (string orginalSheetName in sourceSheetNames) {
				string validSheetName = orginalSheetName;
				// Case-insensitive, so "Data" clashes with "data". Every assigned name, renamed or
				// not, joins both collections so later source sheets cannot take it.
				if (existingSheetNamesSet.Contains(orginalSheetName)) {
					validSheetName = GetValidSheetName(existingSheetNames, reversedStringLengthForSheetNumber, orginalSheetName);
				}
				existingSheetNames.Add(validSheetName);
				existingSheetNamesSet.Add(validSheetName);
				newToOldSheetNames.Add(orginalSheetName, validSheetName);
			}
			return new SheetNamesInfo() { SourceTargetNameTranslationTable = newToOldSheetNames };
		}
		/// <summary>
		/// Creates one blank target sheet per regular or chart source sheet, named from the
		/// translation table and added in source order, which CopySheets relies on when it fills
		/// them by index.
		/// </summary>
		void AddEmptyWorksheets(SheetOrderCollection sourcesheetOrderCollection, SheetNamesInfo oldNewSheetNames) {
			Dictionary<string, string> sourceTargetSheetNameTranslation = oldNewSheetNames.SourceTargetNameTranslationTable;
			foreach (InternalSheetBase sourcesheet in sourcesheetOrderCollection) {
				bool isRegularSheet = sourcesheet.SheetType == SheetType.RegularWorksheet;
				string newname = sourceTargetSheetNameTranslation[sourcesheet.Name];
				if (isRegularSheet) {
					Worksheet worksheet = targetModel.CreateWorksheet(newname);
					targetModel.Sheets.Add(worksheet);
				} else if (sourcesheet.SheetType == SheetType.ChartSheet) {
					Chartsheet chartSheet = targetModel.CreateChartsheet(newname);
					targetModel.Chartsheets.Add(chartSheet);
				}
			}
		}
		/// <summary>
		/// Generates a postfixed name and verifies it. If the name is too long, the working name is
		/// cut to SheetNameMaxLength minus (reversedStringLengthForSheetNumber + 3) characters and
		/// a new name is generated, looping until one verifies. With a value of 1 the cut keeps 27
		/// characters. Any other verification error throws.
		/// </summary>
		string GetValidSheetName(List<string> existingSheetNames, int reversedStringLengthForSheetNumber, string validName) {
			string workingname = validName;
			string name = NextObjectNameGenerator.GetNameForDuplicate(workingname, existingSheetNames, newNameFormat);
			WorksheetNameError verifyResult = WorksheetNameError.None;
			do {
				verifyResult = worksheetNameCreationService.VerifyName(name, emptyArray);
				if (verifyResult == WorksheetNameError.ExceedAllowedLength) {
					int totalSubsringLength = reversedStringLengthForSheetNumber + additionNewNameFormatLenght;
					int newLength = SheetNameMaxLength - totalSubsringLength;
					string newSheetname = workingname.Substring(0, newLength);
					name = NextObjectNameGenerator.GetNameForDuplicate(newSheetname, existingSheetNames, newNameFormat);
					// After a cut, workingname becomes the generated name, so a further pass cuts
					// that postfixed name again.
					workingname = name;
				} else if (verifyResult == WorksheetNameError.None) {
					validName = name;
				} else {
					Exceptions.ThrowInternalException();
				}
			} while (verifyResult != WorksheetNameError.None);
			return validName;
		}
		/// <summary>
		/// Creation and setup of the copy operation are virtual hooks, so a subclass can change
		/// either step before Execute.
		/// </summary>
		protected virtual void CopySingleRegularWorksheet(Worksheet source,  Worksheet targetEmptyNewSheet, MergeWorkbookState state) {
			Worksheet target = targetEmptyNewSheet;
			Worksheet sourceWorksheet = source;
			SourceTargetRangesForCopy ranges = new SourceTargetRangesForCopy(sourceWorksheet, target);
			CopyWorksheetOperation operation = CreateCopyWorksheetOperation(ranges);
			SetupCopyOperation(operation, state);
			operation.Execute();
		}
		/// <summary>
		/// CopyFrom runs before CopyChartsheetOperation, which gets the shared options and the
		/// sheet-definition cache.
		/// </summary>
		protected virtual void CopySingleChartSheet(Chartsheet source, Chartsheet target, MergeWorkbookState state) {
			target.CopyFrom(source);
			CopyChartsheetOperation commnad = new CopyChartsheetOperation(state.Options, source, target, state.SourceToTargetCache);
			commnad.Execute();
		}
		/// <summary>
		/// For each name pair, registers a sheet definition for the source name in the source
		/// context and one for the target name in the target context. It then maps the source
		/// definition to the target index.
		/// </summary>
		SourceSheetDefinitionToTargetCache SetSheetRenamePairs(WorkbookDataContext sourceDataContext, WorkbookDataContext targetDataContext, Dictionary<string, string> oldNewSheetNames) {
			SourceSheetDefinitionToTargetCache cache = new SourceSheetDefinitionToTargetCache();
			foreach (KeyValuePair<string, string> oldNewSheetName in oldNewSheetNames) {
				SheetDefinition soruceDef = new SheetDefinition();
				soruceDef.SheetNameStart = oldNewSheetName.Key;
				int sourceIndex = sourceDataContext.RegisterSheetDefinition(soruceDef);
				SheetDefinition targetDef = new SheetDefinition();
				targetDef.SheetNameStart = oldNewSheetName.Value;
				int targetIndex = targetDataContext.RegisterSheetDefinition(targetDef);
				cache.Add(soruceDef, targetIndex);
			}
			return cache;
		}
		protected virtual CopyWorksheetOperation CreateCopyWorksheetOperation(SourceTargetRangesForCopy ranges) {
			CopyWorksheetOperation operation = new CopyWorksheetOperation(ranges);
			return operation;
		}
		/// <summary>
		/// Paste flags, sheet renames and the replacement mode are applied only when options exist.
		/// The defined-name sets, resolved names and table-name provider always come from the
		/// shared state, so a name settled while copying one sheet is seen by the next.
		/// </summary>
		protected virtual void SetupCopyOperation(CopyWorksheetOperation command, MergeWorkbookState state) {
			if (state.Options != null) {
				// Numeric cast: the API paste-option values are taken as model flags bit for bit.
				ModelPasteSpecialFlags flags = (ModelPasteSpecialFlags)state.Options.PasteOptions;
				if (state.Options.OverwriteProtectionOnLockedWorksheet) {
					flags |= ModelPasteSpecialFlags.OverwriteProtectionOnLockedSheet;
				}
				command.SheetDefinitionToOuterAreasReplaceMode = (SheetDefToOuterAreasReplaceMode)state.Options.InvalidFormulaReplacementMode;
				command.PrepereOperationForReuse(state.Cache);
				command.TableNamePairsFromPreviousOperation = state.TableNamePairsFromPreviousOperation;
				Dictionary<string, string> sheetRename = state.Options.ReferencedSheetMappings;
				command.SetSheetRenamePairs(sheetRename);
				// The batch set holds the source sheet names, which are the keys of the rename
				// map.
				HashSet<string> sheetNamesInOperation = new HashSet<string>(sheetRename.Keys);
				command.SetSheetNamesThatAreUsedInBatchCopy(sheetNamesInOperation);
				command.PasteSpecialOptions.InnerFlags = flags;
			}
			DefinedNameValidationState nameState = command.DefinedNameCopyState;
			nameState.SetTargetTableNames(state.ExistingTargetTableNameSet);
			nameState.ExistingGlobalDefinedNames = state.SourceTargetKnownGlobalDefinedNamesSet;
			nameState.ResolvedGlobalNames = state.ResolvedGlobalNames;
			command.SourceWorkbookFilePath = state.SourceWorkbookFilePath;
			command.ErrorHandler = ApiErrorHandler.Instance;
		}
		void ClearHistory(DocumentModel documentModel) {
			documentModel.History.Clear();
		}
		struct SheetNamesInfo {
			public Dictionary<string, string> SourceTargetNameTranslationTable { get; set; }
		}
	}
}
