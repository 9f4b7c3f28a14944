namespace DevExpress.SyvoRia.Commands {
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	#region FormatLeftBorderCommand
	/// <summary>
	/// Applies a left border to the selection, using the current line style and colour.
	/// </summary>
	public class FormatLeftBorderCommand : FormatBordersCommandBase {
		public FormatLeftBorderCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatLeftBorder; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatLeftBorder; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatLeftBorderDescription; } }
		public override string ImageName { get { return "BorderLeft"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Both LineStyle and LineColor are read each time the property is fetched, so later picks
		/// are honoured.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateLeftBorder(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
