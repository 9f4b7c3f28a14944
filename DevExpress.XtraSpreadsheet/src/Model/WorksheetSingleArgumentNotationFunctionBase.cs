/*
 * Base for notation functions that take one argument. The argument is converted to text once, any
 * error is returned as is, and the string goes to the subclass's EvaluateArguments.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class WorksheetSingleArgumentNotationFunctionBase : WorksheetNotationFunctionBase {
		protected abstract VariantValue EvaluateArguments(string value);
	
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Converting to text first means numeric cell input reaches EvaluateArguments as a
			// digit string.
			VariantValue valueToProcess = GetTextValue(arguments[0], context);
			if (valueToProcess.IsError)
				return valueToProcess;
			return EvaluateArguments(valueToProcess.InlineTextValue);
		}
	}
}
