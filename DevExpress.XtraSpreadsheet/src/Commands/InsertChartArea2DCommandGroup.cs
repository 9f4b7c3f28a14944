/*
 * Declares the command group that gathers the 2-D area chart commands, supplying only its id and
 * localized menu caption and description. All other behavior is inherited unchanged from
 * InsertChartCommandGroupBase.
 */
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class InsertChartArea2DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartArea2DCommandGroup(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea2DCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea2DCommandGroupDescription; } }
		/// <summary>
		/// Group id distinct from the 3-D area group's id, so the two groups are told apart.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartArea2DCommandGroup; } }
	}
}
