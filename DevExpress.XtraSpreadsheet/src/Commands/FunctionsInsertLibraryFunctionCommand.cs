/*
 * Four insert-function commands that differ only in the function name passed to
 * FunctionsSpecificAggregateFunctionCommand and in their command id and localized caption and
 * description ids. The name string is the sole input the base receives that sets which worksheet
 * function is inserted.
 */
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	/// <summary>
	/// Passes AVERAGE as the function name.
	/// </summary>
	public class FunctionsInsertAverageCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertAverageCommand(ISpreadsheetControl control) : base(control, "AVERAGE") { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertAverage; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertAverageDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertAverage; } }
	}
	/// <summary>
	/// The count-numbers entry maps to COUNT, which counts numeric cells only.
	/// </summary>
	public class FunctionsInsertCountNumbersCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertCountNumbersCommand(ISpreadsheetControl control) : base(control, "COUNT") { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertCountNumbers; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertCountNumbersDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertCountNumbers; } }
	}
	/// <summary>
	/// Passes MAX as the function name.
	/// </summary>
	public class FunctionsInsertMaxCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertMaxCommand(ISpreadsheetControl control) : base(control, "MAX") { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMax; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMaxDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertMax; } }
	}
	/// <summary>
	/// Passes MIN as the function name.
	/// </summary>
	public class FunctionsInsertMinCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertMinCommand(ISpreadsheetControl control) : base(control, "MIN") { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMin; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMinDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertMin; } }
	}
}
