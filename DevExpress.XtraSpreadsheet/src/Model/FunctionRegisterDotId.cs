/*
 * PrepareParameters runs once through the static initializer, and Parameters serves that shared
 * collection to every instance. The inherited EvaluateCore never reads the arguments, so the slot
 * kinds below shape only the signature.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// REGISTER.ID has two required arguments and an optional third. It always evaluates to #NAME?.
	/// </summary>
	public class FunctionRegisterDotId : NotSupportedFunction {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		public override string Name { get { return "REGISTER.ID"; } }
		public override int Code { get { return 267; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		/// <summary>
		/// Reference, Value and Array are combined here, matching every parameter slot, as in CALL.
		/// </summary>
		public override OperandDataType ReturnDataType { get { return OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			// No unlimited slot follows this optional one, so two or three arguments fit the
			// declared list.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequired));
			return result;
		}
	}
}
