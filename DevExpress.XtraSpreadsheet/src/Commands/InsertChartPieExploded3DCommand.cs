/*
 * Defines the exploded 3D pie insert command as a subclass of InsertChartPie3DCommand. It
 * overrides the command id, caption and description string ids, image names and ExplosionPercent,
 * and inherits everything else.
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
	#region InsertChartPieExploded3DCommand
	[SubstituteImageName("ExplodedPie3D")]
	public class InsertChartPieExploded3DCommand : InsertChartPie3DCommand {
		public InsertChartPieExploded3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPieExploded3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPieExploded3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPieExploded3DDescription; } }
		/// <summary>
		/// Returns 25, the same percentage as the exploded flat pie and exploded doughnut commands,
		/// so all three exploded variants use one value.
		/// </summary>
		protected override int ExplosionPercent { get { return 25; } }
		/// <summary>
		/// Pairs with the ExplodedPie3D name given in the attribute above.
		/// </summary>
		public override string ImageName { get { return "CreateExplodedPie3DChart"; } }
		#endregion
	}
	#endregion
}
