/*
 * Holds compact display-format records for print layout, one per distinct combination of
 * alignment, fill, font and painted conditional formatting. CachedDisplayFormat keeps alignment
 * and conditional-formatting info as objects, but font and fill only as integer indices that
 * GetCachedFont and GetCachedFill resolve against DisplayFormatCache instances. Alignment and font
 * pack their enum values and flags into one int through masks and shifts. Each type overrides
 * Equals and GetHashCode so equal records can be found again in a Dictionary, and each exposes a
 * shared Empty instance made by its parameterless constructor.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// A record stays small because font and fill are indices; two records compare equal when
	/// alignment and conditional-formatting info are equal and both indices match, so the indices
	/// must come from the same caches.
	/// </summary>
	public class CachedDisplayFormat {
		public static CachedDisplayFormat Empty { get { return empty; } }
		static CachedDisplayFormat empty = new CachedDisplayFormat();
		CachedDisplayAlignment alignment = CachedDisplayAlignment.Empty;
		CachedPaintedConditionalFormattingsInfo paintedCFInfo = CachedPaintedConditionalFormattingsInfo.Empty;
		public int FillIndex { get; set; }
		public int FontIndex { get; set; }
		public CachedDisplayAlignment Alignment { get { return alignment; } set { alignment = value; } }
		public CachedPaintedConditionalFormattingsInfo PaintedCFInfo { get { return paintedCFInfo; } set { paintedCFInfo = value; } }
		/// <summary>
		/// FontIndex is used unchecked as a list position, so it must have been returned by this
		/// same cache; an index past the cache's items throws from the underlying List.
		/// </summary>
		public CachedDisplayFont GetCachedFont(DisplayFormatCache<CachedDisplayFont> cache) {
			return cache[FontIndex];
		}
		public CachedDisplayFill GetCachedFill(DisplayFormatCache<CachedDisplayFill> cache) {
			return cache[FillIndex];
		}
		public override bool Equals(object obj) {
			CachedDisplayFormat info = obj as CachedDisplayFormat;
			if (info == null)
				return false;
			return
				this.alignment.Equals(info.alignment) &&
				this.paintedCFInfo.Equals(info.paintedCFInfo) &&
				this.FillIndex == info.FillIndex &&
				this.FontIndex == info.FontIndex;
		}
		/// <summary>
		/// Combines the same four values that Equals compares, so equal records always get equal
		/// hashes.
		/// </summary>
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(
				 this.FillIndex,
				 this.alignment.GetHashCode(),
				 this.paintedCFInfo.GetHashCode(),
				 this.FontIndex);
		}
	}
	#region Fill
	public class CachedDisplayFill {
		public static CachedDisplayFill Empty { get { return empty; } }
		static CachedDisplayFill empty = new CachedDisplayFill();
		/// <summary>
		/// -1 marks "no gradient"; HasGradientFill tests for an index above -1.
		/// </summary>
		public CachedDisplayFill() {
			GradientFillIndex = -1;
		}
		public XlPatternType PatternType { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public int GradientFillIndex { get; set; }
		public bool IsDifferential { get; set; }
		public bool HasGradientFill { get { return GradientFillIndex > -1; } }
		/// <summary>
		/// True only for pattern types whose numeric value is above Solid, so both None and Solid
		/// count as no pattern.
		/// </summary>
		public bool HasPatternFill { get { return PatternType > XlPatternType.Solid; } }
		/// <summary>
		/// A solid or patterned fill is not empty; only pattern None with no gradient index is.
		/// </summary>
		public bool IsEmpty { get { return PatternType == XlPatternType.None && !HasGradientFill; } }
		public override bool Equals(object obj) {
			CachedDisplayFill fill = obj as CachedDisplayFill;
			if (fill == null)
				return false;
			return
				this.PatternType == fill.PatternType &&
				this.BackColor == fill.BackColor &&
				this.ForeColor == fill.ForeColor &&
				this.GradientFillIndex == fill.GradientFillIndex &&
				this.IsDifferential == fill.IsDifferential;
		}
		/// <summary>
		/// Only the pattern and the two colors are hashed, so fills that differ only in gradient
		/// index or IsDifferential share a hash while Equals still tells them apart.
		/// </summary>
		public override int GetHashCode() {
			return
				HashCodeCalculator.CalcHashCode32((int)this.PatternType, this.BackColor.ToArgb(), this.ForeColor.ToArgb());
		}
	}
	#endregion
	#region Alignment
	public class CachedDisplayAlignment {
		public static CachedDisplayAlignment Empty { get { return empty; } }
		static CachedDisplayAlignment empty = new CachedDisplayAlignment();
		#region masks
		/// <summary>
		/// Bit layout of packedValues: bits 0–2 horizontal, 3–5 vertical, 6 wrap, 7 shrink to fit,
		/// 8–15 indent, 16–18 initial horizontal, 19–21 initial vertical; each offset equals the
		/// lowest set bit of its mask.
		/// </summary>
		const int OffsetVertical = 3;
		const int OffsetIndent = 8;
		const int OffsetInitialHorizontal = 16;
		const int OffsetInitialVertical = 19;
		const int MaskHorizontal = 0x07;
		const int MaskVertical = 0x38;
		const int MaskWrapText = 0x40;
		const int MaskShrinkToFit = 0x80;
		const int MaskIndent = 0xff00;
		const int MaskInitialHorizontal = 0x70000;
		const int MaskInitialVertical = 0x380000;
		#endregion
		int packedValues;
		int textRotation;
		/// <summary>
		/// Each setter clears its field's bits, then ORs in the shifted value cut to the mask, so a
		/// value too wide loses its high bits: horizontal 9 is stored as 9 &amp; 7 = 1.
		/// </summary>
		public XlHorizontalAlignment Horizontal { get { return (XlHorizontalAlignment)(packedValues & MaskHorizontal); } set { packedValues &= ~MaskHorizontal; packedValues |= ((int)value) & MaskHorizontal; } }
		public XlVerticalAlignment Vertical { get { return (XlVerticalAlignment)((packedValues & MaskVertical) >> OffsetVertical); } set { packedValues &= ~MaskVertical; packedValues |= ((int)value << OffsetVertical) & MaskVertical; } }
		/// <summary>
		/// Setting an initial value also sets the current one, so both start equal; a later
		/// Horizontal change leaves the initial value untouched.
		/// </summary>
		public XlHorizontalAlignment InitialHorizontal { get { return (XlHorizontalAlignment)((packedValues & MaskInitialHorizontal) >> OffsetInitialHorizontal); } set { packedValues &= ~MaskInitialHorizontal; packedValues |= ((int)value << OffsetInitialHorizontal) & MaskInitialHorizontal; Horizontal = value; } }
		public XlVerticalAlignment InitialVertical { get { return (XlVerticalAlignment)((packedValues & MaskInitialVertical) >> OffsetInitialVertical); } set { packedValues &= ~MaskInitialVertical; packedValues |= ((int)value << OffsetInitialVertical) & MaskInitialVertical; Vertical = value; } }
		public bool WrapText { get { return GetBooleanValue(MaskWrapText); } set { SetBooleanValue(MaskWrapText, value); } }
		public bool ShrinkToFit { get { return GetBooleanValue(MaskShrinkToFit); } set { SetBooleanValue(MaskShrinkToFit, value); } }
		/// <summary>
		/// Indent 3 is stored as 3 &lt;&lt; 8 = 0x300; the eight-bit field holds the full byte
		/// range 0–255.
		/// </summary>
		public byte Indent { get { return (byte)((packedValues & MaskIndent) >> OffsetIndent); } set { packedValues &= ~MaskIndent; packedValues |= (value << OffsetIndent) & MaskIndent; } }
		public int TextRotation { get { return textRotation; } set { textRotation = value; } }
		/// <summary>
		/// Copying this word copies every packed field at once, but TextRotation is kept apart and
		/// is not included.
		/// </summary>
		public int PackedValues { get { return packedValues; } set { packedValues = value; } }
		bool GetBooleanValue(int mask) {
			return ((packedValues & mask) != 0);
		}
		void SetBooleanValue(int mask, bool value) {
			if (value)
				this.packedValues |= mask;
			else
				this.packedValues &= ~mask;
		}
		public override bool Equals(object obj) {
			CachedDisplayAlignment alignment = obj as CachedDisplayAlignment;
			if (alignment == null)
				return false;
			return
				this.packedValues == alignment.packedValues &&
				this.textRotation == alignment.textRotation;
		}
		/// <summary>
		/// Only the packed word is hashed; textRotation takes part in Equals alone, which keeps
		/// equal objects hashing alike.
		/// </summary>
		public override int GetHashCode() {
			return this.packedValues;
		}
	}
	#endregion
	#region Font
	public class CachedDisplayFont {
		public static CachedDisplayFont Empty { get { return empty; } }
		static CachedDisplayFont empty = new CachedDisplayFont();
		/// <summary>
		/// Bit layout of packedValues: bits 0–5 underline, 6–7 scheme style, 8 bold, 9 italic, 10
		/// strikethrough, 11–12 script, 13 ApplyCFFontColor.
		/// </summary>
		const int OffsetSchemeStyle = 6;
		const int OffsetScript = 11;
		const int MaskUnderline = 0x3F;
		const int MaskSchemeStyle = 0xC0;
		const int MaskBold = 0x100;
		const int MaskItalic = 0x200;
		const int MaskStrikeThrough = 0x400;
		const int MaskScript = 0x1800;
		const int MaskApplyCFFontColor = 0x2000;
		Color color;
		int packedValues;
		string name;
		double size;
		int textRotation;
		public XlUnderlineType Underline { get { return (XlUnderlineType)(packedValues & MaskUnderline); } set { packedValues &= ~MaskUnderline; packedValues |= ((int)value) & MaskUnderline; } }
		public XlFontSchemeStyles SchemeStyle { get { return (XlFontSchemeStyles)((packedValues & MaskSchemeStyle) >> OffsetSchemeStyle); } set { packedValues &= ~MaskSchemeStyle; packedValues |= ((int)value << OffsetSchemeStyle) & MaskSchemeStyle; } }
		public XlScriptType Script { get { return (XlScriptType)((packedValues & MaskScript) >> OffsetScript); } set { packedValues &= ~MaskScript; packedValues |= ((int)value << OffsetScript) & MaskScript; } }
		public bool Bold { get { return GetBooleanValue(MaskBold); } set { SetBooleanValue(MaskBold, value); } }
		public bool Italic { get { return GetBooleanValue(MaskItalic); } set { SetBooleanValue(MaskItalic, value); } }
		public bool StrikeThrough { get { return GetBooleanValue(MaskStrikeThrough); } set { SetBooleanValue(MaskStrikeThrough, value); } }
		public string Name { get { return name; } set { name = value; } }
		public double Size { get { return size; } set { size = value; } }
		public Color Color { get { return color; } set { color = value; } }
		public int TextRotation { get { return textRotation; } set { textRotation = value; } }
		public bool ApplyCFFontColor { get { return GetBooleanValue(MaskApplyCFFontColor); } set { SetBooleanValue(MaskApplyCFFontColor, value); } }
		protected internal int PackedValues { get { return packedValues; } set { packedValues = value; } }
		bool GetBooleanValue(int mask) {
			return ((packedValues & mask) != 0);
		}
		void SetBooleanValue(int mask, bool value) {
			if (value)
				this.packedValues |= mask;
			else
				this.packedValues &= ~mask;
		}
		/// <summary>
		/// Unset values count as matching the default: a zero packed word, a transparent or empty
		/// color, a null or empty name and a zero size; for example name "" with size 0 is default,
		/// but setting Bold makes the word nonzero so it is not.
		/// </summary>
		protected internal bool IsDefault(RunFontInfo defaultInfo) {
			if (this.packedValues == 0 && DXColor.IsTransparentOrEmpty(this.color) &&
				(string.IsNullOrEmpty(this.name) || string.Compare(this.name, defaultInfo.Name) == 0) &&
				(this.size == 0 || this.size == defaultInfo.Size) &&
				this.textRotation == 0)
				return true;
			return false;
		}
		/// <summary>
		/// A default font maps to the font of the style sheet's default cell format; otherwise the
		/// font is looked up from name, size, bold, italic, script, strikethrough, underline and
		/// rotation, so color, scheme style and ApplyCFFontColor do not affect which FontInfo is
		/// returned.
		/// </summary>
		public FontInfo CreateFontInfo(DocumentModel documentModel) {
			if (IsDefault(documentModel.Cache.FontInfoCache.DefaultItem)) 
				return documentModel.StyleSheet.DefaultCellFormat.FontInfo.GetFontInfo(documentModel);
			int index = RunFontInfo.GetFontInfoIndex(documentModel, name, size, Bold, Italic, Script, StrikeThrough, Underline, textRotation);
			return documentModel.FontCache[index];
		}
		public override bool Equals(object obj) {
			CachedDisplayFont font = obj as CachedDisplayFont;
			if (font == null)
				return false;
			return
				this.packedValues == font.packedValues &&
				this.color.Equals(font.Color) &&
				this.name == font.name &&
				this.size == font.Size &&
				this.textRotation == font.TextRotation;
		}
		public override int GetHashCode() {
			// Null and empty names both hash to 0; Equals compares them with == and treats them as
			// different, which a shared hash permits.
			int nameHashCode = string.IsNullOrEmpty(name) ? 0 : name.GetHashCode();
			return
				HashCodeCalculator.CalcHashCode32(this.packedValues, this.color.ToArgb(), nameHashCode, this.size.GetHashCode(), this.textRotation);
		}
		/// <summary>
		/// A number-format color wins unless ApplyCFFontColor is set or that color is transparent
		/// or empty; then the font's own color is used, and if the chosen color is transparent or
		/// empty the skin fore color is returned. For example, a red number-format color with the
		/// flag clear gives red; with the flag set and no font color, the skin color.
		/// </summary>
		public Color GetTextColor(IDocumentModelSkinColorProvider skinColorProvider, Color numberFormatColor) {
			Color color;
			if (!this.ApplyCFFontColor && !DXColor.IsTransparentOrEmpty(numberFormatColor))
				color = numberFormatColor;
			else
				color = this.color;
			return DXColor.IsTransparentOrEmpty(color) ? skinColorProvider.SkinForeColor : color;
		}
	}
	#endregion
	#region CachedPaintedConditionalFormattingsInfo
	/// <summary>
	/// Indices point into the worksheet's ConditionalFormattings list, with -1 meaning none;
	/// ShowValues starts true.
	/// </summary>
	public class CachedPaintedConditionalFormattingsInfo {
		static CachedPaintedConditionalFormattingsInfo empty = new CachedPaintedConditionalFormattingsInfo();
		public static CachedPaintedConditionalFormattingsInfo Empty { get { return empty; } }
		public CachedPaintedConditionalFormattingsInfo() {
			DataBarIndex = -1;
			IconSetIndex = -1;
			ShowValues = true;
		}
		public int DataBarIndex { get; set; }
		public int IconSetIndex { get; set; }
		public bool ShowValues { get; set; }
		public bool HasIconSet { get { return IconSetIndex >= 0; } }
		public bool HasDataBar { get { return DataBarIndex >= 0; } }
		/// <summary>
		/// Room for an icon beside the text is needed only when an icon set exists and values are
		/// still shown.
		/// </summary>
		public bool HasIconSetIndent { get { return HasIconSet && ShowValues; } }
		public override bool Equals(object obj) {
			CachedPaintedConditionalFormattingsInfo info = obj as CachedPaintedConditionalFormattingsInfo;
			if (info == null)
				return false;
			return
				this.DataBarIndex == info.DataBarIndex &&
				this.IconSetIndex == info.IconSetIndex &&
				this.ShowValues == info.ShowValues;
		}
		/// <summary>
		/// Returns null when there is no icon-set index or when the formatting at that index is not
		/// an icon set, because of the as-cast.
		/// </summary>
		public IconSetConditionalFormatting GetIconSet(Worksheet sheet) {
			return GetCFCore(sheet, IconSetIndex) as IconSetConditionalFormatting;
		}
		public DataBarConditionalFormatting GetDataBar(Worksheet sheet) {
			return GetCFCore(sheet, DataBarIndex) as DataBarConditionalFormatting;
		}
		ConditionalFormatting GetCFCore(Worksheet sheet, int index) {
			if (index < 0)
				return null;
			return sheet.ConditionalFormattings[index];
		}
		/// <summary>
		/// ShowValues is mapped to 1 or 0 so that it can be hashed together with the two indices.
		/// </summary>
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(DataBarIndex, IconSetIndex, ShowValues ? 1 : 0);
		}
	}
	#endregion
}
