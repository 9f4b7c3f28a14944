/*
 * Registers VAR.S and VAR.P as thin subclasses of FunctionVar and FunctionVarP. Each keeps the
 * inherited calculation and replaces only its name, code, operand list and return data type. Both
 * take one required operand followed by any number of optional ones, each a reference, value or
 * array.
 */
#region Using Directives
using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionVarDotS
	/// <summary>
	/// All evaluation is inherited from FunctionVar; only the data used for registration is set
	/// here.
	/// </summary>
	public class FunctionVarDotS : FunctionVar {
		#region static
		/// <summary>
		/// The static field is built once, when the type initializes, and Parameters returns that
		/// same shared collection on every call.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			// NonRequiredUnlimited lets any number of further operands follow the first.
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		public override string Name { get { return "VAR.S"; } }
		public override int Code { get { return 16388; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
	}
	#endregion
	#region FunctionVarDotP
	/// <summary>
	/// All evaluation is inherited from FunctionVarP; only the data used for registration is set
	/// here.
	/// </summary>
	public class FunctionVarDotP : FunctionVarP {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		public override string Name { get { return "VAR.P"; } }
		public override int Code { get { return 16387; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
	}
	#endregion
}
