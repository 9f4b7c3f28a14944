/*
 * Word formatter for spreadsheet printing that can switch off the base class's line-height limit.
 * When DoNotLinesCheckHeight is set, LinesOutOfHeight reports false, so lines are produced
 * regardless of the available height and the caller applies its own cut-off.
 */
using System.Drawing;
using DevExpress.XtraPrinting.Native;
namespace DevExpress.XtraSpreadsheet.Printing {
	public class SpreadsheetWordFormatter : WordFormatter {
		public SpreadsheetWordFormatter(float width, float height, Font font, StringFormat stringFormat,
			GraphicsUnit pageUnit) :
			base(width, height, font, stringFormat, pageUnit) {
		}
		public SpreadsheetWordFormatter(float width, float height, Font font, StringFormat stringFormat,
			GraphicsUnit pageUnit, Measurer measurer, int additionalLineCount) : base(width, height, font, stringFormat, pageUnit, measurer, additionalLineCount) {
		}
		public SpreadsheetWordFormatter(float width, float height, Font font, StringFormat stringFormat,
			GraphicsUnit pageUnit, Measurer measurer, int additionalLineCount, bool disposeGDIResources)
		: base(width, height, font, stringFormat, pageUnit, measurer, additionalLineCount, disposeGDIResources) {
		}
		/// <summary>
		/// Set by SpreadsheetTextFormatter.FormatText before FormatWords is called.
		/// </summary>
		public bool DoNotLinesCheckHeight { get; set; }
		protected override bool LinesOutOfHeight(int lineCount) {
			if(this.DoNotLinesCheckHeight)
				return false;
			return base.LinesOutOfHeight(lineCount);
		}
	}
}
