/*
 * Implements the spreadsheet YEAR function: it takes one value argument and returns the year of
 * that date serial, except that serial 0 in the 1900 date system is reported as 1900.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionYear
	public class FunctionYear : FunctionDatePartBase {
		/// <summary>
		/// Built once by PrepareParameters and shared by every instance through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "YEAR"; } }
		public override int Code { get { return 69; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetResult(WorkbookDataContext context, VariantValue value) {
			// In the 1900 date system, serial 0 is reported as year 1900 directly instead of going
			// through the date conversion in GetResultCore.
			if (context.DateSystem == DateSystem.Date1900 && value.NumericValue == 0)
				return 1900;
			// Any other serial, and serial 0 in other date systems, takes its year from the date
			// that GetResultCore produces.
			return GetResultCore(context, value).Year;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
	#endregion
}
