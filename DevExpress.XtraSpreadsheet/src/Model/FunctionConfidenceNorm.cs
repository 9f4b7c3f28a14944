/*
 * Registers CONFIDENCE.NORM as a worksheet function with its own name, code and three-argument
 * signature. Evaluation is passed straight to the FunctionConfidence base, so argument checks and
 * the result come from there.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionConfidenceNorm
	public class FunctionConfidenceNorm : FunctionConfidence {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get { return "CONFIDENCE.NORM"; }
		}
		public override int Code { get { return 16400; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return base.EvaluateCore(arguments, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			// Three scalar Value parameters, built once into a static collection that every
			// instance shares.
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			parametrs.Add(new FunctionParameter(OperandDataType.Value));
			return parametrs;
		}
	}
	#endregion
}
