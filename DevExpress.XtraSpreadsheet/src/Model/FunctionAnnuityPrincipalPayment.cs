/*
 * Computes the interest or principal part of annuity payments, per period and summed over a range
 * of periods, for spreadsheet functions. The base class maps positional arguments into a
 * FinancialArguments object and checks the period. CalculatePayment then evaluates one period, and
 * IsPrincipalPayment chooses whether it returns the interest or the principal part. The cumulative
 * subclass takes its arguments in a different order and checks the range. It then calls
 * CalculatePayment once per whole period with future value fixed at zero and adds the results. The
 * CUMIPMT and CUMPRINC classes only supply a name, a code, six reference-or-value parameters and
 * the IsPrincipalPayment flag.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionAnnuityPrincipalPaymentBase
	public abstract class FunctionAnnuityPrincipalPaymentBase : FunctionAnnuityBase {
		/// <summary>
		/// True makes CalculatePayment return the principal part of a period's payment; false
		/// returns the interest part, which is zero at a zero rate and in the first period when
		/// payments are in advance.
		/// </summary>
		protected abstract bool IsPrincipalPayment { get; }
		#region Overrides of FunctionAnnuityBase
		/// <summary>
		/// Positional order is rate, period, count of periods, present value, future value, type;
		/// an index above 5 sets nothing.
		/// </summary>
		protected override void SetArgument(FinancialArguments arguments, int argumentIndex, double value) {
			switch (argumentIndex) {
				case 0:
					arguments.Rate = value;
					break;
				case 1:
					arguments.Period = value;
					break;
				case 2:
					arguments.CountPeriods = value;
					break;
				case 3:
					arguments.PresentValue = value;
					break;
				case 4:
					arguments.FutureValue = value;
					break;
				case 5:
					// Any nonzero input, including fractions or negatives, is treated as payment
					// in advance.
					arguments.Type = value == 0 ? (int)AnnuityType.Payment_In_Arrears : (int)AnnuityType.Payment_In_Advance; 
					break;
			}
		}
		#endregion
		protected double CalculatePayment(FinancialArguments arguments) {
			double rate = arguments.Rate;
			double period = arguments.Period;
			double countPeriods = arguments.CountPeriods;
			double presentValue = arguments.PresentValue;
			double futureValue = arguments.FutureValue;
			double type = arguments.Type;
			// Interest is zero at a zero rate and in the first advance-paid period, so only the
			// principal variant continues past this check in those cases.
			if (period == 1 && type == (int)AnnuityType.Payment_In_Advance || rate == 0) {
				if (!IsPrincipalPayment)
					return 0;
			}
			double value = presentValue + futureValue;
			if (rate == 0) {
				// At a zero rate the principal is spread evenly: present value 1000, future value
				// 0 and 4 periods give -250 for each period.
				return -value / countPeriods;
			}
			else {
				// r equals rate when type is 0 and rate / (1 + rate) when type is 1.
				double r = rate / (1 + type * rate);
				// For a positive rate and count, d is negative, which gives payments the opposite
				// sign to the present value.
				double d = 1 - Math.Pow(1 + rate, countPeriods);
				if (period == 1 && type == (int)AnnuityType.Payment_In_Advance) {
					// Only the principal variant reaches this branch, because the interest variant
					// already returned 0 for this case.
					return r * (value / d - presentValue);
				}
				else {
					// dd compounds the rate over the periods before this one; period 1 gives dd =
					// 1, so the (1 - dd) term of the interest formula vanishes.
					double dd = Math.Pow(1 + rate, period - 1);
					if (IsPrincipalPayment) {
						return r * value * dd / d;
					}
					else {
						return r * (value * (1 - dd) / d - presentValue);
					}
				}
			}
		}
		protected override VariantValue CalculateResult(FinancialArguments arguments) {
			double period = arguments.Period;
			double countPeriods = arguments.CountPeriods;
			// Period must be at least 1 and less than one past the count: with a count of 2,
			// period 2.5 passes and period 3 fails.
			if (period < 1 || period - countPeriods >= 1)
				return VariantValue.ErrorNumber;
			// A fractional count between 0 and 1 is raised to 1 on the arguments object before the
			// payment is computed.
			if (countPeriods > 0 && countPeriods < 1) {
				arguments.CountPeriods = 1;
			}
			return CalculatePayment(arguments);
		}
	}
	#endregion
	#region FunctionCumulativeAnnuityPrincipalPaymentBase
	public abstract class FunctionCumulativeAnnuityPrincipalPaymentBase : FunctionAnnuityPrincipalPaymentBase {
		/// <summary>
		/// Empty input gives #N/A. A boolean gives an invalid-value error, whether passed directly,
		/// as the first array element or as the first cell of a range. Anything else is converted
		/// to a number.
		/// </summary>
		protected override VariantValue CalculateArgument(VariantValue value, WorkbookDataContext context) {
			if (value.IsEmpty)
				return VariantValue.ErrorValueNotAvailable;
			if (value.IsBoolean || (value.IsArray && value.ArrayValue[0].IsBoolean) || (value.IsCellRange && value.CellRangeValue.GetFirstCellValue().IsBoolean))
				return VariantValue.ErrorInvalidValueInFunction;
			return value.ToNumeric(context);
		}
		/// <summary>
		/// The order differs from the per-period functions: rate, count, present value, start
		/// period, end period, type. Type is stored raw so that the checks below can reject other
		/// values.
		/// </summary>
		protected override void SetArgument(FinancialArguments arguments, int argumentIndex, double value) {
			switch (argumentIndex) {
				case 0:
					arguments.Rate = value;
					break;
				case 1:
					arguments.CountPeriods = value;
					break;
				case 2:
					arguments.PresentValue = value;
					break;
				case 3:
					arguments.StartPeriod = value;
					break;
				case 4:
					arguments.EndPeriod = value;
					break;
				case 5:
					arguments.Type = value; 
					break;
			}
	   }
		protected override VariantValue CalculateResult(FinancialArguments arguments) {
			double rate = arguments.Rate;
			double countPeriods = arguments.CountPeriods;
			double presentValue = arguments.PresentValue;
			double startPeriod = arguments.StartPeriod;
			double endPeriod = arguments.EndPeriod;
			double type = arguments.Type;
			// Rate, count and present value must be positive. Start and end must lie within 1 to
			// count, with start not after end. Type must match one of the two annuity types
			// exactly.
			if(rate <= 0 || countPeriods <= 0 || presentValue <= 0 || startPeriod < 1 || endPeriod < 1 || startPeriod > endPeriod ||
				startPeriod > countPeriods || endPeriod > countPeriods ||
				type != (int)AnnuityType.Payment_In_Arrears && type != (int)AnnuityType.Payment_In_Advance) 
				return VariantValue.ErrorNumber;
			type = type == 0 ? (int)AnnuityType.Payment_In_Arrears : (int)AnnuityType.Payment_In_Advance; 
			// Future value is fixed at zero and Period is overwritten on the arguments object, so
			// CalculatePayment runs with these values.
			arguments.FutureValue = 0;
			double sum = 0;
			// Only whole periods from the ceiling of start up to end are summed: start 1.5 and end
			// 3 add up periods 2 and 3.
			arguments.Period = Math.Ceiling(startPeriod);
			while(arguments.Period <= endPeriod) {
				sum += CalculatePayment(arguments);
				arguments.Period += 1.0;
			}
			return sum;
		}
	}
	#endregion
	#region FunctionCumIpmt
	public class FunctionCumIpmt : FunctionCumulativeAnnuityPrincipalPaymentBase {
		/// <summary>
		/// Built once per class and shared by every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CUMIPMT"; } }
		public override int Code { get { return 448; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Selects the interest formula in CalculatePayment.
		/// </summary>
		protected override bool IsPrincipalPayment { get { return false; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return parameters;
		}
   }
	#endregion
	#region FunctionCumPrinc
	public class FunctionCumPrinc : FunctionCumulativeAnnuityPrincipalPaymentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CUMPRINC"; } }
		public override int Code { get { return 447; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Selects the principal formula in CalculatePayment.
		/// </summary>
		protected override bool IsPrincipalPayment { get { return true; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return parameters;
		}
	}
	#endregion
}
