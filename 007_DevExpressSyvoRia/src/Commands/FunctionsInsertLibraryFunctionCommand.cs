using DevExpress.SyvoRia.Localization;
namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// The name passed to the base is the function inserted into the formula, so it must stay a
	/// valid spreadsheet function name.
	/// </summary>
	public class FunctionsInsertAverageCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertAverageCommand(ISpreadsheetControl control) : base(control, "AVERAGE") { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertAverage; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertAverageDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertAverage; } }
	}
	/// <summary>
	/// COUNT counts only numeric cells, which is why the ids say CountNumbers.
	/// </summary>
	public class FunctionsInsertCountNumbersCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertCountNumbersCommand(ISpreadsheetControl control) : base(control, "COUNT") { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertCountNumbers; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertCountNumbersDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertCountNumbers; } }
	}
	/// <summary>
	/// Inserts MAX through the shared aggregate command. Only the function name and ids differ from
	/// its siblings.
	/// </summary>
	public class FunctionsInsertMaxCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertMaxCommand(ISpreadsheetControl control) : base(control, "MAX") { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertMax; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertMaxDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertMax; } }
	}
	/// <summary>
	/// Inserts MIN through the shared aggregate command. Only the function name and ids differ from
	/// its siblings.
	/// </summary>
	public class FunctionsInsertMinCommand : FunctionsSpecificAggregateFunctionCommand {
		public FunctionsInsertMinCommand(ISpreadsheetControl control) : base(control, "MIN") { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertMin; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FunctionsInsertMinDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FunctionsInsertMin; } }
	}
}
