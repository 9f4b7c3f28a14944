/*
 * Formats a cell's value against the width of a text box and can also measure the result. Both
 * public methods build NumberFormatParameters from the measurer and the box width converted by the
 * scale factor, then ask the cell for its format result. CalculateTextWidth also folds the text to
 * a single line before measuring it with the measurer held in the parameters.
 */
using System;
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout.Engine;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region NumberFormatParametersCalculator
	public static class NumberFormatParametersCalculator {
		public static int CalculateTextWidth(ICell cell, FontInfoStringMeasurer measurer, Rectangle textBounds, float scaleFactor) {
			NumberFormatParameters parameters = CreateParameters(measurer, textBounds, scaleFactor);
			NumberFormatResult formatResult = cell.GetFormatResult(parameters);
			string text = formatResult.Text;
			// Null or empty text yields width 0 without measuring.
			if (String.IsNullOrEmpty(text))
				return 0;			
			text = SingleLineTextHelper.GetSingleLine(text);
			return parameters.Measurer.MeasureStringWidth(text);
		}
		public static NumberFormatResult CreateNumberFormatResult(ICell cell, FontInfoStringMeasurer measurer, Rectangle textBounds, float scaleFactor) {
			NumberFormatParameters parameters = CreateParameters(measurer, textBounds, scaleFactor);
			return cell.GetFormatResult(parameters);
		}
		static NumberFormatParameters CreateParameters(FontInfoStringMeasurer measurer, Rectangle textBounds, float scaleFactor) {
			return new NumberFormatParameters(measurer, GetAvailableSpaceWidth(textBounds, scaleFactor));
		}
		static int GetAvailableSpaceWidth(Rectangle textBounds, float scaleFactor) {
			// At scale 1 the width passes through unchanged. Otherwise it is divided and rounded:
			// width 200 at scale 0.5 gives 400.
			if (scaleFactor == 1.0f)
				return textBounds.Width;
			return (int)Math.Round(textBounds.Width / scaleFactor);
		}
	}
	#endregion
}
