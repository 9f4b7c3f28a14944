using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Localization;
namespace DevExpress.SyvoRia.Commands {
	#region EditingFillDownCommand
	/// <summary>
	/// Differs from the base fill command only in using the downward fill manager; restrictions and
	/// execution come from EditingFillCommandBase.
	/// </summary>
	public class EditingFillDownCommand : EditingFillCommandBase {
		public EditingFillDownCommand(ISpreadsheetControl control) : base(control) { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingFillDown; } }
		public override SyvoRiaStringId DescriptionStringId {
			get { return SyvoRiaStringId.MenuCmd_EditingFillDownDescription; }
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingFillDown; } }
		public override string ImageName { get { return "EditingFillDown"; } }
		protected override RangeFillManager CreateRangeFillManager() { return new RangeFillDownManager(ErrorHandler); }
	}
	#endregion
}
