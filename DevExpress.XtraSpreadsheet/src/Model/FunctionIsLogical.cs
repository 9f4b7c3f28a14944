/*
 * Implements ISLOGICAL on top of FunctionIsBase. It returns true only when the unwrapped argument
 * is a boolean; numbers, text and errors other than ErrorGettingData give false. The single Value
 * parameter is flagged so that an empty cell is not dereferenced as zero.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsLogical
	public class FunctionIsLogical : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISLOGICAL"; } }
		public override int Code { get { return 198; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			return (VariantValue)argument.IsBoolean;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
