using DevExpress.SyvoRia.Utils;
using DevExpress.SyvoRia.Model;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands {
	#region FormatNumberAccountingPRCCommand
	public class FormatNumberAccountingPRCCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingPRCCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingPRC; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingPRC; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingPRCDescription; } }
		/// <summary>
		/// The sections are positive, negative with a leading minus, zero as "-", and text. "_ "
		/// pads by one space at each end, and "* " fills the gap so the symbol sits at the left
		/// edge.
		/// </summary>
		protected internal override string FormatString { get { return @"_ [$¥-804]* #,##0.00_ ;_ [$¥-804]* \-#,##0.00_ ;_ [$¥-804]* ""-""??_ ;_ @_ "; } }
		#endregion
	}
 
  #endregion
}
