/*
 * Implements the parameterless PI function, which returns the shared constant Pi.Value as a
 * number.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionPi
	public class FunctionPi : WorksheetParameterlessFunctionBase {
		public override string Name { get { return "PI"; } }
		public override int Code { get { return 19; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return (double)Pi.Value;
		}
	}
	#endregion
}
