/*
 * Implements the XOR worksheet function, which takes one required argument followed by any number
 * of optional reference, value or array arguments. Each argument is converted to a boolean and
 * folded into a running parity. The abstract base result decides which values count: inside arrays
 * or ranges it skips empty cells and text whose boolean conversion fails, and outside them it
 * processes every value. Each processed value marks that a boolean was found, and the final value
 * depends on that flag.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionXOr
	public class FunctionXOr : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#region Properties
		public override string Name { get { return "XOR"; } }
		public override int Code { get { return 16445; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionXOrResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionXOrResult
	public class FunctionXOrResult : WorksheetLogicalFunctionsResult {
		#region Constructor
		public FunctionXOrResult(WorkbookDataContext context)
			: base(context) {
		}
		#endregion
		/// <summary>
		/// Flips Result on each true value, so the outcome is true exactly when an odd number of
		/// values are true; TRUE, TRUE, FALSE flips twice and ends false.
		/// </summary>
		public override bool ProcessConvertedValueCore(VariantValue value) {
			if (value.BooleanValue)
				Result = !Result;
			return true;
		}
	}
	#endregion
	#region WorksheetLogicalFunctionsResult
	public abstract class WorksheetLogicalFunctionsResult : FunctionResult {
		#region Fields
		/// <summary>
		/// Starts false, so XOR over values that are all false stays false.
		/// </summary>
		bool result;
		/// <summary>
		/// Set by every processed value, whether it is true or false, so only the absence of any
		/// value leads to the error in GetFinalValue.
		/// </summary>
		bool booleanValueFound;
		#endregion
		#region Constructor
		protected WorksheetLogicalFunctionsResult(WorkbookDataContext context)
			: base(context) {
		}
		#endregion
		#region Properties
		protected bool Result { get { return result; } set { result = value; } }
		#endregion
		public abstract bool ProcessConvertedValueCore(VariantValue value);
		public override void BeginArrayProcessingCore(long itemsCount) {
		}
		public override bool EndArrayProcessingCore() {
			return true;
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				// Text inside a range counts only when ToBoolean on it does not yield an error, so
				// other text is silently skipped rather than failing the call.
				if (value.IsText)
					return !value.ToBoolean(Context).IsError;
				else
					return !value.IsEmpty;
			}
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value.ToBoolean(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			booleanValueFound = true;
			return ProcessConvertedValueCore(value);
		}
		public override VariantValue GetFinalValue() {
			// Occurs when every value was skipped, for example a range holding only empty cells,
			// and yields the invalid-value error instead of false.
			if (!booleanValueFound) {
				Error = VariantValue.ErrorInvalidValueInFunction;
				return VariantValue.ErrorInvalidValueInFunction;
			}
			return result;
		}
	}
	#endregion
}
