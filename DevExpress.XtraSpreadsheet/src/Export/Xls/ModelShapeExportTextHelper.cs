/*
 * Flattens a shape's rich text into one VML text box. It joins the text of every run in every
 * paragraph, and the text box gets a font only when that text is not empty. It then copies the
 * inset when that is not the default, the reading direction and the first run's font, size, styles
 * and solid colour.
 */
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region ModelShapeExportTextHelper
	internal static class ModelShapeExportTextHelper {
		public static void SetupVmlTextProperties(TextProperties textProperties, VmlTextBox vmlTextBox) {
			DrawingTextBodyProperties bodyProperties = textProperties.BodyProperties;
			string text = string.Empty;
			IDrawingTextRun firstRun = null;
			// Text from all paragraphs is joined with no separator: paragraphs "ab" and "cd" give
			// "abcd".
			foreach (DrawingTextParagraph paragraph in textProperties.Paragraphs) {
				foreach (IDrawingTextRun run in paragraph.Runs) {
					if (firstRun == null)
						firstRun = run;
					text += run.Text;
				}
			}
			vmlTextBox.Text = text;
			// This return keeps the firstRun access below safe: non-empty text means at least one
			// run was seen.
			if (string.IsNullOrEmpty(text)) {
				vmlTextBox.HasFont = false;
				return;
			}
			vmlTextBox.HasFont = true;
			if(!bodyProperties.Inset.IsDefault)
				SetupInset(bodyProperties, vmlTextBox);
			// Direction comes only from the first paragraph and font only from the first run of the text; later runs
			// with other formatting are flattened to these.
			DrawingTextParagraphProperties paragraphProperties = textProperties.Paragraphs.First.ParagraphProperties;
			DrawingTextCharacterProperties runProperties = firstRun.RunProperties;
			SetupTextDirection(paragraphProperties, vmlTextBox);
			SetupFontProperties(runProperties, vmlTextBox);
		}
		static void SetupFontProperties(DrawingTextCharacterProperties runProperties, VmlTextBox vmlTextBox) {
			vmlTextBox.FontFace = runProperties.Latin.Typeface;
			// The font size is in hundredths of a point: 1100 gives 11. Math.Round rounds halves
			// to even, so 1050 gives 10.
			vmlTextBox.FontSize = (int)Math.Round(runProperties.FontSize / 100f);
			vmlTextBox.FontBold = runProperties.Bold;
			vmlTextBox.FontItalic = runProperties.Italic;
			vmlTextBox.FontUnderline = runProperties.Underline != TextUnderlineType.None;
			vmlTextBox.FontStrikethrough = runProperties.Strikethrough != TextStrikeThroughType.None;
			DrawingSolidFill drawingSolidFill = runProperties.Fill as DrawingSolidFill;
			// A non-solid fill or an empty final colour leaves the text box's earlier font colour
			// unchanged.
			if (drawingSolidFill != null && drawingSolidFill.Color.FinalColor != Color.Empty)
				vmlTextBox.FontColor = drawingSolidFill.Color.FinalColor;
		}
		static void SetupTextDirection(DrawingTextParagraphProperties paragraphProperties, VmlTextBox vmlTextBox) {
			vmlTextBox.TextDirection = paragraphProperties.RightToLeft ? XlReadingOrder.RightToLeft : XlReadingOrder.LeftToRight;
		}
		static void SetupInset(DrawingTextBodyProperties bodyProperties, VmlTextBox vmlTextBox) {
			vmlTextBox.Inset.LeftMargin = bodyProperties.Inset.Left;
			vmlTextBox.Inset.TopMargin = bodyProperties.Inset.Top;
			vmlTextBox.Inset.RightMargin = bodyProperties.Inset.Right;
			vmlTextBox.Inset.BottomMargin = bodyProperties.Inset.Bottom;
		}
	}
	#endregion
}
