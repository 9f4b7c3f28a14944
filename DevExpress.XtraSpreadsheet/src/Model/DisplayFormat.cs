/*
 * Holds a cell's font as resolved for drawing, plus a container that groups font, fill, alignment,
 * diagonal borders and painted conditional format info. Underline, scheme style, script, bold,
 * italic, strike-through and a conditional format color marker are packed into one integer. Name,
 * size, rotation and color are plain fields. The Set methods that take DisplayFormatOptions write
 * a value only while its option flag is clear and then set that flag, so the first source to
 * supply a property keeps it. Finish fills in the name and size and may reset rotation.
 */
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region DisplayFont
	public class DisplayFont {
		/// <summary>
		/// Bit layout of packedValues: underline uses bits 0–5, scheme style 6–7, bold 8, italic 9,
		/// strike-through 10, script 11–12, and the conditional format color marker 13.
		/// </summary>
		const int OffsetSchemeStyle = 6;
		const int OffsetScript = 11;
		const int MaskUnderline =			0x00000003F;
		const int MaskSchemeStyle =			0x0000000C0;
		const int MaskBold =				0x000000100;
		const int MaskItalic =				0x000000200;
		const int MaskStrikeThrough =		0x000000400;
		const int MaskScript =				0x000001800;
		const int MaskApplyCFFontColor =	0x000002000;
		System.Drawing.Color color;
		int packedValues;
		string name;
		double size;
		int textRotation;
		public XlUnderlineType Underline {
			get { return (XlUnderlineType)(packedValues & MaskUnderline); }
			set {
				packedValues &= ~MaskUnderline;
				// Values wider than six bits are cut down by the mask.
				packedValues |= ((int)value) & MaskUnderline;
			}
		}
		public XlFontSchemeStyles SchemeStyle {
			get { return (XlFontSchemeStyles)((packedValues & MaskSchemeStyle) >> OffsetSchemeStyle); }
			set {
				packedValues &= ~MaskSchemeStyle;
				// For example, value 2 shifts to 0x80 and survives the 0xC0 mask, while value 4
				// shifts to 0x100 and is masked away to 0.
				packedValues |= ((int)value << OffsetSchemeStyle) & MaskSchemeStyle;
			}
		}
		public XlScriptType Script {
			get { return (XlScriptType)((packedValues & MaskScript) >> OffsetScript); }
			set {
				packedValues &= ~MaskScript;
				// The shift binds tighter than &, so the value is shifted first and then masked.
				packedValues |= (int)value << OffsetScript & MaskScript;
			}
		}
		public bool Bold {
			get { return GetBooleanValue(MaskBold); }
			set { SetBooleanValue(MaskBold, value); }
		}
		public bool Italic {
			get { return GetBooleanValue(MaskItalic); }
			set { SetBooleanValue(MaskItalic, value); }
		}
		public bool StrikeThrough {
			get { return GetBooleanValue(MaskStrikeThrough); }
			set { SetBooleanValue(MaskStrikeThrough, value); }
		}
		public string Name { get { return name; } set { name = value; } }
		public double Size { get { return size; } set { size = value; } }
		public int TextRotation { get { return textRotation; } set { textRotation = value; } }
		public System.Drawing.Color Color { get { return color; } set { color = value; } }
		/// <summary>
		/// ConditionalFormatDisplayFormatUpdater sets this when it supplies a font color, and
		/// GetTextColor then ignores the number format color.
		/// </summary>
		public bool ApplyCFFontColor { get { return GetBooleanValue(MaskApplyCFFontColor); } set { SetBooleanValue(MaskApplyCFFontColor, value); } }
		public int PackedValues { get { return packedValues; } }
		public void SetBold(DisplayFormatOptions options, bool value) {
			// The first writer wins: once HasFontBold is set, later calls change nothing. The
			// other option-taking setters follow the same rule.
			if(!options.HasFontBold) {
				Bold = value;
				options.HasFontBold = true;
			}
		}
		public void SetItalic(DisplayFormatOptions options, bool value) {
			if(!options.HasFontItalic) {
				Italic = value;
				options.HasFontItalic = true;
			}
		}
		public void SetStrikeThrough(DisplayFormatOptions options, bool value) {
			if(!options.HasFontStrikeThrough) {
				StrikeThrough = value;
				options.HasFontStrikeThrough = true;
			}
		}
		public void SetUnderline(DisplayFormatOptions options, XlUnderlineType value) {
			if(!options.HasFontUnderline) {
				Underline = value;
				options.HasFontUnderline = true;
			}
		}
		public void SetSize(DisplayFormatOptions options, double value) {
			if(!options.HasFontSize) {
				this.size = value;
				options.HasFontSize = true;
			}
		}
		public void SetTextRotation(DisplayFormatOptions options, int value) {
			if(!options.HasAlignmentTextRotation) {
				this.textRotation = value;
				options.HasAlignmentTextRotation = true;
			}
		}
		/// <summary>
		/// Sets the rotation without checking or setting the option flag.
		/// </summary>
		public void SetTextRotationCore(int value) {
			this.textRotation = value;
		}
		public void SetName(DisplayFormatOptions options, string value) {
			if(!options.HasFontName) {
				this.name = value;
				options.HasFontName = true;
			}
		}
		public void SetSchemeStyle(DisplayFormatOptions options, XlFontSchemeStyles value) {
			if(!options.HasFontSchemeStyle) {
				SchemeStyle = value;
				options.HasFontSchemeStyle = true;
			}
		}
		public void SetScript(DisplayFormatOptions options, XlScriptType value) {
			if(!options.HasFontScript) {
				Script = value;
				options.HasFontScript = true;
			}
		}
		public void SetColor(DisplayFormatOptions options, System.Drawing.Color value) {
			if(!options.HasFontColor) {
				this.color = value;
				options.HasFontColor = true;
			}
		}
		public void TrySetColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex) {
			System.Drawing.Color color;
			// The flag is set only when the index resolves to a real color, so a later source can
			// still supply one.
			if(!options.HasFontColor && DisplayColorBuilder.TryCalculateColor(documentModel, colorIndex, out color)) {
				this.color = color;
				options.HasFontColor = true;
			}
		}
		public void SetColor(DocumentModel documentModel, DisplayFormatOptions options, int colorIndex, System.Drawing.Color defaultColor) {
			// Unlike TrySetColor, this always sets the flag, falling back to defaultColor when the
			// index does not resolve.
			if(!options.HasFontColor) {
				this.color = DisplayColorBuilder.CalculateColor(documentModel, colorIndex, defaultColor);
				options.HasFontColor = true;
			}
		}
		bool GetBooleanValue(int mask) {
			return (packedValues & mask) != 0;
		}
		void SetBooleanValue(int mask, bool value) {
			if(value) {
				packedValues |= mask;
			}
			else {
				packedValues &= ~mask;
			}
		}
		protected internal bool IsDefault(RunFontInfo defaultInfo) {
			// The font counts as default when no packed bits are set, the color is not visible,
			// the name and size are absent or equal to the default font's, and there is no
			// rotation.
			return packedValues == 0 && DevExpress.Utils.DXColor.IsTransparentOrEmpty(color) && 
				(string.IsNullOrEmpty(name) || string.Compare(name, defaultInfo.Name) == 0) &&
				(size == 0 || size == defaultInfo.Size) && 
				textRotation == 0;
		}
		public FontInfo CreateFontInfo(DocumentModel documentModel) {
			// A default font reuses the style sheet's default cell font instead of looking one up
			// by its properties.
			if(IsDefault(documentModel.Cache.FontInfoCache.DefaultItem))
				return documentModel.StyleSheet.DefaultCellFormat.FontInfo.GetFontInfo(documentModel);
			int index = RunFontInfo.GetFontInfoIndex(documentModel, name, size, Bold, Italic, Script, StrikeThrough, Underline, TextRotation); 
			return documentModel.FontCache[index];
		}
		public void Finish(DocumentModel documentModel, DisplayFormatOptions options, int numberFormatIndex) {
			XlFontSchemeStyles schemeStyle = SchemeStyle;
			// A theme scheme style replaces any explicit name with the theme typeface for the
			// document culture.
			if(schemeStyle != XlFontSchemeStyles.None)
				this.name = documentModel.OfficeTheme.FontScheme.GetTypeface(schemeStyle, documentModel.Culture);
			RunFontInfo defaultFont = documentModel.Cache.FontInfoCache.DefaultItem;
			// A size of 0 or less, or an empty name, takes the default font's value.
			if(size <= 0)
				this.size = defaultFont.Size;
			if(string.IsNullOrEmpty(name))
				this.name = defaultFont.Name;
			// When the active sheet shows formulas and the cell is not empty, rotation is reset if
			// the cell has a formula. It is also reset if the value is neither inline text nor a
			// shared string and the option to keep cell alignment is off.
			if(options.CellValueType != VariantValueType.Empty && documentModel.ActiveSheet != null && documentModel.ActiveSheet.ActiveView.ShowFormulas)
				if(options.HasFormula || options.CellValueType != VariantValueType.InlineText &&
					options.CellValueType != VariantValueType.SharedString && 
					!documentModel.CellOptions.KeepCellAlignmentOnShowFormulas)
					TextRotation = 0;
		}
		public System.Drawing.Color GetTextColor(IDocumentModelSkinColorProvider skinColorProvider, System.Drawing.Color numberFormatColor) {
			System.Drawing.Color preferredColor;
			// A number format color wins unless a conditional format supplied the font color.
			if(!ApplyCFFontColor && !DXColor.IsTransparentOrEmpty(numberFormatColor))
				preferredColor = numberFormatColor;
			else
				preferredColor = color;
			return GetTextColorCore(skinColorProvider, preferredColor);
		}
		public System.Drawing.Color GetTextColor(IDocumentModelSkinColorProvider skinColorProvider) {
			return GetTextColorCore(skinColorProvider, color);
		}
		System.Drawing.Color GetTextColorCore(IDocumentModelSkinColorProvider skinColorProvider, System.Drawing.Color color) {
			// A transparent or empty color falls back to the skin's fore color.
			if(!DXColor.IsTransparentOrEmpty(color))
				return color;
			return skinColorProvider.SkinForeColor;
		}
	}
	#endregion
	#region DisplayFormat
	public class DisplayFormat {
		public DisplayFill Fill { get; set; }
		public DisplayAlignment Alignment { get; set; }
		public DisplayFont Font { get; set; }
		public DisplayDiagonalBorders DiagonalBorders { get; set; }
		public PaintedConditionalFormattingsInfo PaintedCFInfo { get; set; }
		public int StampVersion { get; set; }
	}
	#endregion
}
