/*
 * Implements DAY: it takes one value argument and returns the day of the month of a validated date
 * serial.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionDay : FunctionDatePartBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "DAY"; } }
		public override int Code { get { return 67; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// In the 1900 system a serial of exactly 0 returns day 0 directly rather than
			// converting the serial to a DateTime. Any other serial, or 0 in the 1904 system, goes
			// through GetResultCore.
			if (context.DateSystem == Office.Spreadsheet.DateSystem.Date1900 && value.NumericValue == 0)
				return (VariantValue)0;
			else
				return GetResultCore(context, value).Day;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
