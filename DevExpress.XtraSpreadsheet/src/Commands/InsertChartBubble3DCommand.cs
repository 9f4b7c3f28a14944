/*
 * Defines the insert command for the 3D bubble chart. It supplies a command id, caption and
 * description string ids and two image names, and passes true through Is3D. All other behaviour
 * comes from InsertChartBubbleCommandBase.
 */
using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	#region InsertChartBubble3DCommand
	/// <summary>
	/// Bubble3D is the attribute's image name, kept apart from the CreateBubble3DChart name that
	/// ImageName returns.
	/// </summary>
	[SubstituteImageName("Bubble3D")]
	public class InsertChartBubble3DCommand : InsertChartBubbleCommandBase {
		public InsertChartBubble3DCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubble3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubble3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubble3DDescription; } }
		/// <summary>
		/// Differs from the CreateBubbleChart name used by the flat command and the bubble group,
		/// so the 3D entry has an icon of its own.
		/// </summary>
		public override string ImageName { get { return "CreateBubble3DChart"; } }
		/// <summary>
		/// Apart from id, captions and image, true is the only difference from
		/// InsertChartBubbleCommand. Both commands share InsertChartBubbleCommandBase, which
		/// receives this flag.
		/// </summary>
		protected override bool Is3D { get { return true; } }
		#endregion
	}
	#endregion
}
