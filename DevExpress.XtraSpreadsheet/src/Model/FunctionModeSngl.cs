/*
 * Registers MODE.SNGL as an internal subclass of FunctionMode. It keeps the inherited evaluation
 * and replaces only the name, the code and the parameters: one required array operand followed by
 * any number of optional ones.
 */
#region Using Directives
using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionModeSngl
	class FunctionModeSngl : FunctionMode {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		public override string Name { get { return "MODE.SNGL"; } }
		public override int Code { get { return 16386; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
	}
	#endregion
}
