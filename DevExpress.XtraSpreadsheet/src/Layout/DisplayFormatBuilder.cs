/*
 * Builds display information for worksheet cells. CreateDisplayFormat collects which formatting
 * sources apply at one position into a shared options object. Those sources are the cell format
 * index, table style, conditional formats, formula flag and value type. DisplayFormatAccumulator
 * then merges them. CreateForegroundFormat turns a laid-out box's DisplayFormat into font, text
 * bounds, formatted text, text color and hyperlink. The remaining methods compute geometry: text
 * areas padded by two pixels per side, shifted by indents and sub/superscript offsets, and
 * placement of the pivot expand/collapse button. Sheet and Position are instance state set by each
 * entry call, so one instance must not serve overlapping calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using FontInfo = DevExpress.Office.Drawing.FontInfo;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region DisplayFormatBuilder
	public class DisplayFormatBuilder {
		/// <summary>
		/// Reused across calls and re-initialized only when the position has conditional formats.
		/// </summary>
		readonly ConditionalFormatDisplayFormatUpdater conditionalFormattingsUpdater = new ConditionalFormatDisplayFormatUpdater();
		/// <summary>
		/// Per-cell flags, cleared at the start of every CreateDisplayFormat.
		/// </summary>
		readonly DisplayFormatOptions options = new DisplayFormatOptions();
		protected Worksheet Sheet { get; set; }
		protected CellPosition Position { get; set; }
		protected int CellFormatIndex { get; set; }
		protected ActualTableStyleCellFormatting TableFormatting { get; set; }
		/// <summary>
		/// Needs Sheet set first, which Initialize, CreateDisplayFormat and
		/// CreateForegroundFormatCore do.
		/// </summary>
		DocumentModel DocumentModel { get { return Sheet.Workbook; } }
		protected internal DisplayFormatOptions Options { get { return options; } }
		internal void Initialize(Worksheet sheet) {
			Sheet = sheet;
		}
		public void Clear() {
			Sheet = null;
			TableFormatting = null;
			Position = CellPosition.InvalidValue;
		}
		public DisplayFormat CreateDisplayFormat(Worksheet sheet, CellPosition position, FormatProvider provider) {
			Sheet = sheet;
			Position = position;
			// Clearing first resets every Has flag, so a source absent at this position leaves its
			// flag false.
			options.Clear();
			ICell cell = provider.TryGetCell(Sheet, Position);
			VariantValue cellValue = VariantValue.Empty;
			// An empty position keeps VariantValue.Empty and the cleared formula and value-type
			// options.
			if (cell != null) {
				InitCellOptions(cell);
				cellValue = cell.Value;
			}
			// A format index of -1 or less means no cell format.
			InitCellFormatting(provider.CellFormatIndex);
			InitTableFormatting(provider.TryGetTable(Sheet));
			// Runs after cellValue is read because conditional formats are evaluated against that
			// value.
			InitConditionalFormatting(provider.ConditionalFormattingsIndexes, cellValue);
			return CreateDisplayFormat();
		}
		DisplayFormat CreateDisplayFormat() {
			var accumulator = new DisplayFormatAccumulator();
			return accumulator.CreateDisplayFormat(DocumentModel, options, conditionalFormattingsUpdater, CellFormatIndex, TableFormatting);
		}
		void InitCellOptions(ICell cell) {
			options.HasFormula = cell.HasFormula;
			options.CellValueType = cell.Value.Type;
		}
		void InitCellFormatting(int cellFormatIndex) {
			CellFormatIndex = cellFormatIndex;
			options.HasCellFormat = cellFormatIndex > -1;
		}
		void InitTableFormatting(ITableBase table) {
			if (table == null) {
				// HasTableFormat stays false from options.Clear().
				TableFormatting = null;
				return;
			}
			options.HasTableFormat = true;
			TableFormatting = table.GetActualCellFormatting(Position);
		}
		void InitConditionalFormatting(List<int> cfIndexes, VariantValue cellValue) {
			// With no indexes the updater keeps its earlier state; HasConditionalFormat stays
			// false, which is what tells the accumulator to skip it.
			if (cfIndexes.Count <= 0)
				return;
			conditionalFormattingsUpdater.Init(Sheet, Position, cellValue, cfIndexes);
			options.HasConditionalFormat = true;
		}
		public CellForegroundDisplayFormat CreateForegroundFormat(Page page, CellTextBoxBase box, ICellErrorTextProvider errorTextProvider, IDocumentModelSkinColorProvider skinColorProvider, bool calculateForEmptyText, bool useScaleFactor) {
			return CreateForegroundFormatCore(page, box, errorTextProvider, skinColorProvider, box.TextIndentType, calculateForEmptyText, useScaleFactor);
		}
		public CellForegroundDisplayFormat CreateForegroundFormatForWpf(Page page, CellTextBoxBase box, ICellErrorTextProvider errorTextProvider, IDocumentModelSkinColorProvider skinColorProvider, bool calculateForEmptyText, bool useScaleFactor) {
			DisplayTextIndentType indentType = box.TextIndentType;
			// Icon indents are laid out as Normal here; other indent types pass through unchanged.
			if (indentType == DisplayTextIndentType.Icon)
				indentType = DisplayTextIndentType.Normal;
			return CreateForegroundFormatCore(page, box, errorTextProvider, skinColorProvider, indentType, calculateForEmptyText, useScaleFactor);
		}
		CellForegroundDisplayFormat CreateForegroundFormatCore(Page page, CellTextBoxBase box, ICellErrorTextProvider errorTextProvider, IDocumentModelSkinColorProvider skinColorProvider, DisplayTextIndentType indentType, bool calculateForEmptyText, bool useScaleFactor){
			// Set here because DocumentModel and the cell and hyperlink lookups below read them.
			Sheet = page.Sheet;
			Position = box.GetCellPosition(page);
			DisplayFormat displayFormat = box.DisplayFormat;
			CellForegroundDisplayFormat format = new CellForegroundDisplayFormat();
			DisplayFont font = displayFormat.Font;
			format.FontInfo = font.CreateFontInfo(DocumentModel);
			format.Bounds = CreateTextBounds(page.DocumentLayout, box.GetBounds(page), displayFormat, indentType, format.FontInfo);
			format.DiagonalBorders = displayFormat.DiagonalBorders;
			format.DiagonalBorders.ApplySkinColor(skinColorProvider);
			ICell cell = box.FormatProvider.TryGetCell(Sheet, Position);
			// No cell means empty text with color and hyperlink left unset; font, bounds and
			// diagonal borders are already filled.
			if (cell == null) {
				format.Text = string.Empty;
				return format;
			}
			// The scale factor only changes the width offered to number formatting.
			float scaleFactor = useScaleFactor ? page.ScaleFactor : 1.0f;
			CalculateCellTextProperties(format, cell, font, skinColorProvider, errorTextProvider, calculateForEmptyText, scaleFactor);
			return format;
		}
		public static NumberFormatParameters CreateNumberFormatParameters(FontCache fontCache, FontInfo fontInfo, Rectangle textBounds, float scaleFactor) {
			// Pairs a measurer bound to fontInfo with the width available for the formatted text.
			return new NumberFormatParameters(new FontInfoStringMeasurer(fontCache.Measurer, fontInfo), GetAvailableSpaceWidth(textBounds, scaleFactor));
		}
		void CalculateCellTextProperties(CellForegroundDisplayFormat format, ICell cell, DisplayFont font, IDocumentModelSkinColorProvider skinColorProvider, ICellErrorTextProvider errorTextProvider, bool calculateForEmptyText, float scaleFactor) {
			NumberFormatParameters parameters = CreateNumberFormatParameters(DocumentModel.FontCache, format.FontInfo, format.Bounds, scaleFactor);
			NumberFormatResult result = cell.GetFormatResult(parameters);
			// The error text provider picks the shown text from the cell and its formatted result.
			string text = errorTextProvider.GetCellText(cell, result.Text);
			format.Text = text;
			format.IsText = cell.Value.IsText;
			// Empty text skips the hyperlink and color lookups unless calculateForEmptyText is
			// set.
			if (String.IsNullOrEmpty(text) && !calculateForEmptyText)
				return;
			format.Hyperlink = Sheet.Hyperlinks.TryGetHyperlink(Position);
			format.TextColor = font.GetTextColor(skinColorProvider, result.Color);
		}
		static int GetAvailableSpaceWidth(Rectangle textBounds, float scaleFactor) {
			// Example: width 200 at scale 1.5 gives Math.Round(133.33) = 133; a factor of exactly
			// 1 returns the width as is.
			if (scaleFactor == 1.0f)
				return textBounds.Width;
			return (int)Math.Round(textBounds.Width / scaleFactor);
		}
		public Rectangle CreateExpandCollapseButtonBounds(Page page, CellTextBoxBase box) {
			if (!box.HasPivotExpandCollapseButton)
				return Rectangle.Empty;
			DisplayFormat displayFormat = box.DisplayFormat;
			DisplayAlignment alignment = displayFormat.Alignment;
			Rectangle bounds = box.GetBounds(page);
			DocumentLayoutUnitConverter converter = page.DocumentLayout.UnitConverter;
			const int size = 5;
			const int fullSize = 9;
			// Padding is 5 pixels and the button 9 pixels square, both DPI-corrected, then
			// converted to layout units.
			int padding = converter.PixelsToLayoutUnits(HighDpiUnitCalculator.GetCorrectedSize(size));
			int sizeInLayouts = converter.PixelsToLayoutUnits(HighDpiUnitCalculator.GetCorrectedSize(fullSize));
			int top = GetExpandCollapseButtonTop(bounds, alignment, padding, sizeInLayouts);
			int left = GetExpandCollapseButtonLeft(page, box, displayFormat, bounds, alignment, padding, sizeInLayouts);
			Rectangle buttonBounds = new Rectangle(left, top, sizeInLayouts, sizeInLayouts);
			Rectangle clipBounds = box.GetClipBounds(page);
			// The button is kept only if it lies strictly inside both the cell and clip bounds
			// horizontally; touching an edge hides it.
			if (buttonBounds.Right >= clipBounds.Right || buttonBounds.Right >= bounds.Right || buttonBounds.Left <= clipBounds.Left || buttonBounds.Left <= bounds.Left)
				return Rectangle.Empty;
			return buttonBounds;
		}
		int GetExpandCollapseButtonTop(Rectangle bounds, DisplayAlignment alignment, int padding, int sizeInLayouts) {
			XlVerticalAlignment align = alignment.InitialVertical;
			if (align == XlVerticalAlignment.Top)
				return bounds.Top + padding;
			// Bottom alignment, or Fill with Distributed or Justify vertical, puts the button
			// padding above the bottom.
			if (align == XlVerticalAlignment.Bottom || (alignment.InitialHorizontal == XlHorizontalAlignment.Fill && (align == XlVerticalAlignment.Distributed || align == XlVerticalAlignment.Justify)))
				return bounds.Bottom - padding - sizeInLayouts;
			// Vertical centering with integer division: top 100, height 40, size 9 gives 100 + 20
			// - 4 = 116.
			return bounds.Top + bounds.Height / 2 - sizeInLayouts / 2;
		}
		int GetExpandCollapseButtonLeft(Page page, CellTextBoxBase box, DisplayFormat format, Rectangle bounds, DisplayAlignment alignment, int padding, int sizeInLayouts) {
			int left = bounds.Left + padding;
			DocumentLayout layout = page.DocumentLayout;
			XlHorizontalAlignment horizontal = alignment.InitialHorizontal;
			XlVerticalAlignment vertical = alignment.InitialVertical;
			// Left-type alignments, counting General for non-numeric values, place the button
			// after padding plus the cell indent measured with the default font.
			if (horizontal == XlHorizontalAlignment.Left || horizontal == XlHorizontalAlignment.Distributed || (horizontal == XlHorizontalAlignment.General && box.GetCellValue(page).IsNumeric == false)) {
				int indent = CellIndentValueBuilder.CreateIndent(layout.UnitConverter, DocumentModel.GetDefaultFontInfo(), alignment.Indent, DisplayTextIndentType.Normal);
				return left + indent;
			}
			// Justified, filled, vertically distributed and wrapped text get the button at the
			// padded left edge with no indent.
			if (horizontal == XlHorizontalAlignment.Justify || horizontal == XlHorizontalAlignment.Fill
				|| vertical == XlVerticalAlignment.Distributed || vertical == XlVerticalAlignment.Justify)
				return left;
			if (alignment.WrapText)
				return left;
			// The remaining cases place the button next to the text, so its width is needed.
			Rectangle textBounds = box.GetTextBounds(page);
			int textWidth = GetCellTextWidth(page, box, format, textBounds);
			// Right and numeric General: the button's right edge sits two pixels left of where
			// right-aligned text of that width starts.
			if (horizontal == XlHorizontalAlignment.Right || horizontal == XlHorizontalAlignment.General)
				return textBounds.Right - textWidth - sizeInLayouts - layout.TwoPixelsPadding;
			// Other alignments center button and text together without padding: left 0, width 100,
			// button 9, text 41 gives (100 - 9 - 41) / 2 = 25.
			return bounds.Left + (bounds.Width - sizeInLayouts - textWidth) / 2;
		}
		int GetCellTextWidth(Page page, CellTextBoxBase box, DisplayFormat format, Rectangle textBounds) {
			// box.TextWidth caches the measured width; zero or less means not measured yet.
			int width = box.TextWidth;
			if (width <= 0) {
				ICell cell = Sheet[box.GetCellPosition(page)];
				// Measured unscaled and stored back on the box for later calls.
				NumberFormatParameters parameters = CreateNumberFormatParameters(DocumentModel.FontCache, format.Font.CreateFontInfo(DocumentModel), textBounds, 1.0f);
				NumberFormatResult result = cell.GetFormatResult(parameters);
				width = parameters.Measurer.MeasureStringWidth(result.Text);
				box.TextWidth = width;
			}
			return width;
		}
		public Rectangle CreateTextBounds(Page page, CellTextBoxBase box) {
			DisplayFormat displayFormat = box.DisplayFormat;
			DevExpress.Office.Drawing.FontInfo fontInfo = displayFormat.Font.CreateFontInfo(DocumentModel);
			return CreateTextBounds(page.DocumentLayout, box.GetBounds(page), displayFormat, box.TextIndentType, fontInfo);
		}
		public Rectangle CreateTextBounds(DocumentLayout layout, Rectangle bounds, DisplayFormat displayFormat, DisplayTextIndentType indentType, FontInfo fontInfo) {
			Rectangle textBounds = CreateTextBoundsCore(layout, bounds, displayFormat.Alignment.Horizontal, displayFormat.Alignment.Indent, indentType);
			// The sub/superscript offset shifts only Y, after the horizontal adjustments.
			textBounds.Y += SubscriptSuperscriptOffsetCalculator.CalculateSubscriptOrSuperScriptOffset(layout.DocumentModel, fontInfo, displayFormat.Font.Script, displayFormat.Alignment.Vertical);
			return textBounds;
		}
		public Rectangle CreateTextBounds(DocumentLayout layout, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, IActualCellAlignmentInfo actualAlignment, DisplayTextIndentType indentType, IActualRunFontInfo actualFont) {
			Rectangle textBounds = CreateTextBoundsCore(layout, bounds, horizontalAlignment, actualAlignment.Indent, indentType);
			textBounds.Y += SubscriptSuperscriptOffsetCalculator.CalculateSubscriptOrSuperScriptOffset(layout.DocumentModel, actualFont, actualAlignment.Vertical);
			return textBounds;
		}
		public Rectangle CreateTextBoundsCore(DocumentLayout layout, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, DisplayTextIndentType indentType) {
			Rectangle textBounds = bounds;
			textBounds.X += layout.TwoPixelsPadding;
			// Inset of two pixels on each side; width is clamped at 0 for cells narrower than four
			// pixels.
			textBounds.Width = Math.Max(0, bounds.Width - layout.FourPixelsPadding);
			// Negative indents are treated as 0.
			return ApplyHorizontalAlignment(layout.DocumentModel, textBounds, horizontalAlignment, Math.Max(0, indent), indentType);
		}
		public Rectangle CreateActualTextBounds(DocumentLayout layout, Rectangle bounds, int textWidth, DevExpress.Export.Xl.XlHorizontalAlignment horizontal, IActualCellAlignmentInfo actualAlignment, DisplayTextIndentType indentType, IActualRunFontInfo actualFont) {
			Rectangle textBounds = CreateTextBounds(layout, bounds, horizontal, actualAlignment, indentType, actualFont);
			// Starts from the padded, indented bounds, then narrows them to the text width.
			return GetCorrectedTextBoundsByAlignment(layout, textBounds, textWidth, horizontal);
		}
		public Rectangle RemoveTextPaddingsAndOffsets(DocumentLayout layout, Rectangle textBounds, DisplayAlignment alignment, DisplayTextIndentType indentType, FontInfo fontInfo, DisplayFormat displayFormat)
		{
			// Applies the reverse padding and script offset of CreateTextBounds and runs the
			// alignment step with the indent negated.
			Rectangle updatedBounds = textBounds;
			updatedBounds.X -= layout.TwoPixelsPadding;
			updatedBounds.Width += layout.FourPixelsPadding;
			updatedBounds.Y -= SubscriptSuperscriptOffsetCalculator.CalculateSubscriptOrSuperScriptOffset(DocumentModel, fontInfo, displayFormat.Font.Script, alignment.Vertical);
			return ApplyHorizontalAlignment(layout.DocumentModel, updatedBounds, alignment.Horizontal, -Math.Max(0, (int)alignment.Indent), indentType);
		}
		public Rectangle GetCorrectedTextBoundsByAlignment(DocumentLayout layout, Rectangle textBounds, int textWidth, XlHorizontalAlignment alignment) {
			Rectangle updatedBounds = textBounds;
			switch (alignment) {
				case XlHorizontalAlignment.Center:
				case XlHorizontalAlignment.CenterContinuous:
					// Example: width 100 and text 40 centered gives X += 30; Right gives X += 60;
					// other alignments keep X.
					updatedBounds.X += (textBounds.Width - textWidth) / 2;
					break;
				case XlHorizontalAlignment.Right:
					updatedBounds.X += textBounds.Width - textWidth;
					break;
			}
			// Width always becomes textWidth; wider text makes the offset negative and moves X
			// left.
			updatedBounds.Width = textWidth;
			return updatedBounds;
		}
		Rectangle ApplyHorizontalAlignment(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, DisplayTextIndentType indentType) {
			// Pivot and Icon have their own rules; every other indent type uses the Normal rules.
			switch (indentType) {
				case DisplayTextIndentType.Pivot:
					return ApplyHorizontalAlignmentPivot(documentModel, bounds, horizontalAlignment, indent);
				case DisplayTextIndentType.Icon:
					return ApplyHorizontalAlignmentIcon(documentModel, bounds, horizontalAlignment, indent);
				default:
					return ApplyHorizontalAlignmentNormal(documentModel, bounds, horizontalAlignment, indent);
			}
		}
		Rectangle ApplyHorizontalAlignmentNormal(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			// Zero indent leaves bounds unchanged for Normal.
			if (indent == 0)
				return bounds;
			Rectangle updatedBounds = bounds;
			int indentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
			// Right alignment reserves the indent on the right by narrowing; X stays.
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				updatedBounds.Width -= indentValue;
				return updatedBounds;
			}
			// Center ignores the indent; other alignments shift right and narrow by it.
			if (horizontalAlignment != XlHorizontalAlignment.Center && horizontalAlignment != XlHorizontalAlignment.CenterContinuous) {
				updatedBounds.X += indentValue;
				updatedBounds.Width -= indentValue;
			}
			return updatedBounds;
		}
		Rectangle ApplyHorizontalAlignmentPivot(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			Rectangle updatedBounds = bounds;
			// Unlike Normal, the pivot indent is computed even for indent 0; Right falls back to
			// the Normal indent, and only when positive.
			if (horizontalAlignment != XlHorizontalAlignment.Right) {
				int indentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Pivot);
				if (horizontalAlignment == XlHorizontalAlignment.Center || horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
					// Center shifts by half the indent without narrowing, so the centered text
					// moves right by half.
					updatedBounds.X += indentValue / 2;
				} else {
					updatedBounds.X += indentValue;
					updatedBounds.Width -= indentValue;
				}
			} else if (indent > 0)
				updatedBounds.Width -= GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
			return updatedBounds;
		}
		Rectangle ApplyHorizontalAlignmentIcon(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			Rectangle updatedBounds = bounds;
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				// Right: room for the icon is taken on the left, then a positive indent narrows
				// from the right.
				int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(documentModel.LayoutUnitConverter);
				updatedBounds.X += additionalIndent;
				updatedBounds.Width -= additionalIndent;
				if (indent > 0)
					updatedBounds.Width -= GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
			} else if (horizontalAlignment == XlHorizontalAlignment.Center || horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
				int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(documentModel.LayoutUnitConverter);
				// Shifting by half and narrowing by the full amount keeps the center fixed: X 0,
				// width 100, indent 10 gives X 5, width 90, center still 50.
				updatedBounds.X += additionalIndent / 2;
				updatedBounds.Width -= additionalIndent;
			} else {
				// Left-type alignments use the Icon indent value in place of the normal indent.
				int iconIndentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Icon);
				updatedBounds.X += iconIndentValue;
				updatedBounds.Width -= iconIndentValue;
			}
			return updatedBounds;
		}
		int GetIndentValue(DocumentModel documentModel, int indent, DisplayTextIndentType indentType) {
			// Indent in layout units, based on the document's default font.
			return CellIndentValueBuilder.CreateIndent(documentModel.LayoutUnitConverter, documentModel.GetDefaultFontInfo(), indent, indentType);
		}
	}
	#endregion
}
