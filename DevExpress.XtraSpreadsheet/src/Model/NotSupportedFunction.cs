/*
 * Base for functions the model recognises but does not compute: evaluation ignores the arguments
 * and returns the name error.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class NotSupportedFunction : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return VariantValue.ErrorName;
		}
	}
}
