/*
 * Implements the CHAR worksheet function. It converts one value argument to a number and, when
 * that number lies in (0, 255], returns a one-character string made by decoding it as a single
 * byte with DXEncoding.Default.
 */
using System.Collections.Generic;
using System.Text;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionChar
	public class FunctionChar : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CHAR"; } }
		public override int Code { get { return 111; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// An error in the argument, or one produced while converting it to a number, is returned
		/// unchanged before any range check is made.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			if (value.IsError)
				return value;
			VariantValue numericValue = GetNumericValue(value, context);
			if (numericValue.IsError)
				return numericValue;
			double number = numericValue.NumericValue;
			// The cast to byte drops the fraction, so 65.9 decodes byte 65. Zero, negatives and
			// anything above 255 fail this check and give ErrorInvalidValueInFunction.
			if (number > 0.0 && number <= 255.0)
				return (VariantValue)DevExpress.Utils.DXEncoding.Default.GetString(new byte[] { (byte)number }, 0, 1);
			else
				return VariantValue.ErrorInvalidValueInFunction;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
