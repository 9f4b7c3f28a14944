/*
 * Declares an exploded doughnut command by subclassing the plain 2D doughnut command. It changes
 * only the id, the strings and the image, and it sets an explosion percentage, so chart
 * construction stays with the parent.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	[SubstituteImageName("ExplodedDoughnut")]
	public class InsertChartDoughnutExploded2DCommand : InsertChartDoughnut2DCommand {
		public InsertChartDoughnutExploded2DCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartDoughnutExploded2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartDoughnutExploded2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartDoughnutExploded2DDescription; } }
		/// <summary>
		/// A value of 25 replaces whatever explosion the parent doughnut command applies, and this
		/// override is the only behavioural difference from that parent.
		/// </summary>
		protected override int ExplosionPercent { get { return 25; } }
		public override string ImageName { get { return "CreateExplodedDoughnutChart"; } }
	}
	#endregion
}
