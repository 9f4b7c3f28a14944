/*
 * Implements the worksheet ASIN function under code 98. GetNumericResult maps one double to its
 * arcsine in radians, and a shared parameter list declares a single value argument.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionASin
	public class FunctionAsin : WorksheetFunctionSingleDoubleArgumentBase {
		/// <summary>
		/// Built once, when the type is first used, and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ASIN"; } }
		public override int Code { get { return 98; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// Values outside [-1, 1] would make Math.Asin return NaN, so they become #NUM!. The
			// endpoints are included, so ASIN(1) gives pi/2.
			if (argument >= -1 && argument <= 1)
				return Math.Asin(argument);
			return VariantValue.ErrorNumber;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
