/*
 * Keeps descriptions of custom functions in the dictionary owned by the DocumentModel given to the
 * constructor; the service holds no state of its own. Registering builds a model description from
 * a text and an optional argument collection, while unregistering drops the entry for a name.
 */
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeCustomFunctionDescriptionsRegisterService : ICustomFunctionDescriptionsRegisterService {
		DocumentModel Workbook { get; set; }
		Dictionary<string, DevExpress.XtraSpreadsheet.Model.CustomFunctionDescription> CustomFunctionDescriptions { get { return Workbook.CustomFunctionsDescriptions; } }
		public void RegisterFunctionDescriptions(string functionName, string functionDescription, CustomFunctionArgumentsDescriptionsCollection argumentsDescriptions) {
			// A duplicate name throws before any description is built, so the existing entry is
			// left unchanged.
			if (CustomFunctionDescriptions.ContainsKey(functionName))
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_CustomFunctionAlreadyDefined);
			DevExpress.XtraSpreadsheet.Model.CustomFunctionDescription d = new DevExpress.XtraSpreadsheet.Model.CustomFunctionDescription();
			d.Description = functionDescription;
			if (argumentsDescriptions != null) {
				// The three lists stay parallel: position i in each refers to the same argument. A
				// null collection leaves all three empty.
				foreach (var argumentsDescription in argumentsDescriptions) {
					d.ParametersDescription.Add(argumentsDescription.Description);
					d.ParametersName.Add(argumentsDescription.Name);
					d.ReturnTypes.Add(argumentsDescription.ResultType);
				}
			}
			CustomFunctionDescriptions.Add(functionName, d);
		}
		public void UnregisterFunction(string functionName) {
			// Removing a name that was never registered does nothing and raises no error.
			if (CustomFunctionDescriptions.ContainsKey(functionName))
				CustomFunctionDescriptions.Remove(functionName);
		}
		public NativeCustomFunctionDescriptionsRegisterService(DevExpress.XtraSpreadsheet.Model.DocumentModel workbook) {
			Workbook = workbook;
		}
	}
}
