/*
 * Computes a cell's horizontal text indent in layout units. CellIndentValueBuilder picks one of
 * three shared converters by indent type; the base converter scales the indent level by the font's
 * space width, and the pivot and icon converters add a fixed pixel-based amount on top of that.
 */
using System;
using System.Text;
using DevExpress.Office.Model;
using DevExpress.Office.Layout;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// The converters keep no state, so one static instance of each serves every call.
	/// </summary>
	public static class CellIndentValueBuilder {
		static CellIndentValueConverter baseConverter = new CellIndentValueConverter();
		static CellIndentValueConverter pivotConverter = new PivotCellIndentValueConverter();
		static CellIndentValueConverter cfConverter = new ConditionalFormattingIconIndentValueConverter();
		public static int CreateIndent(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent, DisplayTextIndentType indentType) {
			CellIndentValueConverter converter = GetConverter(indentType);
			int result = converter.Convert(layoutUnitConverter, info, baseIndent);
			return result;
		}
		/// <summary>
		/// Pivot and Icon get their own converters; any other value, including unlisted ones, falls
		/// back to the base converter.
		/// </summary>
		static CellIndentValueConverter GetConverter(DisplayTextIndentType indentType) {
			switch (indentType) {
				case DisplayTextIndentType.Pivot:
					return pivotConverter;
				case DisplayTextIndentType.Icon:
					return cfConverter;
				default:
					return baseConverter;
			}
		}
	}
	public class CellIndentValueConverter {
		/// <summary>
		/// Each indent level is three space widths: baseIndent 2 with SpaceWidth 10 gives 2 * 3 *
		/// 10 = 60.
		/// </summary>
		public virtual int Convert(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent) {
			int emSize = info.SpaceWidth;
			return (baseIndent * 3) * emSize;
		}
	}
	public class PivotCellIndentValueConverter : CellIndentValueConverter {
		internal const int ExpandCollapseButtonPixelsSize = 9;
		internal const int ExpandCollapseButtonPixelsPadding = 5;
		/// <summary>
		/// The extra amount is added even when baseIndent is 0, so pivot cells always leave room
		/// for the button.
		/// </summary>
		public override int Convert(DocumentLayoutUnitConverter layoutUnitConverter, FontInfo info, int baseIndent) {
			int baseResult = base.Convert(layoutUnitConverter, info, baseIndent);
			int additionalIndent = GetAdditionalIndent(layoutUnitConverter);
			return baseResult + additionalIndent;
		}
		/// <summary>
		/// 9 pixels of button plus 5 of padding, so 14 pixels are converted to layout units.
		/// </summary>
		protected int GetAdditionalIndent(DocumentLayoutUnitConverter layoutUnitConverter) {
			return layoutUnitConverter.PixelsToLayoutUnits(ExpandCollapseButtonPixelsSize + ExpandCollapseButtonPixelsPadding);
		}
	}
	public class ConditionalFormattingIconIndentValueConverter : CellIndentValueConverter {
		internal const int IconWidth = 16;
		/// <summary>
		/// Public and static so callers can get the 16-pixel icon width alone; it is converted from
		/// 96-DPI pixels using DocumentModel.DpiX.
		/// </summary>
		public static int GetAdditionalIndent(DocumentLayoutUnitConverter layoutUnitConverter) {
			return layoutUnitConverter.Pixels96DPIToLayoutUnits(IconWidth, DocumentModel.DpiX);
		}
		public override int Convert(DocumentLayoutUnitConverter layoutUnitConverter, DevExpress.Office.Drawing.FontInfo info, int baseIndent) {
			int baseResult = base.Convert(layoutUnitConverter, info, baseIndent);
			int additionalIndent = GetAdditionalIndent(layoutUnitConverter);
			return baseResult + additionalIndent;
		}
	}
}
