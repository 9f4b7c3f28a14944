using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Export.Xls;
using System.Drawing;
using DevExpress.Utils;
#if !SL
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
#else
using DevExpress.Xpf.Office.Utils;
using DevExpress.Xpf.Office.Drawing;
using DevExpress.Xpf.Office.Model;
#endif
namespace DevExpress.XtraSpreadsheet.Model {
	public class DisplayPatternFill {
		public XlPatternType PatternType { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public bool ShouldUseForeColor { get { return PatternType > XlPatternType.Solid; } }
		public bool IsEmpty { get { return PatternType == XlPatternType.None; } }
		public void SetPatternType(DisplayFormatOptions options, XlPatternType value) {
			if (options.HasPatternFillType)
				return;
			this.PatternType = value;
			options.HasPatternFillType = true;
		}
		public void AlwaysSetBackColor(DisplayFormatOptions options, Color value) {
			this.BackColor = value;
			options.HasPatternFillBackColor = true;
		}
		public void AlwaysSetForeColor(DisplayFormatOptions options, Color value) {
			this.ForeColor = value;
			options.HasPatternFillForeColor = true;
		}
		public void SetBackColor(DisplayFormatOptions options, Color value) {
			if (options.HasPatternFillBackColor)
				return;
			this.BackColor = value;
			options.HasPatternFillBackColor = true;
		}
		public void SetForeColor(DisplayFormatOptions options, Color value) {
			if (options.HasPatternFillForeColor)
				return;
			this.ForeColor = value;
			options.HasPatternFillForeColor = true;
		}
		public void SetBackColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex, Color defaultColor) {
			if (options.HasPatternFillBackColor)
				return;
			this.BackColor = DisplayColorBuilder.CalculateColor(documentModel, colorIndex, defaultColor);
			options.HasPatternFillBackColor = true;
		}
		public void SetForeColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex, Color defaultColor) {
			if (options.HasPatternFillForeColor)
				return;
			this.ForeColor = DisplayColorBuilder.CalculateColor(documentModel, colorIndex, defaultColor);
			options.HasPatternFillForeColor = true;
		}
		public void TrySetForeColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex) {
			Color color;
			if (!options.HasPatternFillForeColor && DisplayColorBuilder.TryCalculateColor(documentModel, colorIndex, out color)) {
				this.ForeColor = color;
				options.HasPatternFillForeColor = true;
			}
		}
		public void TrySetBackColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex) {
			Color color;
			if (!options.HasPatternFillBackColor && DisplayColorBuilder.TryCalculateColor(documentModel, colorIndex, out color)) {
				this.BackColor = color;
				options.HasPatternFillBackColor = true;
			}
		}
		public void Finish(DocumentModel documentModel) {
			bool isForeTransparent = DXColor.IsTransparentOrEmpty(ForeColor);
			bool isBackTransparent = DXColor.IsTransparentOrEmpty(BackColor);
			if (PatternType == XlPatternType.None && (!isForeTransparent || !isBackTransparent)) {
				this.PatternType = XlPatternType.Solid;
			}
			if (this.PatternType == XlPatternType.Solid && isBackTransparent) {
				this.BackColor = DisplayColorBuilder.CalculateDefaultBackgroundColor(documentModel);
			}
		}
		public void ApplySkinForeColor(IDocumentModelSkinColorProvider skinColorProvider) {
			if ((skinColorProvider != null) && this.ShouldUseForeColor && DXColor.IsTransparentOrEmpty(this.ForeColor)) {
				this.ForeColor = skinColorProvider.SkinForeColor;
			}
		}
	}
}
