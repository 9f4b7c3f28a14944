/*
 * Presents a workbook's custom functions as a collection keyed by name, using a case-insensitive
 * invariant comparer, and keeps the function provider's registry in step with it. Add validates
 * the name and parameter list, wraps the item in a model CustomFunction, registers it with the
 * provider and stores it locally, then walks the workbook with a visitor. Remove and Clear update
 * both the local dictionary and the provider. A global instance shares one static dictionary; a
 * non-global one rebuilds its dictionary from the custom functions already in the provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Spreadsheet.Functions;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeCustomFunctions
	internal class NativeCustomFunctions : NativeFunctionsBase, CustomFunctionCollection {
		/// <summary>
		/// Created on first access and shared by every instance built with isGlobal set to true.
		/// </summary>
		static Dictionary<string, ICustomFunction> globalInnerList;
		public static Dictionary<string, ICustomFunction> GlobalInnerList {
			get {
				if (globalInnerList == null)
					globalInnerList = new Dictionary<string, ICustomFunction>(StringExtensions.ComparerInvariantCultureIgnoreCase);
				return globalInnerList;
			}
		}
		public NativeCustomFunctions(NativeWorkbook workbook, XtraSpreadsheet.Model.ICustomFunctionProvider customFunctionProvider) : this(workbook, customFunctionProvider, false) { }
		public NativeCustomFunctions(NativeWorkbook workbook, XtraSpreadsheet.Model.ICustomFunctionProvider customFunctionProvider, bool isGlobal)
			: base(workbook, customFunctionProvider) {
			// Global instances skip Initialize, so they do not read functions already registered
			// with the provider.
			if (isGlobal)
				InnerList = GlobalInnerList;
			else
				Initialize();
		}
		public void Initialize() {
		    InnerList = new Dictionary<string, ICustomFunction>(StringExtensions.ComparerInvariantCultureIgnoreCase);
			// Only provider entries that are model CustomFunction objects are copied; every other
			// function in the provider is skipped.
			foreach (XtraSpreadsheet.Model.ISpreadsheetFunction modelFunc in FunctionProvider.FunctionsByInvariantName.Values) {
				CustomFunction cf = modelFunc as CustomFunction;
				if (cf != null)
					InnerList.Add(cf.Name, cf.NativeCustomFunction);
			}
		}
		/// <summary>
		/// Rules: null or empty passes; more than 255 parameters fails; any null entry fails; an
		/// OptionalUnlimited parameter must be last; once an optional parameter appears, all later
		/// ones must be optional. Example: [required, optional, required] sets opt at index 1 and
		/// returns false at index 2.
		/// </summary>
		bool CheckParameters(ParameterInfo[] parameters) {
			if (parameters == null || parameters.Length == 0)
				return true;
			int count = parameters.Length;
			if (count > 255)
				return false;
			bool opt = false;
			for (int i = 0; i < parameters.Length; ++i) {
				ParameterInfo param = parameters[i];
				if (param == null)
					return false;
				// This is an exact equality test, not a flag test, so only attributes equal to
				// OptionalUnlimited are held to the must-be-last rule.
				if (param.Attributes == ParameterAttributes.OptionalUnlimited && i < count - 1)
					return false;
				if ((param.Attributes & ParameterAttributes.Optional) > 0)
					opt = true;
				else if (opt)
					return false;
			}
			return true;
		}
		#region CustomFunctionCollection Members
		public ICustomFunction this[string name] {
			get {
				// A null or empty name returns null instead of throwing.
				if (string.IsNullOrEmpty(name))
					return null;
				ICustomFunction result = null;
				if (InnerList.TryGetValue(name, out result))
					return result;
				return null;
			}
		}
		public bool Remove(string name) {
			if (!string.IsNullOrEmpty(name)) {
				// The local entry is removed in every case; the return value reflects only the
				// provider's unregister result.
				InnerList.Remove(name);
				return FunctionProvider.UnregisterFunction(name);
			}
			return false;
		}
		public void Add(ICustomFunction item) {
			if (item == null)
				throw new ArgumentNullException("item");
			string name = item.Name;
			// The name must be unused in this collection, in this workbook's provider and in the
			// FormulaCalculator provider. Because this check runs first, a name that is both taken
			// and invalid gets the already-defined message.
			if (this.Contains(name) || FunctionProvider.IsFunctionRegistered(name) || XtraSpreadsheet.Model.FormulaCalculator.FunctionProvider.IsFunctionRegistered(name))
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_CustomFunctionAlreadyDefined);
			if (!DevExpress.XtraSpreadsheet.Model.CustomFunction.ValidateName(name))
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_CustomFunctionInvalidName);
			if (!CheckParameters(item.Parameters))
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_CustomFunctionInvalidParameters);
			XtraSpreadsheet.Model.FunctionParameterCollection parameters = PrepareParameters(item.Parameters);
			WorkbookDataContext dataContext = Workbook.ModelWorkbook.DataContext;
			DevExpress.XtraSpreadsheet.Model.CustomFunction cf = new DevExpress.XtraSpreadsheet.Model.CustomFunction(item, parameters);
			// The function is registered under the culture the data context currently holds.
			FunctionProvider.RegisterFunction(name, cf, dataContext.Culture);
			InnerList.Add(name, item);
			// The visitor runs last, after the function is in both the provider and InnerList, and
			// is given the name and the new model function as it walks the whole model workbook.
			ReplaceNotExistingFunctionsByCustomVisitor visitor = new ReplaceNotExistingFunctionsByCustomVisitor(name, cf, dataContext);
			visitor.Walk(Workbook.ModelWorkbook);
		}
		public void Clear() {
			// The provider is cleared through ClearFunctions first; the local dictionary is
			// emptied afterwards.
			FunctionProvider.ClearFunctions();
			InnerList.Clear();
		}
		public bool Contains(ICustomFunction item) {
			if (item == null)
				return false;
			string name = item.Name;
			if (!string.IsNullOrEmpty(name))
				return InnerList.ContainsKey(name);
			return false;
		}
		public void CopyTo(ICustomFunction[] array, int index) {
			// Items are copied in the dictionary's value order.
			InnerList.Values.CopyTo(array, index);
		}
		public int Count { get { return InnerList.Count; } }
		public bool IsReadOnly { get { return false; } }
		/// <summary>
		/// Removal is by name, through the string overload.
		/// </summary>
		public bool Remove(ICustomFunction item) {
			return Remove(item.Name);
		}
		#endregion
		/// <summary>
		/// The name lookup is done by NativeFunctionsBase.Contains, not directly against InnerList.
		/// </summary>
		public bool Contains(string name) {
			return base.Contains(name);
		}
		/// <summary>
		/// Hides the base enumerator; only the ICustomFunction values are enumerated.
		/// </summary>
		public new IEnumerator<ICustomFunction> GetEnumerator() {
			return InnerList.Values.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
	#endregion
}
