/*
 * Registers STDEV.S and STDEV.P as thin subclasses of FunctionStDev and FunctionStDevP. Each keeps
 * the inherited calculation and replaces only its name, code, operand list and return data type.
 * Both take one required operand followed by any number of optional ones, each a reference, value
 * or array.
 */
#region Using Directives

using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionStdevDotS
	/// <summary>
	/// All evaluation is inherited from FunctionStDev; only the data used for registration is set
	/// here.
	/// </summary>
	public class FunctionStdevDotS : FunctionStDev {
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
		#region Properties
		public override string Name { get { return "STDEV.S"; } }
		public override int Code { get { return 16389; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
	}
	#endregion
	#region FunctionStdevDotP
	/// <summary>
	/// All evaluation is inherited from FunctionStDevP; only the data used for registration is set
	/// here.
	/// </summary>
	public class FunctionStdevDotP : FunctionStDevP {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		#region Properties
		public override string Name { get { return "STDEV.P"; } }
		public override int Code { get { return 16390; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
	}
	#endregion
}
