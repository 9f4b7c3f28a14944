using System.Windows.Forms;
using DevExpress.SyvoRia.Utils;
using DevExpress.SyvoRia.Model;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model.History;
using DevExpress.Office.Services.Implementation;
using DevExpress.Office.History;
using DevExpress.SyvoRia.Services;
using DevExpress.SyvoRia.Services.Implementation;

namespace DevExpress.SyvoRia.Commands {
	#region FormatNumberAccountingEuroCommand
	public class FormatNumberAccountingEuroCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingEuroCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingEuro; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingEuro; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNumberAccountingEuroDescription; } }
		/// <summary>
		/// The four sections are positive, negative in parentheses, zero shown as "-", and text; ??
		/// keeps the zero aligned with the decimals. "_(" and "_)" pad by a parenthesis width so
		/// positives line up with negatives, and "* " fills with spaces to push the symbol to the
		/// left edge.
		/// </summary>
		protected internal override string FormatString { get { return @"_([$€-2]\ * #,##0.00_);_([$€-2]\ * \(#,##0.00\);_([$€-2]\ * ""-""??_);_(@_)"; } }
		#endregion
	}
 
  #endregion
}
