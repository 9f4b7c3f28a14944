/*
 * Concrete 3-D area chart insertion command. It inherits the 3-D flag, the Area3D view type and
 * the viewing-angle setup from InsertChartArea3DCommandBase, and adds only its id, captions, image
 * name and the Standard grouping.
 */
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	[SubstituteImageName("Area3D")]
	public class InsertChartArea3DCommand : InsertChartArea3DCommandBase {
		public InsertChartArea3DCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartArea3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea3DDescription; } }
		public override string ImageName { get { return "CreateArea3DChart"; } }
		/// <summary>
		/// Grouping is the one chart-shape choice made in this class; a command with another
		/// ChartGrouping would need its own Id and captions.
		/// </summary>
		protected override ChartGrouping Grouping { get { return ChartGrouping.Standard; } }
	}
}
