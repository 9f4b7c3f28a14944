/*
 * Raises a double to an integer power by repeated squaring, and takes the reciprocal of the result
 * when the exponent is negative.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public static class ExponentiationHelper {
        public static Double GetPower(double num, int exp) {
            double result = SquareExponentiation(num, Math.Abs(exp));
            if (exp < 0)
                result = 1.0d / result;
            return result;
        }
        private static double SquareExponentiation(double num, int exp) {
            double res = 1;
            while (exp > 0) {
                // Each set bit of the exponent multiplies in the current square: exp 5 (binary
                // 101) gives num times num^4.
                if ((exp & 1) != 0) {
                    res *= num;
                }
                exp >>= 1;
                num *= num;
            }
            return res;
        }
    }
}
