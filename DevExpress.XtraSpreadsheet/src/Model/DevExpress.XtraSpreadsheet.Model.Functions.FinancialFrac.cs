/*
 * Worksheet financial functions that plug formulas into shared base classes. ACCRINTM, YIELDDISC
 * and PRICEDISC supply only the final arithmetic to FunctionsUsingYearFracBase and receive the
 * year fraction from it. COUPNCD and COUPPCD hand their dates to CouponCalculationHelper. ACCRINTM
 * also replaces argument parsing so that par can be left empty.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionAccrintm
	public class FunctionAccrintm : FunctionsUsingYearFracBase {
		public override string Name { get { return "ACCRINTM"; } }
		public override int Code { get { return 470; } }
		/// <summary>
		/// Arguments are converted strictly in order and the first error is returned, so a bad
		/// issue date wins over a bad rate. Dates and basis are cast to int, dropping any fraction,
		/// and basis stays 0 when only four arguments are given.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue issue = DateToSerialNumber(arguments[0], context);
			if (issue.IsError)
				return issue;
			VariantValue settlement = DateToSerialNumber(arguments[1], context);
			if (settlement.IsError)
				return settlement;
			VariantValue rate = context.ToNumericWithoutCrossing(arguments[2]);
			if (rate.IsError)
				return rate;
			VariantValue par = GetSecondArgument(arguments[3], context);
			if (par.IsError)
				return par;
			VariantValue value;
			int basisId = 0;
			if (arguments.Count > 4) {
				value = GetBasis(arguments[4], context);
				if (value.IsError)
					return value;
				basisId = (int)value.NumericValue;
			}
			return GetResult((int)issue.NumericValue, (int)settlement.NumericValue, rate.NumericValue, par.NumericValue, basisId, context);
		}
		/// <summary>
		/// An empty par argument becomes 1000; any other value goes through numeric conversion and
		/// may come back as an error.
		/// </summary>
		VariantValue GetSecondArgument(VariantValue value, WorkbookDataContext context) {
			if (value.IsEmpty)
				return 1000;
			else
				return context.ToNumericWithoutCrossingCore(value);
		}
		protected override bool CheckValid(int settlementSerialNumber, int maturitySerialNumber, int maxSerialNumber, double par, double yearFrac) {
			return CheckValidCore(settlementSerialNumber, maturitySerialNumber, maxSerialNumber, par, yearFrac);
		}
		/// <summary>
		/// Simple interest: rate 0.1, par 1000 and yearFrac 0.5 give 50.
		/// </summary>
		protected override VariantValue GetFinalResult(double rate, double par, double yearFrac) {
			return rate * par * yearFrac;
		}
	}
	#endregion
	#region FunctionCoupNcd
	public class FunctionCoupNcd : FunctionCouponBase {
		public override string Name { get { return "COUPNCD"; } }
		public override int Code { get { return 455; } }
		/// <summary>
		/// basisId is accepted but not passed on, so the result depends only on settlement,
		/// maturity and frequency.
		/// </summary>
		protected override VariantValue GetResult(int settlement, int maturity, CouponFrequency frequency, int basisId, WorkbookDataContext context) {
			return CouponCalculationHelper.CalculateCoupNCD(settlement, maturity, frequency, context);
		}
	}
	#endregion
	#region FunctionCoupPcd
	public class FunctionCoupPcd : FunctionCouponBase {
		public override string Name { get { return "COUPPCD"; } }
		public override int Code { get { return 457; } }
		/// <summary>
		/// As with COUPNCD, the basis never reaches the helper.
		/// </summary>
		protected override VariantValue GetResult(int settlement, int maturity, CouponFrequency frequency, int basisId, WorkbookDataContext context) {
			return CouponCalculationHelper.CalculateCoupPCD(settlement, maturity, frequency, context);
		}
	}
	#endregion
	#region FunctionYieldDisc
	public class FunctionYieldDisc : FunctionsUsingYearFracBase {
		public override string Name { get { return "YIELDDISC"; } }
		public override int Code { get { return 437; } }
		/// <summary>
		/// price 95, redemption 100 and yearFrac 0.5 give (100/95 − 1)/0.5 ≈ 0.1053.
		/// </summary>
		protected override VariantValue GetFinalResult(double price, double redemption, double yearFrac) {
			return (redemption / price - 1) / yearFrac;
		}
	}
	#endregion
	#region FunctionPriceDisc
	public class FunctionPriceDisc : FunctionsUsingYearFracBase {
		public override string Name { get { return "PRICEDISC"; } }
		public override int Code { get { return 436; } }
		/// <summary>
		/// Equivalent to redemption·(1 − discount·yearFrac): discount 0.05, redemption 100 and
		/// yearFrac 0.5 give 97.5.
		/// </summary>
		protected override VariantValue GetFinalResult(double discount, double redemption, double yearFrac) {
			return redemption - discount * redemption * yearFrac;
		}
	}
	#endregion
}
