// Stand-in for the spreadsheet engine's statistical functions and helpers that DevExpress.XtraSpreadsheet's functions derive from or
// call (DevExpress.XtraSpreadsheet core, not shipped and can't be had): the distributions (gamma, beta, t, F, normal
// inverse), correlation and regression over pairs of arrays, and the functions DevExpress.XtraSpreadsheet derives its own from
// (GAMMALN, NORMSINV, LOGINV, T.INV, F.INV, F.TEST, Z.TEST, CONFIDENCE, WEIBULL.DIST, COVAR, MODE, RANK,
// PERCENTRANK, PERCENTILE, STDEV, STDEVA, LINEST, TREND). Written from DevExpress.XtraSpreadsheet's callers and the spreadsheet
// rules for these functions.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	// The special functions the distributions stand on.
	static class SpecialFunctions {
		static readonly double[] lanczos = { 0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313,
			-176.61502916214059, 12.507343278686905, -0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7 };
		const double Epsilon = 1e-15;
		const int MaxIterations = 1000;

		// ln Γ(x): for whole numbers up to 171 the logarithm of the factorial (exact up to 22!), else the
		// Lanczos approximation (g = 7), below 1/2 by reflection.
		public static double GammaLn(double x) {
			if (x >= 1 && x <= 171 && x == Math.Floor(x)) {
				double factorial = 1;
				for (int i = 2; i < x; i++)
					factorial *= i;
				return Math.Log(factorial);
			}
			if (x < 0.5)
				return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - GammaLn(1 - x);
			x -= 1;
			double a = lanczos[0];
			double t = x + 7.5;
			for (int i = 1; i < lanczos.Length; i++)
				a += lanczos[i] / (x + i);
			return 0.5 * Math.Log(2 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(a);
		}
		// The regularized lower incomplete gamma function P(a, x): its series below a + 1, else its continued fraction.
		public static double GammaP(double a, double x) {
			if (x <= 0)
				return 0;
			double front = Math.Exp(a * Math.Log(x) - x - GammaLn(a));
			if (x < a + 1) {
				double term = 1 / a, sum = term;
				for (int n = 1; n < MaxIterations && Math.Abs(term) > Math.Abs(sum) * Epsilon; n++) {
					term *= x / (a + n);
					sum += term;
				}
				return sum * front;
			}
			return 1 - front * ContinuedFraction(i => i == 0 ? x + 1 - a : -i * (i - a), i => x + 1 - a + 2 * i);
		}
		// The regularized incomplete beta function I_x(a, b), by its continued fraction (on the side where it converges).
		public static double BetaI(double a, double b, double x) {
			if (x <= 0)
				return 0;
			if (x >= 1)
				return 1;
			if (x > (a + 1) / (a + b + 2))
				return 1 - BetaI(b, a, 1 - x);
			double front = Math.Exp(GammaLn(a + b) - GammaLn(a) - GammaLn(b) + a * Math.Log(x) + b * Math.Log(1 - x)) / a;
			// Lentz's method on 1 / (1 + d1 / (1 + d2 / (1 + ...))).
			double c = 1, d = 1 - (a + b) * x / (a + 1);
			d = 1 / NotZero(d);
			double result = d;
			for (int m = 1; m < MaxIterations; m++) {
				for (int half = 0; half < 2; half++) {
					double numerator = half == 0
						? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m))
						: -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));
					d = 1 / NotZero(1 + numerator * d);
					c = NotZero(1 + numerator / c);
					result *= d * c;
					if (half == 1 && Math.Abs(d * c - 1) < Epsilon)
						return front * result;
				}
			}
			return front * result;
		}
		// Lentz's method for b0 + a1 / (b1 + a2 / (b2 + ...)), returned as its reciprocal form 1 / (b0 + ...).
		static double ContinuedFraction(Func<int, double> a, Func<int, double> b) {
			double c = 1 / 1e-300, d = 1 / NotZero(b(0)), result = d;
			for (int i = 1; i < MaxIterations; i++) {
				d = 1 / NotZero(a(i) * d + b(i));
				c = NotZero(b(i) + a(i) / c);
				result *= d * c;
				if (Math.Abs(d * c - 1) < Epsilon)
					break;
			}
			return result;
		}
		static double NotZero(double value) {
			return Math.Abs(value) < 1e-300 ? 1e-300 : value;
		}
		// The x in [low, high] where the increasing function reaches p, by bisection; high is widened as needed.
		public static double Invert(Func<double, double> cdf, double p, double low, double high) {
			while (cdf(high) < p && high < 1e300)
				high *= 2;
			for (int i = 0; i < 1100 && high - low > Epsilon * Math.Max(1, Math.Abs(high)); i++) {
				double middle = (low + high) / 2;
				if (cdf(middle) < p)
					low = middle;
				else
					high = middle;
			}
			return (low + high) / 2;
		}
	}

	public static class FunctionGammaDotDist {
		// The gamma distribution of shape alpha and scale beta at x: density or distribution function.
		public static double GetResult(double alpha, double beta, double x, bool cumulative) {
			if (cumulative)
				return SpecialFunctions.GammaP(alpha, x / beta);
			if (x == 0)
				return alpha == 1 ? 1 / beta : 0;
			return Math.Exp((alpha - 1) * Math.Log(x) - x / beta - alpha * Math.Log(beta) - SpecialFunctions.GammaLn(alpha));
		}
	}

	public static class FunctionGammaDotInv {
		// The x where the gamma distribution of shape alpha and scale beta reaches the probability.
		public static double GetResult(double alpha, double beta, double probability) {
			return SpecialFunctions.Invert(x => FunctionGammaDotDist.GetResult(alpha, beta, x, true), probability, 0, Math.Max(1, alpha * beta));
		}
	}

	public static class FunctionTDotDist {
		// Student's t distribution function (left tail) with the given degrees of freedom.
		public static double GetResult(double degreeFreedom, double x) {
			double tail = 0.5 * SpecialFunctions.BetaI(degreeFreedom / 2, 0.5, degreeFreedom / (degreeFreedom + x * x));
			return x > 0 ? 1 - tail : tail;
		}
	}

	public static class FunctionFDotDist {
		// The F distribution function (left tail) with the given degrees of freedom.
		public static double GetResult(double degreeFreedom1, double degreeFreedom2, double x) {
			if (x <= 0)
				return 0;
			return SpecialFunctions.BetaI(degreeFreedom1 / 2, degreeFreedom2 / 2, degreeFreedom1 * x / (degreeFreedom1 * x + degreeFreedom2));
		}
	}

	// CORREL/PEARSON, SLOPE, INTERCEPT, FORECAST, STEYX: over the pairs of the two arrays (or references) where
	// both are numbers. Arrays of different sizes give #N/A, an error in either array is the result.
	public static class CorrelationMath {
		internal static VariantValue CollectPairs(VariantValue first, VariantValue second, List<double> xs, List<double> ys) {
			List<VariantValue> firstValues = new List<VariantValue>(WorksheetFunctionBase.GetValues(first));
			List<VariantValue> secondValues = new List<VariantValue>(WorksheetFunctionBase.GetValues(second));
			if (firstValues.Count != secondValues.Count)
				return VariantValue.ErrorValueNotAvailable;
			for (int i = 0; i < firstValues.Count; i++) {
				if (firstValues[i].IsError)
					return firstValues[i];
				if (secondValues[i].IsError)
					return secondValues[i];
				if (firstValues[i].IsNumeric && secondValues[i].IsNumeric) {
					xs.Add(firstValues[i].NumericValue);
					ys.Add(secondValues[i].NumericValue);
				}
			}
			return VariantValue.Empty;
		}
		// Sums of squares and products about the means: Sxx, Syy, Sxy and the means.
		static VariantValue GetMoments(VariantValue knownY, VariantValue knownX, out double sxx, out double syy, out double sxy, out double meanX, out double meanY, out int count) {
			List<double> xs = new List<double>(), ys = new List<double>();
			sxx = syy = sxy = meanX = meanY = 0;
			VariantValue error = CollectPairs(knownX, knownY, xs, ys);
			count = xs.Count;
			if (error.IsError)
				return error;
			if (count == 0)
				return VariantValue.ErrorDivisionByZero;
			for (int i = 0; i < count; i++) {
				meanX += xs[i] / count;
				meanY += ys[i] / count;
			}
			for (int i = 0; i < count; i++) {
				sxx += (xs[i] - meanX) * (xs[i] - meanX);
				syy += (ys[i] - meanY) * (ys[i] - meanY);
				sxy += (xs[i] - meanX) * (ys[i] - meanY);
			}
			return VariantValue.Empty;
		}
		public static VariantValue GetPearson(VariantValue array1, VariantValue array2) {
			double sxx, syy, sxy, meanX, meanY;
			int count;
			VariantValue error = GetMoments(array2, array1, out sxx, out syy, out sxy, out meanX, out meanY, out count);
			if (error.IsError)
				return error;
			if (sxx == 0 || syy == 0)
				return VariantValue.ErrorDivisionByZero;
			return sxy / Math.Sqrt(sxx * syy);
		}
		public static VariantValue GetSlope(VariantValue knownY, VariantValue knownX) {
			double sxx, syy, sxy, meanX, meanY;
			int count;
			VariantValue error = GetMoments(knownY, knownX, out sxx, out syy, out sxy, out meanX, out meanY, out count);
			if (error.IsError)
				return error;
			if (sxx == 0)
				return VariantValue.ErrorDivisionByZero;
			return sxy / sxx;
		}
		public static VariantValue GetIntercept(VariantValue knownY, VariantValue knownX) {
			return GetForecast(0, knownY, knownX);
		}
		public static VariantValue GetForecast(double x, VariantValue knownY, VariantValue knownX) {
			double sxx, syy, sxy, meanX, meanY;
			int count;
			VariantValue error = GetMoments(knownY, knownX, out sxx, out syy, out sxy, out meanX, out meanY, out count);
			if (error.IsError)
				return error;
			if (sxx == 0)
				return VariantValue.ErrorDivisionByZero;
			return meanY + sxy / sxx * (x - meanX);
		}
		public static VariantValue GetStandartErrorYX(VariantValue knownY, VariantValue knownX) {
			double sxx, syy, sxy, meanX, meanY;
			int count;
			VariantValue error = GetMoments(knownY, knownX, out sxx, out syy, out sxy, out meanX, out meanY, out count);
			if (error.IsError)
				return error;
			if (count < 3 || sxx == 0)
				return VariantValue.ErrorDivisionByZero;
			return Math.Sqrt((syy - sxy * sxy / sxx) / (count - 2));
		}
	}

	// LINEST, LOGEST, TREND and GROWTH: least squares of known y on one or more known x variables (the columns
	// of known x when known y is a column, its rows when known y is a row; 1, 2, 3, ... when not given).
	public static class RegressionMath {
		sealed class Fit {
			public double[] Coefficients; // intercept first, then one per x variable
			public double[,] Inverse; // (X'X)^-1 of the x variables (about their means with an intercept)
			public double InterceptFactor; // the intercept's diagonal element of (X'X)^-1
			public double[] Y;
			public double[,] X; // with the column of ones (or zeros without intercept) first
			public int Variables;
		}

		static VariantValue GetMatrix(VariantValue value, out double[,] matrix) {
			matrix = null;
			if (value.IsArray) {
				IVariantArray array = value.ArrayValue;
				matrix = new double[array.Height, array.Width];
				for (int row = 0; row < array.Height; row++)
					for (int column = 0; column < array.Width; column++) {
						VariantValue item = array.GetValue(row, column);
						if (item.IsError)
							return item;
						if (!item.IsNumeric)
							return VariantValue.ErrorInvalidValueInFunction;
						matrix[row, column] = item.NumericValue;
					}
				return VariantValue.Empty;
			}
			if (value.IsCellRange) {
				CellRange range = value.CellRangeValue.GetFirstInnerCellRange();
				matrix = new double[range.Height, range.Width];
				for (int row = 0; row < range.Height; row++)
					for (int column = 0; column < range.Width; column++) {
						VariantValue item = range.GetCellValueRelative(column, row);
						if (item.IsError)
							return item;
						if (!item.IsNumeric)
							return VariantValue.ErrorInvalidValueInFunction;
						matrix[row, column] = item.NumericValue;
					}
				return VariantValue.Empty;
			}
			VariantValue number = value.ToNumeric(null);
			if (number.IsError)
				return number;
			matrix = new double[1, 1] { { number.NumericValue } };
			return VariantValue.Empty;
		}

		// The observations of the x variables as rows: variables along the other dimension than y's observations.
		static VariantValue GetObservations(double[,] x, int count, bool byColumn, out double[,] observations) {
			observations = null;
			int rows = x.GetLength(0), columns = x.GetLength(1);
			if (rows * columns == count && (rows == 1 || columns == 1)) {
				observations = new double[count, 1];
				for (int i = 0; i < count; i++)
					observations[i, 0] = columns == 1 ? x[i, 0] : x[0, i];
				return VariantValue.Empty;
			}
			if (byColumn ? rows != count : columns != count)
				return VariantValue.ErrorReference;
			int variables = byColumn ? columns : rows;
			observations = new double[count, variables];
			for (int i = 0; i < count; i++)
				for (int j = 0; j < variables; j++)
					observations[i, j] = byColumn ? x[i, j] : x[j, i];
			return VariantValue.Empty;
		}

		static VariantValue GetFit(VariantValue knownY, VariantValue knownX, bool hasIntercept, bool logarithmic, out Fit fit, out bool byColumn) {
			fit = null;
			byColumn = true;
			double[,] yMatrix;
			VariantValue error = GetMatrix(knownY, out yMatrix);
			if (error.IsError)
				return error;
			int count = yMatrix.Length;
			byColumn = yMatrix.GetLength(1) == 1;
			double[] y = new double[count];
			int k = 0;
			foreach (double value in yMatrix) {
				if (logarithmic && value <= 0)
					return VariantValue.ErrorNumber;
				y[k++] = logarithmic ? Math.Log(value) : value;
			}
			double[,] observations;
			if (knownX.IsMissing || knownX.IsEmpty) {
				observations = new double[count, 1];
				for (int i = 0; i < count; i++)
					observations[i, 0] = i + 1;
			}
			else {
				double[,] xMatrix;
				error = GetMatrix(knownX, out xMatrix);
				if (error.IsError)
					return error;
				error = GetObservations(xMatrix, count, byColumn, out observations);
				if (error.IsError)
					return error;
			}
			int variables = observations.GetLength(1);
			double[,] x = new double[count, variables + 1];
			for (int i = 0; i < count; i++) {
				x[i, 0] = hasIntercept ? 1 : 0;
				for (int j = 0; j < variables; j++)
					x[i, j + 1] = observations[i, j];
			}
			// Normal equations of the slopes, about the means when there is an intercept (which then follows
			// from the means).
			double meanY = 0;
			double[] meanX = new double[variables];
			if (hasIntercept)
				for (int i = 0; i < count; i++) {
					meanY += y[i] / count;
					for (int j = 0; j < variables; j++)
						meanX[j] += observations[i, j] / count;
				}
			double[,] xtx = new double[variables, variables];
			double[] xty = new double[variables];
			for (int a = 0; a < variables; a++) {
				for (int b = 0; b < variables; b++)
					for (int i = 0; i < count; i++)
						xtx[a, b] += (observations[i, a] - meanX[a]) * (observations[i, b] - meanX[b]);
				for (int i = 0; i < count; i++)
					xty[a] += (observations[i, a] - meanX[a]) * (y[i] - meanY);
			}
			double[,] inverse = Invert(xtx);
			if (inverse == null)
				return VariantValue.ErrorNumber;
			double[] coefficients = new double[variables + 1];
			double interceptFactor = hasIntercept ? 1.0 / count : 0;
			coefficients[0] = meanY;
			for (int a = 0; a < variables; a++) {
				for (int b = 0; b < variables; b++) {
					coefficients[a + 1] += inverse[a, b] * xty[b];
					interceptFactor += meanX[a] * inverse[a, b] * meanX[b];
				}
			}
			for (int a = 0; a < variables; a++)
				coefficients[0] -= coefficients[a + 1] * meanX[a];
			fit = new Fit() { Coefficients = coefficients, Inverse = inverse, InterceptFactor = interceptFactor, Y = y, X = x, Variables = variables };
			return VariantValue.Empty;
		}

		// Gauss-Jordan inversion with partial pivoting; null when singular.
		static double[,] Invert(double[,] matrix) {
			int n = matrix.GetLength(0);
			double[,] a = (double[,])matrix.Clone();
			double[,] result = new double[n, n];
			for (int i = 0; i < n; i++)
				result[i, i] = 1;
			for (int column = 0; column < n; column++) {
				int pivot = column;
				for (int row = column + 1; row < n; row++)
					if (Math.Abs(a[row, column]) > Math.Abs(a[pivot, column]))
						pivot = row;
				if (Math.Abs(a[pivot, column]) < 1e-300)
					return null;
				for (int j = 0; j < n; j++) {
					double swap = a[column, j]; a[column, j] = a[pivot, j]; a[pivot, j] = swap;
					swap = result[column, j]; result[column, j] = result[pivot, j]; result[pivot, j] = swap;
				}
				double factor = a[column, column];
				for (int j = 0; j < n; j++) {
					a[column, j] /= factor;
					result[column, j] /= factor;
				}
				for (int row = 0; row < n; row++) {
					if (row == column || a[row, column] == 0)
						continue;
					double f = a[row, column];
					for (int j = 0; j < n; j++) {
						a[row, j] -= f * a[column, j];
						result[row, j] -= f * result[column, j];
					}
				}
			}
			return result;
		}

		// The coefficients m_n ... m_1, b in one row; with statistics four rows more: standard errors; r² and the
		// standard error of y; F and the degrees of freedom; the regression and residual sums of squares.
		static VariantValue GetEstimate(Fit fit, bool hasIntercept, bool hasAdditionalStatistics, bool exponential) {
			int variables = fit.Variables, count = fit.Y.Length;
			VariantArray result = VariantArray.Create(variables + 1, hasAdditionalStatistics ? 5 : 1);
			for (int j = 0; j <= variables; j++) {
				double coefficient = j == variables ? fit.Coefficients[0] : fit.Coefficients[variables - j];
				result.SetValue(0, j, exponential ? Math.Exp(coefficient) : coefficient);
			}
			if (!hasAdditionalStatistics)
				return VariantValue.FromArray(result);
			double meanY = 0, ssTotal = 0, ssResidual = 0;
			foreach (double y in fit.Y)
				meanY += y / count;
			for (int i = 0; i < count; i++) {
				double estimate = 0;
				for (int j = 0; j <= variables; j++)
					estimate += fit.Coefficients[j] * fit.X[i, j];
				ssResidual += (fit.Y[i] - estimate) * (fit.Y[i] - estimate);
				ssTotal += hasIntercept ? (fit.Y[i] - meanY) * (fit.Y[i] - meanY) : fit.Y[i] * fit.Y[i];
			}
			int degreesOfFreedom = count - variables - (hasIntercept ? 1 : 0);
			double residualVariance = degreesOfFreedom > 0 ? ssResidual / degreesOfFreedom : double.NaN;
			double ssRegression = ssTotal - ssResidual;
			for (int row = 2; row < 5; row++)
				for (int j = 2; j <= variables; j++)
					result.SetValue(row, j, VariantValue.ErrorValueNotAvailable);
			for (int j = 0; j <= variables; j++) {
				double factor = j == variables ? fit.InterceptFactor : fit.Inverse[variables - j - 1, variables - j - 1];
				result.SetValue(1, j, j == variables && !hasIntercept ? VariantValue.ErrorValueNotAvailable : WorksheetFunctionBase.NumberOrError(Math.Sqrt(factor * residualVariance)));
			}
			result.SetValue(2, 0, ssTotal == 0 ? VariantValue.ErrorNumber : (VariantValue)(ssRegression / ssTotal));
			result.SetValue(2, 1, WorksheetFunctionBase.NumberOrError(Math.Sqrt(residualVariance)));
			result.SetValue(3, 0, WorksheetFunctionBase.NumberOrError(ssRegression / variables / residualVariance));
			result.SetValue(3, 1, degreesOfFreedom);
			result.SetValue(4, 0, ssRegression);
			result.SetValue(4, 1, ssResidual);
			return VariantValue.FromArray(result);
		}

		// The estimates at new x (the known x when not given), shaped as new x's observations.
		static VariantValue GetPrediction(VariantValue knownY, VariantValue knownX, VariantValue newX, bool hasIntercept, bool exponential) {
			Fit fit;
			bool byColumn;
			VariantValue error = GetFit(knownY, knownX, hasIntercept, exponential, out fit, out byColumn);
			if (error.IsError)
				return error;
			double[,] observations;
			int width, height;
			if (newX.IsMissing || newX.IsEmpty) {
				observations = new double[fit.Y.Length, fit.Variables];
				for (int i = 0; i < fit.Y.Length; i++)
					for (int j = 0; j < fit.Variables; j++)
						observations[i, j] = fit.X[i, j + 1];
				width = byColumn ? 1 : fit.Y.Length;
				height = byColumn ? fit.Y.Length : 1;
			}
			else {
				double[,] xMatrix;
				error = GetMatrix(newX, out xMatrix);
				if (error.IsError)
					return error;
				int rows = xMatrix.GetLength(0), columns = xMatrix.GetLength(1);
				if (fit.Variables == 1) {
					observations = new double[xMatrix.Length, 1];
					for (int i = 0; i < xMatrix.Length; i++)
						observations[i, 0] = xMatrix[i / columns, i % columns];
					width = columns;
					height = rows;
				}
				else {
					int count = byColumn ? rows : columns;
					if ((byColumn ? columns : rows) != fit.Variables)
						return VariantValue.ErrorReference;
					error = GetObservations(xMatrix, count, byColumn, out observations);
					if (error.IsError)
						return error;
					width = byColumn ? 1 : count;
					height = byColumn ? count : 1;
				}
			}
			VariantArray result = VariantArray.Create(width, height);
			for (int i = 0; i < observations.GetLength(0); i++) {
				double estimate = hasIntercept ? fit.Coefficients[0] : 0;
				for (int j = 0; j < fit.Variables; j++)
					estimate += fit.Coefficients[j + 1] * observations[i, j];
				result[i] = exponential ? Math.Exp(estimate) : estimate;
			}
			return VariantValue.FromArray(result);
		}

		public static VariantValue GetLinest(VariantValue knownY, VariantValue knownX, bool hasIntercept, bool hasAdditionalStatistics) {
			Fit fit;
			bool byColumn;
			VariantValue error = GetFit(knownY, knownX, hasIntercept, false, out fit, out byColumn);
			return error.IsError ? error : GetEstimate(fit, hasIntercept, hasAdditionalStatistics, false);
		}
		public static VariantValue GetLogest(VariantValue knownY, VariantValue knownX, bool hasIntercept, bool hasAdditionalStatistics) {
			Fit fit;
			bool byColumn;
			VariantValue error = GetFit(knownY, knownX, hasIntercept, true, out fit, out byColumn);
			return error.IsError ? error : GetEstimate(fit, hasIntercept, hasAdditionalStatistics, true);
		}
		public static VariantValue GetTrend(VariantValue knownY, VariantValue knownX, VariantValue newX, bool hasIntercept) {
			return GetPrediction(knownY, knownX, newX, hasIntercept, false);
		}
		public static VariantValue GetGrowth(VariantValue knownY, VariantValue knownX, VariantValue newX, bool hasIntercept) {
			return GetPrediction(knownY, knownX, newX, hasIntercept, true);
		}
	}

	// LINEST(known_y, [known_x], [const], [stats]).
	public partial class FunctionLinest : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LINEST"; } }
		public override int Code { get { return 49; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Array; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			bool[] flags = { true, false };
			for (int i = 2; i < arguments.Count; i++) {
				if (arguments[i].IsMissing || arguments[i].IsEmpty)
					continue;
				VariantValue flag = arguments[i].ToBoolean(context);
				if (flag.IsError)
					return flag;
				flags[i - 2] = flag.BooleanValue;
			}
			return GetResult(arguments[0], arguments.Count > 1 ? arguments[1] : VariantValue.Missing, flags[0], flags[1]);
		}
		protected virtual VariantValue GetResult(VariantValue knownY, VariantValue knownX, bool hasIntercept, bool hasAdditionalStatistics) {
			return RegressionMath.GetLinest(knownY, knownX, hasIntercept, hasAdditionalStatistics);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// TREND(known_y, [known_x], [new_x], [const]).
	public partial class FunctionTrend : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "TREND"; } }
		public override int Code { get { return 50; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Array; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			bool hasIntercept = true;
			if (arguments.Count > 3 && !arguments[3].IsMissing && !arguments[3].IsEmpty) {
				VariantValue flag = arguments[3].ToBoolean(context);
				if (flag.IsError)
					return flag;
				hasIntercept = flag.BooleanValue;
			}
			return GetResult(arguments[0], arguments.Count > 1 ? arguments[1] : VariantValue.Missing, arguments.Count > 2 ? arguments[2] : VariantValue.Missing, hasIntercept);
		}
		protected virtual VariantValue GetResult(VariantValue knownY, VariantValue knownX, VariantValue newX, bool hasIntercept) {
			return RegressionMath.GetTrend(knownY, knownX, newX, hasIntercept);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array, FunctionParameterOption.NonRequired));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// GAMMALN(x): ln Γ(x) for x > 0.
	public partial class FunctionGammaLn : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(1);
		public override string Name { get { return "GAMMALN"; } }
		public override int Code { get { return 271; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			if (value.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			return GetResult(value.NumericValue);
		}
		public static double GetResult(double value) {
			return SpecialFunctions.GammaLn(value);
		}
	}

	// NORMSINV(probability): the standard normal quantile (Acklam's approximation, refined by one Halley step).
	public partial class FunctionNormSInvCompatibility : WorksheetFunctionBase {
		static readonly double[] a = { -3.969683028665376e+01, 2.209460984245205e+02, -2.759285104469687e+02, 1.383577518672690e+02, -3.066479806614716e+01, 2.506628277459239e+00 };
		static readonly double[] b = { -5.447609879822406e+01, 1.615858368580409e+02, -1.556989798598866e+02, 6.680131188771972e+01, -1.328068155288572e+01 };
		static readonly double[] c = { -7.784894002430293e-03, -3.223964580411365e-01, -2.400758277161838e+00, -2.549732539343734e+00, 4.374664141464968e+00, 2.938163982698783e+00 };
		static readonly double[] d = { 7.784695709041462e-03, 3.224671290700398e-01, 2.445134137142996e+00, 3.754408661907416e+00 };
		public override string Name { get { return "NORMSINV"; } }
		public override int Code { get { return 296; } }
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(1);
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			if (value.NumericValue <= 0 || value.NumericValue >= 1)
				return VariantValue.ErrorNumber;
			return GetResult(value.NumericValue);
		}
		public static double GetResult(double p) {
			double x;
			if (p < 0.02425) {
				double q = Math.Sqrt(-2 * Math.Log(p));
				x = (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
			}
			else if (p > 1 - 0.02425) {
				double q = Math.Sqrt(-2 * Math.Log(1 - p));
				x = -(((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
			}
			else {
				double q = p - 0.5, r = q * q;
				x = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1);
			}
			double e = FunctionNormDist.GetResult(x, true) - p;
			double u = e * Math.Sqrt(2 * Math.PI) * Math.Exp(x * x / 2);
			return x - u / (1 + x * u / 2);
		}
	}

	// LOGINV(probability, mean, standard_dev): the lognormal quantile.
	public partial class FunctionLogInvCompatibility : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(3);
		public override string Name { get { return "LOGINV"; } }
		public override int Code { get { return 291; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			if (values[0] <= 0 || values[0] >= 1 || values[2] <= 0)
				return VariantValue.ErrorNumber;
			return Math.Exp(values[1] + values[2] * FunctionNormSInvCompatibility.GetResult(values[0]));
		}
	}

	// T.INV(probability, deg_freedom): the left-tailed quantile of Student's t distribution.
	public partial class FunctionTDotInv : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(2);
		public override string Name { get { return "T.INV"; } }
		public override int Code { get { return 16481; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[2];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double degreeFreedom = Math.Floor(values[1]);
			if (values[0] <= 0 || values[0] > 1 || degreeFreedom < 1 || degreeFreedom > 1e10)
				return VariantValue.ErrorNumber;
			return NumberOrError(GetResult(values[0], degreeFreedom));
		}
		protected virtual double GetResult(double probability, double degreeFreedom) {
			if (probability >= 1)
				return double.NaN;
			if (probability == 0.5)
				return 0;
			double tail = Math.Min(probability, 1 - probability);
			double x = SpecialFunctions.Invert(t => FunctionTDotDist.GetResult(degreeFreedom, t), 1 - tail, 0, 1);
			return probability < 0.5 ? -x : x;
		}
		public double GetResult(double probability, int degreeFreedom) {
			return GetResult(probability, (double)degreeFreedom);
		}
	}

	// F.INV(probability, deg_freedom1, deg_freedom2): the left-tailed quantile of the F distribution.
	public partial class FunctionFDotInv : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(3);
		public override string Name { get { return "F.INV"; } }
		public override int Code { get { return 16472; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double degreeFreedom1 = Math.Floor(values[1]), degreeFreedom2 = Math.Floor(values[2]);
			if (values[0] < 0 || values[0] > 1 || degreeFreedom1 < 1 || degreeFreedom2 < 1 || degreeFreedom1 >= 1e10 || degreeFreedom2 >= 1e10)
				return VariantValue.ErrorNumber;
			return GetResult(degreeFreedom1, degreeFreedom2, values[0]);
		}
		protected virtual VariantValue GetResult(double degreeFreedom1, double degreeFreedom2, double probability) {
			if (probability == 1)
				return VariantValue.ErrorNumber;
			return GetResultCore(degreeFreedom1, degreeFreedom2, probability);
		}
		public double GetResultCore(double degreeFreedom1, double degreeFreedom2, double probability) {
			if (probability <= 0)
				return 0;
			return SpecialFunctions.Invert(x => FunctionFDotDist.GetResult(degreeFreedom1, degreeFreedom2, x), probability, 0, 1);
		}
	}

	// F.TEST(array1, array2): the two-tailed probability that the variances of the arrays do not differ.
	public partial class FunctionFDotTest : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Arrays(2);
		public override string Name { get { return "F.TEST"; } }
		public override int Code { get { return 16474; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] variances = new double[2];
			int[] counts = new int[2];
			for (int i = 0; i < 2; i++) {
				List<double> numbers = new List<double>();
				VariantValue error = CollectNumbers(arguments[i], context, numbers);
				if (error.IsError)
					return error;
				counts[i] = numbers.Count;
				variances[i] = StatisticalParameters.SampleVariance(numbers);
				if (counts[i] < 2 || variances[i] == 0)
					return VariantValue.ErrorDivisionByZero;
			}
			double f = variances[0] / variances[1];
			double left = FunctionFDotDist.GetResult(counts[0] - 1, counts[1] - 1, f);
			return 2 * Math.Min(left, 1 - left);
		}
	}

	// Z.TEST(array, x, [sigma]): the one-tailed probability of the array's mean above x (sigma defaults to the
	// array's sample standard deviation).
	public partial class FunctionZDotTest : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "Z.TEST"; } }
		public override int Code { get { return 16497; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			List<double> numbers = new List<double>();
			VariantValue error = CollectNumbers(arguments[0], context, numbers);
			if (error.IsError)
				return error;
			VariantValue x = arguments[1].ToNumeric(context);
			if (x.IsError)
				return x;
			double sigma = Math.Sqrt(StatisticalParameters.SampleVariance(numbers));
			if (arguments.Count > 2 && !arguments[2].IsMissing) {
				VariantValue given = arguments[2].ToNumeric(context);
				if (given.IsError)
					return given;
				sigma = given.NumericValue;
			}
			if (numbers.Count == 0)
				return VariantValue.ErrorValueNotAvailable;
			if (sigma == 0 || double.IsNaN(sigma))
				return VariantValue.ErrorDivisionByZero;
			double mean = 0;
			foreach (double number in numbers)
				mean += number / numbers.Count;
			return 1 - FunctionNormDist.GetResult((mean - x.NumericValue) / (sigma / Math.Sqrt(numbers.Count)), true);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// CONFIDENCE(alpha, standard_dev, size): half the width of the normal confidence interval of a mean.
	public partial class FunctionConfidence : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(3);
		public override string Name { get { return "CONFIDENCE"; } }
		public override int Code { get { return 277; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			double size = Math.Floor(values[2]);
			if (values[0] <= 0 || values[0] >= 1 || values[1] <= 0 || size < 1)
				return VariantValue.ErrorNumber;
			return FunctionNormSInvCompatibility.GetResult(1 - values[0] / 2) * values[1] / Math.Sqrt(size);
		}
	}

	// WEIBULL.DIST(x, alpha, beta, cumulative).
	public partial class FunctionWeibullDotDist : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Values(4);
		public override string Name { get { return "WEIBULL.DIST"; } }
		public override int Code { get { return 16496; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			VariantValue error = ToNumbers(arguments, context, values);
			if (error.IsError)
				return error;
			VariantValue cumulative = arguments[3].ToBoolean(context);
			if (cumulative.IsError)
				return cumulative;
			double x = values[0], alpha = values[1], beta = values[2];
			if (x < 0 || alpha <= 0 || beta <= 0)
				return VariantValue.ErrorNumber;
			double power = Math.Pow(x / beta, alpha);
			if (cumulative.BooleanValue)
				return 1 - Math.Exp(-power);
			return NumberOrError(alpha / beta * Math.Pow(x / beta, alpha - 1) * Math.Exp(-power));
		}
	}

	// COVAR(array1, array2): the mean product of deviations over the count plus InitialCount (-1 for the sample).
	public partial class FunctionCovar : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Arrays(2);
		public override string Name { get { return "COVAR"; } }
		public override int Code { get { return 308; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected virtual int InitialCount { get { return 0; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			List<double> xs = new List<double>(), ys = new List<double>();
			VariantValue error = CorrelationMath.CollectPairs(arguments[0], arguments[1], xs, ys);
			if (error.IsError)
				return error;
			int divisor = xs.Count + InitialCount;
			if (xs.Count == 0 || divisor <= 0)
				return VariantValue.ErrorDivisionByZero;
			double meanX = 0, meanY = 0, sum = 0;
			for (int i = 0; i < xs.Count; i++) {
				meanX += xs[i] / xs.Count;
				meanY += ys[i] / ys.Count;
			}
			for (int i = 0; i < xs.Count; i++)
				sum += (xs[i] - meanX) * (ys[i] - meanY);
			return sum / divisor;
		}
	}

	// MODE(number1, ...): the most frequent number.
	public partial class FunctionMode : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Unlimited();
		public override string Name { get { return "MODE"; } }
		public override int Code { get { return 330; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionModeResult(context);
		}
	}

	// RANK(number, ref, [order]): the number's place among the numbers of ref, descending unless order is
	// non-zero; a number not among them is #N/A.
	public partial class FunctionRank : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "RANK"; } }
		public override int Code { get { return 216; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue number = arguments[0].ToNumeric(context);
			if (number.IsError)
				return number;
			bool ascending = false;
			if (arguments.Count > 2 && !arguments[2].IsMissing) {
				VariantValue order = arguments[2].ToNumeric(context);
				if (order.IsError)
					return order;
				ascending = order.NumericValue != 0;
			}
			List<double> numbers = new List<double>();
			VariantValue error = CollectNumbers(arguments[1], context, numbers);
			if (error.IsError)
				return error;
			if (!numbers.Contains(number.NumericValue))
				return VariantValue.ErrorValueNotAvailable;
			int before = 0;
			foreach (double value in numbers)
				if (ascending ? value < number.NumericValue : value > number.NumericValue)
					before++;
			return before + 1;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// PERCENTRANK(array, x, [significance]): x's rank as a fraction, cut down to significance digits (3).
	public partial class FunctionPercentRank : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "PERCENTRANK"; } }
		public override int Code { get { return 329; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue x = arguments[1].ToNumeric(context);
			if (x.IsError)
				return x;
			double digits = 3;
			if (arguments.Count > 2 && !arguments[2].IsMissing) {
				VariantValue significance = arguments[2].ToNumeric(context);
				if (significance.IsError)
					return significance;
				digits = Math.Floor(significance.NumericValue);
				if (digits < 1)
					return VariantValue.ErrorNumber;
			}
			FunctionPercentRankResult result = new FunctionPercentRankResult(context);
			result.Number = x.NumericValue;
			result.ArrayOrRangeProcessing = arguments[0].IsArray || arguments[0].IsCellRange;
			foreach (VariantValue value in GetValues(arguments[0]))
				if (!result.ProcessSingleValue(value))
					return result.Error;
			VariantValue rank = result.GetFinalValue();
			if (rank.IsError)
				return rank;
			double scale = Math.Pow(10, digits);
			return Math.Floor(rank.NumericValue * scale + 1e-9) / scale;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
	}

	// PERCENTILE(array, k), and QUARTILE through its result's SetPercentile.
	public partial class FunctionPercentile : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "PERCENTILE"; } }
		public override int Code { get { return 328; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			FunctionPercentileResult result = (FunctionPercentileResult)CreateInitialFunctionResult(context);
			result.ArrayOrRangeProcessing = arguments[0].IsArray || arguments[0].IsCellRange;
			foreach (VariantValue value in GetValues(arguments[0]))
				if (!result.ProcessSingleValue(value))
					return result.Error;
			VariantValue k = arguments[1].ToNumeric(context);
			if (k.IsError)
				return k;
			VariantValue error = result.SetPercentile(k.NumericValue);
			if (error.IsError)
				return error;
			return result.GetFinalValue();
		}
		protected virtual FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionPercentileResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}

	// STDEV(number1, ...): the sample standard deviation; the variances and STDEVP derive their result from it.
	public partial class FunctionStDev : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Unlimited();
		public override string Name { get { return "STDEV"; } }
		public override int Code { get { return 12; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevResult(context);
		}
	}

	// STDEVA(value1, ...): STDEV with text and logical values counted.
	public partial class FunctionStdeva : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = StatisticalParameters.Unlimited();
		public override string Name { get { return "STDEVA"; } }
		public override int Code { get { return 366; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevaResult(context);
		}
	}

	// The parameter lists the functions above share, and the sample variance.
	static class StatisticalParameters {
		public static FunctionParameterCollection Values(int count) {
			FunctionParameterCollection result = new FunctionParameterCollection();
			for (int i = 0; i < count; i++)
				result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		public static FunctionParameterCollection Arrays(int count) {
			FunctionParameterCollection result = new FunctionParameterCollection();
			for (int i = 0; i < count; i++)
				result.Add(new FunctionParameter(OperandDataType.Array));
			return result;
		}
		public static FunctionParameterCollection Unlimited() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
		public static double SampleVariance(List<double> numbers) {
			if (numbers.Count < 2)
				return double.NaN;
			double mean = 0, sum = 0;
			foreach (double number in numbers)
				mean += number / numbers.Count;
			foreach (double number in numbers)
				sum += (number - mean) * (number - mean);
			return sum / (numbers.Count - 1);
		}
	}
}
