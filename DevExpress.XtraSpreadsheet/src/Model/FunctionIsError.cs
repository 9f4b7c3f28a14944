/*
 * Reports whether an argument is any error value: the IS base reads a range's value and an array's
 * first element, and returns the data-fetch error itself instead of true; every other value
 * reaches EvaluateArgumentCore.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsError
	/// <summary>
	/// ISERROR, true for every error value.
	/// </summary>
	public class FunctionIsError : FunctionIsBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISERROR"; } }
		public override int Code { get { return 3; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			// Not-available counts too; ISERR is the variant that leaves it out.
			return (VariantValue)argument.IsError;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// A single value argument; blanks stay empty, but any non-error value gives false
			// either way.
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
