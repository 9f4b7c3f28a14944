using DevExpress.SyvoRia.Utils;
using DevExpress.SyvoRia.Model;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands {
	#region FormatNumberAccountingSwissCommand
	public class FormatNumberAccountingSwissCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingSwissCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingSwiss; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingSwiss; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingSwissDescription; } }
		/// <summary>
		/// Here the symbol follows the number after an escaped space. The sections are positive,
		/// negative with "-", zero as "-", and text. "_-" pads by a minus sign's width so values
		/// align.
		/// </summary>
		protected internal override string FormatString { get { return @"_-* #,##0.00\ [$fr.-100C]_-;\-* #,##0.00\ [$fr.-100C]_-;_-* ""-""??\ [$fr.-100C]_-;_-@_-"; } }
		#endregion
	}
	#endregion
}
