using DevExpress.Utils;
using DevExpress.SyvoRia.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Commands {
	[SubstituteImageName("ExplodedDoughnut")]
	public class InsertChartDoughnutExploded2DCommand : InsertChartDoughnut2DCommand {
		public InsertChartDoughnutExploded2DCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartDoughnutExploded2D; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartDoughnutExploded2D; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartDoughnutExploded2DDescription; } }
		/// <summary>
		/// Only the explosion, id, captions and image differ from InsertChartDoughnut2DCommand. The
		/// chart view is inherited unchanged. The value 25 matches the exploded pie commands.
		/// </summary>
		protected override int ExplosionPercent { get { return 25; } }
		public override string ImageName { get { return "CreateExplodedDoughnutChart"; } }
	}
	#endregion
}
