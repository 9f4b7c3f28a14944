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
	#region InsertChartPieExploded2DCommand
	[SubstituteImageName("ExplodedPie")]
	public class InsertChartPieExploded2DCommand : InsertChartPie2DCommand {
		public InsertChartPieExploded2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPieExploded2D; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartPieExploded2D; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartPieExploded2DDescription; } }
		/// <summary>
		/// The value 25 matches the exploded doughnut and exploded 3D pie commands.
		/// </summary>
		protected override int ExplosionPercent { get { return 25; } }
		public override string ImageName { get { return "CreateExplodedPieChart"; } }
		#endregion
	}
	#endregion
}
