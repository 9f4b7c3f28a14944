/*
 * 2-D area chart insertion command. It derives from InsertChartAreaCommandBase directly rather
 * than from the 3-D base, sets Is3D to false itself and has no SetupView3D override of its own,
 * using the Standard grouping.
 */
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	[SubstituteImageName("Area")]
	public class InsertChartAreaCommand : InsertChartAreaCommandBase {
		public InsertChartAreaCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartArea; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartAreaDescription; } }
		public override string ImageName { get { return "CreateAreaChart"; } }
		/// <summary>
		/// Same Standard grouping as the 3-D area command, so the two differ only in dimensionality
		/// and identity.
		/// </summary>
		protected override ChartGrouping Grouping { get { return ChartGrouping.Standard; } }
		/// <summary>
		/// Set explicitly here, whereas the 3-D command gets true from
		/// InsertChartArea3DCommandBase.
		/// </summary>
		protected override bool Is3D { get { return false; } }
	}
}
