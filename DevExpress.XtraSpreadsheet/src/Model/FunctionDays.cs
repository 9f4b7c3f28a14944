/*
 * Computes DAYS, the whole number of days from the second date to the first. Both arguments are
 * first checked for errors, then converted to serial numbers, checked again, and subtracted.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDays

	[FunctionUid("7E51ACDC-7BE6-4F1B-9E69-B3F9D5F7EAC7")]
	public class FunctionDays : FunctionSerialNumberBase {
		/// <summary>
		/// Two Value parameters, built once and shared.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "DAYS"; } }
		public override int Code { get { return 16450; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue element1 = arguments[0];
			VariantValue element2 = arguments[1];
			// Raw errors are checked before conversion, and the first argument is checked first,
			// so its error wins when both arguments hold errors.
			if (element1.IsError)
				return element1;
			if (element2.IsError)
				return element2;
			// Conversion can fail on input that was not an error before, for example text that is
			// not numeric, so the results are checked again below.
			element1 = ToSerialNumber(arguments[0], context);
			element2 = ToSerialNumber(arguments[1], context);
			if (element1.IsError)
				return element1;
			if (element2.IsError)
				return element2;
			// The int cast truncates toward zero: 45000.75 - 44990.25 = 10.5 gives 10, and the
			// reversed order gives -10.
			return (VariantValue)(double)(int)(element1.NumericValue - element2.NumericValue);
		}

		/// <summary>
		/// Dates reach this function as plain numbers, so this conversion is a numeric coercion.
		/// </summary>
		protected override VariantValue ToSerialNumberCore(VariantValue value, WorkbookDataContext context) {
			return value.ToNumeric(context);
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
	}
	#endregion
}
