/*
 * Implements ISNA on top of FunctionIsBase. It returns true only for the not-available error, the
 * value NA() produces, and false for every other error or value. ErrorGettingData never reaches
 * this test, because the base returns it unchanged.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsNA
	public class FunctionIsNA : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISNA"; } }
		public override int Code { get { return 2; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			return (VariantValue)(argument == VariantValue.ErrorValueNotAvailable);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
