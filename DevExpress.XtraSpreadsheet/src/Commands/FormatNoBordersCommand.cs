/*
 * Removes the borders of the selected cells. The border-command base does the work, using the
 * MergedBorderInfo that this class supplies through BorderModifier. Apart from that, this class
 * sets only the command id, caption and description strings, and image name.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNoBordersCommand
	public class FormatNoBordersCommand : FormatBordersCommandBase {
		public FormatNoBordersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNoBorders; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNoBorders; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNoBordersDescription; } }
		public override string ImageName { get { return "BorderNone"; } }
		protected override bool UseOfficeImage { get { return true; } }
		#endregion
		/// <summary>
		/// Each read builds a new MergedBorderInfo from CreateNoBorders, so callers never share or
		/// mutate one instance between executions.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier {
			get { return MergedBorderInfo.CreateNoBorders(); }
		}
	}
 
  #endregion
}
