namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Differs from its base only in IsDescending, captions and image; the sort itself is done by
	/// the base class.
	/// </summary>
	public class DataSortDescendingCommand : WorksheetDataSortCommandBase {
		public DataSortDescendingCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataSortDescending; } }
		public override DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get { return SyvoRia.Localization.SyvoRiaStringId.MenuCmd_SortDescending; } }
		public override DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get { return DevExpress.SyvoRia.Localization.SyvoRiaStringId.MenuCmd_SortDescendingDescription; } }
		public override string ImageName { get { return "SortDesc"; } }
		protected override bool IsDescending { get { return true; } }
	}
}
