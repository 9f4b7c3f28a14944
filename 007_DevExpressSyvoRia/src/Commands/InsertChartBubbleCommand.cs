using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
using SpreadsheetCommandId = DevExpress.SyvoRia.Commands.SpreadsheetCommandId;
namespace DevExpress.SyvoRia.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.Office.Model;
	#region InsertChartBubbleCommand
	[SubstituteImageName("Bubble")]
	public class InsertChartBubbleCommand : InsertChartBubbleCommandBase {
		public InsertChartBubbleCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubble; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubble; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubbleDescription; } }
		/// <summary>
		/// This is the same image name the bubble group returns, so the group and this command show
		/// one icon.
		/// </summary>
		public override string ImageName { get { return "CreateBubbleChart"; } }
		/// <summary>
		/// False selects the flat bubble chart. InsertChartBubble3DCommand is identical apart from
		/// this flag, id, captions and image.
		/// </summary>
		protected override bool Is3D { get { return false; } }
		#endregion
	}
	#endregion
}
