namespace DevExpress.SyvoRia.Commands {
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	#region FormatTopAndThickBottomBorderCommand
	/// <summary>
	/// Applies a top border and a thick bottom border to the selection.
	/// </summary>
	public class FormatTopAndThickBottomBorderCommand : FormatBordersCommandBase {
		public FormatTopAndThickBottomBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatTopAndThickBottomBorder; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatTopAndThickBottomBorder; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatTopAndThickBottomBorderDescription; } }
		public override string ImageName { get { return "BorderTopAndBottomThick"; } }
		/// <summary>
		/// Passes only the line colour. The thick bottom style comes from the factory, not from the
		/// current LineStyle.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateTopAndThickBottomBorder(LineColor); } }
		#endregion
	}
	#endregion
}
