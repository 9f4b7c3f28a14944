/*
 * Sets the font color of the selected cells and reports the active cell's actual font color as the
 * current value. The command is its own modifier. Its Modify writes a given color directly. A
 * transparent or empty color is replaced with the RGB of the document's default run font color,
 * which is looked up by index in the document model's color cache.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
using DevExpress.Office.Model;
using DevExpress.Utils;
#region FormatFontColorCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontColorCommand
	public class FormatFontColorCommand : SpreadsheetChangeSelectedCellsFormattingCommand<Color>, IFormatModifier<Color> {
		public FormatFontColorCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontColor; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatFontColor; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatFontColorDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "FontColor"; } }
		#endregion
		protected internal override Color GetActiveCellValue(ICell cell) {
			return ((IActualFormat)cell).ActualFont.Color;
		}
		/// <summary>
		/// Returning this routes the change to the explicit Modify below, which handles the
		/// transparent and empty case.
		/// </summary>
		protected override IFormatModifier<Color> CreateFormatPropertyModifier() {
			return this;
		}
		void IFormatModifier<Color>.Modify(IFormatBaseBatchUpdateable accessor, Color value) {
			// A transparent or empty color never reaches the font as is; the default color is
			// resolved instead.
			if (DXColor.IsTransparentOrEmpty(value)) {
				// The default run font info holds a color index, not a color, so the RGB comes
				// from the color cache entry at that index.
				int defaultColorIndex = DocumentModel.GetDefaultRunFontInfo().ColorIndex;
				accessor.Font.Color = DocumentModel.Cache.ColorModelInfoCache[defaultColorIndex].Rgb;
			} else
				accessor.Font.Color = value;
		}
	}
	#endregion
}
#endregion
