/*
 * Implements SECOND: it returns the seconds component of a validated date serial, using the shared
 * date-part evaluation.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSecond : FunctionDatePartBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "SECOND"; } }
		public override int Code { get { return 73; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// Uses only the Second field of the converted DateTime. Whole days, hours and minutes
			// do not affect the result.
			return (VariantValue)GetResultCore(context, value).Second;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
