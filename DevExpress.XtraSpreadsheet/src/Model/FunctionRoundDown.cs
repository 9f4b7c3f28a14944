/*
 * Implements ROUNDDOWN on top of FunctionRoundBase with two value parameters. Only the step that
 * turns the value into a whole number is supplied here.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRoundDown
	public class FunctionRoundDown : FunctionRoundBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ROUNDDOWN"; } }
		public override int Code { get { return 213; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		/// <summary>
		/// The value passes through the inherited ReducePrecision before the inherited Truncate, so
		/// the truncation works on the reduced value rather than the raw one.
		/// </summary>
		protected override double RoundCore(double value) {
			value = ReducePrecision(value);
			return Truncate(value);
		}
	}
	#endregion
}
