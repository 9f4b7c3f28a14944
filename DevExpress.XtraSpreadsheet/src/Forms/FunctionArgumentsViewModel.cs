/*
 * Holds the state of an editor for a spreadsheet function's arguments and maps parameter kinds to
 * localized captions. The fields keep the argument list, the edited and original formula text, the
 * selection range, a parser and the current function, while the static helpers read caption text
 * through the spreadsheet localizer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
    public partial class FunctionArgumentsViewModel : ViewModelBase, IReferenceEditViewModel, System.ComponentModel.INotifyPropertyChanged {
        int lockUpdate;
        readonly ObservableCollection<FunctionArgumentViewModel> arguments;
        string formulaBody;
        /// <summary>
        /// Readonly, so it can be set only during construction, unlike formulaBody, which stays
        /// editable.
        /// </summary>
        readonly string originalFormulaBody;
        int selectionStart;
        int selectionLength;
        string noArgumentsMessage;
        readonly ISpreadsheetControl control;
        readonly FormulaParser formulaParser;
        FunctionPresentation currentFunctionPresentation;
        Function currentFunction;
        EventHandler onUpdated;

        /// <summary>
        /// Builds a new dictionary on each call with one caption for each of six parameter kinds;
        /// Add throws on a repeated key, so each kind appears once.
        /// </summary>
        static Dictionary<FakeParameterType, string> GetParametersTypeString() {
            var result = new Dictionary<FakeParameterType, string>();
            result.Add(FakeParameterType.Any, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentAny));
            result.Add(FakeParameterType.Array, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentArray));
            result.Add(FakeParameterType.Logical, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentLogical));
            result.Add(FakeParameterType.Number, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentNumber));
            result.Add(FakeParameterType.Reference, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentReference));
            result.Add(FakeParameterType.Text, GetLocalizedString(XtraSpreadsheetStringId.Caption_FunctionArgumentText));
            return result;
        }

        /// <summary>
        /// Static, so GetParametersTypeString can call it without an instance.
        /// </summary>
        public static string GetLocalizedString(XtraSpreadsheetStringId id) {
            return XtraSpreadsheetLocalizer.GetString(id);
        }
    }
}
