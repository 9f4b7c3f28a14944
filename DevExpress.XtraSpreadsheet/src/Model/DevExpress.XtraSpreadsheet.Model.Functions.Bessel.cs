/*
 * Shared numeric helpers for the worksheet Bessel functions. They hold two fixed 4×6 coefficient
 * tables and a routine that evaluates four polynomials in 64/value² at once, returning two ratios
 * packed in BesselApproximationResult. They also provide a rational series in value² and a
 * Clenshaw-style recurrence over a coefficient array. Derived functions pass a table or array in,
 * and the helpers keep no state between calls.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region WorksheetBesselFunctionBase
	public abstract class WorksheetBesselFunctionBase : WorksheetFunctionBase {
		protected const double Eps = 1E-16;
		protected static double[,] BesselApproximationCoeffOrder0 { get { return besselApproximationCoeffOrder0; } }
		protected static double[,] BesselApproximationCoeffOrder1 { get { return besselApproximationCoeffOrder1; } }
		/// <summary>
		/// Rows 0 and 1 feed the first ratio of BesselApproximation and rows 2 and 3 the second;
		/// each row lists its coefficients highest power first.
		/// </summary>
		static readonly double[,] besselApproximationCoeffOrder0 = new double[,] { 
			{
				2485.271928957404,
				153982.65326239113,
				2016135.2830499837,
				8413041.45655044,
				12332384.76817638,
				5393485.083869439
			},
			{
				2615.7007369208395,
				156001.7276940031,
				2025066.801570134,
				8426449.050629796,
				12338310.22786325,
				5393485.083869439
			},
			{
				-4.887199395841262,
				-226.2630641933704,
				-2365.956170779108,
				-8239.066313485606,
				-10381.416987484641,
				-3984.6173575952225
			},
			{
				408.7714673983499,
				15704.891915153956,
				156021.32066792916,
				533291.3634216897,
				666745.4239319827,
				255015.51088609424
			}
		};
		static readonly double[,] besselApproximationCoeffOrder1 = new double[,] { 
			{
				-1611.6166443246102,
				-109824.05543459347,
				-1523529.3511811374,
				-6603373.248364939,
				-9942246.505077641,
				-4435757.816794128
			},
			{
				-1455.0094401904962,
				-107263.8599110382,
				-1511809.5066341609,
				-6585339.4797230875,
				-9934124.389934586,
				-4435757.816794128
			},
			{
				35.26513384663603,
				1706.375429020768,
				18494.262873223866,
				66178.83658127084,
				85145.1606753357,
				33220.913409857225
			},
			{
				863.8367769604992,
				37890.2297457722,
				400294.43582266977,
				1419460.669603721,
				1819458.0422439973,
				708712.8194102874
			}
		};
		/// <summary>
		/// Horner's scheme over the six columns. The denominators start at 1, so after the loop p2
		/// and q2 are monic degree-6 polynomials in m while p1 and q1 are degree 5. Larger |value|
		/// makes m smaller, and as m approaches 0 the first ratio tends to coeff[0,5]/coeff[1,5],
		/// which is 1 for both tables. A value of 0 makes m infinite.
		/// </summary>
		protected BesselApproximationResult BesselApproximation(double value, double[,] coeff) {
			double p1 = 0;
			double p2 = 1;
			double q1 = 0;
			double q2 = 1;
			double m = 64 / (value * value);
			for (int i = 0; i < 6; i++) {
				p1 = coeff[0, i] + (m * p1);
				p2 = coeff[1, i] + (m * p2);
				q1 = coeff[2, i] + (m * q1);
				q2 = coeff[3, i] + (m * q2);
			}
			return new BesselApproximationResult(p1 / p2, ((8 * q1) / q2) / value);
		}
		/// <summary>
		/// Reads at least two rows of nine coefficients, highest power of value² first, and returns
		/// p/q; both accumulators start at 0, so neither polynomial is forced monic. coeff.Length
		/// counts every element, so a third row (27 elements for a 3×9 table) adds one more Horner
		/// step to q using coeff[2,0], raising its degree by one.
		/// </summary>
		protected double SeriesSum(double value, double[,] coeff) {
			double x2 = value * value;
			double p = 0;
			double q = 0;
			for (int i = 0; i < 9; i++) {
				p = coeff[0, i] + (x2 * p);
				q = coeff[1, i] + (x2 * q);
			}
			if (coeff.Length > 18)
				q = coeff[2, 0] + (x2 * q);
			return p / q;
		}
		/// <summary>
		/// Recurrence that consumes coeff from index 0 upward with value as the multiplier. An
		/// empty array throws at coeff[0], and one element {a} returns a/2. Two elements {a, b}
		/// give x0 = value·a + b and x2 = 0, so the result is (value·a + b)/2.
		/// </summary>
		protected double ChebPolyExp(double value, double[] coeff) {
			double x0 = coeff[0];
			double x1 = 0;
			double x2 = 0;
			for (int i = 1; i < coeff.Length; i++) {
				x2 = x1;
				x1 = x0;
				x0 = (value * x1) - x2 + coeff[i];
			}
			return 0.5 * (x0 - x2);
		}
	}
	#endregion
	#region BesselApproximationResult
	/// <summary>
	/// Immutable pair returned by BesselApproximation: Pzero holds p1/p2 and Qzero holds
	/// (8·q1/q2)/value.
	/// </summary>
	public struct BesselApproximationResult {
		double pzero;
		double qzero;
		public BesselApproximationResult(double pzero, double qzero) {
			this.pzero = pzero;
			this.qzero = qzero;
		}
		public double Pzero { get { return pzero; } }
		public double Qzero { get { return qzero; } }
	}
	#endregion
}
