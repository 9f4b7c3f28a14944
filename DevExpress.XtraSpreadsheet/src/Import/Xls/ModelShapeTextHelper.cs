/*
 * Turns text stored in XLS drawing records into the model's text properties, along three paths.
 * For a client textbox, SetupModelShapeText builds the text runs first, then sets the body anchor
 * and insets, and last gives every paragraph in the text properties the text object's horizontal
 * alignment. For geometry (WordArt) text, SetupModelShapeGeometryText splits the text into
 * paragraphs and copies the shape's fill, outline and effects into their run properties, then
 * clears them from the shape itself. For VML textboxes, SetupTextPropertiesFromVmlProperties
 * builds one paragraph per line with shared character formatting.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.Utils;
using DevExpress.XtraExport.Xls;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region ModelShapeTextHelper
	public static class ModelShapeTextHelper {
		/// <summary>
		/// Returns true only when the textbox, its Data and its text are all non-null and the text
		/// is non-empty. SetupModelShapeText dereferences all three without checks, so callers use
		/// this as its guard.
		/// </summary>
		public static bool ShouldImportText(OfficeArtClientTextbox textbox) {
			if(textbox == null)
				return false;
			XlsTextObjData data = textbox.Data;
			if(data == null)
				return false;
			return !String.IsNullOrEmpty(textbox.Data.Text);
		}
		/// <summary>
		/// The paragraph step runs last because it only changes the paragraphs that textProperties
		/// holds at that point.
		/// </summary>
		public static void SetupModelShapeText(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape, TextProperties textProperties) {
			OfficeArtClientTextbox textbox = shape.ClientTextbox;
			OfficeArtProperties artProperties = shape.ArtProperties;
			XlsTextObjData textObjData = textbox.Data;
			string text = textbox.Data.Text;
			SetupTextRuns(contentBuilder, textbox.Data.FormatRuns, textProperties, text);
			SetupBodyProperties(textObjData, textProperties.BodyProperties, artProperties);
			SetupParagraphProperties(textObjData, textProperties);
		}
		static void SetupTextRuns(XlsContentBuilder contentBuilder, IList<XlsFormatRun> formatRuns, TextProperties textProperties, string text) {
			XlsTextRunsHelper helper = new XlsTextRunsHelper(textProperties);
			// With no format runs, the whole text is passed to AddTextRun as a single run, with -1
			// as the last argument.
			if(formatRuns.Count == 0)
				helper.AddTextRun(contentBuilder, text, -1);
			else
				helper.SetupTextRuns(contentBuilder, formatRuns, text);
		}
		static void SetupBodyProperties(XlsTextObjData textObjData, DrawingTextBodyProperties bodyProperties, OfficeArtProperties artProperties) {
			SetupAnchor(textObjData, bodyProperties);
			SetupInset(bodyProperties, artProperties);
		}
		/// <summary>
		/// A null art-properties object leaves the inset unchanged. Each side is overwritten only
		/// when its Use flag is set, so sides without a flag keep their current value.
		/// </summary>
		static void SetupInset(DrawingTextBodyProperties bodyProperties, OfficeArtProperties artProperties) {
			if(artProperties == null)
				return;
			// The art-property margins are in EMU and are converted to the document model's units
			// before they are stored.
			DevExpress.Office.DocumentModelUnitConverter unitConverter = bodyProperties.DocumentModel.UnitConverter;
			if(artProperties.UseTextLeft)
				bodyProperties.Inset.Left = (float)unitConverter.EmuToModelUnits(artProperties.TextLeft);
			if(artProperties.UseTextTop)
				bodyProperties.Inset.Top = (float)unitConverter.EmuToModelUnits(artProperties.TextTop);
			if(artProperties.UseTextBottom)
				bodyProperties.Inset.Bottom = (float)unitConverter.EmuToModelUnits(artProperties.TextBottom);
			if(artProperties.UseTextRight)
				bodyProperties.Inset.Right = (float)unitConverter.EmuToModelUnits(artProperties.TextRight);
		}
		static void SetupAnchor(XlsTextObjData textObjData, DrawingTextBodyProperties bodyProperties) {
			XlVerticalAlignment verticalAlignment = textObjData.VerticalAlignment;
			SetupAnchorCore(bodyProperties, verticalAlignment);
		}
		/// <summary>
		/// Maps each XLS vertical alignment to the anchor of the same name. Any other value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		static void SetupAnchorCore(DrawingTextBodyProperties bodyProperties, XlVerticalAlignment verticalAlignment) {
			switch(verticalAlignment) {
				case XlVerticalAlignment.Top:
					bodyProperties.Anchor = DrawingTextAnchoringType.Top;
					break;
				case XlVerticalAlignment.Bottom:
					bodyProperties.Anchor = DrawingTextAnchoringType.Bottom;
					break;
				case XlVerticalAlignment.Center:
					bodyProperties.Anchor = DrawingTextAnchoringType.Center;
					break;
				case XlVerticalAlignment.Justify:
					bodyProperties.Anchor = DrawingTextAnchoringType.Justify;
					break;
				case XlVerticalAlignment.Distributed:
					bodyProperties.Anchor = DrawingTextAnchoringType.Distributed;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		/// <summary>
		/// Every paragraph gets the same alignment from the text object. ApplyParagraphProperties
		/// is switched on so that the alignment set here takes effect.
		/// </summary>
		static void SetupParagraphProperties(XlsTextObjData textObjData, TextProperties textProperties) {
			foreach(DrawingTextParagraph paragraph in textProperties.Paragraphs) {
				paragraph.ApplyParagraphProperties = true;
				DrawingTextParagraphProperties paragraphProperties = paragraph.ParagraphProperties;
				XlHorizontalAlignment horizontalAlignment = textObjData.HorizontalAlignment;
				SetupTextAlignment(paragraphProperties, horizontalAlignment);
			}
		}
		/// <summary>
		/// General and CenterContinuous leave TextAlignment as it is. Fill and Justify both become
		/// Justify. Unknown values throw.
		/// </summary>
		static void SetupTextAlignment(DrawingTextParagraphProperties paragraphProperties, XlHorizontalAlignment horizontalAlignment) {
			switch(horizontalAlignment) {
				case XlHorizontalAlignment.General:
				case XlHorizontalAlignment.CenterContinuous:
					break;
				case XlHorizontalAlignment.Left:
					paragraphProperties.TextAlignment = DrawingTextAlignmentType.Left;
					break;
				case XlHorizontalAlignment.Center:
					paragraphProperties.TextAlignment = DrawingTextAlignmentType.Center;
					break;
				case XlHorizontalAlignment.Right:
					paragraphProperties.TextAlignment = DrawingTextAlignmentType.Right;
					break;
				case XlHorizontalAlignment.Fill:
				case XlHorizontalAlignment.Justify:
					paragraphProperties.TextAlignment = DrawingTextAlignmentType.Justify;
					break;
				case XlHorizontalAlignment.Distributed:
					paragraphProperties.TextAlignment = DrawingTextAlignmentType.Distributed;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		/// <summary>
		/// Does nothing unless the art properties and the model shape exist and the HaveText flag
		/// is both used and true. Each boolean option counts only when its Use flag is also set.
		/// </summary>
		public static void SetupModelShapeGeometryText(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape, ModelShape modelShape) {
			OfficeArtProperties artProperties = shape.ArtProperties;
			if(artProperties == null)
				return;
			if(modelShape == null)
				return;
			DrawingGeometryTextBooleanProperties geometryText = artProperties.GetDrawingGeometryTextBooleanProperties();
			bool haveText = geometryText != null && geometryText.UseHaveText && geometryText.HaveText;
			if(!haveText)
				return;
			// This must run before the loop below, which formats the paragraphs that this call
			// appends.
			SetupGeometryText(contentBuilder, shape, modelShape);
			bool normalizeH = geometryText.UseNormalize && geometryText.Normalize;
			bool italic = geometryText.UseItalic && geometryText.Italic;
			bool bold = geometryText.UseBold && geometryText.Bold;
			string fontName = artProperties.GetDrawingGeometryTextFont();
			DrawingGeometryTextSize textSizeProperty = artProperties.GetDrawingGeometryTextSize();
			// The stored size is multiplied by 100, so 18.5 becomes 1850. When the size property
			// is missing, the size is 3600.
			int textSize = textSizeProperty == null ? 3600 : (int)(100 * textSizeProperty.Value);
			DrawingGeometryTextSpacing textSpacingProperty = artProperties.GetDrawingGeometryTextSpacing();
			double spacing = (textSpacingProperty == null) ? 1.0 : textSpacingProperty.Value;
			// A ratio of 1.0 gives no extra spacing. Ratios below 1 are weighted by half: at size
			// 3600, a ratio of 0.5 gives 3600 * 0.5 * -0.5 = -900. A ratio of 1.5 gives 3600 * 0.5
			// = 1800. The result is truncated to an int when it is passed on.
			spacing = (spacing < 1.0) ? textSize * 0.5 * (spacing - 1.0) : textSize * (spacing - 1.0);
			DrawingTextAlignmentType textAlignment = GetTextAlignment(artProperties.GetDrawingGeometryTextAlign());
			ShapeProperties destShapeProperties = modelShape.ShapeProperties;
			foreach(DrawingTextParagraph paragraph in modelShape.TextProperties.Paragraphs) {
				paragraph.ParagraphProperties.TextAlignment = textAlignment;
				// SetupGeometryText gives each paragraph it adds exactly one run, so Runs[0]
				// exists for those paragraphs.
				IDrawingTextRun textRun = paragraph.Runs[0];
				SetupGeometryTextRunProperties(modelShape, textRun.RunProperties, destShapeProperties, normalizeH, italic, bold, fontName, textSize, (int)spacing);
				// End-run properties are switched on only for empty paragraphs and for the last
				// paragraph, so only those paragraphs need their end-run formatting set.
				if(paragraph.ApplyEndRunProperties)
					SetupGeometryTextRunProperties(modelShape, paragraph.EndRunProperties, destShapeProperties, normalizeH, italic, bold, fontName, textSize, (int)spacing);
			}
			// The shape's outline, fill and effects are cleared only after the loop has copied
			// them into the runs. SetupGeometryTextRunProperties calls Fill.CloneTo, so clearing
			// first would leave it with a null fill.
			destShapeProperties.Outline = null;
			destShapeProperties.OutlineType = OutlineType.None;
			destShapeProperties.Fill = null;
			destShapeProperties.EffectStyle.ContainerEffect.Effects.Clear();
			DrawingTextBodyProperties bodyProperties = modelShape.TextProperties.BodyProperties;
			// The text is marked as coming from WordArt and does not wrap. The vertical flag
			// rotates the text with Vert270.
			bodyProperties.TextWrapping = DrawingTextWrappingType.None;
			bodyProperties.FromWordArt = true;
			if(geometryText.UseVertical && geometryText.Vertical)
				bodyProperties.VerticalText = DrawingTextVerticalTextType.Vert270;
		}
		/// <summary>
		/// Gives one run the shape's fill, outline and effects, plus fixed kerning, charset and
		/// pitch-family values. It also applies the font, style, size and spacing worked out by the
		/// caller.
		/// </summary>
		static void SetupGeometryTextRunProperties(ModelShape modelShape, DrawingTextCharacterProperties runProperties, ShapeProperties shapeProperties, bool normalizeH, bool italic, bool bold, string fontName, int textSize, int spacing) {
			runProperties.Fill = shapeProperties.Fill.CloneTo(modelShape.DocumentModel);
			runProperties.Outline.CopyFrom(shapeProperties.Outline);
			runProperties.Effects.CopyFrom(shapeProperties.EffectStyle.ContainerEffect);
			runProperties.Kerning = 10;
			runProperties.NormalizeHeight = normalizeH;
			runProperties.Italic = italic;
			runProperties.Bold = bold;
			runProperties.Latin.Typeface = fontName;
			runProperties.ComplexScript.Typeface = fontName;
			runProperties.FontSize = textSize;
			runProperties.ApplyFontSize = true;
			runProperties.Latin.Charset = 0;
			runProperties.Latin.PitchFamily = 34;
			runProperties.ComplexScript.Charset = 0;
			runProperties.ComplexScript.PitchFamily = 34;
			runProperties.Spacing = spacing;
		}
		/// <summary>
		/// A missing property means Center. Stretch is also treated as Center, and both justify
		/// kinds become Distributed. Any other value throws.
		/// </summary>
		static DrawingTextAlignmentType GetTextAlignment(DrawingGeometryTextAlign textAlignProperty) {
			if(textAlignProperty == null)
				return DrawingTextAlignmentType.Center;
			switch(textAlignProperty.AlignType) {
				case DrawingGeometryTextAlignType.Stretch:
				case DrawingGeometryTextAlignType.Center:
					return DrawingTextAlignmentType.Center;
				case DrawingGeometryTextAlignType.Left:
					return DrawingTextAlignmentType.Left;
				case DrawingGeometryTextAlignType.Right:
					return DrawingTextAlignmentType.Right;
				case DrawingGeometryTextAlignType.LetterJustify:
				case DrawingGeometryTextAlignType.WordJustify:
					return DrawingTextAlignmentType.Distributed;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		static void SetupGeometryText(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape, ModelShape modelShape) {
			OfficeArtProperties artProperties = shape.ArtProperties;
			string text = artProperties.GetDrawingGeometryText();
			// "\r\n" comes first in the separator list, so a CRLF counts as one break, and a lone
			// CR also breaks. For example, "A\r\nB\rC" gives three paragraphs. Empty entries are
			// kept, so a trailing break adds an empty last paragraph.
			string[] stringList = text.Split(new string[] { "\r\n", "\r" }, StringSplitOptions.None);
			foreach(string itemText in stringList) {
				DrawingTextParagraph paragraph = new DrawingTextParagraph(contentBuilder.DocumentModel);
				DrawingTextRun run = new DrawingTextRun(contentBuilder.DocumentModel);
				run.Text = itemText;
				paragraph.Runs.Add(run);
				modelShape.TextProperties.Paragraphs.Add(paragraph);
				paragraph.ApplyParagraphProperties = true;
				// An empty paragraph has no characters of its own, so it relies on its end-run
				// properties for its formatting.
				if(String.IsNullOrEmpty(run.Text))
					paragraph.ApplyEndRunProperties = true;
			}
			// The last paragraph always carries end-run properties, whether or not it has text.
			if(modelShape.TextProperties.Paragraphs.Count > 0)
				modelShape.TextProperties.Paragraphs[modelShape.TextProperties.Paragraphs.Count - 1].ApplyEndRunProperties = true;
		}
		#region Import Vml text
		/// <summary>
		/// Uses the same condition that SetupTextPropertiesFromVmlProperties checks before it does
		/// anything.
		/// </summary>
		public static bool HasVmlShapeText(VmlShape vmlShape) {
			VmlTextBox textBox = vmlShape.TextBox;
			return (textBox.HasFont && !String.IsNullOrEmpty(textBox.Text));
		}
		public static void SetupTextPropertiesFromVmlProperties(TextProperties textProperties, VmlShape vmlShape) {
			VmlTextBox textBox = vmlShape.TextBox;
			if(!textBox.HasFont || String.IsNullOrEmpty(textBox.Text))
				return;
			DrawingTextBodyProperties bodyProperties = textProperties.BodyProperties;
			// Insets are copied only in custom inset mode. The VML margins are stored as they are,
			// without the EMU conversion used for art properties.
			if(vmlShape.InsetMode == VmlInsetMode.Custom)
				SetupInset(bodyProperties, textBox);
			SetupAnchor(bodyProperties, vmlShape);
			string text = textBox.Text;
			// Only CRLF splits lines here, so a lone CR stays inside a paragraph's text.
			string[] paragraphTextList = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
			int rowsCount = paragraphTextList.Length;
			for(int i = 0; i < rowsCount; i++) {
				string paragraphText = paragraphTextList[i];
				DrawingTextParagraph paragraph = new DrawingTextParagraph(textProperties.DocumentModel);
				DrawingTextRun run = new DrawingTextRun(textProperties.DocumentModel);
				SetupCharacterProperties(run.RunProperties, textBox);
				run.Text = paragraphText;
				paragraph.Runs.Add(run);
				paragraph.ApplyParagraphProperties = true;
				SetupTextAlignment(paragraph.ParagraphProperties, textBox.TextAlign);
				SetupTextDirection(paragraph.ParagraphProperties, textBox.TextDirection);
				// Only the final paragraph carries end-run properties.
				if(i == rowsCount - 1)
					paragraph.ApplyEndRunProperties = true;
				textProperties.Paragraphs.Add(paragraph);
			}
		}
		static void SetupTextDirection(DrawingTextParagraphProperties paragraphProperties, XlReadingOrder direction) {
			paragraphProperties.RightToLeft = direction == XlReadingOrder.RightToLeft;
		}
		/// <summary>
		/// The edits are grouped between BeginUpdate and EndUpdate. The finally block closes the
		/// group even if a setter throws.
		/// </summary>
		static void SetupCharacterProperties(DrawingTextCharacterProperties characterProperties, VmlTextBox vmlTextBox) {
			characterProperties.BeginUpdate();
			try {
				// The point size is scaled by 100 and rounded, so 10.5 becomes 1050.
				characterProperties.FontSize = (int)Math.Round(vmlTextBox.FontSize * 100);
				characterProperties.Bold = vmlTextBox.FontBold;
				characterProperties.Italic = vmlTextBox.FontItalic;
				characterProperties.Underline = vmlTextBox.FontUnderline ? DrawingTextUnderlineType.Single : DrawingTextUnderlineType.None;
				characterProperties.Strikethrough = vmlTextBox.FontStrikethrough ? DrawingTextStrikeType.Single : DrawingTextStrikeType.None;
				characterProperties.Latin.Typeface = vmlTextBox.FontFace;
				DrawingSolidFill fill = DrawingSolidFill.Create(characterProperties.DocumentModel, vmlTextBox.FontColor);
				characterProperties.Fill = fill;
			} finally {
				characterProperties.EndUpdate();
			}
		}
		static void SetupInset(DrawingTextBodyProperties bodyProperties, VmlTextBox vmlTextBox) {
			bodyProperties.Inset.Left = vmlTextBox.Inset.LeftMargin;
			bodyProperties.Inset.Top = vmlTextBox.Inset.TopMargin;
			bodyProperties.Inset.Right = vmlTextBox.Inset.RightMargin;
			bodyProperties.Inset.Bottom = vmlTextBox.Inset.BottomMargin;
		}
		/// <summary>
		/// Without client data the text is anchored at the top. Otherwise the anchor goes through
		/// the same mapping as the XLS path, so an unknown value throws there too.
		/// </summary>
		static void SetupAnchor(DrawingTextBodyProperties bodyProperties, VmlShape vmlShape) {
			if(!vmlShape.HasClientData)
				bodyProperties.Anchor = DrawingTextAnchoringType.Top;
			else
				SetupAnchorCore(bodyProperties, vmlShape.ClientData.TextVAlign);
		}
		#endregion
	}
	#endregion
}
