/*
 * Validates the rank value of a rank rule. The text must not read as a numeric date or time, and
 * must be a whole number from 1 to 100 for a percent rank or from 1 to 1000 otherwise. Only on
 * success is the parsed integer written back through SetValid. Every failure, including an empty
 * value, is reported with the percent or plain rank error type chosen by IsPercent.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingRankRuleValidator
	public class ConditionalFormattingRankRuleValidator : ConditionalFormattingDFBasedRuleValidatorBase {
		readonly ICFUnvalidatedRank rank;
		public ConditionalFormattingRankRuleValidator(ICFUnvalidatedRank rank, DevExpress.XtraSpreadsheet.Model.Worksheet activeSheet, DevExpress.XtraSpreadsheet.Model.IErrorHandler errorHandler)
			: base(activeSheet, errorHandler) {
			DevExpress.Utils.Guard.ArgumentNotNull(rank, "rank");
			this.rank = rank;
		}
		protected override string StringValue { get { return rank.Value; } }
		protected override DevExpress.XtraSpreadsheet.Model.ModelErrorType EmptyValueErrorType { get { return RankErrorType; } }
		DevExpress.XtraSpreadsheet.Model.ModelErrorType RankErrorType {
			get {
				return rank.IsPercent ? DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtPercentRank : DevExpress.XtraSpreadsheet.Model.ModelErrorType.CondFmtRank;
			}
		}
		protected override DevExpress.XtraSpreadsheet.Model.IModelErrorInfo ValidateValueCore(string stringValue, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext context) {
			// Text that converts to a numeric date or time value is rejected before numeric
			// parsing, so a date string is not accepted as its serial number.
			DevExpress.XtraSpreadsheet.Model.FormattedVariantValue dateTime = context.TryConvertStringToDateTimeValue(stringValue, false);
			if (!dateTime.IsEmpty) {
				if (dateTime.Value.IsNumeric) {
					return GetRankError();
				}
			}
			DevExpress.XtraSpreadsheet.Model.VariantValue value = ToNumeric(stringValue, context);
			if (!value.IsNumeric) {
				return GetRankError();
			}
			// The cast truncates, and comparing it with the original rejects fractions. For
			// example, 2.5 becomes 2, which is not equal to 2.5, so an error is returned; 10.0
			// becomes 10 and passes.
			int rankValue = (int)value.NumericValue;
			if (rankValue != value.NumericValue) {
				return GetRankError();
			}
			// For example, "150" passes as a plain rank but fails as a percent rank, since 150 is
			// above 100.
			int bound = rank.IsPercent ? 100 : 1000;
			if (rankValue < 1 || rankValue > bound) {
				return GetRankError();
			}
			// Reached only after every check passes, so the rank object is updated only with a
			// value in range.
			rank.SetValid(rankValue);
			return null;
		}
		DevExpress.XtraSpreadsheet.Model.ModelErrorInfo GetRankError() {
			return new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(RankErrorType);
		}
	}
	#endregion
}
