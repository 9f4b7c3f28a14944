/*
 * MINUTE takes one value argument and returns the Minute part of the date that the inherited
 * GetResultCore builds from the serial. Unlike DAY and MONTH, it has no special case for serial 0.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionMinute : FunctionDatePartBase {
		#region Fields
		/// <summary>
		/// Built once by PrepareParameters and shared by every instance of the class.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "MINUTE"; } }
		public override int Code { get { return 72; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// Only the fractional part of the serial affects the result. For example, 0.0625 is
			// 1:30 and gives 30.
			return (VariantValue)GetResultCore(context, value).Minute;
		}
		/// <summary>
		/// Declares one parameter that takes a plain value, not a reference or an array.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
