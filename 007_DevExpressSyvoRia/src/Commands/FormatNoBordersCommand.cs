using DevExpress.SyvoRia.Utils;
using DevExpress.SyvoRia.Model;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model.History;

namespace DevExpress.SyvoRia.Commands {
	#region FormatNoBordersCommand
	/// <summary>
	/// Removes all borders from the selected cells by giving the base class a no-borders
	/// description.
	/// </summary>
	public class FormatNoBordersCommand : FormatBordersCommandBase {
		public FormatNoBordersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNoBorders; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNoBorders; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatNoBordersDescription; } }
		public override string ImageName { get { return "BorderNone"; } }
		protected override bool UseOfficeImage { get { return true; } }
		#endregion
		/// <summary>
		/// CreateNoBorders is called on every read instead of being held in a field.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier {
			get { return MergedBorderInfo.CreateNoBorders(); }
		}
	}
 
  #endregion
}
