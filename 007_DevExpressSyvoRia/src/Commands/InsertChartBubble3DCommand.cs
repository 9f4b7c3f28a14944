using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.SyvoRia.Commands {
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.SyvoRia.Model;
	#region InsertChartBubble3DCommand
	[SubstituteImageName("Bubble3D")]
	public class InsertChartBubble3DCommand : InsertChartBubbleCommandBase {
		public InsertChartBubble3DCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubble3D; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubble3D; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubble3DDescription; } }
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
