/*
 * Defines SUMX2MY2 as a thin subclass of FunctionSumX2PY2 that reuses its inherited GetResult,
 * taking exactly two array arguments.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSumx2my2 : FunctionSumX2PY2 {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SUMX2MY2"; } }
		public override int Code { get { return 304; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Apart from forwarding the arguments and context, this override only contributes the
			// -1; the work on the two arrays is done by the inherited GetResult.
			return GetResult(arguments, context, -1);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Array));
			return parameters;
		}
	}
}
