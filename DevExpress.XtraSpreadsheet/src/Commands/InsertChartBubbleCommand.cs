/*
 * Declares the command that inserts a flat bubble chart. The class itself supplies only the
 * command id, the localized caption and description ids, the image name and the Is3D flag, and it
 * inherits all insertion logic from InsertChartBubbleCommandBase.
 */
using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
using SpreadsheetCommandId = DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId;
namespace DevExpress.XtraSpreadsheet.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartBubbleCommand
	/// <summary>
	/// The attribute carries a different image key from the one returned by ImageName below, so the
	/// two values are kept separately.
	/// </summary>
	[SubstituteImageName("Bubble")]
	public class InsertChartBubbleCommand : InsertChartBubbleCommandBase {
		public InsertChartBubbleCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubble; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubble; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubbleDescription; } }
		public override string ImageName { get { return "CreateBubbleChart"; } }
		/// <summary>
		/// Returning false marks this command as the non-3D bubble variant for any inherited logic
		/// that reads Is3D.
		/// </summary>
		protected override bool Is3D { get { return false; } }
		#endregion
	}
	#endregion
}
