/*
 * Implements HOUR: it returns the hour of a validated date serial after the base class has
 * rejected errors and out-of-range values.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionHour : FunctionDatePartBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "HOUR"; } }
		public override int Code { get { return 71; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// Only the fractional part of the serial affects this, e.g. 45000.75 converts to
			// 18:00, giving 18.
			return GetResultCore(context, value).Hour;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
