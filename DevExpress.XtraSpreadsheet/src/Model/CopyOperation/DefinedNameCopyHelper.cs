using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.External;
using DevExpress.XtraSpreadsheet.Services;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region DefinedNameCopyHelper
    public class DefinedNameCopyHelper : ICopyDefinedNamePart {
        readonly ICopyEverythingArguments args;
        /// <summary>
        /// Shared for the whole operation: it holds the resolved local and global name maps and the
        /// target table names, and the Process methods read it before any resolving or copying.
        /// </summary>
        readonly DefinedNameValidationState state;
        readonly Worksheet target;
        readonly DocumentModel sourceWorkbook;
        readonly IFormulaModificationPart formulaModificationPart;
        /// <summary>
        /// True when the copy stays inside one worksheet.
        /// ProcessParsedThingNameXWithExternalSheetDefinition then never creates a target sheet
        /// definition.
        /// </summary>
        readonly bool isCopyWithinSameWorksheet;
        /// <summary>
        /// Creates the target sheet definitions for names that are reached through a sheet
        /// definition.
        /// </summary>
        readonly ExternalReferencesHelper externalReferenceHelper;
        public DefinedNameCopyHelper(ICopyEverythingArguments args, Worksheet target, IFormulaModificationPart formulaModificationPart,
            DefinedNameValidationState state, ExternalReferencesHelper externalReferenceHelper) {
            Guard.ArgumentNotNull(args, "args");
            Guard.ArgumentNotNull(target, "targetWorksheet");
            Guard.ArgumentNotNull(formulaModificationPart, "args");
            Guard.ArgumentNotNull(state, "state");
            Guard.ArgumentNotNull(externalReferenceHelper, "externalReferenceHelper");
            this.args = args;
            this.state = state;
            this.target = target;
            this.sourceWorkbook = args.SourceWorksheet.Workbook;
            this.formulaModificationPart = formulaModificationPart;
            // This is a reference comparison, so another Worksheet object with the same name
            // counts as a different sheet.
            this.isCopyWithinSameWorksheet = target == this.Args.SourceWorksheet;
            this.externalReferenceHelper = externalReferenceHelper;
        }
        #region Properties
        protected ICopyEverythingArguments Args { get { return args; } }
        protected Worksheet TargetWorksheet { get { return target; } }
        protected DocumentModel WorkbookSource { get { return sourceWorkbook; } }
        protected IFormulaModificationPart FormulaModificationPart { get { return formulaModificationPart; } }
        /// <summary>
        /// Returns the state's set itself, so any change made through this property is seen by
        /// CheckConflictWithTable.
        /// </summary>
        public HashSet<string> TargetTableNames { get { return state.TableNames; } }
        protected DefinedNameValidationState State { get { return state; } }
        #endregion
        /// <summary>
        /// Looks only in the map that matches the name's scope. On a miss it calls the virtual
        /// overload, which in this class returns the source name unchanged and copies or registers
        /// nothing. A null or empty result throws InvalidOperationException.
        /// </summary>
        public string ProcessDefinedNameInExpressionsWithConflictResolve(DefinedNameBase sourceDefinedName, CellPositionOffset offset) {
            string name = sourceDefinedName.Name;
            // The out parameter overwrites name. On a miss it is reassigned on the next line.
            if (IsConflictResolvedEarlier(sourceDefinedName, out name))
                return name;
            name = ResolveNameConflictsAndCopy(sourceDefinedName, offset);
            if (string.IsNullOrEmpty(name))
                Exceptions.ThrowInvalidOperationException("check validName");
            return name;
        }
        /// <summary>
        /// Unlike the DefinedNameBase overload, the local map is checked before the global one
        /// whatever the name's scope, so a local mapping hides a global mapping for the same text.
        /// </summary>
        public string ProcessDefinedNameInExpressionsWithConflictResolve(string name, CellPositionOffset offset) {
            string targetName = name;
            if (IsConflictResolvedEarlier(name, out targetName))
                return targetName;
            targetName = ResolveNameConflictsAndCopy(name, offset);
            if (string.IsNullOrEmpty(targetName))
                Exceptions.ThrowInvalidOperationException("check validName");
            return targetName;
        }
        protected virtual string ResolveNameConflictsAndCopy(DefinedNameBase definedName, CellPositionOffset offset) {
            return definedName.Name;
        }
        /// <summary>
        /// There are two paths. With no clash, the source name is copied with its own scope and
        /// mapped to itself. With a clash, the name is kept when it is identical or there is no
        /// usable new name; otherwise a renamed workbook-level copy is made. Every clash path that
        /// reaches the resolver ends with a global registration.
        /// </summary>
        protected virtual string ResolveNameConflictsAndCopy(string name, CellPositionOffset offset) {
            DefinedNameBase definedName = GetDefinedName(name, TargetWorksheet);
            DefinedName sourceDefinedName = (DefinedName)GetDefinedName(name, Args.SourceWorksheet);
            bool sourceDefinedNameExists = sourceDefinedName != null;
            bool conflictWithTable = CheckConflictWithTable(name);
            // No clash means that no name with this text is visible from the target sheet and no
            // target table uses the text.
            if (definedName == null && conflictWithTable == false) {
                // When the source has no such name either, the name is only mapped to itself as
                // local, so the formula keeps it as written.
                if (sourceDefinedNameExists) {
                    // A ScopedSheetId of zero or more marks a sheet-scoped name, and a negative
                    // value marks a workbook-level one. The copy keeps the source's scope.
                    bool isLocal = sourceDefinedName.ScopedSheetId >= 0;
                    CopyDefinedName(name, sourceDefinedName, isLocal, offset);
                    return RegisterDefinedName(sourceDefinedName, name);
                }
                else
                    return State.RegisterLocalDefinedName(name, name);
            }
            else {
                // For plain-text input held in a temporary model, the clashing name is kept as it
                // is and nothing is registered.
                if (args.IsTemporarySourceModel && args.IsPlainTextSource)
                    return name;
                // When both names have the same expression, the existing target name already means
                // the same thing, so it is reused and mapped to itself without making a copy.
                bool hasSameExpression = CheckIfSourceTargetDefinedNameHasSameExpression(definedName, sourceDefinedName, sourceDefinedNameExists, conflictWithTable);
                if (hasSameExpression) {
                    state.RegisterLocalDefinedName(name, name);
                    return name;
                }
                // ValidateResolvedConflictResult throws only when a table clash gets no name back.
                // Any other empty result falls through to the fallback below.
                string resolvedName = ResolveConflict(name, conflictWithTable);
                ValidateResolvedConflictResult(name, resolvedName, conflictWithTable);
                string correctedName = resolvedName;
                string copyName = string.Empty;
                // A result equal to the input ignoring case also counts as not found. For example,
                // resolving Rate to rate is treated like an empty result.
                bool cantFindResolvedName = string.IsNullOrEmpty(correctedName) || string.Equals(correctedName, name, StringComparison.InvariantCultureIgnoreCase);
                // The renamed copy is always created at workbook level (isLocal is false), even
                // when the source name was sheet-scoped.
                if (!cantFindResolvedName && sourceDefinedNameExists) {
                    bool isLocal = false;
                    CopyDefinedName(correctedName, sourceDefinedName, isLocal, offset);
                    copyName = correctedName;
                }
                // When there is no source definition, the new name is only mapped and returned,
                // and nothing is created in the target.
                if (!cantFindResolvedName && !sourceDefinedNameExists) {
                    copyName = correctedName;
                }
                // The fallback keeps the original text, so formulas go on pointing at the target's
                // existing name.
                if (cantFindResolvedName) {
                    correctedName = name;
                    copyName = correctedName;
                }
                // Suppose the service turns Tax into Tax2. Tax2 is created from the source, and
                // the next reference to Tax gets Tax2 straight from IsConflictResolvedEarlier.
                State.RegisterGlobalDefinedName(name, correctedName);
                return copyName;
            }
        }
        #region Helper
        /// <summary>
        /// Returns false without comparing when a table uses the name or the source has no
        /// definition, because there is no source expression to match.
        /// </summary>
        protected bool CheckIfSourceTargetDefinedNameHasSameExpression(DefinedNameBase targetExisting, DefinedName sourceDefinedName, bool sourceDefinedNameExists, bool conflictWithTable) {
            if (conflictWithTable || !sourceDefinedNameExists)
                return false;
            return CheckExpressionEquals(sourceDefinedName.Expression, targetExisting);
        }
        /// <summary>
        /// When both expressions are null the result is true. When only the target's is null it is
        /// false. Across workbooks, IsEqualDiffWorkbooks gets both data contexts so that each
        /// side's references are read in its own workbook.
        /// </summary>
        bool CheckExpressionEquals(ParsedExpression expression, DefinedNameBase targetExistringDefinedName) {
            bool expressionIsEmpty = expression == null;
            ParsedExpression targetExpression = targetExistringDefinedName.Expression;
            if (targetExpression == null)
                return expressionIsEmpty;
            if (args.IsEqualWorkbook)
                return targetExpression.Equals(expression);
            else
                return targetExpression.IsEqualDiffWorkbooks(expression, this.TargetWorksheet.DataContext, this.sourceWorkbook.DataContext);
        }
        protected bool CheckConflictWithTable(string name) {
            return state.CheckConflictWithTable(name);
        }
        /// <summary>
        /// The string lookup does not know the name's scope, so it tries the local map first and
        /// then the global one.
        /// </summary>
        protected bool IsConflictResolvedEarlier(string name, out string validName) {
            if (state.ResolvedLocalNames.TryGetValue(name, out validName))
                return true;
            return state.ResolvedGlobalNames.TryGetValue(name, out validName);
        }
        protected bool IsConflictResolvedEarlier(DefinedNameBase definedName, out string validName) {
            bool isLocal = definedName.ScopedSheetId >= 0;
            if (isLocal)
                return state.ResolvedLocalNames.TryGetValue(definedName.Name, out validName);
            return state.ResolvedGlobalNames.TryGetValue(definedName.Name, out validName);
        }
        /// <summary>
        /// The service comes from the target workbook and receives the shared state, so it can take
        /// into account the names already handed out in this operation.
        /// </summary>
        protected string ResolveConflict(string name, bool isConflictWithTable) {
            DocumentModel workbook = args.TargetDataContext.Workbook;
            IConflictNameResolveService service = workbook.GetService<IConflictNameResolveService>();
            string correctedName = service.Resolve(name, isConflictWithTable, workbook, state);
            return correctedName;
        }
        /// <summary>
        /// Returns the original name when no distinct name is found. Otherwise it returns the new
        /// name, and when a source definition exists it also creates a workbook-level copy under
        /// that name.
        /// </summary>
        protected string ResolveDefinedNameConflictAndCreateGlobal(DefinedName sourceDefinedName, bool sourceDefinedNameExists, CellPositionOffset offset, bool conflictWithTable) {
            string name = sourceDefinedName.Name;
            string resolvedName = ResolveConflict(name, conflictWithTable);
            ValidateResolvedConflictResult(name, resolvedName, conflictWithTable);
            bool cantFindResolvedName = string.IsNullOrEmpty(resolvedName) || string.Equals(resolvedName, name, StringComparison.InvariantCultureIgnoreCase);
            if (cantFindResolvedName)
                return name;
            if (sourceDefinedNameExists) {
                bool isLocal = false;
                DefinedNameBase targetDefinedName = CopyDefinedName(resolvedName, sourceDefinedName, isLocal, offset);
                return resolvedName;
            }
            return resolvedName;
        }
        /// <summary>
        /// Only a table clash must be resolved. An unresolved clash with a defined name is handled
        /// by the callers' fallback instead.
        /// </summary>
        protected void ValidateResolvedConflictResult(string name, string correctedName, bool isConflictWithTable) {
            if (isConflictWithTable && string.IsNullOrEmpty(correctedName)) {
                string message = String.Format(Localization.XtraSpreadsheetLocalizer.GetString(Localization.XtraSpreadsheetStringId.Msg_ResolveDefinedNameConflictWithTableName), name);
                throw new InvalidOperationException(message);
            }
        }
        /// <summary>
        /// Marks the source name as in progress on the source context while its expression is
        /// copied. The finally block pops the mark even if copying throws, keeping push and pop
        /// balanced.
        /// </summary>
        protected DefinedNameBase CopyDefinedName(string newName, DefinedName sourceDefinedName, bool isLocal, CellPositionOffset offset) {
            string definedName = sourceDefinedName.Name;
            WorkbookDataContext context = Args.SourceWorksheet.DataContext;
            context.PushDefinedNameProcessing(sourceDefinedName);
            try {
                ParsedExpression expression = GetTargetDefinedNameExpression(definedName, sourceDefinedName, offset);
                DefinedNameBase targetDefinedName = CreateTargetDefinedName(newName, isLocal, sourceDefinedName, TargetWorksheet, expression);
                return targetDefinedName;
            }
            finally {
                context.PopDefinedNameProcessing();
            }
        }
        /// <summary>
        /// Sheet-scoped names go to the local map and workbook-level names to the global one. Both
        /// return the value the state gives back.
        /// </summary>
        protected string RegisterDefinedName(DefinedName sourceDefinedName, string correctedName) {
            bool isLocal = sourceDefinedName.ScopedSheetId >= 0;
            if (isLocal)
                return state.RegisterLocalDefinedName(sourceDefinedName.Name, correctedName);
            return RegisterGlobalDefinedName(sourceDefinedName.Name, correctedName);
        }
        protected string RegisterGlobalDefinedName(string oldName, string correctedName) {
            return state.RegisterGlobalDefinedName(oldName, correctedName);
        }
        /// <summary>
        /// Chooses the target sheet's own name collection or the target workbook's collection.
        /// </summary>
        DefinedNameBase CreateTargetDefinedName(string name, bool isLocal, DefinedName sourceDefinedName, Worksheet targetSheet, ParsedExpression targetExpression) {
            if (isLocal)
                return AddLocalDefinedName(targetSheet, sourceDefinedName, name, targetExpression);
            return AddGlobalDefinedName(targetSheet, sourceDefinedName, name, targetExpression);
        }
        /// <summary>
        /// Both Add methods copy the Comment and IsHidden flag from the source name onto the new
        /// one.
        /// </summary>
        protected virtual DefinedNameBase AddLocalDefinedName(Worksheet targetWorksheet, DefinedName sourceDefinedName, string newName, ParsedExpression targetDefinedNameExpression) {
            DefinedName definedName = targetWorksheet.CreateDefinedName(newName, targetDefinedNameExpression);
            definedName.Comment = sourceDefinedName.Comment;
            definedName.IsHidden = sourceDefinedName.IsHidden;
            return definedName;
        }
        protected virtual DefinedName AddGlobalDefinedName(Worksheet targetWorksheet, DefinedName sourceDefinedName, string newName, ParsedExpression targetDefinedNameExpression) {
            DefinedName definedName = targetWorksheet.Workbook.CreateDefinedName(newName, targetDefinedNameExpression);
            definedName.Comment = sourceDefinedName.Comment;
            definedName.IsHidden = sourceDefinedName.IsHidden;
            return definedName;
        }
        /// <summary>
        /// The sheet is made current during the lookup, so names scoped to that sheet can be found.
        /// It is popped in finally.
        /// </summary>
        protected DefinedNameBase GetDefinedName(string definedName, Worksheet sheet) {
            try {
                sheet.DataContext.PushCurrentWorksheet(sheet);
                return sheet.DataContext.GetDefinedName(definedName);
            }
            finally {
                sheet.DataContext.PopCurrentWorksheet();
            }
        }
        /// <summary>
        /// Returns null when the source has no expression. Otherwise it works on a clone, so the
        /// source formula stays untouched. A walk that yields null becomes a single reference-error
        /// expression.
        /// </summary>
        public ParsedExpression GetTargetDefinedNameExpression(string name, DefinedNameBase sourceDefinedName, CellPositionOffset offset) {
            ParsedExpression expression = sourceDefinedName.Expression;
            if (expression == null)
                return null;
            try {
                Args.TargetDataContext.PushDefinedNameProcessing(sourceDefinedName);
                ParsedExpression targetExpression = expression.Clone();
                // The walker is shared through formulaModificationPart, so its offset must be set
                // before each walk, or the previous call's offset would be applied.
                formulaModificationPart.WalkerDefinedName.Offset = offset;
                ParsedExpression modifiedExpression = formulaModificationPart.ModifyFormulaExpressionCore(targetExpression, formulaModificationPart.WalkerDefinedName);
                if (modifiedExpression == null)
                    return CreateParsedThingRefErrExpression();
                // Sheet references are renamed from the source sheet to the target sheet only for
                // a copy (not a cut) within one workbook.
                bool renameSheetDefinitions = !formulaModificationPart.CutMode && args.IsEqualWorkbook;
                if (renameSheetDefinitions) {
                    string sourceSheetName = Args.SourceWorksheet.Name;
                    string targetSheetName = TargetWorksheet.Name;
                    RenameSheetDefinitionFormulaWalker renameWalker = new RenameSheetDefinitionFormulaWalker(sourceSheetName, targetSheetName, args.TargetDataContext);
                    ParsedExpression walkedExpression = formulaModificationPart.ModifyFormulaExpressionCore(modifiedExpression, renameWalker);
                    return walkedExpression;
                }
                return modifiedExpression;
            }
            finally {
                Args.TargetDataContext.PopDefinedNameProcessing();
            }
        }
        ParsedExpression CreateParsedThingRefErrExpression() {
            ParsedExpression result = new ParsedExpression();
            result.Add(new ParsedThingRefErr());
            return result;
        }
        public void ProcessParsedThingNameXWithExternalSheetDefinition(ParsedThingNameX thing) {
            SheetDefinition sourceSheetDefinition = Args.SourceDataContext.GetSheetDefinition(thing.SheetDefinitionIndex);
            string sheetName = sourceSheetDefinition.SheetNameStart;
            bool isExternalReference = sourceSheetDefinition.IsExternalReference;
            // A name is global when it is not external and either the sheet definition has no
            // sheet name, or the name found for it has a negative scope.
            bool isGlobalDefinedName = !isExternalReference && (string.IsNullOrEmpty(sheetName) || Args.SourceDataContext.GetDefinedName(thing.DefinedName, sourceSheetDefinition).ScopedSheetId < 0);
            bool isSourceSheetAndExternalReference = !isExternalReference && !isGlobalDefinedName && string.Equals(sheetName, Args.SourceWorksheet.Name, StringComparison.OrdinalIgnoreCase);
            bool isExternalSheetThatWillBeCreated = !isExternalReference && !isGlobalDefinedName && !Args.IsSheetWillBeExternalSheet(sheetName);
            bool shouldBeCopied = isSourceSheetAndExternalReference || isExternalSheetThatWillBeCreated || isGlobalDefinedName;
            bool addSheetDefinitionToTargetDocumentModel = true;
            if (isCopyWithinSameWorksheet)
                addSheetDefinitionToTargetDocumentModel = false;
            if (Args.IsEqualWorkbook && isExternalReference)
                addSheetDefinitionToTargetDocumentModel = false;
            if (Args.IsEqualWorkbook && isGlobalDefinedName)
                addSheetDefinitionToTargetDocumentModel = false;
            // During a worksheet copy, a non-external name that is copied anyway needs no separate
            // sheet definition.
            if (Args.IsCopyWorksheetOperation && shouldBeCopied && !isExternalReference)
                addSheetDefinitionToTargetDocumentModel = false;
            if (addSheetDefinitionToTargetDocumentModel) {
                bool skipValidation = !addSheetDefinitionToTargetDocumentModel;
                int sheetDefinitionIndex = externalReferenceHelper.CreateTargetSheetDefinition(sourceSheetDefinition, skipValidation);
                AddExternalDefinedName(thing.DefinedName, sourceSheetDefinition, sheetDefinitionIndex);
            }
        }
        /// <summary>
        /// Finds the source workbook (an external one by index, or the source model), then the
        /// referenced sheet and the name. It rebuilds the expression with both contexts pointed at
        /// the matching sheets and workbooks, adds the name to the target external workbook or
        /// sheet, and pops the four contexts in reverse order.
        /// </summary>
        void AddExternalDefinedName(string name, SheetDefinition sourceSheetDefinition, int targetSheetDefinitionIndex) {
            string sheetName = sourceSheetDefinition.SheetNameStart;
            IModelWorkbook sourceWorkbook = null;
            IWorksheet sourceReferencedSheet = null;
            DefinedNameBase sourceDefinedName = null;
            if (sourceSheetDefinition.IsExternalReference) {
               sourceWorkbook = WorkbookSource.GetExternalWorkbookByIndex(sourceSheetDefinition.ExternalReferenceIndex);
            } else {
                sourceWorkbook = WorkbookSource;
            }
            sourceReferencedSheet = sourceWorkbook.GetSheetByName(sheetName);
            sourceDefinedName = GetSourceDefinedName(Args.SourceDataContext, name, sourceWorkbook, sourceReferencedSheet);
            try {
                // A name that is not found but has a sheet name is added at sheet level, because
                // the condition needs a found name with a negative scope.
                bool addGlobalExternalDefinedName = string.IsNullOrEmpty(sourceSheetDefinition.SheetNameStart) || (sourceDefinedName != null && sourceDefinedName.ScopedSheetId < 0);
                Args.SourceDataContext.PushCurrentWorksheet(sourceReferencedSheet);
                Args.SourceDataContext.PushCurrentWorkbook(sourceWorkbook);
                SheetDefinition targetSheetDefinition = this.TargetWorksheet.Workbook.SheetDefinitions[targetSheetDefinitionIndex];
                ExternalWorkbook targetExternalWorkbook = this.TargetWorksheet.Workbook.GetExternalWorkbookByIndex(targetSheetDefinition.ExternalReferenceIndex);
                ExternalWorksheet targetExternalSheet = targetExternalWorkbook.Sheets[sourceSheetDefinition.SheetNameStart];
                // Stays an empty expression when there is no source name or it has no expression.
                ParsedExpression targetExpression = new ParsedExpression();
                Args.TargetDataContext.PushCurrentWorksheet(targetExternalSheet);
                Args.TargetDataContext.PushCurrentWorkbook(targetExternalWorkbook);
                if (sourceDefinedName != null && sourceDefinedName.Expression != null) {
                    ParsedExpression sourceExpression = sourceDefinedName.Expression.Clone();
                    CloneShDefFormulaWalker walker = new CloneShDefFormulaWalker(Args.SourceDataContext, Args.TargetDataContext);
                    targetExpression = walker.Process(sourceExpression).Expression;
                    if (targetExpression == null)
                        targetExpression = CreateParsedThingRefErrExpression();
                }
                if (addGlobalExternalDefinedName) {
                    AddGlobalExternalDefinedName(name, targetExpression, targetExternalWorkbook);
                } else {
                    AddExternalSheetDefinedName(name, targetExpression, sourceReferencedSheet, targetExternalWorkbook, targetExternalSheet);
                }
            } finally {
                Args.TargetDataContext.PopCurrentWorkbook();
                Args.TargetDataContext.PopCurrentWorksheet();
                Args.SourceDataContext.PopCurrentWorkbook();
                Args.SourceDataContext.PopCurrentWorksheet();
            }
        }
        /// <summary>
        /// An existing name with the same text is returned as it is and is not replaced. A new one
        /// takes the SheetId of the target external sheet.
        /// </summary>
        DefinedNameBase AddExternalSheetDefinedName(string sourceDefinedNameName, ParsedExpression expression, IWorksheet referencedSheet, ExternalWorkbook targetExternalWorkbook, ExternalWorksheet targetExternalSheet) {
            int targetSheetId = targetExternalSheet.SheetId;
            DefinedNameBase existing = null;
            if (targetExternalSheet.DefinedNames.TryGetItemByName(sourceDefinedNameName, out existing)) {
                CheckExpressionEquals(expression, existing);
                return existing;
            }
            existing = new ExternalDefinedName(sourceDefinedNameName, targetExternalWorkbook, expression, targetSheetId);
            targetExternalSheet.DefinedNames.Add(existing);
            return existing;
        }
        DefinedNameBase AddGlobalExternalDefinedName(string sourceDefinedNameName, ParsedExpression expression, ExternalWorkbook targetExternalWorkbook) {
            DefinedNameBase existing = null;
            if (targetExternalWorkbook.DefinedNames.TryGetItemByName(sourceDefinedNameName, out existing)) {
                CheckExpressionEquals(expression, existing);
                return existing;
            }
            // A scope of -1 marks the name as workbook-level, matching the negative-scope test
            // used above.
            existing = new ExternalDefinedName(sourceDefinedNameName, targetExternalWorkbook, expression, -1);
            targetExternalWorkbook.DefinedNames.Add(existing);
            return existing;
        }
        /// <summary>
        /// The sheet and workbook are pushed only for this lookup, and both are popped in finally.
        /// </summary>
        DefinedNameBase GetSourceDefinedName(WorkbookDataContext sourceContext, string definedNameName, IModelWorkbook workbook, IWorksheet sheet) {
            try {
                sourceContext.PushCurrentWorksheet(sheet);
                sourceContext.PushCurrentWorkbook(workbook);
                return sourceContext.GetDefinedName(definedNameName);
            }
            finally {
                sourceContext.PopCurrentWorksheet();
                sourceContext.PopCurrentWorkbook();
            }
        }
        /// <summary>
        /// Returns the copied and shifted expression, or null when the source name does not exist.
        /// </summary>
        protected ParsedExpression GetSourceDefinedNameExpression(CellPositionOffset offset, DefinedName sourceDefinedName, bool sourceDefinedNameExists) {
            WorkbookDataContext context = Args.SourceWorksheet.DataContext;
            context.PushDefinedNameProcessing(sourceDefinedName);
            ParsedExpression sourceExpression = sourceDefinedNameExists ? GetTargetDefinedNameExpression(sourceDefinedName.Name, sourceDefinedName, offset) : null;
            context.PopDefinedNameProcessing();
            return sourceExpression;
        }
        #endregion
        /// <summary>
        /// Replaces the table names that CheckConflictWithTable tests against.
        /// </summary>
        public void SetTargetTableNames(HashSet<string> existingTableNames) {
            state.SetTargetTableNames(existingTableNames);
        }
    }
    #endregion
}
