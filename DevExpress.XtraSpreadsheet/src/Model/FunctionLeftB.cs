/*
 * PrepareParameters runs once, from the static initializer, and Parameters returns that one shared
 * collection. EvaluateCore is inherited unchanged, so the declared slots shape only the signature
 * and never the result.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// LEFTB has one required argument and an optional second. It always evaluates to #NAME?.
	/// </summary>
	public class FunctionLeftB : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "LEFTB"; } }
		public override int Code { get { return 208; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			// No NonRequiredUnlimited entry follows, so at most two slots are declared.
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
