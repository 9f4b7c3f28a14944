/*
 * Registers CORREL as a subclass of FunctionPearson, so its evaluation is the inherited one that
 * hands both arguments to CorrelationMath.GetPearson. Only the name, the code and its own copy of
 * the two-array parameter list are set here.
 */
#region Using Directives

using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionCorrel
	public class FunctionCorrel : FunctionPearson {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Array));
			return pc;
		}
		#endregion
		public override string Name { get { return "CORREL"; } }
		public override int Code { get { return 307; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
	}
	#endregion
}
