using System;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Utils;
#if !DXPORTABLE
using DevExpress.XtraPrinting;
#else
using DevExpress.XtraSpreadsheet.Compatibility.System.Drawing;
#endif
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region TextBoundsCalculator
	public static class TextBoundsCalculator {
		public static Rectangle CreateTextBounds(DocumentModel documentModel, DocumentLayoutCache cache, Rectangle bounds, CachedDisplayAlignment alignment, DisplayTextIndentType indentType, FontInfo fontInfo, XlScriptType fontScript) {
			Rectangle result = bounds;
			result.X += cache.TwoPixelsPadding;
			int originalWidth = bounds.Width;
			result.Width = Math.Max(0, originalWidth - cache.FourPixelsPadding);
			byte actualIndent = Math.Max((byte)0, alignment.Indent);
			result = ApplyHorizontalAlignment(documentModel, result, alignment.Horizontal, actualIndent, indentType);
			result.Y += CalculateSubscriptOrSuperScriptOffset(documentModel, fontInfo, fontScript, alignment.Vertical);
			return result;
		}
		public static int CalculateSubscriptOrSuperScriptOffset(DocumentModel documentModel, FontInfo fontInfo, XlScriptType script, XlVerticalAlignment alignment) {
			switch (script) {
				case XlScriptType.Baseline:
					return 0;
				case XlScriptType.Subscript:
					return CalculateSubscriptOrSuperScriptOffsetCore(documentModel, fontInfo, alignment, fontInfo.SubscriptOffset.Y);
				case XlScriptType.Superscript:
					return CalculateSubscriptOrSuperScriptOffsetCore(documentModel, fontInfo, alignment, fontInfo.SuperscriptOffset.Y);
				default: {
						Exceptions.ThrowInternalException();
						return 0;
					}
			}
		}
		static int CalculateSubscriptOrSuperScriptOffsetCore(DocumentModel documentModel, FontInfo fontInfo, XlVerticalAlignment alignment, int offset) {
			switch (alignment) {
				case XlVerticalAlignment.Center:
					return offset - (fontInfo.GetBaseDescent(documentModel) - fontInfo.GetBaseAscentAndFree(documentModel) + fontInfo.AscentAndFree - fontInfo.Descent) / 2;
				case XlVerticalAlignment.Bottom:
					return offset + fontInfo.Descent - fontInfo.GetBaseDescent(documentModel);
				default:
					return offset - fontInfo.AscentAndFree + fontInfo.GetBaseAscentAndFree(documentModel);
			}
		}
		public static Rectangle ApplyHorizontalAlignment(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent, DisplayTextIndentType indentType) { 
			switch (indentType) {
				case DisplayTextIndentType.Pivot:
					return ApplyHorizontalAlignmentPivot(documentModel, bounds, horizontalAlignment, indent);
				case DisplayTextIndentType.Icon:
					return ApplyHorizontalAlignmentIcon(documentModel, bounds, horizontalAlignment, indent);
				default:
					return ApplyHorizontalAlignmentNormal(documentModel, bounds, horizontalAlignment, indent);
			}
		}
		static Rectangle ApplyHorizontalAlignmentNormal(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			if (indent == 0)
				return bounds;
			Rectangle result = bounds;
			int indentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				result.Width -= indentValue;
			}
			else if (horizontalAlignment != XlHorizontalAlignment.Center && horizontalAlignment != XlHorizontalAlignment.CenterContinuous) {
				result.X += indentValue;
				result.Width -= indentValue;
			}
			return result;
		}
		static Rectangle ApplyHorizontalAlignmentPivot(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			Rectangle result = bounds;
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				if (indent > 0) {
					result.Width -= GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
				}
			}
			else {
				int indentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Pivot);
				if (horizontalAlignment == XlHorizontalAlignment.Center ||
					horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
					result.X += indentValue / 2;
				}
				else {
					result.X += indentValue;
					result.Width -= indentValue;
				}
			}
			return result;
		}
		static Rectangle ApplyHorizontalAlignmentIcon(DocumentModel documentModel, Rectangle bounds, XlHorizontalAlignment horizontalAlignment, int indent) {
			Rectangle result = bounds;
			if (horizontalAlignment == XlHorizontalAlignment.Right) {
				int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(documentModel.LayoutUnitConverter);
				result.X += additionalIndent;
				result.Width -= additionalIndent;
				if (indent > 0)
					result.Width -= GetIndentValue(documentModel, indent, DisplayTextIndentType.Normal);
			}
			else {
				if (horizontalAlignment == XlHorizontalAlignment.Center ||
					horizontalAlignment == XlHorizontalAlignment.CenterContinuous) {
					int additionalIndent = ConditionalFormattingIconIndentValueConverter.GetAdditionalIndent(documentModel.LayoutUnitConverter);
					result.X += additionalIndent / 2;
					result.Width -= additionalIndent;
				}
				else {
					int indentValue = GetIndentValue(documentModel, indent, DisplayTextIndentType.Icon);
					result.X += indentValue;
					result.Width -= indentValue;
				}
			}
			return result;
		}
		static int GetIndentValue(DocumentModel documentModel, int indent, DisplayTextIndentType indentType) {
			return CellIndentValueBuilder.CreateIndent(documentModel.LayoutUnitConverter, documentModel.GetDefaultFontInfo(), indent, indentType);
		}
	}
	#endregion
}
