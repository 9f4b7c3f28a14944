/*
 * Implements ISNUMBER on top of FunctionIsBase, returning whether the unwrapped argument is
 * numeric. The parameter is flagged not to dereference an empty cell as zero; otherwise an empty
 * cell would arrive as a number and report true.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsNumber
	public class FunctionIsNumber : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISNUMBER"; } }
		public override int Code { get { return 128; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			return (VariantValue)argument.IsNumeric;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
