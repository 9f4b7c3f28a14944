/*
 * Defines the DATEVALUE spreadsheet function, with one value-type argument and a value result. Its
 * per-value step keeps only the whole-number part of the argument's numeric value.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDateValue
	public class FunctionDateValue : FunctionDateTimeValueBase {
		/// <summary>
		/// Built once when the type is initialized and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DATEVALUE"; } }
		public override int Code { get { return 140; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override double GetValueCore(VariantValue value) {
			// The int cast truncates toward zero and drops any time-of-day fraction. Example:
			// 45000.75 becomes 45000.
			return (int)value.NumericValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
