/*
 * Result object for MAX; it passes 1 to FunctionMaxMinResultBase, while FunctionMinResult passes
 * -1.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionMaxResult
	public class FunctionMaxResult : FunctionMaxMinResultBase {
		public FunctionMaxResult(WorkbookDataContext context) : base(context, 1) { }
	}
	#endregion  
}
