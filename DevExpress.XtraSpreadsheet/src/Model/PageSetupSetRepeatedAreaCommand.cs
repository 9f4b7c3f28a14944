/*
 * Sets, replaces or clears the worksheet's repeated print-title area from a column interval and a
 * row interval. Each interval may be passed directly or parsed from a reference string; a
 * reference that does not yield an interval range becomes null. ExecuteCore compares the existing
 * area with the one built from the inputs, and rewrites the defined name only when they differ.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;

namespace DevExpress.XtraSpreadsheet.Model {
	public class PageSetupSetRepeatedAreaCommand : ErrorHandledWorksheetCommand {
		#region Fields
		readonly CellIntervalRange columnRange;
		readonly CellIntervalRange rowRange;
		#endregion

		static CellIntervalRange TryCreateIntervalRange(ICellTable worksheet, string reference) {
			return CellRange.TryCreate(worksheet, reference) as CellIntervalRange;
		}

		#region Constructor
		public PageSetupSetRepeatedAreaCommand(Worksheet worksheet, IErrorHandler handler, CellIntervalRange columnRange, CellIntervalRange rowRange)
			: base(worksheet, handler) {
			this.columnRange = columnRange;
			this.rowRange = rowRange;
		} 
		public PageSetupSetRepeatedAreaCommand(Worksheet worksheet, IErrorHandler handler, string columnReference, string rowReference)
			: this(worksheet, handler, TryCreateIntervalRange(worksheet, columnReference), TryCreateIntervalRange(worksheet, rowReference)) {
		}
		#endregion

		#region Properies

		public bool SuppressValidate { get; set; }
		#endregion

		protected internal override bool Validate() {
			// Setting SuppressValidate skips the base check entirely.
			return SuppressValidate || base.Validate();
		}

		protected internal override void ExecuteCore() {
			CellRangeBase oldRange = RepeatedAreaRangeCalculator.TryGetRange(Worksheet);
			CellRangeBase newRange = RepeatedAreaRangeCalculator.TryCreateRange(columnRange, rowRange);

			bool isNewRange = newRange != null;
			bool isClean = !isNewRange;
			// With no existing area, a new one is written after clearing; when both areas are
			// absent, nothing changes.
			if (oldRange == null) {
				if (isNewRange) {
					RepeatedAreaRangeCalculator.ClearRange(Worksheet);
					RepeatedAreaRangeCalculator.AddPrintTitleRangeDefinedName(newRange);
				}
				return;
			}

			if (isClean) {
				RepeatedAreaRangeCalculator.ClearRange(Worksheet);
				return;
			}

			// When the surfaces are equal, the defined name is left untouched instead of being
			// cleared and added again.
			bool isModified = !oldRange.IsEqualSurfacesWith(newRange);
			if (isModified) {
				RepeatedAreaRangeCalculator.ClearRange(Worksheet);
				RepeatedAreaRangeCalculator.AddPrintTitleRangeDefinedName(newRange);
			}
		}
	}
}
