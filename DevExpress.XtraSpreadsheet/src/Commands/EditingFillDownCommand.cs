/*
 * Registers the fill-down editing command with its caption, description, command id and image, and
 * supplies the inherited fill logic with a RangeFillDownManager; every other step of the fill
 * comes from EditingFillCommandBase.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingFillDownCommand
	public class EditingFillDownCommand : EditingFillCommandBase {
		public EditingFillDownCommand(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingFillDown; } }
		public override XtraSpreadsheetStringId DescriptionStringId {
			get { return XtraSpreadsheetStringId.MenuCmd_EditingFillDownDescription; }
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingFillDown; } }
		public override string ImageName { get { return "EditingFillDown"; } }
		/// <summary>
		/// The manager is built with this command's ErrorHandler, taken from the base command.
		/// </summary>
		protected override RangeFillManager CreateRangeFillManager() { return new RangeFillDownManager(ErrorHandler); }
	}
	#endregion
}
