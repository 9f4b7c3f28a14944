/*
 * Defines the event-argument types for copy, cut, paste, clipboard, shape, comment,
 * encrypted-file, defined-name and assembly-loading events, plus the support types for custom
 * worksheet functions. Range-based arguments keep a model range and wrap it in a new API Range
 * each time it is read, so the native worksheet must be supplied through SetRangeApiWorksheet
 * before any Range getter runs; CopiedRangePastedEventArgs likewise needs SetApiWorkbook first.
 * AsyncCustomFunction.Evaluate looks up a per-workbook AsyncCustomFunctionCache. On a miss it
 * starts a BackgroundWorker and returns a placeholder value. When the worker finishes, the result
 * is registered in the cache, the cell's dependents are marked for recalculation and the layout is
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.Spreadsheet.Functions;

namespace DevExpress.Spreadsheet {
	/// <summary>
	/// Keeps a model range of type T and builds API ranges from it on demand. The unionAllowed flag
	/// passed by each subclass decides whether SetApiRange may store a multi-area range.
	/// </summary>
	public abstract class RangeBasedEventArgs<T> : EventArgs where T : CellRangeBase {
		#region Fields
		T range;
		bool cellunionAllowed;
		/// <summary>
		/// Stays null until SetRangeApiWorksheet is called, and GetApiRange raises an internal
		/// exception while it is null.
		/// </summary>
		NativeWorksheet worksheet;
		#endregion
		internal RangeBasedEventArgs(T range, bool unionAllowed) {
			this.range = range;
			cellunionAllowed = unionAllowed;
		}
		#region Properties
		protected internal T ModelRange { get { return range; } }
		#endregion
		/// <summary>
		/// Only NativeRange values are taken; any other Range implementation, or null, returns
		/// early and keeps the current range. The new range must belong to the same workbook as the
		/// current one, and when unions are not allowed it must be a single CellRange.
		/// </summary>
		protected void SetApiRange(Range value) {
			NativeRange apiRange = value as NativeRange;
			if (apiRange == null)
				return;
			CellRangeBase cellRange = apiRange.ModelRange;
			if (range.Worksheet.Workbook != cellRange.Worksheet.Workbook)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorUseRangeFromAnotherWorkbook);
			CellRangeBase res = cellRange;
			if(res == null)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpression);
			if(!cellunionAllowed) {
				CellRange union = cellRange as CellRange;
				if (union == null)
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorCommandCannotPerformedWithMultipleSelections);
			}
			// Replaces the stored model range, so later Range getters wrap the newly assigned
			// range.
			range = (T)res;
		}
		/// <summary>
		/// Creates a new NativeRange on every call, so two reads of a Range property give distinct
		/// objects over the same model range.
		/// </summary>
		protected Range GetApiRange(CellRangeBase range) {
			if (worksheet == null)
				Exceptions.ThrowInternalException();
			return new NativeRange(range, worksheet);
		}
		/// <summary>
		/// Must run before any Range getter is read; null is rejected with ArgumentNullException.
		/// </summary>
		internal void SetRangeApiWorksheet(NativeWorksheet worksheet) {
			if (worksheet == null)
				throw new ArgumentNullException("worksheet", "worksheet is null.");
			this.worksheet = worksheet;
		}
	}
	/// <summary>
	/// Passes false as unionAllowed, so assigning Range to a multi-area range throws. Cancel starts
	/// false, and IsCut can be changed by handlers.
	/// </summary>
	public class RangeCopyingEventArgs : RangeBasedEventArgs<CellRange> {
		#region Fields
		bool isCut;
		bool cancel;
		#endregion
		internal RangeCopyingEventArgs(CellRange range, bool isCut) : base(range, false) {
			cancel = false;
			this.isCut = isCut;
		}
		#region Properties
		[Description("")]
		public bool IsCut { get { return isCut; } set { isCut = value; } }
		[Description("")]
		public Range Range { get { return GetApiRange(ModelRange); } set { SetApiRange(value); } }
		[Description("")]
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		#endregion
	}
	/// <summary>
	/// Formats the range as a reference string with the given data context at construction, so
	/// RangeReference does not follow later changes to the model range.
	/// </summary>
	public class RangeCopiedEventArgs : EventArgs {
		#region Fields
		bool isCut;
		string cellRange;
		#endregion
		internal RangeCopiedEventArgs(CellRange range, bool isCut, WorkbookDataContext context) {
			this.isCut = isCut;
			this.cellRange = range.ToString(context);
		}
		#region Properties
		[Description("")]
		public bool IsCut { get { return isCut; } set { isCut = value; } }
		[Description("")]
		public string RangeReference { get { return cellRange; } }
		#endregion
	}
	/// <summary>
	/// Adds no members; handlers use the inherited Cancel flag, which starts false.
	/// </summary>
	public class ShapesCopyingEventArgs : System.ComponentModel.CancelEventArgs {
		public ShapesCopyingEventArgs() {
		}
	}
	/// <summary>
	/// Passes true as unionAllowed, so the target may be a multi-area range. TargetRange has no
	/// setter, so only the flags, IsCut and Cancel can be changed; IsCut and Cancel start false.
	/// </summary>
	public class CopiedRangePastingEventArgs : RangeBasedEventArgs<CellRangeBase> {
		#region Fields
		PasteSpecial flags;
		#endregion
		internal CopiedRangePastingEventArgs(CellRangeBase targetRange, PasteSpecial flags)
			: base(targetRange, true) {
			this.flags = flags;
		}
		#region Properties
		[Description("Gets the cell range into which data are going to be pasted.")]
		public Range TargetRange { get { return GetApiRange(this.ModelRange); } }
		[Description("Gets or sets a value indicating whether the copied data is cut from the source range.")]
		public bool IsCut { get; set; }
		[Description("Gets or sets the part of copied data to be pasted into target range.")]
		public PasteSpecial PasteSpecialFlags { get { return flags; } set { flags = value; } }
		[Description("Gets or sets a value indicating whether the operation of pasting data should be canceled.")]
		public bool Cancel { get; set; }
		#endregion
	}
	/// <summary>
	/// Not range-based; it resolves API ranges through a workbook that SetApiWorkbook must supply
	/// before SourceRange or TargetRange is read.
	/// </summary>
	public class CopiedRangePastedEventArgs : EventArgs {
		#region Fields
		NativeWorkbook workbook;
		CellRange sourceRange;
		CellRangeBase targetRange;
		#endregion
		internal CopiedRangePastedEventArgs(CellRange sourceRange, CellRangeBase targetRange) {
			this.sourceRange = sourceRange;
			this.targetRange = targetRange;
		}
		#region Properties
		[Description("Gets a cell range from which the data has been copied.")]
		public Range SourceRange { get { return GetApiRange(sourceRange); } }
		[Description("Gets a cell range into which the data has been pasted.")]
		public Range TargetRange { get { return GetApiRange(targetRange); } }
		#endregion
		/// <summary>
		/// Finds the native worksheet by the model worksheet's name in the workbook's Worksheets
		/// collection. The "as" cast yields null for a worksheet that is not a NativeWorksheet, and
		/// that null is passed on to NativeRange.
		/// </summary>
		Range GetApiRange(CellRangeBase modelRange) {
			NativeWorksheet nativeWorksheet = workbook.Worksheets[modelRange.Worksheet.Name] as NativeWorksheet;
			return new NativeRange(modelRange, nativeWorksheet);
		}
		internal void SetApiWorkbook(NativeWorkbook workbook) {
			this.workbook = workbook;
		}
	}
	/// <summary>
	/// Allows multi-area ranges; Cancel and ShouldResetClipboard both start false.
	/// </summary>
	public class ClearingSourceRangeOnPasteAfterCutEventArgs : RangeBasedEventArgs<CellRangeBase> {
		internal ClearingSourceRangeOnPasteAfterCutEventArgs(CellRangeBase range) : base(range, true) {
		}
		#region Properties
		[Description("")]
		public Range Range { get { return GetApiRange(this.ModelRange); } }
		[Description("")]
		public bool Cancel { get; set; }
		[Description("")]
		public bool ShouldResetClipboard { get; set; }
		#endregion
	}
	/// <summary>
	/// Cancel starts false through base(false). The model flags are converted by a direct enum
	/// cast, which depends on PasteSpecial and ModelPasteSpecialFlags sharing numeric values.
	/// </summary>
	public class ClipboardDataObtainedEventArgs : CancelEventArgs {
		readonly DocumentModel temporaryModel;
		Worksheet cachedApiWorksheet;
		string rangeReference;
		PasteSpecial flags;
		internal ClipboardDataObtainedEventArgs(DocumentModel temporaryModelWithContent, string rangeReference, ModelPasteSpecialFlags modelFlags)
			: base(false) {
			this.temporaryModel = temporaryModelWithContent;
			this.rangeReference = rangeReference;
			this.flags = (PasteSpecial)modelFlags;
		}
		[Description("Gets or sets a cell range in a worksheet from the temporary document model (returned by the GetWorksheet method) containing data to be pasted.")]
		public string Range { get { return this.rangeReference; } set { this.rangeReference = value; } }
		[Description("Gets or sets the part of the copied data to be pasted into the target range.")]
		public PasteSpecial Flags { get { return flags; } set { flags = value; } }
		/// <summary>
		/// The first call wraps the temporary model in a new NativeWorkbook and caches that
		/// workbook's first worksheet, so later calls return the same worksheet object.
		/// </summary>
		public Worksheet GetWorksheet() {
			if (cachedApiWorksheet == null) {
				NativeWorkbook nativeWorkbook = new NativeWorkbook(temporaryModel);
				cachedApiWorksheet = nativeWorkbook.NativeWorksheets[0];
			}
			return cachedApiWorksheet;
		}
	}
	/// <summary>
	/// The target range is turned into a reference string at construction; the picture ID and name
	/// are stored as given.
	/// </summary>
	public class ClipboardDataPastedEventArgs : EventArgs {
		#region Fields
		string targetRange;
		int pictureId;
		string pictureName;
		#endregion
		internal ClipboardDataPastedEventArgs(CellRangeBase range, int pictureId, string pictureName, WorkbookDataContext context) {
			this.targetRange = range.ToString(context);
			this.pictureId = pictureId;
			this.pictureName = pictureName;
		}
		#region Properties
		[Description("Gets the cell range into which the data has been pasted.")]
		public string TargetRange { get { return targetRange; } }
		[Description("Gets the ID value of the inserted picture.")]
		public int PictureId { get { return pictureId; } }
		[Description("Gets the name of the inserted picture.")]
		public string PictureName { get { return pictureName; } }
		#endregion
	}
	/// <summary>
	/// Sql is fixed at construction, ExceptionMessage starts empty, and handlers may change Valid.
	/// </summary>
	public class SpreadsheetValidateCustomSqlQueryEventArgs : EventArgs {
		public SpreadsheetValidateCustomSqlQueryEventArgs(string sql, bool valid) {
			Sql = sql;
			ExceptionMessage = string.Empty;
			Valid = valid;
		}
		public string Sql { get; private set; }
		public string ExceptionMessage { get; set; }
		public bool Valid { get; set; }
	}
	/// <summary>
	/// The sheet name goes to the base class; the shape ID and type are set once and are read-only
	/// to handlers.
	/// </summary>
	public class ShapeChangingEventArgs : SheetCancelEventArgsBase {
		public ShapeChangingEventArgs(string sheetName, int shapeId, ShapeType shapeType) : base(sheetName) {
			ShapeId = shapeId;
			ShapeType = shapeType;
		}
		public int ShapeId { get; private set; }
		public ShapeType ShapeType { get; private set; }
	}
	/// <summary>
	/// All shape details are set once at construction and are read-only to handlers.
	/// </summary>
	public class ShapeChangedEventArgs : SheetEventArgsBase {
		public ShapeChangedEventArgs(string sheetName, int shapeId, string shapeName, ShapeType shapeType) : base(sheetName) {
			ShapeId = shapeId;
			ShapeName = shapeName;
			ShapeType = shapeType;
		}
		public int ShapeId { get; private set; }
		public string ShapeName { get; private set; }
		public ShapeType ShapeType { get; private set; }
	}
	/// <summary>
	/// The constructor assigns Author through its setter, so a null author is reported at
	/// construction as well as on later assignment.
	/// </summary>
	public class CommentInsertingEventArgs : SheetCancelEventArgsBase {
		string author;
		public CommentInsertingEventArgs(string sheetName, string reference, string author, string text, bool visible) : base(sheetName) {
			Author = author;
			Reference = reference;
			Text = text;
			Visible = visible;
		}
		public string Author {
			get { return author; }
			set {
				// Reports a null author to the API error handler as InvalidCommentAuthor; if
				// HandleError returns, the value is still stored.
				if (value == null)
					DevExpress.XtraSpreadsheet.API.Native.Implementation.ApiErrorHandler.Instance.HandleError(new ModelErrorInfo(ModelErrorType.InvalidCommentAuthor));
				author = value;
			}
		}
		/// <summary>
		/// Fixed at construction, while Text and Visible stay editable by handlers.
		/// </summary>
		public string Reference { get; private set; }
		public string Text { get; set; }
		public bool Visible { get; set; }
	}
	/// <summary>
	/// Carries only the sheet name and an index fixed at construction.
	/// </summary>
	public class CommentRemovingEventArgs : SheetCancelEventArgsBase {
		public CommentRemovingEventArgs(string sheetName, int index) : base(sheetName) {
			Index = index;
		}
		public int Index { get; private set; }
	}
	/// <summary>
	/// Carries only the sheet name and an index fixed at construction.
	/// </summary>
	public class CommentChangedEventArgs : SheetEventArgsBase {
		public CommentChangedEventArgs(string sheetName, int index) : base(sheetName) {
			Index = index;
		}
		public int Index { get; private set; }
	}
	/// <summary>
	/// Cancel starts false through the parameterless CancelEventArgs constructor; Handled is a
	/// separate flag that also starts false.
	/// </summary>
	public class SpreadsheetCustomAssemblyLoadingEventArgs : CancelEventArgs {
		public SpreadsheetCustomAssemblyLoadingEventArgs(string path, string contextName) {
			Path = path;
			ContextName = contextName;
		}
		public string Path { get; private set; }
		public string ContextName { get; private set; }
		public bool Handled { get; set; }
	}
	/// <summary>
	/// Cancel starts false, and Password stays null until a handler sets it.
	/// </summary>
	public class EncryptedFilePasswordRequestEventArgs : HandledCancelEventArgs {
		#region Fields
		string documentName;
		#endregion
		public EncryptedFilePasswordRequestEventArgs(string documentName) : base(false) {
			this.documentName = documentName;
		}
		#region Properties
		public string DocumentName { get { return documentName; } }
		public string Password { get; set; }
		#endregion
	}
	/// <summary>
	/// DocumentName and Error are get-only and set in the constructor; TryAgain and the inherited
	/// Handled start false.
	/// </summary>
	public class EncryptedFilePasswordCheckFailedEventArgs : HandledEventArgs {
		public EncryptedFilePasswordCheckFailedEventArgs(string documentName, SpreadsheetDecryptionError error) {
			DocumentName = documentName;
			Error = error;
		}
		public string DocumentName { get; }
		public SpreadsheetDecryptionError Error { get; }
		public bool TryAgain { get; set; }
	}
	public class EncryptedFileIntegrityCheckFailedEventArgs : HandledCancelEventArgs {
		/// <summary>
		/// Cancel starts true, so the operation is cancelled unless a handler clears the flag.
		/// </summary>
		public EncryptedFileIntegrityCheckFailedEventArgs() : base(true) { }
	}
	public class DefinedNameConflictResolvingEventArgs : HandledCancelEventArgs {
		#region Fields
		string oldName;
		IDefinedNameValidator validator;
		DefinedNameStatus nameStatus;
		readonly IUsedNameSet usedNames;
		#endregion
		/// <summary>
		/// The Guard calls check usedNames, validator and conflictedName before any field is
		/// assigned.
		/// </summary>
		public DefinedNameConflictResolvingEventArgs(string conflictedName, IDefinedNameValidator validator, DefinedNameStatus nameStatus, IUsedNameSet usedNames) : base(false) {
			Guard.ArgumentNotNull(usedNames, "usedNames");
			Guard.ArgumentNotNull(validator, "validator");
			Guard.ArgumentIsNotNullOrEmpty(conflictedName, "conflictedName");
			this.oldName = conflictedName;
			this.validator = validator;
			this.nameStatus = nameStatus;
			this.usedNames = usedNames;
		}
		#region Properties
		public bool UseExistingName { get; set; }
		public string OldName { get { return oldName; } }
		public string NewName { get; set; }
		public DefinedNameStatus NameStatus { get { return nameStatus; } }
		/// <summary>
		/// The only constructor-supplied value that handlers can replace; OldName, NameStatus and
		/// UsedNames stay fixed.
		/// </summary>
		public IDefinedNameValidator Validator { get { return validator; } set { validator = value; } }
		public IUsedNameSet UsedNames { get { return usedNames; } }
		#endregion
	}
	/// <summary>
	/// The parameterless constructor leaves Cancel false, while the other sets its initial value;
	/// Handled always starts false.
	/// </summary>
	public class HandledCancelEventArgs : CancelEventArgs {
		public HandledCancelEventArgs() { }
		public HandledCancelEventArgs(bool cancel) : base(cancel) { }
		public bool Handled { get; set; }
	}
}
namespace DevExpress.Spreadsheet.Functions {
	/// <summary>
	/// A plain List subclass with no added members.
	/// </summary>
	public class CustomFunctionArgumentsDescriptionsCollection : List<CustomFunctionArgumentDescription> {
		public CustomFunctionArgumentsDescriptionsCollection() {
		}
	}
	public class CustomFunctionArgumentDescription {
		public CustomFunctionArgumentDescription(string name, string description, string resultType) {
			Name = name;
			Description = description;
			ResultType = resultType;
		}
		#region Properties
		[Description("Gets or sets the name of an argument.")]
		public string Name { get; set; }
		[Description("Gets or sets a description of the function argument.")]
		public string Description { get; set; }
		[Description("Gets or sets the text description of the type the function returns.")]
		public string ResultType { get; set; }
		#endregion
	}
	public class ParameterInfo {
		/// <summary>
		/// ConvertEmptyValueToZero starts true for both constructors, because the two-argument
		/// constructor chains to this one.
		/// </summary>
		public ParameterInfo(ParameterType type) {
			Type = type;
			ConvertEmptyValueToZero = true;
		}
		/// <summary>
		/// The parameter named Attributes hides the property, so "this." is needed to assign the
		/// property.
		/// </summary>
		public ParameterInfo(ParameterType type, ParameterAttributes Attributes)
			: this(type) {
			this.Attributes = Attributes;
		}
		[Description("Gets or sets the expected parameter type.")]
		public ParameterType Type { get; set; }
		[Description("Gets or sets the parameter attribute that specifies whether parameter is required and its cardinality.")]
		public ParameterAttributes Attributes { get; set; }
		[Description("Gets or sets whether a parameter with an empty value is converted to zero when the parameter is evaluated.")]
		public bool ConvertEmptyValueToZero { get; set; }
	}
	/// <summary>
	/// Forwards each ICustomFunction member to the wrapped IFunction. Only Volatile, Evaluate and
	/// GetName are virtual, so a subclass can change those while Name, ReturnType and Parameters
	/// always come from the inner function.
	/// </summary>
	public abstract class FunctionWrapper : ICustomFunction {
		IFunction innerFunction;
		protected FunctionWrapper(IFunction function) {
			innerFunction = function;
		}
		#region ICustomFunction Members
		[Description("Gets the name of the base function.")]
		public string Name { get { return innerFunction.Name; } }
		[Description("Gets the return type of the base function.")]
		public ParameterType ReturnType { get { return innerFunction.ReturnType; } }
		[Description("Gets the parameters passed to the function.")]
		public ParameterInfo[] Parameters { get { return innerFunction.Parameters; } }
		[Description("Gets whether the base function is evaluated each time the worksheet is recalculated.")]
		public virtual bool Volatile { get { return innerFunction.Volatile; } }
		public virtual ParameterValue Evaluate(IList<ParameterValue> parameters, EvaluationContext context) {
			return innerFunction.Evaluate(parameters, context);
		}
		public virtual string GetName(System.Globalization.CultureInfo culture) {
			return innerFunction.GetName(culture);
		}
		#endregion
	}
	/// <summary>
	/// Subclasses supply EvaluateAsync. Evaluate runs it on a background worker and returns
	/// ValueUntilIsCalculated until a finished result is in the cache.
	/// </summary>
	public abstract class AsyncCustomFunction : ICustomFunction {
		#region ICustomFunction Members
		public abstract string Name { get; }
		public abstract ParameterType ReturnType { get; }
		public abstract ParameterInfo[] Parameters { get; }
		public abstract bool Volatile { get; }
		public abstract string GetName(System.Globalization.CultureInfo culture);
		public abstract ParameterValue EvaluateAsync(IList<ParameterValue> parameters, EvaluationContext context);
		/// <summary>
		/// Defaults to the #N/A error value. It is also the placeholder stored in the cache while a
		/// call is pending.
		/// </summary>
		public virtual ParameterValue ValueUntilIsCalculated { get { return ParameterValue.ErrorValueNotAvailable; } }
		#endregion
		/// <summary>
		/// Casts context.Sheet to NativeWorksheet, so the context must come from a native
		/// worksheet.
		/// </summary>
		public ParameterValue Evaluate(IList<ParameterValue> parameters, EvaluationContext context) {
			NativeWorkbook wb = ((NativeWorksheet)context.Sheet).NativeWorkbook;
			DocumentModel model = wb.DocumentModel;
			ParameterValue value;
			// On a miss, TryGetValue also stores the placeholder under the key. A repeated call
			// with the same name and parameters then gets the placeholder back from the cache
			// instead of starting a second worker.
			if (wb.NativeFunctions.AsyncCustomFunctionsCache.TryGetValue(parameters, Name, Volatile, model.ContentVersion, model.CalculationChain.Enabled, ValueUntilIsCalculated, out value))
				return value;
			// The snapshot copies culture, column, row and sheet at this moment, so the worker and
			// the completion handler see the cell being evaluated now.
			object[] arg = new object[] { parameters, new EvaluationContextSnapshot(context) };
			BackgroundWorker bgWorker = new BackgroundWorker();
			bgWorker.DoWork += new DoWorkEventHandler(DoWork);
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
			bgWorker.RunWorkerAsync(arg);
			return ValueUntilIsCalculated;
		}
		/// <summary>
		/// Runs on the worker thread. Any exception from EvaluateAsync is turned into #N/A, so the
		/// completion handler always receives a value along with the original parameters and
		/// context.
		/// </summary>
		void DoWork(object sender, DoWorkEventArgs e) {
			object[] arg = e.Argument as object[];
			IList<ParameterValue> parameters = arg[0] as IList<ParameterValue>;
			EvaluationContext context = arg[1] as EvaluationContext;
			ParameterValue result;
			try {
				result = EvaluateAsync(parameters, context);
			}
			catch (Exception) {
				result = ParameterValue.ErrorValueNotAvailable;
			}
			e.Result = new object[] { result, parameters, context };
		}
		/// <summary>
		/// Stores the value under the same key, using the content version read at completion. It
		/// then marks the formula's dependents for recalculation and resets the layout, so the next
		/// evaluation of this cell finds the result in the cache.
		/// </summary>
		internal virtual void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			object[] result = e.Result as object[];
			ParameterValue value = (ParameterValue)result[0];
			IList<ParameterValue> parameters = (IList<ParameterValue>)result[1];
			EvaluationContext context = (EvaluationContext)result[2];
			NativeWorksheet sheet = (NativeWorksheet)context.Sheet;
			NativeWorkbook wb = sheet.NativeWorkbook;
			DocumentModel model = wb.DocumentModel;
			wb.NativeFunctions.AsyncCustomFunctionsCache.Register(parameters, Name, Volatile, model.ContentVersion, model.CalculationChain.Enabled, value);
			ICell cell = sheet.ModelWorksheet[context.Column, context.Row];
			model.CalculationChain.MarkupDependentsForRecalculationForWholeCellFormula(cell);
			Redraw(model);
		}
		/// <summary>
		/// Uses ApplyChanges while the model's updates are locked and InnerApplyChanges otherwise.
		/// </summary>
		void Redraw(DocumentModel documentModel) {
			if(documentModel.IsUpdateLocked)
				documentModel.ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
			else
				documentModel.InnerApplyChanges(DocumentModelChangeActions.ResetAllLayout);
		}
	}
	/// <summary>
	/// Keys entries by function name and parameter text. Non-volatile calls made while the
	/// calculation chain is enabled use one store; all other calls use the volatile store.
	/// </summary>
	class AsyncCustomFunctionCache {
		readonly Dictionary<string, ParameterValue> cache = new Dictionary<string, ParameterValue>();
		readonly Dictionary<string, ParameterValue> volatilesCache = new Dictionary<string, ParameterValue>();
		/// <summary>
		/// Counts volatile-store misses whose results have not been registered yet. While it is
		/// above zero, a content-version change does not clear the volatile store, so pending
		/// placeholders survive.
		/// </summary>
		int volatilesInCalculation;
		/// <summary>
		/// Set to one more than the content version seen at the last Register; a lookup with any
		/// other version clears the matching store first.
		/// </summary>
		int actualContentVersion;
		public Dictionary<string, ParameterValue> ConstCache {
			get { return cache; }
		}
		public Dictionary<string, ParameterValue> VolatilesCache {
			get { return volatilesCache; }
		}
		public int VolatilesInCalculation {
			get { return volatilesInCalculation; }
		}
		public int VolatilesActualContentVersion {
			get { return actualContentVersion; }
		}
		/// <summary>
		/// Example: after Register with version 4, actualContentVersion is 5. A non-volatile lookup
		/// with version 5 keeps the cache; a miss stores the placeholder and returns false, and a
		/// second lookup returns that placeholder with true. A lookup with version 6 clears the
		/// cache before searching.
		/// </summary>
		public bool TryGetValue(IList<ParameterValue> parameters, string functionName, bool isVolatile, int wbContentVersion, bool chainEnabled, ParameterValue ifCalculating, out ParameterValue result) {
			string key = GenerateKey(parameters, functionName);
			if (chainEnabled && !isVolatile) {
				if (wbContentVersion != actualContentVersion)
					cache.Clear();
				if (cache.TryGetValue(key, out result))
					return true;
				else
					cache.Add(key, ifCalculating);
				return false;
			} else {
				if (volatilesInCalculation == 0) {
					if (wbContentVersion != actualContentVersion)
						volatilesCache.Clear();
				}
				if (volatilesCache.TryGetValue(key, out result))
					return true;
				volatilesCache.Add(key, ifCalculating);
				// Incremented only on a miss; Register decrements it once the worker's value
				// arrives.
				volatilesInCalculation++;
				return false;
			}
		}
		/// <summary>
		/// The same chainEnabled and isVolatile test as in TryGetValue picks the store, so the
		/// value replaces the placeholder that the lookup added.
		/// </summary>
		public void Register(IList<ParameterValue> parameters, string functionName, bool isVolatile, int wbContentVersion, bool chainEnabled, ParameterValue value) {
			string key = GenerateKey(parameters, functionName);
			if (chainEnabled && !isVolatile) {
				cache[key] = value;
			} else {
				volatilesInCalculation--;
				volatilesCache[key] = value;
			}
			actualContentVersion = wbContentVersion + 1;
		}
		/// <summary>
		/// Joins the function name and the text of each parameter with '/'; for example, name F
		/// with two parameters gives "F/" plus the first parameter's text plus "/" plus the
		/// second's. An empty list gives just the name, and parameters with the same text share an
		/// entry.
		/// </summary>
		string GenerateKey(IList<ParameterValue> parameters, string functionName) {
			StringBuilder sb = new StringBuilder();
			sb.Append(functionName);
			foreach (ParameterValue pv in parameters) {
				sb.Append('/');
				sb.Append(pv);
			}
			return sb.ToString();
		}
	}
	/// <summary>
	/// Copies the four context properties at construction; Sheet keeps a reference to the same
	/// worksheet object.
	/// </summary>
	public class EvaluationContextSnapshot : EvaluationContext {
		public System.Globalization.CultureInfo Culture { get; set; }
		public int Column { get; set; }
		public int Row { get; set; }
		public Worksheet Sheet { get; set; }
		public EvaluationContextSnapshot(EvaluationContext context) {
			Culture = context.Culture;
			Column = context.Column;
			Row = context.Row;
			Sheet = context.Sheet;
		}
	}
}
