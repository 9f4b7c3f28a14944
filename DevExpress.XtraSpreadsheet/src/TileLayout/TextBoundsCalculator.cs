/*
 * Computes where a tile cell's text is drawn and which GDI+ StringFormat draws it.
 * CreateTextBounds picks an indent kind (icon set, pivot or normal), shifts and narrows the cell
 * rectangle through the matching alignment helper using a gap derived from the font's maximum
 * digit width, then moves it vertically by a subscript/superscript offset. A static table, built
 * once, holds one StringFormat per combination of horizontal alignment, vertical alignment and
 * wrap, keyed by a packed integer, so PrepareStringFormat only looks one up. The gap, indents,
 * offsets and widths all pass through the behaviour set by UpdateBehaviour, so it must be set
 * before CreateTextBounds, CalcColumnGap or CalculateTextWidth run, as those dereference it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class TextBoundsCalculator {
		/// <summary>
		/// Shared by every instance and filled once by the static initializer; PrepareStringFormat
		/// hands out these same StringFormat objects, so callers receive the shared instance rather
		/// than a copy.
		/// </summary>
		static Dictionary<int, StringFormat> stringFormats = PopulateStringFormats();		
		readonly DocumentModel documentModel;
		/// <summary>
		/// Null until UpdateBehaviour is called; GetTextIndentType tolerates null, but every unit
		/// conversion in this class does not.
		/// </summary>
		ILayoutCalculatorBehaviour layoutCalculatorBehaviour;


		public TextBoundsCalculator(DocumentModel documentModel) {
			this.documentModel = documentModel;
		}

		DocumentModel DocumentModel { get { return documentModel; } }

		ILayoutCalculatorBehaviour LayoutCalculatorBehaviour { get { return layoutCalculatorBehaviour; } }

		DocumentLayoutUnitConverter UnitConverter { get { return documentModel.LayoutUnitConverter; } }

		#region StringFormats

		static Dictionary<int, StringFormat> PopulateStringFormats() {
			Dictionary<int, StringFormat> dictionary = new Dictionary<int, StringFormat>();
			// The loops step numerically through the enum values from the first to the last named
			// bound, for both wrap states; Dictionary.Add throws on a repeated key, so
			// CalculateAlignmentHash must give each combination its own key.
			for (int wrap = 0; wrap <= 1; wrap++)
				for (XlHorizontalAlignment horAlign = XlHorizontalAlignment.General; horAlign <= XlHorizontalAlignment.Distributed; horAlign++)
					for (XlVerticalAlignment verAlign = XlVerticalAlignment.Top; verAlign <= XlVerticalAlignment.Distributed; verAlign++) {
						int hash = CalculateAlignmentHash(horAlign, verAlign, wrap != 0);
						StringFormat format = CreateStringFormat(horAlign, verAlign, wrap != 0);
						dictionary.Add(hash, format);
					}
			return dictionary;
		}
		static int CalculateAlignmentHash(XlHorizontalAlignment horizontalAlignment, XlVerticalAlignment verticalAlignment, bool wrapText) {
			// Vertical value in the low three bits, horizontal shifted left by 3, and a no-wrap
			// flag at bit 6; keys stay distinct only while both values are below 8. Example:
			// horizontal 2, vertical 1, no wrap gives (2<<3)|1|(1<<6) = 16+1+64 = 81.
			return ((int)horizontalAlignment << 3) | ((int)verticalAlignment) | (wrapText ? 0 : 1) << 6;
		}

		static StringFormat CreateStringFormat(XlHorizontalAlignment horizontalAlignment, XlVerticalAlignment verticalAlignment, bool wrapText) {
			// Cloned so the flag changes below leave the shared GenericTypographic instance
			// untouched; NoClip lets text draw past the layout rectangle, and clearing LineLimit
			// lets a partially visible last line be drawn.
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.NoClip;
			format.FormatFlags &= ~StringFormatFlags.LineLimit;
			format.Alignment = ConvertHorizontalAlignment(horizontalAlignment);
			format.LineAlignment = ConvertVerticalAlignment(verticalAlignment);
			if (!wrapText)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			else
				format.FormatFlags &= ~StringFormatFlags.NoWrap;
			return format;
		}
		/// <summary>
		/// Every value other than Center, CenterContinuous and Right, General included through the
		/// default branch, maps to Near.
		/// </summary>
		static StringAlignment ConvertHorizontalAlignment(XlHorizontalAlignment horizontalAlignment) {
			switch (horizontalAlignment) {
				case XlHorizontalAlignment.Left:
				case XlHorizontalAlignment.Fill:
				case XlHorizontalAlignment.Justify:
				case XlHorizontalAlignment.Distributed:
				default:
					return StringAlignment.Near;
				case XlHorizontalAlignment.Center:
				case XlHorizontalAlignment.CenterContinuous:
					return StringAlignment.Center;
				case XlHorizontalAlignment.Right:
					return StringAlignment.Far;
			}
		}

		/// <summary>
		/// Distributed is centred, while Justify and any unlisted value fall to Near.
		/// </summary>
		static StringAlignment ConvertVerticalAlignment(XlVerticalAlignment verticalAlignment) {
			switch (verticalAlignment) {
				case XlVerticalAlignment.Top:
				case XlVerticalAlignment.Justify:
				default:
					return StringAlignment.Near;
				case XlVerticalAlignment.Center:
				case XlVerticalAlignment.Distributed:
					return StringAlignment.Center;
				case XlVerticalAlignment.Bottom:
					return StringAlignment.Far;
			}
		}


		#endregion

		public void UpdateBehaviour(ILayoutCalculatorBehaviour behaviour) {
			this.layoutCalculatorBehaviour = behaviour;
		}

		/// <summary>
		/// The vertical adjustment only changes Y; the height left by the horizontal step is kept
		/// as is.
		/// </summary>
		public Rectangle CreateTextBounds(Rectangle bounds, LayoutTileCell cell) {
			DisplayTextIndentType textIndentType = GetTextIndentType(cell);
			
			PrecalculatedFormatting format = cell.DisplayFormat;

			FontInfo fontInfo = format.FontInfo;
			LayoutCellAlignment alignment = format.Alignment;

			int gap = CalcColumnGap(format);

			Rectangle boundsWithHorizontalAlignemnt = ApplyHorizontalAlignment(
				cell, 
				bounds, 
				alignment.Horizontal, 
				Math.Max((byte)0, alignment.Indent), 
				textIndentType,
				gap);

			// Computed in document layout units from the cell's font, script and vertical
			// alignment, then converted by the behaviour before it is added to Y.
			int subscriptOrSuperScriptOffset = SubscriptSuperscriptOffsetCalculator.CalculateSubscriptOrSuperScriptOffset(DocumentModel, fontInfo, format.Font.Script, alignment.Vertical);
			subscriptOrSuperScriptOffset = LayoutCalculatorBehaviour.ConvertUnit(subscriptOrSuperScriptOffset);
			boundsWithHorizontalAlignemnt.Y += subscriptOrSuperScriptOffset;
			return boundsWithHorizontalAlignemnt;
		}

		/// <summary>
		/// An icon-set indent wins over a pivot indent when both apply; a set behaviour may then
		/// replace the chosen kind.
		/// </summary>
		DisplayTextIndentType GetTextIndentType(LayoutTileCell cell) {
			DisplayTextIndentType result = DisplayTextIndentType.Normal;
			if (cell.PaintedCFInfo != null && cell.PaintedCFInfo.HasIconSetIndent) {
				result = DisplayTextIndentType.Icon;
			}
			else if (cell.PivotLayoutCellInfo != null && cell.PivotLayoutCellInfo.Indent) {
				result = DisplayTextIndentType.Pivot;
			}
			if (layoutCalculatorBehaviour != null)
				return layoutCalculatorBehaviour.PrepareDisplayTextIndent(result);
			return result;
		}

		/// <summary>
		/// The gap is a quarter of the widest digit, rounded up, with a floor of 2 before
		/// conversion. Example: digit width 13 gives ceil(3.25) = 4; width 7 gives ceil(1.75) = 2;
		/// width 5 gives 2 from the floor.
		/// </summary>
		public int CalcColumnGap(PrecalculatedFormatting format) {
			float maxDigit = format.FontInfo.MaxDigitWidth;
			int gap = (int)Math.Ceiling(maxDigit / 4);
			if (gap < 2)
				gap = 2;

			return LayoutCalculatorBehaviour.ConvertUnit(gap);
		}

		Rectangle ApplyHorizontalAlignment(LayoutTileCell cell, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, DisplayTextIndentType indentType, int gapSize) {
			switch (indentType) {
				case DisplayTextIndentType.Pivot:
					return ApplyHorizontalAlignmentPivot(cell, bounds, horizontalAlignment, indent, gapSize);
				case DisplayTextIndentType.Icon:
					return ApplyHorizontalAlignmentIcon(bounds, horizontalAlignment, indent, gapSize);
				default:
					return ApplyHorizontalAlignmentNormal(bounds, horizontalAlignment, indent, gapSize);
			}
		}

		/// <summary>
		/// Right-aligned text keeps X and loses gap plus indent from the right edge. Centred text
		/// ignores the indent entirely. Every other alignment moves X right by gap + 1 + indent and
		/// shrinks the width by the same amount, clamped at 0. Example: X 10, width 100, gap 2,
		/// indent 0, left gives X 13, width 97.
		/// </summary>
		Rectangle ApplyHorizontalAlignmentNormal(Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, int gapSize) {
			if (indent != 0)
				indent = GetIndentValue(indent, DisplayTextIndentType.Normal);
			switch (horizontalAlignment) {
				case XlHorizontalAlignment.Right:
					bounds.Width = Math.Max(0, bounds.Width - gapSize - indent);
					break;
				case XlHorizontalAlignment.Center:
				case XlHorizontalAlignment.CenterContinuous:
					break;
				default:
					bounds.X += gapSize + 1 + indent;
					bounds.Width = Math.Max(0, bounds.Width - gapSize - 1 - indent);
					break;
			}
			return bounds;
		}

		/// <summary>
		/// For a Left initial alignment with no first collapse button, indent * (effective / indent
		/// / 2) is added using integer division. Example: indent 2, effective 30 gives 2 * 7 = 14,
		/// so 44. For Right with no collapse button, indent * ceil(effective / indent / 2) is
		/// subtracted: 2 * ceil(7.5) = 16, so 14. A Right cell with a collapse button drops the
		/// indent to 0.
		/// </summary>
		Rectangle ApplyHorizontalAlignmentPivot(LayoutTileCell cell, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, int gapSize) {
			int effectiveIndent = 0;
			if (indent != 0) {
				effectiveIndent = GetIndentValue(indent, DisplayTextIndentType.Normal);
				if (cell.DisplayFormat.Alignment.InitialHorizontal == XlHorizontalAlignment.Left) {
					if (!cell.PivotLayoutCellInfo.FirstCollapseButton) {
						int reservedIndent = indent * (effectiveIndent / indent / 2);
						effectiveIndent += reservedIndent;
					}
				}
				else if (cell.DisplayFormat.Alignment.InitialHorizontal == XlHorizontalAlignment.Right) {
					if (cell.PivotLayoutCellInfo.CollapseButton) {
						effectiveIndent = 0;
					}
					else {
						int reservedIndent = indent * (int)Math.Ceiling((double)effectiveIndent / (double)indent / 2);
						effectiveIndent -= reservedIndent;
					}
				}
			}

			int left = bounds.X;
			int width = bounds.Width;

			// The collapse square is 9 pixels at 96 DPI, converted to layout units at the model
			// DPI, then by the behaviour.
			int sizeCollapseSquare = UnitConverter.Pixels96DPIToLayoutUnits(9, DevExpress.Office.Model.DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.Dpi);
			sizeCollapseSquare = LayoutCalculatorBehaviour.ConvertUnit(sizeCollapseSquare);
			// Left edge offset: one unit, the indent, a gap on each side of the collapse square,
			// and one more gap unless the initial alignment is Right, Center or CenterContinuous.
			int allIndent = 1 + effectiveIndent + gapSize + sizeCollapseSquare + gapSize;
			if (cell.DisplayFormat.Alignment.InitialHorizontal != XlHorizontalAlignment.Right && cell.DisplayFormat.Alignment.InitialHorizontal != XlHorizontalAlignment.Center && cell.DisplayFormat.Alignment.InitialHorizontal != XlHorizontalAlignment.CenterContinuous)
				allIndent += gapSize;
			left += allIndent;
			width -= allIndent;

			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				width -= gapSize + GetIndentValue(indent, DisplayTextIndentType.Normal);
			} else if (horizontalAlignment == XlHorizontalAlignment.Center || horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
				// Here left - bounds.X equals allIndent, so centred text loses allIndent - 1 from
				// the right edge as well as allIndent from the left.
				width -= (left - bounds.X - 1);
			}
			return new Rectangle(left, bounds.Y, width, bounds.Height);
		}

		/// <summary>
		/// Right alignment shifts the text past the icon's extra indent and trims the gap and any
		/// indent from the right edge. Centred text moves by half the extra indent and loses all of
		/// it, so its centre stays put to within half a unit. Other alignments take an Icon-kind
		/// indent, computed even when indent is 0, plus the gap from the left edge. All widths are
		/// clamped at 0.
		/// </summary>
		Rectangle ApplyHorizontalAlignmentIcon(Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, int gapSize) {
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(UnitConverter);
				additionalIndent = LayoutCalculatorBehaviour.ConvertUnit(additionalIndent);
				bounds.X += additionalIndent;
				bounds.Width = Math.Max(0, bounds.Width - additionalIndent - gapSize);
				if (indent > 0)
					bounds.Width = Math.Max(0, bounds.Width - GetIndentValue(indent, DisplayTextIndentType.Normal));
			}
			else if (horizontalAlignment == XlHorizontalAlignment.Center || horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
				int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(UnitConverter);
				additionalIndent = LayoutCalculatorBehaviour.ConvertUnit(additionalIndent);
				bounds.X += additionalIndent / 2;
				bounds.Width = Math.Max(0, bounds.Width - additionalIndent);
			}
			else {
				int indentValue = GetIndentValue(indent, DisplayTextIndentType.Icon);
				bounds.X += indentValue + gapSize;
				bounds.Width = Math.Max(0, bounds.Width - indentValue - gapSize);
			}
			return bounds;
		}

		/// <summary>
		/// Indent width is based on the document's default font, not the cell's font, then
		/// converted by the behaviour.
		/// </summary>
		int GetIndentValue(int indent, DisplayTextIndentType indentType) {
			int indentValue = CellIndentValueBuilder.CreateIndent(UnitConverter, DocumentModel.GetDefaultFontInfo(), indent, indentType);
			return LayoutCalculatorBehaviour.ConvertUnit(indentValue);
		}

		public StringFormat PrepareStringFormat(LayoutTileCell cell) {
			LayoutCellAlignment alignment = cell.DisplayFormat.Alignment;
			// Wrap counts only for text values, so numbers and other values always get a no-wrap
			// format; an alignment outside the ranges built into the table makes the indexer throw
			// KeyNotFoundException.
			int hash = CalculateAlignmentHash(alignment.Horizontal, alignment.Vertical, alignment.WrapText && cell.Value.IsText);
			return stringFormats[hash];
		}

		/// <summary>
		/// The measured size is unrotated; it is projected onto the horizontal for the font's text
		/// rotation before the width is converted.
		/// </summary>
		public int CalculateTextWidth(string text, FontInfo fontInfo, FontCache fontCache) {
			Size size = fontCache.Measurer.MeasureString(text, fontInfo);
			size = RotatedTextUtils.ApplyRotationRelativeHorizon(size, fontInfo.TextRotation);
			return LayoutCalculatorBehaviour.ConvertUnit(size.Width);
		}
	}
}
