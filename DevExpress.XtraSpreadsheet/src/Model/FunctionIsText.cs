/*
 * Implements ISTEXT on top of FunctionIsBase, returning true only for a text value after ranges
 * and arrays are unwrapped. It is the exact opposite of ISNONTEXT, except that ErrorGettingData
 * passes through both unchanged.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsText
	public class FunctionIsText : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISTEXT"; } }
		public override int Code { get { return 127; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			return (VariantValue)argument.IsText;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
