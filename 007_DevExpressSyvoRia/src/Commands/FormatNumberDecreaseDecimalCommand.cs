using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.Commands {
	#region FormatNumberDecreaseDecimalCommand
	/// <summary>
	/// Overrides only ProcessFormat, which turns a format string into one with fewer decimal
	/// places.
	/// </summary>
	public class FormatNumberDecreaseDecimalCommand : FormatNumberIncreaseDecreaseDecimalCommand {
		public FormatNumberDecreaseDecimalCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberDecreaseDecimal; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberDecreaseDecimal; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberDecreaseDecimalDescription; } }
		public override string ImageName { get { return "FormatNumberDecreaseDecimal"; } }
		#endregion
		protected internal override string ProcessFormat(string formatString) {
			// The result depends on the document's DataContext as well as on the input string.
			return NumberFormat.DecreaseDecimal(formatString, DocumentModel.DataContext);
		}
	}
	#endregion
}
