/*
 * Builds the CSS for exporting a worksheet to HTML. An ExportTextStyle instance takes the
 * workbook's default cell format at construction: its font, fill and alignment. SetDefaultTdStyle
 * and SetDefaultTooltip write the shared class rules from those defaults. ExportProperties then
 * writes per-cell text styles that differ from the defaults, or all of them in inline mode,
 * followed by borders. While borders are exported with gridlines on, ExportBorder records in
 * CacheStateCell whether each cell has a fill, and ExportGridline reads those records for the
 * neighbours above and to the left, so cells must be exported row by row, left to right.
 * HtmlExporterTextProperties is an immutable bundle of one run's text settings.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Export.Web;
using DevExpress.XtraPrinting.HtmlExport;
using DevExpress.XtraPrinting.HtmlExport.Controls;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Export.Html {
    #region ExportTextStyle
    /// <summary>
    /// Keeps the default text style and the per-instance color cache; per-cell output is compared
    /// against these defaults.
    /// </summary>
    public class ExportTextStyle {
        Worksheet sheet;
	/// <summary>
	/// The font size is truncated to int, so a default of 10.5 is stored as 10, and a cell at 10.5
	/// then differs and gets an explicit font-size. Both colors pass through DXColor.Blend with
	/// white, and those blended values are what SetTextProperties compares against.
	/// </summary>
	public ExportTextStyle(Worksheet sheet, HtmlDocumentExporterOptions options) {
			this.options = options;
			this.sheet = sheet;
			CellFormatBase format = sheet.Workbook.StyleSheet.DefaultCellFormat;
			IRunFontInfo fontInfo = format.Font;
			IFillInfo fillInfo = format.Fill;
			Name = fontInfo.Name;
			Size = (int)fontInfo.Size;
			Bold = fontInfo.Bold;
			Italic = fontInfo.Italic;
			ForeColor = DXColor.Blend(fontInfo.Color, DXColor.White);
			BackColor = DXColor.Blend(fillInfo.BackColor, DXColor.White);
			GUnit = GraphicsUnit.Point;
			StrikeThrough = fontInfo.StrikeThrough;
			Underline = fontInfo.Underline != XlUnderlineType.None;
			IsPixels = options.FontUnit == HtmlFontUnit.Pixel;
			this.alignment = format.Alignment;
			this.cacheColors = new Dictionary<string, string>();
	}
		#region Constants
		/// <summary>
		/// Maps Color.Name to the string from HtmlConvert.ToHtml so each distinct color is
		/// converted once per instance.
		/// </summary>
		Dictionary<string, string> cacheColors;
		static readonly Dictionary<XlVerticalAlignment, string> alignVL = CreateVerticalAlignTable();
		static readonly Dictionary<XlHorizontalAlignment, string> alignHT = CreateHorizontalAlignTable();
		static readonly Dictionary<XlBorderLineStyle, string> borderStyle = CreateBorderStyleTable();
		#endregion
		#region Properties
		HtmlDocumentExporterOptions options;
		ICellAlignmentInfo alignment;
		public string Name { get; set; }
		public float Size { get; set; }
		public bool Bold { get; set; }
		public bool Italic { get; set; }
		public bool StrikeThrough { get; set; }
		public bool Underline { get; set; }
		public bool IsPixels { get; set; }
		public Color ForeColor{ get; set; }
		public Color BackColor{ get; set; }
		public GraphicsUnit GUnit { get; set; }
		public XlHorizontalAlignment HorizontalAlignment { get { return alignment.Horizontal; } }
		public XlVerticalAlignment VerticalAlignment { get { return alignment.Vertical; } }
		public bool WrapText { get { return alignment.WrapText; } }
		/// <summary>
		/// True only when the sheet has at least one comment and the options ask for comments to be
		/// exported.
		/// </summary>
		public bool IsExportComments { get { return sheet.Comments.Count > 0 && options.ExportComments; } }
		/// <summary>
		/// Set to true by SetDefaultTdStyle.
		/// </summary>
		public bool IsNotFirstCell { get; set; }
		/// <summary>
		/// Holds two rows of per-column fill flags, indexed by row parity; the caller must assign
		/// it before borders are exported with gridlines enabled.
		/// </summary>
		public byte[,] CacheStateCell { get; set; }
		public static Dictionary<XlBorderLineStyle, string> BorderStyles { get { return borderStyle; } }
		#endregion
		/// <summary>
		/// General, Distributed and Fill all become "left", and CenterContinuous becomes "center".
		/// Lookups use the dictionary indexer, so only the listed values can be translated.
		/// </summary>
		static Dictionary<XlHorizontalAlignment, string> CreateHorizontalAlignTable() {
			Dictionary<XlHorizontalAlignment, string> al = new Dictionary<XlHorizontalAlignment, string>();
		   al.Add(XlHorizontalAlignment.General, "left");
		   al.Add(XlHorizontalAlignment.Left, "left");
		   al.Add(XlHorizontalAlignment.Center, "center");
		   al.Add(XlHorizontalAlignment.CenterContinuous, "center");
		   al.Add(XlHorizontalAlignment.Right, "right");
		   al.Add(XlHorizontalAlignment.Justify, "justify");
		   al.Add(XlHorizontalAlignment.Distributed, "left");
		   al.Add(XlHorizontalAlignment.Fill, "left");
			return al;
		}
		/// <summary>
		/// Center, Distributed and Justify all collapse to "middle".
		/// </summary>
		static Dictionary<XlVerticalAlignment, string> CreateVerticalAlignTable() {
			Dictionary<XlVerticalAlignment, string> al = new Dictionary<XlVerticalAlignment, string>();
			al.Add(XlVerticalAlignment.Top, "top");
			al.Add(XlVerticalAlignment.Bottom, "bottom");
			al.Add(XlVerticalAlignment.Center, "middle");
			al.Add(XlVerticalAlignment.Distributed, "middle");
			al.Add(XlVerticalAlignment.Justify, "middle");
			return al;
		}
		/// <summary>
		/// Hair, Thin, Medium and Thick all become "solid", and dash-dot variants become "dashed"
		/// or "dotted". Line thickness is written separately by ExportBorder. None is not listed;
		/// ExportBorder returns before looking it up.
		/// </summary>
		static Dictionary<XlBorderLineStyle, string> CreateBorderStyleTable() {
			Dictionary<XlBorderLineStyle, string> al = new Dictionary<XlBorderLineStyle, string>();
			al.Add(XlBorderLineStyle.Hair, "solid");
			al.Add(XlBorderLineStyle.Thin, "solid");
			al.Add(XlBorderLineStyle.Thick, "solid");
			al.Add(XlBorderLineStyle.Medium, "solid");
			al.Add(XlBorderLineStyle.Dotted, "dotted");
			al.Add(XlBorderLineStyle.Dashed, "dashed");
			al.Add(XlBorderLineStyle.Double, "double");
			al.Add(XlBorderLineStyle.DashDot, "dashed");
			al.Add(XlBorderLineStyle.DashDotDot, "dotted");
			al.Add(XlBorderLineStyle.MediumDashDot, "dotted");
			al.Add(XlBorderLineStyle.MediumDashDotDot, "dotted");
			al.Add(XlBorderLineStyle.MediumDashed, "dashed");
			al.Add(XlBorderLineStyle.SlantDashDot, "dotted");
			return al;
		}
		/// <summary>
		/// Vertical-align is written unless the default is Center. Font, nowrap and horizontal
		/// text-align are written only when the builder is an HtmlClassStyleBuilder, and text-align
		/// only for alignments that do not map to "left".
		/// </summary>
		public void SetDefaultTdStyle(HtmlStyleBuilder styleBuilder) {
			HtmlClassStyleBuilder htmlClassStyleBuilder = styleBuilder as HtmlClassStyleBuilder;
			if(VerticalAlignment != XlVerticalAlignment.Center)
				styleBuilder.AppendStyle(DXHtmlTextWriterStyle.VerticalAlign, GetHtmlVerticalAlignment(VerticalAlignment));
			if(htmlClassStyleBuilder != null) {
				htmlClassStyleBuilder.AppendTagStyle(Name, Size, GUnit, Bold, Italic, StrikeThrough, Underline, ForeColor, BackColor, IsPixels);
				htmlClassStyleBuilder.AppendTagStyle(DXHtmlTextWriterStyle.WhiteSpace, "nowrap");
				if(IsNotLeftAligment(HorizontalAlignment))
					htmlClassStyleBuilder.AppendTagStyle(DXHtmlTextWriterStyle.TextAlign, GetHtmlHorizontalAlignment(HorizontalAlignment));
			}
			IsNotFirstCell = true;
		}
		/// <summary>
		/// Registers three rules: a table-display rule for hovered "tooltip" spans, a zero-size
		/// "labelComment" box, and a hidden, absolutely positioned "tooltip" span used as the
		/// popup. The red top border and transparent left border on the zero-size box draw a small
		/// corner triangle. The popup background comes from the first comment's shape, so the sheet
		/// must have a comment, as IsExportComments checks.
		/// </summary>
		public void SetDefaultTooltip(HtmlStyleBuilder styleBuilder) {
			HtmlClassStyleBuilder htmlClassStyleBuilder = styleBuilder as HtmlClassStyleBuilder;
			if(htmlClassStyleBuilder != null) {
				DXHtmlDivision divisionTag = new DXHtmlDivision();
				htmlClassStyleBuilder.Begin(divisionTag);
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Display, "table");
				htmlClassStyleBuilder.RegisterCssSelectorClass("tooltip", "hover", "span");
				htmlClassStyleBuilder.End(divisionTag);
				htmlClassStyleBuilder.Begin(divisionTag);
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Height, "0px");
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Width, "0px");
				htmlClassStyleBuilder.AppendStyle("border-top", "5px solid red");
				htmlClassStyleBuilder.AppendStyle("border-left", "5px solid transparent");
				htmlClassStyleBuilder.AppendStyle("float", "right");
				htmlClassStyleBuilder.RegisterCssSelectorClass("labelComment", string.Empty, string.Empty);
				htmlClassStyleBuilder.End(divisionTag);
				htmlClassStyleBuilder.Begin(divisionTag);
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Display, "none");
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Color, "black");
				htmlClassStyleBuilder.AppendStyle("border", "1px solid black");
				htmlClassStyleBuilder.AppendStyle("background", ConvertColorToHtml(sheet.Comments.First.Shape.FillColor));
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.Position, "absolute");
				htmlClassStyleBuilder.AppendStyle(DXHtmlTextWriterStyle.TextAlign, "left");
				htmlClassStyleBuilder.AppendStyle("opacity", "0.8");
				htmlClassStyleBuilder.AppendStyle("word-wrap", "break-word");
				htmlClassStyleBuilder.RegisterCssSelectorClass("tooltip", string.Empty, "span");
				htmlClassStyleBuilder.End(divisionTag);
			}
		}
		/// <summary>
		/// Writes text styles first and then borders. Cells with rotated text skip borders unless
		/// they are merged or gridlines are exported.
		/// </summary>
		public void ExportProperties(HtmlStyleBuilder style,HtmlExporterTextProperties prop,ICell cell,HtmlExportControl htmlExControl) {
			SetTextProperties(style,prop,cell);
			bool isRotated = RotatedTextUtils.IsRotated(cell.ActualAlignment.TextRotation, cell.DocumentModel.UnitConverter);
			if(!isRotated || htmlExControl.IsMergedCell || options.ExportGridlines)
				ExportBorders(style,cell,htmlExControl);
		}
		/// <summary>
		/// In Inline mode every property is written. Otherwise each property is written only when
		/// it differs from the defaults captured in the constructor.
		/// </summary>
		public void SetTextProperties(HtmlStyleBuilder style,HtmlExporterTextProperties prop,ICell cell) {
			bool inhernt = options.CssPropertiesExportType == CssPropertiesExportType.Inline;
			FontInfo fontInfo = prop.FontInfo;
			if(inhernt || !fontInfo.Name.Equals(Name))
				style.AppendStyle(DXHtmlTextWriterStyle.FontFamily, HtmlStyleRender.GetCorrectedFamilyName(fontInfo.Name));
			if(inhernt || fontInfo.Size != Size) {
				// With the pixel font unit the size is written in pixels. If the document's layout
				// unit is Pixel, the size is used as is. Otherwise it is first converted from
				// layout units to points.
				string fontSizeStrGraphicUnit = IsPixels ?
					HtmlConvert.FontSizeToStringInPixels(fontInfo.Size, GUnit) :
					cell.DocumentModel.LayoutUnit == DocumentLayoutUnit.Pixel ?
					HtmlConvert.FontSizeToString(fontInfo.Size, GUnit) :
						HtmlConvert.FontSizeToString(cell.DocumentModel.LayoutUnitConverter.LayoutUnitsToPointsF(fontInfo.Size), GUnit);
				style.AppendStyle(DXHtmlTextWriterStyle.FontSize, fontSizeStrGraphicUnit);
			}
			if(inhernt || (Bold ^ fontInfo.Bold))
				style.AppendStyle(DXHtmlTextWriterStyle.FontWeight, HtmlStyleRender.GetFontWeight(fontInfo.Bold));
			if(inhernt || (Italic ^ fontInfo.Italic))
				style.AppendStyle(DXHtmlTextWriterStyle.FontStyle, HtmlStyleRender.GetFontStyle(fontInfo.Italic));
			// Written when either the strikeout or the underline flag differs from the default;
			// nothing is appended if the computed value is null or empty.
			if(inhernt || (StrikeThrough ^ fontInfo.Strikeout || Underline ^ fontInfo.Underline)) {
				string textDecorationstr = HtmlStyleRender.GetTextDecorationValue(fontInfo.Strikeout, fontInfo.Underline);
				if (!string.IsNullOrEmpty(textDecorationstr))
					style.AppendStyle(DXHtmlTextWriterStyle.TextDecoration, textDecorationstr);
			}
			// Colors are compared by Color.Name, the same key used by the color cache.
			if(inhernt || !ForeColor.Name.Equals(prop.ForeColor.Name))
				style.AppendStyle(DXHtmlTextWriterStyle.Color, ConvertColorToHtml(prop.ForeColor));
			// Background is written only for unrotated text (rotation 0).
			if(cell.ActualAlignment.TextRotation == 0)
				if(inhernt || !BackColor.Name.Equals(prop.BackColor.Name))
					style.AppendStyle(DXHtmlTextWriterStyle.BackgroundColor, ConvertColorToHtml(prop.BackColor));
			if(inhernt) style.AppendStyle(DXHtmlTextWriterStyle.WhiteSpace, "nowrap");
		}
		/// <summary>
		/// isNotFill is true when the cell has no visible fill. For a merged range spanning more
		/// than one row or column, top and left come from this cell, while bottom and right come
		/// from BaseBottomRangeCell. A 2x3 merge therefore takes its outer bottom and right edges
		/// from that cell. Top is exported first so that ExportBorder records the fill flag before
		/// the left check reads neighbours.
		/// </summary>
		public void ExportBorders(HtmlStyleBuilder style, ICell cell, HtmlExportControl htmlExControl) {
			IActualBorderInfo actualBorder = cell.ActualBorder;
			bool enableFlag = !cell.HasVisibleFill;
			bool changeBorder = htmlExControl.IsMergedCell && (htmlExControl.GetColumnSpan() > 1 || htmlExControl.GetRowSpan() > 1);
			ExportBorder(style, "top", actualBorder.TopLineStyle, actualBorder.TopColorIndex, enableFlag, cell, htmlExControl.IsMergedCell);
			ExportBorder(style, "left", actualBorder.LeftLineStyle, actualBorder.LeftColorIndex, enableFlag, cell, htmlExControl.IsMergedCell);
			XlBorderLineStyle bottomStyle = changeBorder ? htmlExControl.BaseBottomRangeCell.BottomLineStyle: actualBorder.BottomLineStyle;
			int bottomColor = changeBorder ? htmlExControl.BaseBottomRangeCell.BottomColorIndex: actualBorder.BottomColorIndex;
			ExportBorder(style, "bottom", bottomStyle, bottomColor, enableFlag, cell, htmlExControl.IsMergedCell);
			XlBorderLineStyle rightStyle = changeBorder ? htmlExControl.BaseBottomRangeCell.RightLineStyle : actualBorder.RightLineStyle;
			int rightColor = changeBorder ? htmlExControl.BaseBottomRangeCell.RightColorIndex : actualBorder.RightColorIndex;
			ExportBorder(style, "right", rightStyle, rightColor, enableFlag, cell, htmlExControl.IsMergedCell);
		}
		/// <summary>
		/// An alignment that does not map to left is written directly. Under General, numbers go
		/// right and booleans and errors go centered, so General with 42 gives "right" and General
		/// with TRUE gives "center". An explicit Left, Fill or Distributed keeps its own mapping,
		/// which is "left". Text under a left-mapping alignment gets 2px of left padding instead.
		/// </summary>
		public void ExportStyleAligment(DXHtmlControl container,IActualCellAlignmentInfo aligment,VariantValue value) {
			if(IsNotLeftAligment(aligment.Horizontal))
				container.Style.Add(DXHtmlTextWriterStyle.TextAlign, GetHtmlHorizontalAlignment(aligment.Horizontal));
			else if(value.IsNumeric || value.IsBoolean || value.IsError) {
				XlHorizontalAlignment bg = aligment.Horizontal != XlHorizontalAlignment.General ? aligment.Horizontal :
					value.IsNumeric? XlHorizontalAlignment.Right :XlHorizontalAlignment.Center;
				container.Style.Add(DXHtmlTextWriterStyle.TextAlign, GetHtmlHorizontalAlignment(bg));
			}
			else
				container.Style.Add(DXHtmlTextWriterStyle.PaddingLeft, DXWebUnit.Pixel(2).ToString());
			container.Style.Add(DXHtmlTextWriterStyle.VerticalAlign, GetHtmlVerticalAlignment(aligment.Vertical));
			// Right-aligned cells and numeric values get 4px of right padding, even when the
			// alignment falls through to another branch.
			if(aligment.Horizontal == XlHorizontalAlignment.Right || value.IsNumeric)
				container.Style.Add(DXHtmlTextWriterStyle.PaddingRight, DXWebUnit.Pixel(4).ToString());
		}
		/// <summary>
		/// Returns false exactly for the four alignments that the horizontal table maps to "left".
		/// </summary>
		public static bool IsNotLeftAligment(XlHorizontalAlignment align) {
			switch (align) {
				case XlHorizontalAlignment.General:
				case XlHorizontalAlignment.Left:
				case XlHorizontalAlignment.Fill:
				case XlHorizontalAlignment.Distributed:
					return false;
			}
			return true;
		}
		/// <summary>
		/// Returns whether the stored fill flag for the row slot of that parity is set.
		/// </summary>
		bool IsFillPreviewCell(int indexRow, int indexColumn) {
			return CacheStateCell[indexRow % 2, indexColumn] > 0;
		}
		/// <summary>
		/// Only top and left gridlines are drawn, so each shared edge is painted once, by the cell
		/// below or to the right. The left edge is skipped when the cell to its left in this row
		/// recorded a fill. The top check uses Row + 1, which has the same parity as Row - 1; for
		/// row 5 it reads slot 0, which still holds row 4. A filled cell above therefore suppresses
		/// the line.
		/// </summary>
		void ExportGridline(HtmlStyleBuilder style, string border,ICell cell) {
			switch (border) {
				case "bottom" :
				case "right" : return;
				case "left" : 
					if(cell.Position.Column != 0 && IsFillPreviewCell(cell.Position.Row, cell.Position.Column - 1))
						return;
					break;
				case "top" :
					if(cell.Position.Row != 0 && IsFillPreviewCell(cell.Position.Row + 1, cell.Position.Column))
						return;
					break;
			}
			style.AppendStyle("border-" + border + "-style", borderStyle[XlBorderLineStyle.Thin]);
			style.AppendStyle("border-" + border + "-color", ConvertColorToHtml(Color.LightGray));
			style.AppendStyle("border-" + border + "-width", DXWebUnit.Pixel(1).ToString());
		}
		/// <summary>
		/// The cache is keyed by Color.Name, so colors with the same name share one HTML string.
		/// </summary>
		string ConvertColorToHtml(Color color) {
			string colorName = color.Name;
			if (cacheColors.ContainsKey(colorName))
				return cacheColors[colorName];
			string result = HtmlConvert.ToHtml(color);
			cacheColors.Add(colorName, result);
			return result;
		}
		/// <summary>
		/// Draws a gridline only when gridline export is on and the cell has no fill.
		/// </summary>
		void PaintGridlines(HtmlStyleBuilder style, string border, bool isNotFill, ICell cell) {
			if (!options.ExportGridlines)
				return;
			if (isNotFill)
				ExportGridline(style, border, cell);
		}
		/// <summary>
		/// The fill flag is written only on the "top" call, which ExportBorders makes first, so it
		/// is recorded once per cell into the slot for this row's parity. A missing line style or
		/// an empty color falls back to gridline painting. Rotated unmerged cells get no explicit
		/// border. The width comes from BorderInfo.LinePixelThicknessTable for the line style.
		/// </summary>
		void ExportBorder(HtmlStyleBuilder style, string border, XlBorderLineStyle lineStyle, int colorIndex, bool isNotFill, ICell cell, bool isMerge) {
			DocumentModel documentModel = cell.DocumentModel;
			ColorModelInfo colorInfo = documentModel.Cache.ColorModelInfoCache[colorIndex];
			if (options.ExportGridlines && border.Equals("top"))
				CacheStateCell[cell.Position.Row % 2, cell.Position.Column] = (byte)(isNotFill ? 0 : 1);
			if(lineStyle == XlBorderLineStyle.None || colorInfo.IsEmpty) {
				PaintGridlines(style, border, isNotFill, cell);
				return;
			}
			bool isRotated = RotatedTextUtils.IsRotated(cell.ActualAlignment.TextRotation, cell.DocumentModel.UnitConverter);
			if(isRotated && !isMerge)
				return;
			Color borderRgbColor = GetBorderColor(colorInfo, documentModel);
			style.AppendStyle("border-" + border + "-style", borderStyle[lineStyle]);
			style.AppendStyle("border-" + border + "-color", ConvertColorToHtml(borderRgbColor));
			style.AppendStyle("border-" + border + "-width",DXWebUnit.Pixel(BorderInfo.LinePixelThicknessTable[lineStyle]).ToString());
	}
		/// <summary>
		/// Auto colors become black; others are resolved against the workbook palette and theme
		/// colors.
		/// </summary>
		Color GetBorderColor(ColorModelInfo colorInfo, DocumentModel documentModel) {
			if (colorInfo.Auto)
				return Color.Black;
			return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
	}
		string GetHtmlHorizontalAlignment(XlHorizontalAlignment align) {
		return alignHT[align];
		}
		string GetHtmlVerticalAlignment(XlVerticalAlignment vAlignment) {
		return alignVL[vAlignment];
	}
  }
	#endregion
	#region HtmlExporterTextProperties Hierarchy
	/// <summary>
	/// An immutable set of one run's text settings, with equality and hashing defined over all
	/// fields.
	/// </summary>
	public class HtmlExporterTextProperties {
	  readonly FontInfo fontInfo;
	  readonly Color foreColor;
	  readonly Color backColor;
	  readonly bool underline;
	  readonly bool strikeout;
	  readonly bool allCaps;
	  readonly int fontSize;
	  #region Properties
	  public FontInfo FontInfo { get { return fontInfo; } }
	  public Color ForeColor { get { return foreColor; } }
	  public Color BackColor { get { return backColor; } }
	  public bool Underline { get { return underline; } }
	  public bool Strikeout { get { return strikeout; } }
	  public bool AllCaps { get { return allCaps; } }
	  public int FontSize { get { return fontSize; } }
	  #endregion
	  public HtmlExporterTextProperties(FontInfo fontInfo, Color foreColor, Color backColor, bool underline, bool strikeout, bool allCaps, int fontSize) {
			this.fontInfo = fontInfo;
			this.foreColor = foreColor;
			this.backColor = backColor;
			this.underline = underline;
			this.strikeout = strikeout;
			this.allCaps = allCaps;
			this.fontSize = fontSize;
	  }
		 /// <summary>
		 /// FontInfo is compared by reference, so two distinct FontInfo objects with equal content
		 /// make the properties unequal. The colors use Color equality.
		 /// </summary>
		 public override bool Equals(object obj) {
			HtmlExporterTextProperties other = obj as HtmlExporterTextProperties;
			if (other == null)
			  return false;
			return
				  (object)FontInfo == (object)other.FontInfo &&
				  ForeColor == other.ForeColor &&
				  BackColor == other.BackColor &&
				  Underline == other.Underline &&
				  Strikeout == other.Strikeout &&
				  AllCaps == other.AllCaps &&
				  FontSize == other.FontSize;
		}
		/// <summary>
		/// The allCaps, underline and strikeout flags each toggle a separate high bit (sign bit,
		/// 0x40000000, 0x20000000). The result is XORed with the hashes of the font, colors and
		/// size.
		/// </summary>
		public override int GetHashCode() {
			return FontInfo.GetHashCode() ^ ForeColor.GetHashCode() ^ BackColor.GetHashCode() ^
				  (allCaps ? int.MinValue : 0) ^ (underline ? 0x40000000 : 0) ^ (strikeout ? 0x20000000 : 0) ^ FontSize.GetHashCode();
		}
  }
	#endregion
}
