/*
 * Implements the parameterless FALSE worksheet function, which returns the boolean false as a
 * VariantValue whatever context it is evaluated in.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFalse
	public class FunctionFalse : WorksheetParameterlessFunctionBase {
		#region Properties
		public override string Name { get { return "FALSE"; } }
		public override int Code { get { return 35; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return (VariantValue)false;
		}
	}
	#endregion
}
