using DevExpress.SyvoRia.Model;
using DevExpress.Office.Model;
using DevExpress.SyvoRia.Localization;
using DevExpress.Office.Localization;
#region FormatThickBorderCommand
namespace DevExpress.SyvoRia.Commands {
	#region FormatThickBorderCommand
    /// <summary>
    /// Applies a thick box border in the current LineColor. Everything except the border shape and
    /// the command texts comes from FormatBordersCommandBase.
    /// </summary>
    public class FormatThickBorderCommand : FormatBordersCommandBase {
		public FormatThickBorderCommand(ISpreadsheetControl control) 
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatThickBorder; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatThickBorder; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatThickBorderDescription; } }
		public override string ImageName { get { return "BordersOutsideThick"; } }
		/// <summary>
		/// A new modifier is built on every read, so it always uses the LineColor current at that
		/// moment rather than a stored one.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateThickBoxBorder(LineColor); } }
		#endregion
	}
	#endregion
}
#endregion
