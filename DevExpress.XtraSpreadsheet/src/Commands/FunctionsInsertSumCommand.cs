/*
 * Specializes the aggregate-function command for SUM. The base class receives the function name
 * "SUM" and does the work. This class only supplies the caption, description, command id and image
 * name.
 */
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FunctionsInsertSumCommand
	public class FunctionsInsertSumCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertSumCommand(ISpreadsheetControl control) : base(control, "SUM") { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertSum; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertSumDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertSum; } }
		public override string ImageName { get { return "FunctionSum"; } }
	}
	#endregion
}
