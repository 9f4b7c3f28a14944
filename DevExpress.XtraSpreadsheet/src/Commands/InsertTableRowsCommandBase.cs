/*
 * Shared settings for the table row insert commands: a row processor, the row-insert capability
 * and the insert-rows protection flag. RowMode is true and RemoveMode is false, so the base
 * validation excludes the header row but allows the totals row.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class InsertTableRowsCommandBase : InsertRemoveTableCellsCommandBase {
		#region Constructor
		protected InsertTableRowsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		#endregion
		/// <summary>
		/// A new processor is created on every access.
		/// </summary>
		protected override IInsertRemoveCellsCommandProcessor Processor {
			get { return new InsertRemoveSheetRowsCommandProcessor(); }
		}
		protected override DocumentCapability CanProcess {
			get { return Options.InnerBehavior.Row.Insert; }
		}
		protected override bool OperationLocked {
			// Treated as locked when there is no protection object or when inserting rows is
			// locked.
			get { return Protection == null || Protection.InsertRowsLocked; }
		}
		protected override bool RowMode { get { return true; } }
		protected override bool RemoveMode { get { return false; } }
	}
}
