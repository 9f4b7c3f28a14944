/*
 * Implements ISERR on top of FunctionIsBase. After the base has unwrapped ranges and arrays, any
 * error value except the not-available error gives true, and everything else gives false.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsErr
	public class FunctionIsErr : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISERR"; } }
		public override int Code { get { return 126; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			// The value returned by NA() gives false here, while any other error kind gives true.
			return (VariantValue)(argument.IsError && (argument != VariantValue.ErrorValueNotAvailable));
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
