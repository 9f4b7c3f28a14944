/*
 * Abstract WorksheetFunctionBase subclass that adds only an empty protected constructor.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region InternalFunction
	public abstract class InternalFunction : WorksheetFunctionBase {
		protected InternalFunction() {
		}
	}
	#endregion
}
