namespace DevExpress.SyvoRia.Commands {
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Localization;
	#region InsertChartBubbleCommandGroup
	/// <summary>
	/// This class groups the bubble insert commands and sets no chart settings itself. Unlike the
	/// scatter group, it has no SubstituteImageName attribute.
	/// </summary>
	public class InsertChartBubbleCommandGroup : InsertChartCommandGroupBase {
		public InsertChartBubbleCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubbleCommandGroup; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartBubbleCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubbleCommandGroup; } }
		public override string ImageName { get { return "CreateBubbleChart"; } }
		#endregion
	}
	#endregion
}
