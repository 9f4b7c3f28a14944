/*
 * Evaluates GAMMA by reusing FunctionGammaLn. Positive inputs are computed as exp of the log-gamma
 * result. Non-positive inputs go through a reflection-style formula built from three
 * positive-argument gamma values. Zero, negative integers and infinite results give #NUM!.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionGamma
	public class FunctionGamma : FunctionGammaLn {
		public override string Name {
			get {
				return "GAMMA";
			}
		}
		public override int Code {
			get {
				return 16422;
			}
		}
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			double val = value.NumericValue;
			double res;
			if (val > 0)
				res = GetGamma(val);
			else {
				// The int cast truncates toward zero and Abs takes the magnitude, so z is the
				// negative fractional part: for -2.5, n is 2 and z is -0.5.
				int n = Math.Abs((int)val);
				double z = value.NumericValue + n;
				// z is zero exactly when the input is zero or a negative integer, where gamma has
				// no value.
				if (z == 0)
					return VariantValue.ErrorNumber;
				// Each GetGamma argument here is positive because z lies between -1 and 0; for
				// -2.5 this is (-1)^1 * G(0.5) * G(0.5) / G(3.5).
				res = Math.Pow(-1, n - 1) * GetGamma(-z) * GetGamma(1 + z) / GetGamma(n + 1 - z);
			}
			if (double.IsInfinity(res))
				return VariantValue.ErrorNumber;
			return (VariantValue)res;
		}
		/// <summary>
		/// Turns the shared log-gamma result back into gamma with exp; a result too large for a
		/// double becomes infinity, which the caller maps to #NUM!.
		/// </summary>
		double GetGamma(double numericValue) {
			return Math.Exp(FunctionGammaLn.GetResult(numericValue));
		}
	}
	#endregion
}
