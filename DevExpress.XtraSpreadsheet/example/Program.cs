// Example for DevExpress.XtraSpreadsheet (DevExpress.XtraSpreadsheet): evaluates some of DevExpress.XtraSpreadsheet's worksheet functions and formats numbers and
// dates through DevExpress.XtraSpreadsheet's NumberFormatting classes, printing each result.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Example {
	public static class Program {
		public static int Main() {
			// Number formats and serial-to-date conversions below depend on both the en-US culture
			// and the 1900 date system chosen here.
			WorkbookDataContext context = new WorkbookDataContext(CultureInfo.GetCultureInfo("en-US"), DateSystem.Date1900);
			foreach (string line in Run(context))
				Console.WriteLine(line);
			return 0;
		}

		public static VariantValue Evaluate(WorksheetFunctionBase function, WorkbookDataContext context, params VariantValue[] arguments) {
			// Arguments are passed in the given order; a call with none, such as PI, passes an
			// empty list.
			return function.Evaluate(new List<VariantValue>(arguments), context);
		}

		public static string Format(string formatCode, VariantValue value, WorkbookDataContext context) {
			NumberFormat format = context.ParseNumberFormat(formatCode);
			// Only the formatted text is kept from the result.
			return format.Format(value, context).Text;
		}

		/// <summary>
		/// An iterator: each function runs only when Main's loop reaches its line, so a throw stops
		/// output at that point.
		/// </summary>
		public static IEnumerable<string> Run(WorkbookDataContext context) {
			// Plain numbers, booleans and strings become VariantValue through implicit
			// conversions.
			yield return "SQRT(16) = " + Evaluate(new FunctionSqrt(), context, 16);
			yield return "NORM.S.DIST(1, TRUE) = " + Evaluate(new FunctionNormSDist(), context, 1, true);
			// A yearly 8% rate divided by 12 gives a monthly rate for each of the 10 periods.
			yield return "PMT(0.08/12, 10, 10000) = " + Evaluate(new FunctionPmt(), context, 0.08 / 12, 10, 10000);
			yield return "YEAR(45292) = " + Evaluate(new FunctionYear(), context, 45292);
			yield return "CONCATENATE(\"Renvivik\", \" \", \"School\") = " + Evaluate(new FunctionConcatenate(), context, "Renvivik", " ", "School");
			yield return "MONTH(45292) = " + Evaluate(new FunctionMonth(), context, 45292);
			yield return "DAY(45306) = " + Evaluate(new FunctionDay(), context, 45306);
			yield return "SLN(30000, 7500, 10) = " + Evaluate(new FunctionSln(), context, 30000, 7500, 10);
			yield return "FACT(5) = " + Evaluate(new FunctionFact(), context, 5);
			yield return "ROUNDUP(3.14159, 3) = " + Evaluate(new FunctionRoundUp(), context, 3.14159, 3);
			// VariantValue.Empty plays the part of an empty cell.
			yield return "ISBLANK(empty cell) = " + Evaluate(new FunctionIsBlank(), context, VariantValue.Empty);
			yield return "LEN(\"Renvivik School\") = " + Evaluate(new FunctionLen(), context, "Renvivik School");
			yield return "PI() = " + Evaluate(new FunctionPi(), context);
			// Text is passed where a number is expected, printing whatever value SQRT gives back
			// for it.
			yield return "SQRT(\"abc\") = " + Evaluate(new FunctionSqrt(), context, "abc");
			yield return "1234567.891 as \"#,##0.00\" = " + Format("#,##0.00", 1234567.891, context);
			yield return "0.256 as \"0.0%\" = " + Format("0.0%", 0.256, context);
			yield return "1234.5 as General = " + Format("General", 1234.5, context);
			yield return "45292 as \"d-mmm-yyyy\" = " + Format("d-mmm-yyyy", 45292, context);
			yield return "45292.75 as \"yyyy-mm-dd hh:mm\" = " + Format("yyyy-mm-dd hh:mm", 45292.75, context);
		}
	}
}
