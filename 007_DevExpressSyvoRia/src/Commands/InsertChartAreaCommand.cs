using DevExpress.SyvoRia.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Flat area chart on the same base as the 3-D one; Is3D is false and SetupView3D is not
	/// overridden, so no tilt or perspective is set here.
	/// </summary>
	[SubstituteImageName("Area")]
	public class InsertChartAreaCommand : InsertChartAreaCommandBase {
		public InsertChartAreaCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartArea; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartArea; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartAreaDescription; } }
		public override string ImageName { get { return "CreateAreaChart"; } }
		protected override ChartGrouping Grouping { get { return ChartGrouping.Standard; } }
		protected override bool Is3D { get { return false; } }
	}
}
