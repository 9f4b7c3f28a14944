/*
 * Bridges user-supplied ICustomFunction implementations into a workbook's formula engine.
 * NativeWorkbookFunctions checks a replacement for a built-in function against the built-in's
 * signature, registers it with the provider and records it in a name-keyed InnerList; the lazily
 * created workbook-level and global NativeCustomFunctions collections are consulted after that
 * list. When the engine raises a custom evaluation event, OnCustomFunctionEvaluation picks the
 * first collection that knows the name. EvaluateFunction then converts the engine's VariantValue
 * arguments to ParameterValue objects, calls the function with a NativeEvaluationContext and
 * converts the result back.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Spreadsheet.Formulas;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeFunctionsBase
	/// <summary>
	/// The constructor leaves InnerList null, so a derived class must assign it before Contains,
	/// EvaluateFunction or Invalidate is used.
	/// </summary>
	abstract class NativeFunctionsBase {
		NativeWorkbook workbook;
		ICustomFunctionProvider functionProvider;
		Dictionary<string, ICustomFunction> innerList;
		protected NativeFunctionsBase(NativeWorkbook workbook, ICustomFunctionProvider functionProvider) {
			this.functionProvider = functionProvider;
			this.workbook = workbook;
		}
		protected Dictionary<string, ICustomFunction> InnerList { get { return innerList; } set { innerList = value; } }
		protected NativeWorkbook Workbook { get { return workbook; } }
		protected ICustomFunctionProvider FunctionProvider { get { return functionProvider; } }
		protected WorkbookDataContext Context { get { return workbook.ModelWorkbook.DataContext; } }
		protected internal bool Contains(string name) {
			return this.innerList.ContainsKey(name);
		}
		protected internal void InternalAPI_CustomFunctionEvaluation(CustomFunctionEvaluateEventArgs args) {
			args.Result = EvaluateFunction(args.Name, args.Arguments);
		}
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for unknown names, which is why
		/// callers check Contains before evaluating.
		/// </summary>
		protected internal VariantValue EvaluateFunction(string name, IList<VariantValue> arguments) {
			ICustomFunction function = this.innerList[name];
			if (function == null)
				return VariantValue.ErrorName;
			WorkbookDataContext dataContext = Context;
			List<ParameterValue> apiParameterValues = new List<ParameterValue>();
			foreach (VariantValue value in arguments) {
				// A range with no worksheet of its own is bound to the worksheet currently being
				// calculated, so that its cells can be resolved on the API side.
				if (value.IsCellRange) {
					CellRangeBase cellRange = value.CellRangeValue;
					if (cellRange.Worksheet == null)
						cellRange.Worksheet = dataContext.CurrentWorksheet;
					// Ranges are wrapped together with the API workbook, while every other value
					// only needs the data context for conversion.
					apiParameterValues.Add(new ParameterValue(value, this.workbook));
				}
				else
					apiParameterValues.Add(new ParameterValue(value, dataContext));
			}			
			// A new context is created for each call, so the function sees the current cell and
			// sheet as they are while it runs.
			NativeEvaluationContext context = new NativeEvaluationContext(this.workbook);
			ParameterValue result = function.Evaluate(apiParameterValues, context);
			// When the function returns null, the caller receives numeric 0 rather than an error.
			if (result == null)
				return 0.0;
			return result.ModelVariantValue;
		}
		/// <summary>
		/// Casts the API Type and Attributes values directly to the model enums, which relies on
		/// their numeric values matching. A null or empty array maps to the shared parameterless
		/// list.
		/// </summary>
		protected FunctionParameterCollection PrepareParameters(ParameterInfo[] parameters) {
			if (parameters == null || parameters.Length == 0)
				return WorksheetParameterlessFunctionBase.EmptyParametersList;
			FunctionParameterCollection result = new FunctionParameterCollection();
			foreach (ParameterInfo item in parameters) {
				OperandDataType type = (OperandDataType)item.Type;
				FunctionParameterOption options = (FunctionParameterOption) item.Attributes;
				// Example: a parameter with ConvertEmptyValueToZero set to false keeps its
				// attributes and gains DoNotDereferenceEmptyValueAsZero, so empty references are
				// not turned into zero.
				if (!item.ConvertEmptyValueToZero)
					options |= FunctionParameterOption.DoNotDereferenceEmptyValueAsZero;
				result.Add(new FunctionParameter(type, options));
			}
			return result;
		}
		/// <summary>
		/// After this runs, Context and EvaluateFunction go through the now null workbook field, so
		/// the object is no longer usable for evaluation.
		/// </summary>
		public virtual void Invalidate() {
			this.innerList.Clear();
			this.workbook = null;
			this.functionProvider = null;
		}
	}
	#endregion
	#region NativeWorkbookFunctions
	class NativeWorkbookFunctions : NativeFunctionsBase, WorkbookFunctions {
		readonly NativeCompatibilityFunctions CompatibilityFunctions;
		readonly NativeDatabaseFunctions DatabaseFunctions;
		readonly NativeDateAndTimeFunctions DateAndTimeFunctions;
		readonly NativeEngineeringFunctions EngineeringFunctions;
		readonly NativeFinancialFunctions FinancialFunctions;
		readonly NativeInformationFunctions InformationalFunctions;
		readonly NativeLogicalFunctions LogicalFunctions;
		readonly NativeLookupAndReferenceFunctions LookupAndReferenceFunctions;
		readonly NativeMathAndTrigonometryFunctions MathFunctions;
		readonly NativeStatisticalFunctions StatisticalFunctions;
		readonly NativeTextFunctions TextFunctions;
		readonly NativeWebFunctions WebFunctions;
		/// <summary>
		/// These three are created on first access through their properties, not in the
		/// constructor.
		/// </summary>
		NativeCustomFunctions globalCustomFunctions;
		NativeCustomFunctions customFunctions;
		AsyncCustomFunctionCache asyncCustomFunctionCache;
		public NativeWorkbookFunctions(NativeWorkbook workbook, ICustomFunctionProvider functionProvider)
			: base(workbook, functionProvider) {
			// InnerList holds only the built-in overrides added by OverrideFunction, keyed by the
			// name passed to it.
			this.InnerList = new Dictionary<string, ICustomFunction>();
			// Each category object receives this instance as its owner.
			this.CompatibilityFunctions = new NativeCompatibilityFunctions(this);
			this.DatabaseFunctions = new NativeDatabaseFunctions(this);
			this.DateAndTimeFunctions = new NativeDateAndTimeFunctions(this);
			this.EngineeringFunctions = new NativeEngineeringFunctions(this);
			this.FinancialFunctions = new NativeFinancialFunctions(this);
			this.InformationalFunctions = new NativeInformationFunctions(this);
			this.LogicalFunctions = new NativeLogicalFunctions(this);
			this.LookupAndReferenceFunctions = new NativeLookupAndReferenceFunctions(this);
			this.MathFunctions = new NativeMathAndTrigonometryFunctions(this);
			this.StatisticalFunctions = new NativeStatisticalFunctions(this);
			this.TextFunctions = new NativeTextFunctions(this);
			this.WebFunctions = new NativeWebFunctions(this);
		}
		public CustomFunctionCollection GlobalCustomFunctions { get { return NativeGlobalCustomFunctions; } }
		public CustomFunctionCollection CustomFunctions { get { return this.NativeCustomFunctions; } }
		public IBuiltInFunction this[string name] { get { return GetBuiltInByName(name); } }
		public ICompatibilityFunctions Compatibility { get { return this.CompatibilityFunctions; } }
		public IDatabaseFunctions Database { get { return this.DatabaseFunctions; } }
		public IDateAndTimeFunctions DateAndTime { get { return this.DateAndTimeFunctions; } }
		public IEngineeringFunctions Engineering { get { return this.EngineeringFunctions; } }
		public IFinancialFunctions Financial { get { return this.FinancialFunctions; } }
		public IInformationFunctions Informational { get { return this.InformationalFunctions; } }
		public ILogicalFunctions Logical { get { return this.LogicalFunctions; } }
		public ILookupAndReferenceFunctions LookupAndReference { get { return this.LookupAndReferenceFunctions; } }
		public IMathAndTrigonometryFunctions Math { get { return this.MathFunctions; } }
		public IStatisticalFunctions Statistical { get { return this.StatisticalFunctions; } }
		public ITextFunctions Text { get { return this.TextFunctions; } }
		public IWebFunctions Web { get { return this.WebFunctions; } }
		internal AsyncCustomFunctionCache AsyncCustomFunctionsCache {
			get {
				if(asyncCustomFunctionCache == null) {
					asyncCustomFunctionCache = new AsyncCustomFunctionCache();
				}
				return asyncCustomFunctionCache;
			}
		}
		public void OverrideFunction(string name, ICustomFunction function) {
			OverrideFunction(name, function, false);
		}
		/// <summary>
		/// The steps run in a fixed order: the name must resolve to a built-in, then the signatures
		/// must match, and only then are the provider registration and the local record made.
		/// </summary>
		public void OverrideFunction(string name, ICustomFunction function, bool skipIfExists) {
			if (function == null)
				throw new ArgumentNullException("function");
			ISpreadsheetFunction modelFunction = GetModelBuiltInByName(name);
			if (modelFunction == null)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_BuiltInFunctionNotFound);
			// With skipIfExists set, only a built-in that is a NotSupportedFunction gets replaced;
			// any other built-in is kept and the call returns without registering anything.
			if (skipIfExists && !(modelFunction is NotSupportedFunction))
				return;
			FunctionParameterCollection parameters = PrepareParameters(function.Parameters);
			CustomFunction modelCustomFunction = new CustomFunction(function, parameters);
			CompareParameters(modelFunction, modelCustomFunction);
			// The function is registered under the data context's current culture. InnerList.Add
			// throws ArgumentException if the same name was already overridden through this
			// object.
			FunctionProvider.RegisterFunction(name, modelCustomFunction, Context.Culture);
			InnerList.Add(name, function);
		}
		protected internal NativeCustomFunctions NativeGlobalCustomFunctions {
			get {
				if (this.globalCustomFunctions == null)
					this.globalCustomFunctions = new NativeCustomFunctions(this.Workbook, FormulaCalculator.CustomFunctionProvider, true);
				return this.globalCustomFunctions; 
			}
		}
		protected internal NativeCustomFunctions NativeCustomFunctions {
			get {
				if (this.customFunctions == null)
					this.customFunctions = new NativeCustomFunctions(this.Workbook, this.Workbook.ModelWorkbook.CustomFunctionProvider);
				return this.customFunctions; 
			}
		}		
		/// <summary>
		/// The order of the lookups decides which implementation wins when a name exists in several
		/// places: overrides first, then workbook custom functions, then global ones. If no
		/// collection matches, args.Result is left unchanged.
		/// </summary>
		protected internal virtual void OnCustomFunctionEvaluation(object sender, CustomFunctionEvaluateEventArgs args) {
			if (Contains(args.Name))
				InternalAPI_CustomFunctionEvaluation(args);
			else if (this.NativeCustomFunctions.Contains(args.Name))
				this.NativeCustomFunctions.InternalAPI_CustomFunctionEvaluation(args);
			else if (NativeGlobalCustomFunctions.Contains(args.Name))
				NativeGlobalCustomFunctions.InternalAPI_CustomFunctionEvaluation(args);			
		}
		/// <summary>
		/// Parameters are compared by position, and the index of the first mismatch is formatted
		/// into the message; for example, a mismatch in the third parameter reports 2.
		/// </summary>
		void CompareParameters(ISpreadsheetFunction function, ISpreadsheetFunction customFunction) {
			if (function.IsVolatile != customFunction.IsVolatile)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_BuiltInReplaceInvalidVolatile);
			if (function.ReturnDataType != customFunction.ReturnDataType)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_BuiltInReplaceInvalidReturnType);
			if (function.Parameters.Count != customFunction.Parameters.Count)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_BuiltInReplaceInvalidParametersCount);
			for (int i = 0; i < function.Parameters.Count; i++) {
				if (!function.Parameters[i].Equals(customFunction.Parameters[i]))
					Exceptions.ThrowInvalidOperationException(string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_BuiltInReplaceInvalidParameter), i));
			}
		}
		/// <summary>
		/// Each call returns a new NativeBuiltInFunction wrapper, so two lookups of the same name
		/// do not yield the same object.
		/// </summary>
		IBuiltInFunction GetBuiltInByName(string name) {
			ISpreadsheetFunction function = GetModelBuiltInByName(name);
			if (function == null)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_BuiltInFunctionNotFound);
			return new NativeBuiltInFunction(function, Workbook);
		}
		ISpreadsheetFunction GetModelBuiltInByName(string name) {
			// The lookup goes by the function's invariant, culture-independent name.
			ISpreadsheetFunction function = FormulaCalculator.FunctionProvider.GetFunctionByInvariantName(name);
			if (function == null)
				return null;
			return function;
		}
		public ICustomFunction GetBuiltInOverride(string name) {
			// Null or empty names return null before the dictionary is touched, because
			// TryGetValue throws on a null key.
			if (string.IsNullOrEmpty(name))
				return null;
			ICustomFunction func = null;
			if (InnerList.TryGetValue(name, out func))
				return func;
			return null;
		}
	}
	#endregion
}
