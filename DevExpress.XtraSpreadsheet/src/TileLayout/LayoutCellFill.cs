/*
 * Describes the fill behind a layout cell, as a gradient or as a pattern with back and fore
 * colors. A pattern fill is built from a model FillInfo either as a whole cell format, or by
 * layering a differential format over it. The skin methods swap in skin colors where a color is
 * empty or transparent.
 */
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region LayoutCellFill
	public class LayoutCellFill {
		public LayoutCellPatternFill PatternFill { get; set; }
		public DisplayGradientFill GradientFill { get; set; }
		public bool IsVisible {
			// Since && binds tighter than ||, the fill is visible when a gradient is set, or when
			// a pattern exists whose type is not None.
			get { return GradientFill != null || PatternFill != null && PatternFill.PatternType != XlPatternType.None; }
		}
		public LayoutCellFill Clone() {
			LayoutCellFill result = new LayoutCellFill();
			// The gradient reference is shared with the copy; only the pattern fill is cloned.
			result.GradientFill = this.GradientFill;
			if (this.PatternFill != null)
				result.PatternFill = this.PatternFill.Clone();
			return result;
		}
	}
	#endregion
	#region LayoutCellPatternFill
	public class LayoutCellPatternFill {
		public XlPatternType PatternType { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public ModelFillType FillType { get { return ModelFillType.Pattern; } }
		/// <summary>
		/// Only parts whose apply flags are set change. If the pattern ends up None, as when the
		/// flags set only colors, restoredPatternType is used so those colors can still show.
		/// </summary>
		public void DifferentialFormatUpdate(FillInfo sourceFill, DifferentialFormatSecondFlags sourceFlags, XlPatternType restoredPatternType, DocumentModel documentModel) {
			if (sourceFlags.ApplyFillPatternType) {
				PatternType = sourceFill.PatternType;
				// An explicit None pattern stops here and leaves the colors as they were.
				if (PatternType == XlPatternType.None)
					return;
				ForeColor = Color.Empty;
			}
			if (sourceFlags.ApplyFillForeColor)
				this.ForeColor = CalculateColor(documentModel, sourceFill.ForeColorIndex);
			if (sourceFlags.ApplyFillBackColor)
				this.BackColor = CalculateColor(documentModel, sourceFill.BackColorIndex);
			if (PatternType == XlPatternType.None)
				PatternType = restoredPatternType;
		}
		public void CellFormatUpdate(FillInfo sourceFill, bool existed, DocumentModel documentModel) {
			XlPatternType type = sourceFill.PatternType;
			this.PatternType = type;
			// Solid fills swap roles: the model fore color index feeds BackColor and the back
			// color index feeds ForeColor.
			if(type == XlPatternType.Solid) {
				this.BackColor = CalculateSolidBackColor(documentModel, sourceFill.ForeColorIndex);
				this.ForeColor = CalculateColor(documentModel, sourceFill.BackColorIndex);
				return;
			}
			// When the fill already existed and has no pattern, its earlier colors are kept.
			if (type == XlPatternType.None && existed)
				return;
			this.ForeColor = CalculateColor(documentModel, sourceFill.ForeColorIndex);
			this.BackColor = CalculateColor(documentModel, sourceFill.BackColorIndex);
		}
		private Color CalculateColor(DocumentModel documentModel, int colorIndex) {
			return DisplayColorBuilder.CalculateColor(documentModel, colorIndex, Color.Empty);
		}
		private Color CalculateSolidBackColor(DocumentModel documentModel, int colorIndex) {
            // Looks the index up in the document's color cache: empty gives transparent, automatic
            // gives empty, and any other color becomes RGB through the palette and theme colors.
            DevExpress.Office.Model.ColorModelInfo color = ((DevExpress.Office.UniqueItemsCache<DevExpress.Office.Model.ColorModelInfo>)documentModel.Cache.ColorModelInfoCache)[colorIndex];
			if (color.IsEmpty)
				return DXColor.Transparent;
			if (color.Auto)
				return DXColor.Empty;
			return color.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
		}
		public Color GetBackColorByApplyingSkinColors(IDocumentModelSkinColorProvider skinColorProvider) {
			// An empty back color falls back to the skin back color, a transparent one to the skin
			// fore color; with no provider BackColor is returned as is.
			if (DXColor.IsEmpty(BackColor)) {
				if (skinColorProvider != null)
					return skinColorProvider.SkinBackColor;
			}
			else
				if (DXColor.IsTransparentColor(BackColor) && skinColorProvider != null)
					return skinColorProvider.SkinForeColor;
			return BackColor;
		}
		public Color GetForeColorByApplyingSkinColors(IDocumentModelSkinColorProvider skinColorProvider) {
			if (DXColor.IsTransparentOrEmpty(ForeColor) && skinColorProvider != null)
				return skinColorProvider.SkinForeColor;
			return ForeColor;
		}
		public LayoutCellPatternFill Clone() {
			LayoutCellPatternFill result = new LayoutCellPatternFill();
			result.PatternType = this.PatternType;
			result.ForeColor = this.ForeColor;
			result.BackColor = this.BackColor;
			return result;
		}
	}
	#endregion
}
