/*
 * Double-precision helpers. ReduceTo15Digits rounds to 15 significant digits through decimal; for
 * tiny or very large values it rounds only the mantissa, leaving the IEEE 754 exponent in place.
 * ReducePrecision drops low-order bits by scaling, and AlmostEqualRelative compares a difference
 * with a relative tolerance.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	internal static class XlPrecision {
		const long exponentMask = 0x7ff0000000000000;
		const long zeroOffset = 0x3FF0000000000000; // exponent of 1.0
		const long bias = 1023;
		const long smallestExponent = 1;
		const long highestExponent = 2046;
		const double minDecimalValue = -7.922816251426434e28;
		const double maxDecimalValue = 7.922816251426434e28;
		const double doubleEpsilon = 2.2E-16;
		public static double ReduceTo15Digits(double value) {
			if (double.IsNaN(value) || double.IsInfinity(value))
				return value;
			if (Math.Abs(value) >= 0.1 && value >= minDecimalValue && value <= maxDecimalValue) {
				decimal decimalValue = new decimal(value);
				return (double)decimalValue;
			}
			// For 0.01, which is 1.28 * 2^-7, powerOf2 is -7. The mantissa is set to 1.28 and
			// rounded through decimal, then its exponent is shifted back by -7. Zero, whose
			// rebuilt exponent is 0, and any result outside 1..2046 are returned unchanged.
			long i = BitConverter.DoubleToInt64Bits(value);
			long exponent = i & exponentMask;
			long powerOf2 = (exponent >> 52) - bias;
			i = (i & ~exponentMask) | zeroOffset;// 1 <= value < 2
			double intermediate = BitConverter.Int64BitsToDouble(i);
			intermediate = (double)new decimal(intermediate);
			i = BitConverter.DoubleToInt64Bits(intermediate);
			exponent = i & exponentMask;
			exponent = (exponent >> 52) + powerOf2;
			if (exponent < smallestExponent || exponent > highestExponent)
				return value;
			i = (i & ~exponentMask) | (exponent << 52);
			value = BitConverter.Int64BitsToDouble(i);
			return value;
		}
		public static double ReducePrecision(double value) {
			double factor = 5d;
			double scaled = value * factor;
			if (!double.IsInfinity(scaled))
				value = scaled - (scaled - value);
			return value;
		}
		public static bool AlmostEqualRelative(double a, double b, double maxDiff) {
			a = Math.Abs(a);
			b = Math.Abs(b);
			double largest = Math.Max(a, b);
			// True when |maxDiff| is at most doubleEpsilon times the larger magnitude; for a = 1,
			// b = 0.5, maxDiff = 1e-17 the limit is 2.2e-16, so it returns true.
			return Math.Abs(maxDiff) <= largest * doubleEpsilon;
		}
	}
}
