/*
 * Implements the parameterless worksheet RAND function. It is marked volatile and returns a double
 * in the range [0, 1).
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRand
	public class FunctionRand : WorksheetParameterlessFunctionBase {
		/// <summary>
		/// This field is static, so every FunctionRand instance draws from this one Random
		/// sequence.
		/// </summary>
		static Random random = new Random();
		public override string Name { get { return "RAND"; } }
		public override int Code { get { return 63; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		public override bool IsVolatile { get { return true; } }
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return random.NextDouble();
		}
	}
	#endregion
}
