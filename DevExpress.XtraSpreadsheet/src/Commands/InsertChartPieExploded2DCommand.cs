/*
 * Defines the exploded flat pie insert command as a subclass of InsertChartPie2DCommand. It
 * therefore inherits that class's PieChartView creation and its compatibility test, which requires
 * VaryColors. It overrides only the command id, caption and description string ids, image names
 * and ExplosionPercent.
 */
using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.XtraSpreadsheet.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartPieExploded2DCommand
	/// <summary>
	/// ExplodedPie is the attribute's image name, while ImageName separately returns
	/// CreateExplodedPieChart.
	/// </summary>
	[SubstituteImageName("ExplodedPie")]
	public class InsertChartPieExploded2DCommand : InsertChartPie2DCommand {
		/// <summary>
		/// Keeps no state of its own, and the control goes straight to the base constructor.
		/// </summary>
		public InsertChartPieExploded2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPieExploded2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPieExploded2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPieExploded2DDescription; } }
		/// <summary>
		/// The value 25 matches the exploded doughnut and exploded 3D pie commands.
		/// </summary>
		protected override int ExplosionPercent { get { return 25; } }
		public override string ImageName { get { return "CreateExplodedPieChart"; } }
		#endregion
	}
	#endregion
}
