/*
 * Shared evaluation for functions that convert a decimal number to another base. It checks the
 * optional places argument, then the number, then formats the number in BaseTo through
 * GetStringResultFromDec.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class WorksheetFromDecNotationFunctionBase : WorksheetNotationFunctionBase {
		protected abstract byte BaseTo { get; }

		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// A value of 0 means places was missing or empty.
			int places = 0;
			if (arguments.Count > 1) {
				if (!arguments[1].IsEmpty) {
					VariantValue enry = GetNumberValue(arguments[1], context);
					if (enry.IsError)
						return enry;
					// The cast truncates, so 2.7 becomes 2 places.
					places = (int)enry.NumericValue;
					// places is checked before the number, so a places value of 11 gives the
					// number error even when the number is invalid.
					if (places < 1 || places > 10)
						return VariantValue.ErrorNumber;
				}
			}
			
			if (arguments[0].IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			VariantValue dec = GetNumberValue(arguments[0], context);
			if (dec.IsError)
				return dec;
			// The cast truncates toward zero: 5.9 becomes 5 and -5.9 becomes -5.
			long decValue = (long)dec.NumericValue;
			long maxDec = GetMaxValue(BaseTo);
			// The accepted range is asymmetric, -maxDec to maxDec-1.
			if (decValue < -maxDec || decValue > maxDec - 1)
				return VariantValue.ErrorNumber;
			return GetStringResultFromDec(decValue, places, BaseTo);
		}
	}
}
