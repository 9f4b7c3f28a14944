/*
 * Pairs a System.Numerics complex number with the suffix character shown after its imaginary part.
 * It parses through the workbook's complex number parser and formats either plainly or as cell
 * text through VariantValue.
 */
#region Using
using System.Numerics;
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.Utils {
	public struct SpreadsheetComplex {
		public Complex Value { get; set; }
		public char Suffix { get; set; }
		public override string ToString() {
			double imaginary = Value.Imaginary;
			// A negative imaginary part prints its own minus sign, so 3-2i formats as "3-2i" and
			// 3+2i as "3+2i"; both parts use the current culture's default number format.
			if (imaginary < 0d)
				return Value.Real.ToString() + imaginary.ToString() + Suffix;
			else
				return Value.Real.ToString() + "+" + imaginary.ToString() + Suffix;
		}
		public static bool TryParse(string value, WorkbookDataContext context, out SpreadsheetComplex result) {
			return context.ComplexNumberParser.TryParse(value, context.GetDecimalSymbol(), out result);
		}
		public VariantValue ToVariantValue(WorkbookDataContext context) {
			Complex value = Value;
			string imaginaryPart;
			// A zero imaginary part returns only the real part. Imaginary parts of +1 and -1
			// collapse to the bare suffix, so 2-1i becomes "2-i" and 0+1i becomes "i".
			if (value.Imaginary == 0d)
				return ((VariantValue)value.Real).ToText(context);
			if (value.Imaginary == 1d)
				imaginaryPart = Suffix.ToString();
			else if (value.Imaginary == -1d)
				imaginaryPart = "-" + Suffix;
			else
				imaginaryPart = ((VariantValue)value.Imaginary).ToText(context).InlineTextValue + Suffix;
			if (value.Real == 0d)
				return imaginaryPart;
			return value.Imaginary < 0d ? ((VariantValue)value.Real).ToText(context).InlineTextValue + imaginaryPart : ((VariantValue)value.Real).ToText(context).InlineTextValue + "+" + imaginaryPart;
		}
	}
}
