/*
 * Base for bitwise logic functions. Two non-negative numbers are turned into binary strings and
 * padded to the same length. The subclass's GetResultBitOperation is then applied bit by bit and
 * the result is rebuilt as a number.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class WorksheetLogicBitOperationFunctionBase : WorksheetLogicShiftOperationFunctionBase {
		protected abstract bool GetResultBitOperation(bool firstOperand, bool secondOperand);

		protected override VariantValue GetResult(long firstNumber, long secondNumber) {
			// Negative numbers and numbers above maxNumber are rejected before any conversion.
			if (firstNumber < 0 || secondNumber < 0 || firstNumber > maxNumber || secondNumber > maxNumber)
				return VariantValue.ErrorNumber;
			string firstBin = ConvertToBin(firstNumber);
			string secondBin = ConvertToBin(secondNumber);
			int newLength = 0;
			if (firstBin.Length > secondBin.Length) {
				newLength = firstBin.Length;
				// The loop below weights character i as 2^i, so the strings are read lowest bit
				// first. Appending zeros pads the high end.
				secondBin = secondBin + GetZeroPrefix(newLength - secondBin.Length);
			}
			else {
				newLength = secondBin.Length;
				firstBin = firstBin + GetZeroPrefix(newLength - firstBin.Length);
			}
			long result = 0;
			// For example, AND of 5 ("101") and 3 ("11" padded to "110") sets only bit 0, which
			// gives 1.
			for (int i = 0; i < newLength; i++)
				if (GetResultBitOperation(firstBin[i] == '1', secondBin[i] == '1'))
					result = result + (long)(Math.Pow(2, i));
			return (VariantValue)(double)result;
		}

		/// <summary>
		/// The second operand is read as a plain number, the same way as the first.
		/// </summary>
		protected override VariantValue GetSecondNumberValue(VariantValue argument, WorkbookDataContext context) {
			return GetNumberValue(argument, context);
		}
	}
}
