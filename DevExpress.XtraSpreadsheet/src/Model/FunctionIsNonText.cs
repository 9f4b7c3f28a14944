/*
 * Implements ISNONTEXT on top of FunctionIsBase, as the negation of the text check. Numbers,
 * booleans and errors other than ErrorGettingData all give true; only text gives false. The
 * parameter is flagged so that an empty cell is not dereferenced as zero.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsNonText
	public class FunctionIsNonText : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISNONTEXT"; } }
		public override int Code { get { return 190; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			return (VariantValue)!argument.IsText;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
