/*
 * Checks a wide set of spreadsheet functions by calling each through Program.Evaluate with an
 * en-US, 1900 date system context and comparing the result with a known answer. Functions yields
 * rows of function, expected value and arguments, built by Case. Range arguments are
 * two-dimensional VariantValue arrays wrapped in ValuesRange, and array arguments come from
 * Column. The theory picks its comparison by the type of the expected value: a double is matched
 * within a relative tolerance by Near, a double array element by element, and anything else as the
 * text Show makes of the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraSpreadsheet.Example;
using DevExpress.XtraSpreadsheet.Model;
using Xunit;

namespace XtraSpreadsheet.Tests {
	// One function of each base DevExpress.XtraSpreadsheet's worksheet functions derive from, on the spreadsheet's documented examples.
	public class FunctionBaseTests {
		// A worksheet range holding values, as the engine hands a reference to a function.
		class ValuesRange : CellRange {
			/// <summary>
			/// Indexed [row, column], so the first dimension is the height and the second the
			/// width.
			/// </summary>
			readonly VariantValue[,] cells;
			public ValuesRange(VariantValue[,] cells) { this.cells = cells; }
			/// <summary>
			/// The setters ignore their value; the size always follows the wrapped array.
			/// </summary>
			public override int Width { get { return cells.GetLength(1); } set { } }
			public override int Height { get { return cells.GetLength(0); } set { } }
			public override int CellCount { get { return cells.Length; } set { } }
			public override CellRangeType RangeType { get { return CellRangeType.CellRange; } set { } }
			public override VariantValue GetCellValueRelative(int column, int row) { return cells[row, column]; }
			public override CellRange GetFirstInnerCellRange() { return this; }
			/// <summary>
			/// Enumerates in row-major order and skips empty cells, so only filled cells reach
			/// functions that walk existing values.
			/// </summary>
			public override IEnumerator<VariantValue> GetExistingValuesEnumerator() { return cells.Cast<VariantValue>().Where(v => !v.IsEmpty).GetEnumerator(); }
		}
		static VariantValue Range(VariantValue[,] cells) { return VariantValue.Create(new ValuesRange(cells)); }
		static VariantValue Column(params double[] values) {
			// Built as a 1 by n VariantArray and filled through its linear indexer, one value per
			// position.
			VariantArray array = VariantArray.Create(1, values.Length);
			for (int i = 0; i < values.Length; i++)
				array[i] = values[i];
			return VariantValue.FromArray(array);
		}
		/// <summary>
		/// Arguments convert implicitly to VariantValue, so plain numbers, strings and booleans can
		/// be passed as they are.
		/// </summary>
		static object[] Case(WorksheetFunctionBase function, object expected, params VariantValue[] arguments) {
			return new object[] { function, expected, arguments };
		}
		/// <summary>
		/// The first row is the header that the database functions match field names against; the
		/// shape is 5 rows by 3 columns, 15 cells.
		/// </summary>
		static readonly VariantValue trees = Range(new VariantValue[,] { { "Tree", "Height", "Yield" }, { "Apple", 18, 14 }, { "Pear", 12, 10 }, { "Apple", 13, 9.5 }, { "Cherry", 9, 8 } });
		/// <summary>
		/// Shared by the sample and the population standard deviation cases.
		/// </summary>
		static readonly VariantValue heights = Column(1345, 1301, 1368, 1322, 1310, 1370, 1318, 1350, 1303, 1299);

		public static IEnumerable<object[]> Functions() {
			yield return Case(new FunctionLen(), 11.0, "Phoenix, AZ");
			yield return Case(new FunctionEven(), 2.0, 1.5);
			yield return Case(new FunctionTrue(), "TRUE");
			yield return Case(new FunctionRoundDown(), 31400.0, 31415.92654, -2);
			yield return Case(new FunctionDdb(), 384.0, 2400, 300, 10, 2);
			yield return Case(new FunctionImSqrt(), "2+i", "3+4i");
			yield return Case(new FunctionImSub(), "8+i", "13+4i", "5+3i");
			yield return Case(new FunctionOct2Bin(), "1000000000", "7777777000");
			yield return Case(new FunctionOct2Dec(), -165.0, "7777777533");
			yield return Case(new FunctionBitLShift(), 16.0, 4, 2);
			yield return Case(new FunctionBitAnd(), 9.0, 13, 25);
			// Third largest: sorted descending, the values run 7, 6, 5, 5 and so on, so the answer
			// is 5.
			yield return Case(new FunctionLarge(), 5.0, Column(3, 5, 3, 5, 4, 4, 2, 4, 6, 7), 3);
			// The criteria pick the rows whose Tree is Apple and sum their Yield: 14 + 9.5 = 23.5.
			yield return Case(new FunctionDSum(), 23.5, trees, "Yield", Range(new VariantValue[,] { { "Tree" }, { "Apple" } }));
			// Rows 1, 3 and 5 match "a", so the sum is 1 + 3 + 5 = 9.
			yield return Case(new FunctionSumIfs(), 9.0, Range(new VariantValue[,] { { 1 }, { 2 }, { 3 }, { 4 }, { 5 } }), Range(new VariantValue[,] { { "a" }, { "b" }, { "a" }, { "c" }, { "a" } }), "a");
			// In descending order, 7 and the two 3.5s come before 2, giving rank 4.
			yield return Case(new FunctionRankDotEq(), 4.0, 2, Range(new VariantValue[,] { { 7 }, { 3.5 }, { 3.5 }, { 1 }, { 2 } }));
			yield return Case(new FunctionDisc(), 0.0524202, 39107, 39248, 97.975, 100, 1);
			yield return Case(new FunctionTBillPrice(), 98.45, 39538, 39600, 0.09);
			yield return Case(new FunctionCoupDayBs(), 71.0, 40568, 40862, 2, 1);
			// Counts from the second argument to the first: 44270 − 44228 = 42.
			yield return Case(new FunctionDays(), 42.0, 44270, 44228);
			yield return Case(new FunctionNetworkDaysIntl(), 22.0, 40544, 40574, "0000110");
			yield return Case(new FunctionWorkDay(), 39938.0, 39722, 151, Column(39778, 39786, 39834));
			yield return Case(new FunctionGamma(), 1.329340388, 2.5);
			yield return Case(new FunctionNormSInv(), 1.3333347, 0.908789);
			yield return Case(new FunctionLogNormInv(), 4.0000252, 0.039084, 3.5, 1.2);
			yield return Case(new FunctionTInv(), 2.228138852, 0.05, 10);
			yield return Case(new FunctionFInv(), 15.20686, 0.01, 6, 4);
			yield return Case(new FunctionFTest(), 0.64831785, Column(6, 7, 9, 15, 21), Column(20, 28, 31, 38, 40));
			yield return Case(new FunctionZTest(), 0.090574, Column(3, 6, 7, 8, 6, 5, 4, 2, 1, 9), 4);
			yield return Case(new FunctionConfidenceNorm(), 0.692951912, 0.05, 2.5, 50);
			yield return Case(new FunctionWeibull(), 0.929581, 105, 20, 100, true);
			yield return Case(new FunctionCovarianceP(), 5.2, Column(3, 2, 4, 5, 6), Column(9, 7, 12, 15, 17));
			yield return Case(new FunctionPercentRankInc(), 0.555, Column(13, 12, 11, 8, 4, 3, 2, 1, 1, 1), 4);
			yield return Case(new FunctionQuartile(), 3.5, Column(1, 2, 4, 7, 8, 9, 10, 12), 1);
			yield return Case(new FunctionStdevDotS(), 27.46391572, heights);
			yield return Case(new FunctionStdevpa(), 26.05455814, heights);
			// The expected value is a double array, so the result must be an array of the same
			// length, matched element by element.
			yield return Case(new FunctionLogest(), new[] { 1.463275628, 495.3047702 }, Column(33100, 47300, 69000, 102000, 150000, 220000), Column(11, 12, 13, 14, 15, 16));
			yield return Case(new FunctionGrowth(), new[] { 320196.7184, 468536.0542 }, Column(33100, 47300, 69000, 102000, 150000, 220000), Column(11, 12, 13, 14, 15, 16), Column(17, 18));
			yield return Case(new FunctionSumx2my2(), -55.0, Column(2, 3, 9, 1, 8, 7, 5), Column(6, 5, 11, 7, 5, 4, 4));
			yield return Case(new FunctionIsoCeiling(), -4.0, -4.3, 2);
			yield return Case(new FunctionFloorPrecise(), -4.0, -3.2, -1);
			yield return Case(new FunctionDollarFr(), 1.02, 1.125, 16);
			yield return Case(new FunctionChisqDotInv(), 3.283020287, 0.93, 1);
			yield return Case(new FunctionChisqDotDist(), 0.20755375, 2, 3, false);
			yield return Case(new FunctionTDotDistDotRt(), 0.027322, 1.959999998, 60);
			yield return Case(new FunctionFDotDistDotRt(), 0.01, 15.2068649, 6, 4);
			yield return Case(new FunctionCorrel(), 0.997054486, Column(3, 2, 4, 5, 6), Column(9, 7, 12, 15, 17));
			yield return Case(new FunctionLcm(), 72.0, 24, 36);
			yield return Case(new FunctionMin(), 2.0, Column(10, 7, 9, 27, 2));
			yield return Case(new FunctionProduct(), 2250.0, Column(5, 15, 30));
			yield return Case(new FunctionChar(), "é", 233);
			yield return Case(new FunctionDateValue(), 39682.0, "8/22/2008");
			// Compared as text: Show writes a one-row result as {1,2,3} and would separate rows
			// with semicolons.
			yield return Case(new FunctionTranspose(), "{1,2,3}", Column(1, 2, 3));
			yield return Case(new FunctionCsch(), "#DIV/0!", 0);
			yield return Case(new FunctionSec(), 1.0, 2 * Math.PI);
			// 100^5 = 1e10; Near's tolerance scales with it to 1e-6 × 1e10 = 10000.
			yield return Case(new FunctionPermutationa(), 1e10, 100, 5);
		}

		[Theory]
		[MemberData(nameof(Functions))]
		public void EachBaseEvaluatesItsFunction(WorksheetFunctionBase function, object expected, VariantValue[] arguments) {
			// Every case runs under the same culture and date system, so dates and numbers given
			// as text parse the en-US way.
			VariantValue result = Program.Evaluate(function, new WorkbookDataContext(CultureInfo.GetCultureInfo("en-US"), DateSystem.Date1900), arguments);
			if (expected is double)
				Assert.True(Near(result, (double)expected), function.Name + " = " + result);
			else if (expected is double[]) {
				double[] values = (double[])expected;
				// The message shows the whole result whether the count or an element fails.
				Assert.True(result.IsArray && result.ArrayValue.Count == values.Length, function.Name + " = " + Show(result));
				for (int i = 0; i < values.Length; i++)
					Assert.True(Near(result.ArrayValue[i], values[i]), function.Name + " = " + Show(result));
			}
			else
				Assert.Equal(expected, Show(result));
		}

		static bool Near(VariantValue value, double expected) {
			// The tolerance is relative above magnitude 1 and absolute below it: for 23.5 it is
			// 2.35e-5, for 0.05 it is 1e-6. A non-numeric result, such as an error, never counts
			// as near.
			return value.IsNumeric && Math.Abs(value.NumericValue - expected) <= 1e-6 * Math.Max(1, Math.Abs(expected));
		}

		static string Show(VariantValue value) {
			if (!value.IsArray)
				return value.ToString();
			IVariantArray array = value.ArrayValue;
			// Rows are joined by semicolons and the columns within a row by commas, all inside
			// braces.
			return "{" + string.Join(";", Enumerable.Range(0, array.Height).Select(row => string.Join(",", Enumerable.Range(0, array.Width).Select(column => array.GetValue(row, column))))) + "}";
		}
	}
}
