/*
 * Implements the worksheet COS function. The single-double-argument base supplies one number, and
 * GetNumericResult returns its cosine, taking the argument in radians.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionCos
	public class FunctionCos : WorksheetFunctionSingleDoubleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COS"; } }
		public override int Code { get { return 16; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		/// <summary>
		/// Math.Cos expects radians, so COS(0) gives 1 and COS(PI()) gives -1. Degrees must be
		/// converted first, as RADIANS does.
		/// </summary>
		protected override VariantValue GetNumericResult(double argument) {
			return Math.Cos(argument);
		}
	}
	#endregion
}
