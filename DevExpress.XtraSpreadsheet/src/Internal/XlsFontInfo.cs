/*
 * Holds the font attributes read during XLS import and turns them into a RunFontInfo that is
 * registered with an XlsImportStyleSheet. Register calls CreateRunFontInfo, which copies the flag
 * properties unchanged and normalizes family, name and size. The color is converted and registered
 * through the style sheet to obtain a color index. IsRegistered becomes true only once the style
 * sheet has accepted the font.
 */
#region Using Directives

using System;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Export;
using ModelDifferentialFormattingInfo = DevExpress.XtraSpreadsheet.Model.DifferentialFormattingInfo;
using ExportDifferentialFormattingInfo = DevExpress.Export.Xl.XlFormattingInfo;
using DevExpress.Utils;
using System.Collections.Generic;
using DevExpress.Office;

#endregion

namespace DevExpress.XtraSpreadsheet.Internal {
	#region XlsFontInfo
	public class XlsFontInfo {
		/// <summary>
		/// Maximum name length kept by ConvertFontName; longer names are cut to this many
		/// characters.
		/// </summary>
		const int FontNameLength = 31;
		const string DefaultFontName = "Arial";
		#region Properties
		#region Bold
		bool bold = false;
		public bool Bold {
			get { return bold; }
			set { bold = value; }
		}
		#endregion
		#region Boldness
		short boldness = 0;
		public short Boldness { 
			get { return boldness; }
			set { boldness = value; }
		}
		#endregion
		#region Condense
		bool condense;
		public bool Condense { 
			get { return condense; }
			set { condense = value; }
		}
		#endregion
		#region Extend
		bool extend;
		public bool Extend { 
			get { return extend; }
			set { extend = value; }
		}
		#endregion
		#region Italic
		bool italic = false;
		public bool Italic {
			get { return italic; }
			set { italic = value; }
		}
		#endregion
		#region Outline
		bool outline;
		public bool Outline { 
			get { return outline; }
			set { outline = value; }
		}
		#endregion
		#region Shadow
		bool shadow;
		public bool Shadow { 
			get { return shadow; }
			set { shadow = value; }
		}
		#endregion
		#region Strikethrough
		bool strikeThrough;
		public bool StrikeThrough { 
			get { return strikeThrough; }
			set { strikeThrough = value; }
		}
		#endregion
		#region Charset
		int charset;
		public int Charset { 
			get { return charset; }
			set { charset = value; }
		}
		#endregion
		#region FontFamily
		int fontFamily;
		public int FontFamily { 
			get { return fontFamily; }
			set { fontFamily = value; }
		}
		#endregion
		#region Name
		string name;
		public string Name { 
			get { return name; }
			set { name = value; }
		}
		#endregion
		#region Size
		double size;
		public double Size { 
			get { return size; }
			set { size = value; }
		}
		#endregion
		#region FontColor
		/// <summary>
		/// Starts as a fresh ColorModelInfo so CreateRunFontInfo never passes null; the setter
		/// rejects null for the same reason.
		/// </summary>
		ColorModelInfo fontColor = new ColorModelInfo();
		public ColorModelInfo FontColor {
			get { return fontColor; }
			set {
				Guard.ArgumentNotNull(value, "FontColor");
				fontColor = value;
			}
		}
		#endregion
		#region FontColorIndex
		int fontColorIndex;
		public int FontColorIndex { 
			get { return fontColorIndex; }
			set { fontColorIndex = value; }
		}
		#endregion
		#region SchemeStyle
		XlFontSchemeStyles schemeStyle;
		public XlFontSchemeStyles SchemeStyle { 
			get { return schemeStyle; }
			set { schemeStyle = value; }
		}
		#endregion
		#region Script
		XlScriptType script;
		public XlScriptType Script { 
			get { return script; }
			set { script = value; }
		}
		#endregion
		#region Underline
		XlUnderlineType underline;
		public XlUnderlineType Underline { 
			get { return underline; }
			set { underline = value; }
		}
		#endregion

		/// <summary>
		/// Set true only by Register, after RegisterFont returns; if that call throws, the flag
		/// keeps its earlier value.
		/// </summary>
		protected internal bool IsRegistered { get; set; }
		#endregion
		#region Methods
		/// <summary>
		/// Use the style sheet that will own the font, since the color index stored in the
		/// RunFontInfo comes from that sheet's color registry.
		/// </summary>
		protected internal void Register(XlsImportStyleSheet styleSheet) {
			RunFontInfo fontInfo = CreateRunFontInfo(styleSheet);
			styleSheet.RegisterFont(fontInfo);
			this.IsRegistered = true;
		}		
		protected internal RunFontInfo CreateRunFontInfo(XlsImportStyleSheet styleSheet) {
			RunFontInfo fontInfo = new RunFontInfo();
			fontInfo.Bold = Bold;
			fontInfo.Condense = Condense;
			fontInfo.Extend = Extend;
			fontInfo.Italic = Italic;
			fontInfo.Outline = Outline;
			fontInfo.Shadow = Shadow;
			fontInfo.StrikeThrough = StrikeThrough;
			fontInfo.Charset = Charset;
			fontInfo.FontFamily = ConvertFontFamily(FontFamily);
			fontInfo.Name = ConvertFontName(Name);
			fontInfo.Size = ConvertFontSize(Size);
			// The style sheet first converts the color, handling the automatic color, and then
			// registers it; the returned index is stored rather than the color itself.
			fontInfo.ColorIndex = styleSheet.RegisterColor(styleSheet.ConvertFontAutomaticColor(FontColor));
			fontInfo.SchemeStyle = SchemeStyle;
			fontInfo.Script = Script;
			fontInfo.Underline = Underline;
			return fontInfo;
		}
		/// <summary>
		/// Values up to 5, including negatives, pass unchanged. A larger value is read as a packed
		/// byte: a high nibble of 1 to 5 with a low nibble of 0 to 2 yields the high nibble, and
		/// anything else yields 0. Example: 0x22 (34) gives 2, while 0x37 gives 0 because its low
		/// nibble 7 is out of range.
		/// </summary>
		int ConvertFontFamily(int value) {
			if (value > 5) {
				int firstHalf = (value & 0xF0) >> 4;
				int secondHalf = value & 0x0F;
				if (firstHalf >= 1 && firstHalf <= 5 && secondHalf >= 0 && secondHalf <= 2)
					value = firstHalf;
				else
					value = 0;
			}
			return value;
		}
		/// <summary>
		/// Sizes below 1, including zero and negatives, are raised to 1; larger sizes pass
		/// unchanged.
		/// </summary>
		double ConvertFontSize(double value) {
			if (value < 1)
				value = 1;
			return value;
		}
		string ConvertFontName(string value) {
			if (value.Length > FontNameLength) {
				// A longer name is treated as a semicolon-separated list. The first entry is kept,
				// and later entries are appended only while the joined result stays under 31
				// characters. Example: after a 20-character first entry, a 10-character entry
				// would make 31, which is not below 31, so it is skipped.
				string[] stringList = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				value = stringList[0];
				for (int i = 1; i < stringList.Length && value.Length < FontNameLength; i++)
					if (value.Length + stringList[i].Length + 1 < FontNameLength)
						value = value + ";" + stringList[i];
			}
			// The first entry alone may still exceed the limit, so it is truncated to 31
			// characters.
			if (value.Length > FontNameLength)
				value = value.Remove(FontNameLength);
			// An empty result, such as from an empty input name, falls back to Arial.
			if (string.IsNullOrEmpty(value))
				value = DefaultFontName;
			return value;
		}
		#endregion
	}
	#endregion
}
