namespace DevExpress.SyvoRia.Commands {
	using DevExpress.SyvoRia.Localization;
	using DevExpress.SyvoRia.Internal;
	#region InsertChartScatterCommandGroup
	[SubstituteImageName("Scatter")]
	public class InsertChartScatterCommandGroup : InsertChartCommandGroupBase {
		public InsertChartScatterCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterCommandGroup; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterCommandGroup; } }
		public override string ImageName { get { return "ChartGroupScatter"; } }
		#endregion
	}
	#endregion
}
