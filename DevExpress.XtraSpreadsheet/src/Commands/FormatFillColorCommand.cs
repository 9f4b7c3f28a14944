/*
 * Sets the fill color of the selected cells and reports the active cell's actual background color
 * as the current value. The command is its own format modifier: CreateFormatPropertyModifier
 * returns this instance, and its explicit Modify writes the chosen color as a solid fill through
 * the accessor's fill changer.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
#region FormatFillColorCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFillColorCommand
	/// <summary>
	/// The attribute names a substitute image, separate from the ImageName returned below.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("FillBackground")]
	public class FormatFillColorCommand : SpreadsheetChangeSelectedCellsFormattingCommand<Color>, IFormatModifier<Color> {
		public FormatFillColorCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFillColor; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatFillColor; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatFillColorDescription; } }
		protected override bool UseOfficeImage { get { return true; } }
		public override string ImageName { get { return "Background"; } }
		#endregion
		protected internal override Color GetActiveCellValue(ICell cell) {
			return cell.ActualBackgroundColor;
		}
		/// <summary>
		/// Returning this sends the base command's formatting change to the explicit
		/// IFormatModifier implementation in this class.
		/// </summary>
		protected override IFormatModifier<Color> CreateFormatPropertyModifier() {
			return this;
		}
		/// <summary>
		/// The fill is replaced with a solid fill of the given color.
		/// </summary>
		void IFormatModifier<Color>.Modify(IFormatBaseBatchUpdateable accessor, Color value) {
			accessor.FillChanger.ChangeSolidFill(value);
		}
	}
	#endregion
}
#endregion
