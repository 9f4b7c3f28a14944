using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.Utils;
#if !SL
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
#else
using DevExpress.Xpf.Office.Model;
using DevExpress.Xpf.Office.Drawing;
#endif
namespace DevExpress.XtraSpreadsheet.Model {
	public class DisplayDiagonalBorders {
		#region Static members
		static DisplayDiagonalBorders empty = new DisplayDiagonalBorders();
		public static DisplayDiagonalBorders Empty { get { return empty; } }
		public static DisplayDiagonalBorders Create(DocumentModel documentModel, BorderInfo border) {
			XlBorderLineStyle lineStyle = border.DiagonalLineStyle;
			if (lineStyle == XlBorderLineStyle.None)
				return empty;
			bool hasUp = border.DiagonalUp;
			bool hasDown = border.DiagonalDown;
			if (!hasUp && !hasDown)
				return empty;
			DisplayDiagonalBorders result = new DisplayDiagonalBorders();
			result.HasUp = hasUp;
			result.HasDown = hasDown;
			result.Style = lineStyle;
			result.Color = DisplayColorBuilder.CalculateColor(documentModel, border.DiagonalColorIndex, DXColor.Empty);
			return result;
		}
		#endregion
		const byte MaskStyle = 0x0F;
		const byte MaskHasUp = 0x10;
		const byte MaskHasDown = 0x20;
		byte packedValues;
		Color color;
		public byte PackedValues { get { return packedValues; } set { packedValues = value; } }
		public bool IsEmpty { get { return packedValues == 0 && DXColor.IsTransparentOrEmpty(color); } }
		public Color Color { get { return color; } set { color = value; } }
		public XlBorderLineStyle Style {
			get { return (XlBorderLineStyle)(packedValues & MaskStyle); }
			set {
				byte mask = MaskStyle;
				packedValues &= (byte)(~mask);
				packedValues |= (byte)((byte)value & mask);
			}
		}
		public bool HasUp { get { return GetBooleanValue(MaskHasUp); } set { SetBooleanValue(MaskHasUp, value); } }
		public bool HasDown { get { return GetBooleanValue(MaskHasDown); } set { SetBooleanValue(MaskHasDown, value); } }
		bool GetBooleanValue(byte mask) {
			return (packedValues & mask) != 0;
		}
		void SetBooleanValue(byte mask, bool value) {
			if (value)
				packedValues |= mask;
			else {
				packedValues &= (byte)~mask;
			}
		}
		public void ApplySkinColor(IDocumentModelSkinColorProvider skinColorProvider) {
			if (!this.HasDown && !this.HasUp)
				return;
			if (this.Style == XlBorderLineStyle.None)
				return;
			if (skinColorProvider == null)
				return;
			if (DXColor.IsTransparentOrEmpty(this.Color))
				this.Color = skinColorProvider.SkinForeColor;
		}
	}
}
