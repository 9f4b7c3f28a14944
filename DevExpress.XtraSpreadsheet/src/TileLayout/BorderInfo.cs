/*
 * Packs per-edge and diagonal cell border data into small value types and groups them into
 * per-cell and per-range border sets. A SingleBorder stores its line style, owning format kind and
 * a removed flag in one byte, next to a color index. Its CompareTo ranks two borders by that
 * owner/removed priority, then by line weight, then by resolved color, so a caller can decide
 * which of two competing borders wins. DiagonalBorders packs a style with up and down flags in the
 * same way. The border-set classes hold these structs by value, so CopyFrom and Clone give
 * independent copies.
 */
#region Using Directives

using System.Diagnostics;
using System.Drawing;

using DevExpress.Office.Layout;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Layout.Text;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;

#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout {
	[DebuggerDisplay("Owner={Owner} LineStyle={LineStyle} Removed={Removed}")]
	public struct SingleBorder {
		/// <summary>
		/// Byte layout: bits 0-3 hold the line style, bits 4-6 the owner and bit 7 the removed
		/// flag. MaskFormatPriority covers the owner and removed bits together.
		/// </summary>
		const byte MaskStyle = 0x0F;
		const byte MaskFormatOwner = 0x70;
		const byte MaskIsNothing = 0x80;
		const byte MaskFormatPriority = 0xF0;
		const int OffsetBorderOwner = 4;
		byte packedValues;
		int colorIndex;
		public static SingleBorder CreateTableSingleBorder(XlBorderLineStyle style, int colorIndex) {
			return new SingleBorder(style, colorIndex) { Owner = BorderOwner.Table };
		}
		public static SingleBorder CreateCustomTableSingleBorder(XlBorderLineStyle style, int colorIndex) {
			return new SingleBorder(style, colorIndex) { Owner = BorderOwner.CustomTable };
		}
		public static SingleBorder CreateCellSingleBorder(XlBorderLineStyle style, int colorIndex) {
			return new SingleBorder(style, colorIndex) { Owner = BorderOwner.Cell };
		}
		public static SingleBorder CreateCFSingleBorder(XlBorderLineStyle style, int colorIndex) {
			return new SingleBorder(style, colorIndex) { Owner = BorderOwner.ConditionalFormatting };
		}
		public static SingleBorder CreateRemovedBorder() {
			return new SingleBorder() { Removed = true };
		}
		/// <summary>
		/// A default struct has every packed bit zero, which is exactly what Undefined tests.
		/// </summary>
		public static SingleBorder CreateUndefinedBorder() {
			return new SingleBorder();
		}
		SingleBorder(XlBorderLineStyle style, int colorIndex)
			: this() {
			this.LineStyle = style;
			this.colorIndex = colorIndex;
		}
		public XlBorderLineStyle LineStyle {
			get { return (XlBorderLineStyle)(packedValues & MaskStyle); }
			set {
				byte mask = MaskStyle;
				// Clears the old style bits before OR-ing in the new ones, so the owner and
				// removed bits are kept. Style values wider than four bits are cut off.
				packedValues &= (byte)~mask;
				packedValues |= (byte)((byte)value & mask);
			}
		}
		public int ColorIndex { 
			get { return this.colorIndex; }
		}
		public bool Undefined { get { return packedValues == 0; } }
		public BorderOwner Owner {
			get { return (BorderOwner)((packedValues & MaskFormatOwner) >> OffsetBorderOwner); }
			private set {
				byte mask = MaskFormatOwner;
				packedValues &= (byte)~mask;
				// Shifts the owner into bits 4-6; for example, an owner value of 2 becomes 0x20,
				// and any value above 7 loses its high bits.
				packedValues |= (byte)(((byte)value << OffsetBorderOwner) & mask);
			}
		}
		public bool Removed {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskIsNothing); }
			private set { PackedValues.SetBoolBitValue(ref this.packedValues, MaskIsNothing, value); }
		}
		/// <summary>
		/// The value is left unshifted, so the removed bit (0x80) outweighs every owner value (at
		/// most 0x70), and a higher owner outweighs a lower one.
		/// </summary>
		int FormatPriority { get { return packedValues & MaskFormatPriority; } }
		/// <summary>
		/// Orders by priority, then by weight from BorderInfo.LineWeightTable, then by resolved
		/// color. Two removed or two undefined borders compare equal whatever their other fields
		/// hold.
		/// </summary>
		public int CompareTo(SingleBorder other, DocumentModel documentModel) {
			if (Removed && other.Removed)
				return 0;
			if (Undefined && other.Undefined)
				return 0;
			int diff = FormatPriority - other.FormatPriority;
			if (diff != 0)
				return diff;
			diff = BorderInfo.LineWeightTable[LineStyle] - BorderInfo.LineWeightTable[other.LineStyle];
			if (diff != 0)
				return diff;
			return CompareColors(other.ColorIndex, documentModel);
		}
		int CompareColors(int otherColorIndex, DocumentModel documentModel) {
			if (this.colorIndex == otherColorIndex)
				return 0;
			ColorModelInfoCache colorCache = documentModel.Cache.ColorModelInfoCache;
			Palette palette = documentModel.StyleSheet.Palette;
			ThemeDrawingColorCollection themeColors = documentModel.OfficeTheme.Colors;
			Color firstColor = GetColor(this.colorIndex, colorCache, palette, themeColors, documentModel.SkinForeColor);
			Color secondColor = GetColor(otherColorIndex, colorCache, palette, themeColors, documentModel.SkinForeColor);
			// The sign here runs the other way from the earlier steps: the result is positive when
			// the other color's ARGB integer is greater than this one's.
			return secondColor.ToArgb() - firstColor.ToArgb();
		}
		Color GetColor(int colorIndex, ColorModelInfoCache colorCache, Palette palette, ThemeDrawingColorCollection themeColors, Color defaultColor) {
			Color result = colorCache[colorIndex].ToRgb(palette, themeColors);
			// An empty resolved color falls back to the document's skin fore color, so unset
			// colors compare as that color.
			if (DXColor.IsEmpty(result))
				return defaultColor;
			return result;
		}
		/// <summary>
		/// Owner is not compared: two borders with the same style and color index but different
		/// owners are equal. When this border is removed, only whether other is removed matters,
		/// and undefined works the same way.
		/// </summary>
		public bool Equals(SingleBorder other) {
			if (Removed)
				return other.Removed;
			if (Undefined)
				return other.Undefined;
			if (LineStyle != other.LineStyle)
				return false;
			return ColorIndex == other.ColorIndex;
		}
	}
	public struct DiagonalBorders {
		/// <summary>
		/// Bits 0-3 hold the style, bit 4 the up diagonal and bit 5 the down one.
		/// </summary>
		const byte MaskStyle = 0x0F;
		const byte MaskHasUp = 0x10;
		const byte MaskHasDown = 0x20;
		byte packedValues;
		int colorIndex;
		public DiagonalBorders(XlBorderLineStyle style, int colorIndex, bool hasUp, bool hasDown)
			: this() {
			Style = style;
			this.colorIndex = colorIndex;
			HasUp = hasUp;
			HasDown = hasDown;
		}
		/// <summary>
		/// Ignores colorIndex; only the style and the two flags count.
		/// </summary>
		public bool IsEmpty { get { return packedValues == 0; } }
		public int ColorIndex { get { return colorIndex; } }
		public XlBorderLineStyle Style {
			get { return (XlBorderLineStyle)(packedValues & MaskStyle); }
			private set {
				byte mask = MaskStyle;
				packedValues &= (byte)~mask;
				packedValues |= (byte)((byte)value & mask);
			}
		}
		public bool HasUp {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasUp); }
			private set { PackedValues.SetBoolBitValue(ref this.packedValues, MaskHasUp, value); }
		}
		public bool HasDown {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasDown); }
			private set { PackedValues.SetBoolBitValue(ref this.packedValues, MaskHasDown, value); }
		}
	}
	public abstract class LayoutBordersInfo {
		public SingleBorder Top { get; set; }
		public SingleBorder Bottom { get; set; }
		public SingleBorder Left { get; set; }
		public SingleBorder Right { get; set; }
		/// <summary>
		/// SingleBorder is a struct, so each assignment copies the value, and later changes to
		/// other do not reach this set.
		/// </summary>
		public void CopyFrom(LayoutBordersInfo other) {
			this.Top = other.Top;
			this.Bottom = other.Bottom;
			this.Left = other.Left;
			this.Right = other.Right;
		}
	}
	public class CellBordersInfo : LayoutBordersInfo {
		public DiagonalBorders DiagonalBorders { get; set; }
		public void CopyFrom(CellBordersInfo other) {
			base.CopyFrom(other);
			this.DiagonalBorders = other.DiagonalBorders;
		}
		public CellBordersInfo Clone() {
			CellBordersInfo result = new CellBordersInfo();
			result.CopyFrom(this);
			return result;
		}
	}
	public class RangeBordersInfo : LayoutBordersInfo {
		/// <summary>
		/// The inherited CopyFrom does not copy this or Horizontal; it handles only Top, Bottom,
		/// Left and Right.
		/// </summary>
		public SingleBorder Vertical { get; set; }
		public SingleBorder Horizontal { get; set; }
	}
}
