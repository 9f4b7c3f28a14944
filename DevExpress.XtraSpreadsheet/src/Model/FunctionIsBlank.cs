/*
 * Reports whether an argument is blank: the shared IS base reduces a range reference to its cell
 * value and an array to its first element, returns the data-fetch error untouched, and only then
 * tests what is left for emptiness.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsBlank
	public class FunctionIsBlank : FunctionIsBase {
		#region Fields
		/// <summary>
		/// Built once when the type is initialized and shared by every instance, so Parameters
		/// always hands back the same collection.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISBLANK"; } }
		public override int Code { get { return 129; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
			// Tests the raw value; the parameter option keeps an empty cell from turning into
			// zero, which would hide the blank.
			return (VariantValue)argument.IsEmpty;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
