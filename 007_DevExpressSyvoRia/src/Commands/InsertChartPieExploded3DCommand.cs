using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.SyvoRia.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.Office.Model;
	#region InsertChartPieExploded3DCommand
	[SubstituteImageName("ExplodedPie3D")]
	public class InsertChartPieExploded3DCommand : InsertChartPie3DCommand {
		public InsertChartPieExploded3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPieExploded3D; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartPieExploded3D; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartPieExploded3DDescription; } }
		protected override int ExplosionPercent { get { return 25; } }
		public override string ImageName { get { return "CreateExplodedPie3DChart"; } }
		#endregion
	}
	#endregion
}
