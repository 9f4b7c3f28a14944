/*
 * MONTH takes one value argument and returns the Month part of the date that the inherited
 * GetResultCore builds from the serial. One case skips that conversion: serial 0 in the 1900 date
 * system is answered directly with 1.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionMonth : FunctionDatePartBase {
		#region Fields
		/// <summary>
		/// Built once when the class is first used, and shared by every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "MONTH"; } }
		public override int Code { get { return 68; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// Serial 0 in the 1900 system yields month 1 without conversion. DAY returns 0 for the
			// same input.
			if (context.DateSystem == Office.Spreadsheet.DateSystem.Date1900 && value.NumericValue == 0)
				return 1;
			else
				return (VariantValue)GetResultCore(context, value).Month;
		}
		/// <summary>
		/// Declares one parameter that takes a plain value, the same layout as DAY, HOUR, MINUTE
		/// and SECOND.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
