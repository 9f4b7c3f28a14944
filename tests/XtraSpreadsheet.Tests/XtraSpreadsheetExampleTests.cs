/*
 * Checks the example program's printed output and single spreadsheet behaviours: value conversion,
 * culture time formats, the display format cache, function edge cases and number formatting. Most
 * tests build an en-US context through NewContext and call Program.Evaluate or Program.Format
 * directly, then compare numbers or error names.
 */
using System.Globalization;
using System.Linq;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Example;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;
using Xunit;

namespace XtraSpreadsheet.Tests {
	public class XtraSpreadsheetExampleTests {
		/// <summary>
		/// The culture is fixed to en-US so formatted and parsed text comes out the same on any
		/// machine; the date system can be switched to 1904.
		/// </summary>
		static WorkbookDataContext NewContext(DateSystem dateSystem = DateSystem.Date1900) {
			return new WorkbookDataContext(CultureInfo.GetCultureInfo("en-US"), dateSystem);
		}

		[Fact]
		public void ExamplePrintsValuesComputedBy007() {
			// Assert.Contains on the array matches whole lines exactly, so the spacing and digit
			// count of each printed line matter.
			string[] lines = Program.Run(NewContext()).ToArray();
			Assert.Contains("NORM.S.DIST(1, TRUE) = 0.841344746068543", lines);
			Assert.Contains("PMT(0.08/12, 10, 10000) = -1037.03208935916", lines);
			Assert.Contains("45292 as \"d-mmm-yyyy\" = 1-Jan-2024", lines);
			Assert.Contains("SQRT(\"abc\") = #VALUE!", lines);
			Assert.Contains("MONTH(45292) = 1", lines);
			Assert.Contains("DAY(45306) = 15", lines);
			Assert.Contains("SLN(30000, 7500, 10) = 2250", lines);
			Assert.Contains("FACT(5) = 120", lines);
			Assert.Contains("ROUNDUP(3.14159, 3) = 3.142", lines);
			Assert.Contains("ISBLANK(empty cell) = TRUE", lines);
			Assert.Contains("LEN(\"Renvivik School\") = 15", lines);
			Assert.Contains("PI() = 3.14159265358979", lines);
		}

		[Fact]
		public void FloatOutsideDecimalRangeBecomesEmpty() {
			DefaultVariantValueConverter converter = new DefaultVariantValueConverter(NewContext());
			Assert.True(converter.TryConvertFromObject(float.NaN).IsEmpty);
			// 1e30 is beyond decimal's range of about 7.9e28, so it yields empty just as NaN does.
			Assert.True(converter.TryConvertFromObject(1e30f).IsEmpty);
			// Exact equality: the float must come out as 0.1, not as the 0.10000000149011612 that
			// a plain float-to-double widening gives.
			Assert.Equal(0.1, converter.TryConvertFromObject(0.1f).NumericValue);
		}

		[Fact]
		public void CultureLongTimeKeepsTheSpaceAfterAmPm() {
			WorkbookDataContext context = new WorkbookDataContext(CultureInfo.GetCultureInfo("ko-KR"), DateSystem.Date1900);
			NumberFormat longTime = context.NumberFormatLocalizer.Localization.LongTime;
			// 0.75 of a day is 18:00; the Korean long time puts the designator first and keeps a
			// space after it.
			Assert.Equal("PM 6:00:00", longTime.Format(0.75, context).Text);
		}

		[Fact]
		public void DisplayFormatCacheGivesItemsAddedAfterClearTheirOwnIndex() {
			DisplayFormatCache<string> cache = new DisplayFormatCache<string>();
			cache.AddItem("empty");
			cache.AddItem("bold");
			cache.Clear();
			int index = cache.AddItem("italic");
			Assert.Equal("italic", cache[index]);
			// Clear keeps the first item at index 0, while the item added afterwards gets an index
			// that reads it back.
			Assert.Equal("empty", cache[0]);
		}

		[Fact]
		public void NormSDistGivesDensityWhenNotCumulative() {
			VariantValue result = Program.Evaluate(new FunctionNormSDist(), NewContext(), 0, false);
			// At 0 the standard normal density is 1/√(2π), compared here to 12 decimal places.
			Assert.Equal(0.398942280401433, result.NumericValue, 12);
		}

		[Fact]
		public void PmtWithZeroRateSplitsThePrincipalEvenly() {
			VariantValue result = Program.Evaluate(new FunctionPmt(), NewContext(), 0, 10, 1000);
			// With a zero rate the payment is −principal / periods: −1000 / 10 = −100.
			Assert.Equal(-100, result.NumericValue, 10);
		}

		[Fact]
		public void PmtWithZeroPeriodsIsANumberError() {
			VariantValue result = Program.Evaluate(new FunctionPmt(), NewContext(), 0.1, 0, 1000);
			Assert.True(result.IsError);
			Assert.Equal("#NUM!", result.ErrorValue.Name);
		}

		[Fact]
		public void SqrtOfANegativeNumberIsANumberError() {
			VariantValue result = Program.Evaluate(new FunctionSqrt(), NewContext(), -4);
			Assert.Equal("#NUM!", result.ErrorValue.Name);
		}

		[Fact]
		public void TextThatReadsAsANumberIsConverted() {
			// The text "16" is read as the number 16 before the square root is taken, giving 4.
			VariantValue result = Program.Evaluate(new FunctionSqrt(), NewContext(), "16");
			Assert.Equal(4, result.NumericValue);
		}

		[Fact]
		public void YearOfSerialZeroIs1900InThe1900System() {
			VariantValue result = Program.Evaluate(new FunctionYear(), NewContext(), 0);
			Assert.Equal(1900, result.NumericValue);
		}

		[Fact]
		public void YearFollowsThe1904DateSystem() {
			// Serial 0 maps to the start of the context's date system, so the same serial gives a
			// different year here than in the test above.
			VariantValue result = Program.Evaluate(new FunctionYear(), NewContext(DateSystem.Date1904), 0);
			Assert.Equal(1904, result.NumericValue);
		}

		[Fact]
		public void YearOfANegativeSerialIsANumberError() {
			VariantValue result = Program.Evaluate(new FunctionYear(), NewContext(), -1);
			Assert.Equal("#NUM!", result.ErrorValue.Name);
		}

		[Fact]
		public void ConcatenateReturnsTheFirstArgumentError() {
			VariantValue result = Program.Evaluate(new FunctionConcatenate(), NewContext(), "a", VariantValue.ErrorDivisionByZero, VariantValue.ErrorName);
			// Arguments are scanned in order: the division error comes before the name error, so
			// it is the one returned.
			Assert.Equal("#DIV/0!", result.ErrorValue.Name);
		}

		[Fact]
		public void NumberFormatsRoundAndGroup() {
			WorkbookDataContext context = NewContext();
			Assert.Equal("1,234,567.89", Program.Format("#,##0.00", 1234567.891, context));
			Assert.Equal("0.50", Program.Format("0.00", 0.499, context));
			// 0.499 rounds to 0.50 at two places; the percent sign multiplies 0.256 by 100 to give
			// 25.6.
			Assert.Equal("25.6%", Program.Format("0.0%", 0.256, context));
		}

		[Fact]
		public void DateFormatShowsTimeOfDay() {
			// The fraction .75 becomes 18:00 in the hh:mm part.
			Assert.Equal("2024-01-01 18:00", Program.Format("yyyy-mm-dd hh:mm", 45292.75, NewContext()));
		}
	}
}
