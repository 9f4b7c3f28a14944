/*
 * Changes how a pivot data field shows its values. The command validates that any required base
 * field is not calculated, then applies the mode, base field, base item and number format inside
 * one pivot transaction. The static helpers decide which modes need a base field, a base item or a
 * percent format.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.Utils;
	#region PivotShowDataAsCommand
	public class PivotShowDataAsCommand : ErrorHandledWorksheetCommand {
		PivotDataField field;
		PivotShowDataAs showDataAs;
		int baseField;
		int baseItem;
		bool shouldHaveBaseField;
		public static bool ShouldHavePercentNumberFormat(PivotShowDataAs showDataAs) {
			return showDataAs != PivotShowDataAs.Normal && showDataAs != PivotShowDataAs.Difference && showDataAs != PivotShowDataAs.RunningTotal
				&& showDataAs != PivotShowDataAs.RankAscending && showDataAs != PivotShowDataAs.RankDescending && showDataAs != PivotShowDataAs.Index;
		}
		public static bool ShouldHaveBaseField(PivotShowDataAs value) {
			// Every mode that needs a base item also needs a base field.
			return ShouldHaveBaseItem(value) || value == PivotShowDataAs.PercentOfParent || value == PivotShowDataAs.RunningTotal || value == PivotShowDataAs.PercentOfRunningTotal
				|| value == PivotShowDataAs.RankAscending || value == PivotShowDataAs.RankDescending;
		}
		public static bool ShouldHaveBaseItem(PivotShowDataAs value) {
			return value == PivotShowDataAs.Percent || value == PivotShowDataAs.Difference || value == PivotShowDataAs.PercentDifference;
		}
		public PivotShowDataAsCommand(PivotDataField field, PivotShowDataAs showDataAs, int baseField, int baseItem, IErrorHandler errorHandler)
			: base(field.PivotTable.Worksheet, errorHandler) {
			this.field = field;
			this.showDataAs = showDataAs;
			this.baseField = baseField;
			this.baseItem = baseItem;
		}
		protected internal override bool Validate() {
			shouldHaveBaseField = ShouldHaveBaseField(showDataAs);
			// Also stores shouldHaveBaseField for ExecuteCore, so Validate must run first. A
			// calculated base field is reported through HandleError.
			return !shouldHaveBaseField || !field.PivotTable.Cache.CacheFields[baseField].IsCalculated || HandleError(new ModelErrorInfo(ModelErrorType.PivotCalculatedFieldCantBeABase));
		}
		protected internal override void ExecuteCore() {
			field.PivotTable.BeginTransaction(ErrorHandler);
			field.SetShowDataAs(showDataAs);
			var pivotFields = field.PivotTable.Fields;
			if(shouldHaveBaseField) {
				// The base field is range-checked only when the mode uses it, against the pivot's
				// field count.
				ValueChecker.CheckValue(baseField, 0, pivotFields.Count - 1, "baseField");
				field.SetBaseField(baseField);
			}
			if(ShouldHaveBaseItem(showDataAs)) {
				// Two specific baseItem values bypass the range check against the base field's
				// data items; they are still stored.
				if(baseItem != 1048829 && baseItem != 1048828)
					ValueChecker.CheckValue(baseItem, 0, pivotFields[baseField].Items.DataItemsCount - 1, "baseItem");
				field.SetBaseItem(baseItem);
			}
			// Normal mode sets format index 0, and percent modes set 10; other modes keep the
			// current format.
			if(showDataAs == PivotShowDataAs.Normal)
				field.SetNumberFormatIndex(0);
			else if(ShouldHavePercentNumberFormat(showDataAs))
				field.SetNumberFormatIndex(10);
			field.PivotTable.EndTransaction();
		}
	}
	#endregion
}
