// Stand-in for namespace DevExpress.Spreadsheet.Functions (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Spreadsheet.Functions {
	public partial interface CustomFunctionCollection : System.Collections.IEnumerable {
	}
	public partial interface EvaluationContext {
		int Column { get; }
		System.Globalization.CultureInfo Culture { get; }
		int Row { get; }
		DevExpress.Spreadsheet.Worksheet Sheet { get; }
	}
	public partial interface ICustomFunction {
		DevExpress.Spreadsheet.ParameterValue Evaluate(System.Collections.Generic.IList<DevExpress.Spreadsheet.ParameterValue> p0, DevExpress.Spreadsheet.Functions.EvaluationContext p1);
		string Name { get; }
		DevExpress.Spreadsheet.Functions.ParameterInfo[] Parameters { get; }
	}
	public partial interface ICustomFunctionDescriptionsRegisterService {
	}
	public enum ParameterAttributes {
		OptionalUnlimited,
		Optional,
	}
	public partial class ReplaceNotExistingFunctionsByCustomVisitor {
		public ReplaceNotExistingFunctionsByCustomVisitor() { }
		public ReplaceNotExistingFunctionsByCustomVisitor(string p0, DevExpress.XtraSpreadsheet.Model.CustomFunction p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { }
		public virtual void Walk(object p0) { }
	}
}
