/*
 * Builds the HTML for spreadsheet cells whose text is rotated, and supplies style builders that
 * write CSS either inline or as shared CSS rules. RotateRectangle does all its work in the
 * constructor: it reads the cell's alignment, borders and rotation, works out angles and offsets,
 * and appends nested divisions to the division it is given. Bordered cells that are neither merged
 * nor shown with gridlines also get a skewed, bordered parallelogram background. HtmlStyleBuilder
 * writes styles straight onto a control between Begin and End. HtmlClassStyleBuilder instead
 * collects them in buffers and, at End, registers them with the script container as a CSS class or
 * a tag selector.
 */
namespace DevExpress.XtraSpreadsheet.Export.Html {
	using System;
	using System.Text;
	using System.Drawing;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Export.Xl;
	using DevExpress.XtraPrinting.Export.Web;
	using DevExpress.XtraPrinting.HtmlExport;
	using DevExpress.XtraPrinting.HtmlExport.Native;
	using DevExpress.XtraPrinting.HtmlExport.Controls;
	using DevExpress.Office.Model;
	using DevExpress.Office.Utils;
	using DevExpress.Utils;

	/// <summary>
	/// Holds no output except what it appends to baseDivision, so building one instance is enough
	/// to emit the rotated cell.
	/// </summary>
	public class RotateRectangle {
		DXHtmlDivision result;
		DXHtmlLiteralControl textControl;
		ICell cell;
		IActualCellAlignmentInfo alignment;
		IActualBorderInfo borders;
		DocumentModel documentModel;
		Size textBound;
		Size spaceCell;
		Size shift;
		bool isMergedCell, isGridlines;
		/// <summary>
		/// Angle from the horizontal in radians; bettaRad is its complement, 90 minus degree.
		/// </summary>
		double alfaRad;
		double bettaRad;
		/// <summary>
		/// After CalculateAngle this is negative for rotations 1..90 and positive for larger ones,
		/// minus 90. For example, 45 becomes -45 and 135 becomes 45.
		/// </summary>
		int degree;
		bool longText;
		public RotateRectangle(ICell cell, Size space, Size textBound, DXHtmlLiteralControl textControl, bool isMergedCell, bool isGridlines, DXHtmlDivision baseDivision) {
			this.cell = cell;
			documentModel = cell.DocumentModel;
			this.alignment = cell.ActualAlignment;
			this.borders = cell.ActualBorder;
			this.spaceCell = space;
			this.textBound = textBound;
			this.textControl = textControl;
			this.isMergedCell = isMergedCell;
			this.isGridlines = isGridlines;
			longText = false;
			result = baseDivision;
			// Every field must be set before InitCalculation, which reads all of them.
			degree = documentModel.UnitConverter.ModelUnitsToDegree(alignment.TextRotation);
			InitCalculation();
		}
		/// <summary>
		/// Only meaningful after CalculateAngle; before that, degree still holds the unsigned model
		/// rotation.
		/// </summary>
		bool DegreeLessThan { get { return degree < 0; } }
		public bool IsParallelogram {
			get { return IsBorder() && !isMergedCell && !isGridlines; }
		}
		bool IsBorder() {
			if (borders.LeftLineStyle != XlBorderLineStyle.None)
				return true;
			if (borders.BottomLineStyle != XlBorderLineStyle.None)
				return true;
			if (borders.RightLineStyle != XlBorderLineStyle.None)
				return true;
			if (borders.TopLineStyle != XlBorderLineStyle.None)
				return true;
			return false;
		}
		/// <summary>
		/// CalculateAngle runs first because every later step reads alfaRad, bettaRad and the sign
		/// of degree.
		/// </summary>
		void InitCalculation() {
			CalculateAngle();
			if (IsParallelogram) {
				// The skew offset is the cell height times tan(betta). For example, at degree -45
				// and height 20 it is 20; it becomes the matrix translation, halved, in
				// MatrixTransform.
				int height = (int)(spaceCell.Height * Math.Tan(bettaRad));
				CalculateMultiLineText(spaceCell.Width);
				shift = CalculatAfterShift();
				var parallelogram = CompaleParallelogramElement(height);
				parallelogram.Style.Add(DXHtmlTextWriterStyle.BackgroundColor, HtmlConvert.ToHtml(this.cell.ActualBackgroundColor));				
				// x is shift.Width multiplied by tan(betta), rounded to 3 decimals, twice with
				// truncation each time. For example, shift.Width 10 and tan 0.577 give 5, then 2.
				int x = (int)(this.shift.Width * Math.Round(Math.Tan(bettaRad), 3));
				x = (int)(x * Math.Round(Math.Tan(bettaRad), 3));
				// CalcAlignment still reads the old shift.Width, from CalculatAfterShift, in its
				// Right and Center cases, because the new value is stored only after it returns.
				this.shift = this.CalcAlignment(x);
				AddChildToControl(result, parallelogram);
				CompileElement(result);
			} else {
				// Vertical alignment runs before horizontal, and the Center horizontal case reuses
				// the shift.Width that CalculatAfterShift produced.
				CalculateMultiLineText(spaceCell.Width);
				shift = CalculatAfterShift();
				CalculateVerticalAlignment();
				CalculateHorizontalAlignment();
				CompileElement(result);
			}
		}
		/// <summary>
		/// Only applies to wrapped text wider than the available width. The line count is
		/// ceil((textWidth+2)/width), and the height grows by that factor. For example, 250x15 in
		/// width 100 gives 252/100 = 2 remainder 52, so 3 lines and a 98x45 bound. A zero width
		/// with wider text would throw DivideByZeroException.
		/// </summary>
		void CalculateMultiLineText(int width) {
			if (cell.Alignment.WrapText && textBound.Width - 2 > width) {
				int num = (textBound.Width + 2) % width;
				int num2 = (textBound.Width + 2) / width;
				if (num > 0)
					num2++;
				textBound.Width = width - 2;
				textBound.Height = textBound.Height * num2;
				longText = true;
			}
		}
		/// <summary>
		/// The division is sized to the cell minus its border thicknesses, then skewed and
		/// bordered. It is appended to result before being returned.
		/// </summary>
		DXHtmlDivision CompaleParallelogramElement(int width) {
			DXHtmlDivision element = new DXHtmlDivision();
			Size size = BorderCorrection(new Size(spaceCell.Width, spaceCell.Height));
			element.Style.Add(DXHtmlTextWriterStyle.Height, ConvertPixelToString(size.Height));
			element.Style.Add(DXHtmlTextWriterStyle.Width, ConvertPixelToString(size.Width));
			AddTransform(element, MatrixTransform(width));
			AddBorders(element);
			AddChildToControl(result, element);
			return element;
		}
		/// <summary>
		/// Computes the translate offset for text inside a parallelogram. It starts one text height
		/// up, and for positive angles it also moves left by the projected text width. It then
		/// applies a horizontal case and, unless alignment is Bottom, a vertical shift along the
		/// slant.
		/// </summary>
		Size CalcAlignment(int prefix) {
			Size offset = new Size();
			offset.Height = -textBound.Height;
			if (!DegreeLessThan) {
				offset.Width = -(int)(textBound.Width * Math.Cos(this.alfaRad));
				// At angles where the cosine product truncates to 0, such as 90, the full text
				// width is used instead.
				if (offset.Width == 0)
					offset.Width = -textBound.Width;
			}
			switch (alignment.Horizontal) {
				case XlHorizontalAlignment.Left:
				case XlHorizontalAlignment.Fill:
				case XlHorizontalAlignment.Distributed:
					if (DegreeLessThan)
						offset.Width = textBound.Height + prefix + 2;
					break;
				case XlHorizontalAlignment.Right:
					if (DegreeLessThan)
						offset.Width += spaceCell.Width - 2;
					else
						offset.Width += spaceCell.Width - prefix - 2 - shift.Width;
					break;
				case XlHorizontalAlignment.General:
					if (!DegreeLessThan || this.degree <= -90) {
						offset.Width += textBound.Height + prefix + 2;
						break;
					}
					offset.Width += spaceCell.Width - 2;
					break;
				default:
					int cornerSize = textBound.Height + prefix + 2;
					if (DegreeLessThan)
						offset.Width += (spaceCell.Width - cornerSize >> 1) + cornerSize;
					else
						offset.Width += spaceCell.Width - prefix - 2 - shift.Width >> 1;
					break;
			}
			if (alignment.Vertical != XlVerticalAlignment.Bottom) {
				// The slanted run is the cell height divided by sin(alfa). For example, with
				// height 40 and alfa 30°, 40/0.5 gives 80; for Center with text width 30,
				// (80-30)>>1 gives 25.
				int height = (int)(spaceCell.Height / Math.Sin(this.alfaRad));
				if (alignment.Vertical == XlVerticalAlignment.Top)
					height -= textBound.Width + prefix;
				if (alignment.Vertical == XlVerticalAlignment.Center)
					height = height - textBound.Width >> 1;
				if (DegreeLessThan)
					offset.Width += (int)(height * (Math.Sin(this.bettaRad)));
				else
					offset.Width -= (int)(height * (Math.Sin(this.bettaRad)));
				offset.Height -= (int)(height * (Math.Sin(this.alfaRad)));
			} else if (borders.BottomLineStyle != XlBorderLineStyle.None)
				offset.Height -= BorderInfo.LinePixelThicknessTable[borders.BottomLineStyle];
			return offset;
		}
		/// <summary>
		/// Top, left and bottom borders are always emitted. The right border is emitted only when
		/// the next visible cell to the right is absent or has no right border of its own.
		/// </summary>
		void AddBorders(DXHtmlDivision element) {
			AddBorder(element, borders.TopLineStyle, "top", borders.TopColorIndex);
			AddBorder(element, borders.LeftLineStyle, "left", borders.LeftColorIndex);
			AddBorder(element, borders.BottomLineStyle, "bottom", borders.BottomColorIndex);
			if (borders.RightLineStyle != XlBorderLineStyle.None) {
				int iteration = 1;
				ICell nextCell = null;
				do {
					// Hidden cells are skipped by advancing the column. A null from TryGetCell
					// ends the scan.
					nextCell = cell.Sheet.TryGetCell(cell.ColumnIndex + iteration++, cell.RowIndex) as ICell;
				} while (nextCell != null && !nextCell.IsVisible());
				if (nextCell == null || nextCell.ActualBorder.RightLineStyle == XlBorderLineStyle.None)
					AddBorder(element, borders.RightLineStyle, "right", borders.RightColorIndex);
			}
		}
		/// <summary>
		/// Writes the style, colour and pixel width for one side. A None style writes nothing.
		/// </summary>
		void AddBorder(DXHtmlDivision element, XlBorderLineStyle style, string border, int colorIndex) {
			if (style != XlBorderLineStyle.None) {
				Color borderColor = GetBorderColor(documentModel.Cache.ColorModelInfoCache[colorIndex], documentModel);
				element.Style.Add("border-" + border + "-style", ExportTextStyle.BorderStyles[style]);
				element.Style.Add("border-" + border + "-color", HtmlConvert.ToHtml(borderColor));
				element.Style.Add("border-" + border + "-width", DXWebUnit.Pixel(BorderInfo.LinePixelThicknessTable[style]).ToString());
			}
		}
		/// <summary>
		/// Automatic colours become black; otherwise the colour is resolved against the sheet
		/// palette and the theme colours.
		/// </summary>
		Color GetBorderColor(ColorModelInfo colorInfo, DocumentModel documentModel) {
			if (colorInfo.Auto)
				return Color.Black;
			return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
		}
		/// <summary>
		/// Produces a horizontal skew of tan(betta), rounded to 3 decimals. Negative angles flip
		/// the skew sign, and positive angles flip the translation instead. For example, degree -45
		/// with width 20 gives "matrix(1, 0, -1, 1, 10, 0)".
		/// </summary>
		string MatrixTransform(int width) {
			double shift = Math.Round(Math.Tan(this.bettaRad), 3);
			if (DegreeLessThan)
				shift = -shift;
			else
				width = -width;
			return string.Format("matrix(1, 0, {0}, 1, {1}, 0)", shift, width >> 1);
		}
		/// <summary>
		/// Each present border's thickness is subtracted from its axis. If a top or bottom border
		/// exists, 2 is added back to the height once.
		/// </summary>
		Size BorderCorrection(Size size) {
			bool vertical = false;
			if (borders.LeftLineStyle != XlBorderLineStyle.None)
				size.Width -= BorderInfo.LinePixelThicknessTable[borders.LeftLineStyle];
			if (borders.BottomLineStyle != XlBorderLineStyle.None) {
				size.Height -= BorderInfo.LinePixelThicknessTable[borders.BottomLineStyle];
				vertical = true;
			}
			if (borders.RightLineStyle != XlBorderLineStyle.None)
				size.Width -= BorderInfo.LinePixelThicknessTable[borders.RightLineStyle];
			if (borders.TopLineStyle != XlBorderLineStyle.None) {
				size.Height -= BorderInfo.LinePixelThicknessTable[borders.TopLineStyle];
				vertical = true;
			}
			if (vertical)
				size.Height += 2;
			return size;
		}
		/// <summary>
		/// Returns the projected size of the rotated text: width h·sin(alfa), and height
		/// h·cos(alfa) plus w·cos(betta). For example, degree 30 with a 40x10 bound gives (5, 8+20)
		/// = (5, 28).
		/// </summary>
		Size CalculatAfterShift() {
			int x = (int)(textBound.Height * Math.Round(Math.Sin(this.alfaRad), 3));
			int y = (int)(textBound.Height * Math.Round(Math.Cos(this.alfaRad), 3));
			int prefix = (int)(textBound.Width * Math.Round(Math.Cos(this.bettaRad), 3));
			return new Size(x, y + prefix);
		}
		/// <summary>
		/// Rotations above 90 are reduced by 90 and kept positive; others are negated. Both angles
		/// are then taken from the reduced value.
		/// </summary>
		void CalculateAngle() {
			bool shiftMode = true;
			if (degree > 90) {
				degree = degree - 90;
				shiftMode = false;
			}
			alfaRad = RotatedTextUtils.ConvertDegreesToRadian(degree);
			bettaRad = RotatedTextUtils.ConvertDegreesToRadian(90 - degree);
			if (shiftMode)
				degree = -degree;
		}
		/// <summary>
		/// The inner division is sized to the text bound, rotated about the chosen origin, and
		/// wraps the text control. When longText is set, normal word breaking and white space let
		/// wrapped lines flow.
		/// </summary>
		void CompileElement(DXHtmlDivision parant) {
			DXHtmlDivision result = new DXHtmlDivision();
			result.Style.Add(DXHtmlTextWriterStyle.Height, ConvertPixelToString(textBound.Height));
			result.Style.Add(DXHtmlTextWriterStyle.Width, ConvertPixelToString(textBound.Width));
			if (longText) {
				result.Style.Add("word-break", "normal");
				result.Style.Add(DXHtmlTextWriterStyle.WhiteSpace, "normal");
			}
			AddTransform(result, RotateMatrixShift());
			AddTransformOrigin(result, TransformOrigin());
			AddChildToControl(result, textControl);
			AddChildToControl(parant, result);
		}
		/// <summary>
		/// Negative angles pivot at the bottom left, parallelograms at the bottom right, and
		/// everything else at the top left.
		/// </summary>
		string TransformOrigin() {
			if (DegreeLessThan)
				return " bottom left";
			else if (IsParallelogram)
				return " bottom right";
			return " top left";
		}
		/// <summary>
		/// Because translate comes first in the CSS list, the offset is applied along the unrotated
		/// parent axes.
		/// </summary>
		string RotateMatrixShift() {
			return string.Format("translate({0}px,{1}px) rotate({2}deg)", shift.Width, shift.Height, degree);
		}
		/// <summary>
		/// prefix is the text's projected horizontal width plus 2. Right places that width against
		/// the cell's right edge, and the default case centres it using the existing shift.Width.
		/// </summary>
		void CalculateHorizontalAlignment() {
			int prefix = (int)(this.textBound.Width * Math.Round(Math.Cos(this.alfaRad), 3)) + 2;
			switch (this.alignment.Horizontal) {
				case XlHorizontalAlignment.Left:
				case XlHorizontalAlignment.Fill:
				case XlHorizontalAlignment.Distributed:
					shift.Width += 2;
					break;
				case XlHorizontalAlignment.Right:
					shift.Width = spaceCell.Width - prefix;
					break;
				case XlHorizontalAlignment.General:
					// For General alignment, negative angles other than -90 align left; all other
					// angles align right.
					if (this.degree != -90 && DegreeLessThan)
						shift.Width += 2;
					else
						shift.Width = spaceCell.Width - prefix;
					break;
				default:
					// The subtraction and addition happen before the shift, so this halves (space
					// - prefix + shift.Width).
					shift.Width = spaceCell.Width - prefix + shift.Width >> 1;
					break;
			}
		}
		/// <summary>
		/// Negative angles measure by the text height and positive ones by the projected height.
		/// Top, Bottom and the centred default each replace or adjust shift.Height from that value.
		/// </summary>
		void CalculateVerticalAlignment() {
			int height = DegreeLessThan ? textBound.Height : shift.Height;
			switch (alignment.Vertical) {
				case XlVerticalAlignment.Top:
					shift.Height -= height - 2;
					break;
				case XlVerticalAlignment.Bottom:
					shift.Height = spaceCell.Height - height - 2;
					break;
				default:
					if (DegreeLessThan)
						shift.Height = (spaceCell.Height >> 1) + (shift.Height >> 1) - textBound.Height;
					else
						shift.Height = (spaceCell.Height >> 1) - (shift.Height >> 1);
					break;
			}
		}
		/// <summary>
		/// The same value is also written under each vendor-prefixed property name.
		/// </summary>
		void AddTransform(DXHtmlDivision control, string value) {
			control.Style.Add("transform", value);
			control.Style.Add("-webkit-transform", value);
			control.Style.Add("-moz-transform", value);
			control.Style.Add("-o-transform", value);
			control.Style.Add("-ms-transform", value);
		}
		void AddTransformOrigin(DXHtmlDivision control, string value) {
			control.Style.Add("transform-origin", value);
			control.Style.Add("-webkit-transform-origin", value);
			control.Style.Add("-moz-transform-origin", value);
			control.Style.Add("-o-transform-origin", value);
			control.Style.Add("-ms-transform-origin", value);
		}
		static string ConvertPixelToString(double value) {
			return new DXWebUnit(value, DXWebUnitType.Pixel).ToString();
		}
		void AddChildToControl(DXWebControlBase parent, DXWebControlBase control) {
			parent.Controls.Add(control);
		}
	}
	/// <summary>
	/// Writes directly into the current control's inline Style. Begin must come before any
	/// AppendStyle, because End sets the control back to null.
	/// </summary>
	public class HtmlStyleBuilder {
		DXHtmlControl control;
		protected DXHtmlControl Control { get { return control; } }
		public virtual void Begin(DXHtmlControl control) {
			this.control = control;
		}
		public virtual void AppendStyle(string fontFamilyName, float size, GraphicsUnit unit, bool bold, bool italic, bool strikeout, bool underline, Color foreColor, Color backColor, bool useFontSizeInPixels) {
			HtmlStyleRender.GetHtmlStyle(fontFamilyName, size, unit, bold, italic, strikeout, underline, foreColor, backColor, useFontSizeInPixels, this.control.Style);
		}
		public virtual void AppendStyle(DXHtmlTextWriterStyle key, string value) {
			this.control.Style.Add(key, value);
		}
		public virtual void AppendStyle(string key, string value) {
			this.control.Style.Add(key, value);
		}
		public virtual void End(DXHtmlControl control) {
			this.control = null;
		}
	}
	/// <summary>
	/// Collects class styles and tag styles in two separate buffers, which Begin clears. End turns
	/// them into a registered CSS class on the control and a rule for its tag.
	/// </summary>
	public class HtmlClassStyleBuilder : HtmlStyleBuilder {
		readonly IScriptContainer scriptContainer;
		readonly StringBuilder style;
		readonly StringBuilder tagStyle;
		string selectorTag;
		string selectorClass;
		public HtmlClassStyleBuilder(IScriptContainer scriptContainer) {
			Guard.ArgumentNotNull(scriptContainer, "scriptContainer");
			this.style = new StringBuilder();
			this.tagStyle = new StringBuilder();
			this.scriptContainer = scriptContainer;
		}
		public string SelectorTag {
			get { return this.selectorTag; }
			// Null or empty values are ignored, so the setter cannot clear a selector; End resets
			// both selectors to empty.
			set { if (!string.IsNullOrEmpty(value)) this.selectorTag = value; }
		}
		public string SelectorClass {
			get { return selectorClass; }
			set { if (!string.IsNullOrEmpty(value)) selectorClass = value; }
		}
		public override void Begin(DXHtmlControl control) {
			base.Begin(control);
			style.Clear();
			tagStyle.Clear();
		}
		void AppendStyle(StringBuilder lStyle, string fontFamilyName, float size, GraphicsUnit unit, bool bold, bool italic, bool strikeout, bool underline, Color foreColor, Color backColor, bool useFontSizeInPixels) {
			string next = HtmlStyleRender.GetHtmlStyle(fontFamilyName, size, unit, bold, italic, strikeout, underline, foreColor, backColor, useFontSizeInPixels);
			// Adds a ';' between fragments unless the buffer is empty or the next fragment already
			// starts with one.
			if (lStyle.Length > 0 && !string.IsNullOrEmpty(next) && next[0] != ';')
				lStyle.Append(';');
			lStyle.Append(next.Trim());
		}
		public override void AppendStyle(string fontFamilyName, float size, GraphicsUnit unit, bool bold, bool italic, bool strikeout, bool underline, Color foreColor, Color backColor, bool useFontSizeInPixels) {
			AppendStyle(style, fontFamilyName, size, unit, bold, italic, strikeout, underline, foreColor, backColor, useFontSizeInPixels);
		}
		public void AppendTagStyle(string fontFamilyName, float size, GraphicsUnit unit, bool bold, bool italic, bool strikeout, bool underline, Color foreColor, Color backColor, bool useFontSizeInPixels) {
			AppendStyle(tagStyle, fontFamilyName, size, unit, bold, italic, strikeout, underline, foreColor, backColor, useFontSizeInPixels);
		}
		public override void AppendStyle(DXHtmlTextWriterStyle key, string value) {
			// The key is converted to its CSS name and sent through the string overload into the
			// class buffer.
			AppendStyle(DXCssTextWriter.GetStyleName(key), value);
		}
		public void AppendTagStyle(DXHtmlTextWriterStyle key, string value) {
			AppendTagStyle(DXCssTextWriter.GetStyleName(key), value);
		}
		public override void AppendStyle(string key, string value) {
			AppendStyle(style, key, value);
		}
		public void AppendTagStyle(string key, string value) {
			AppendStyle(tagStyle, key, value);
		}
		/// <summary>
		/// Adds a separator only when the buffer does not already end in ';'. For example,
		/// "color:red" plus ("font-weight", "bold ") gives "color:red;font-weight:bold".
		/// </summary>
		void AppendStyle(StringBuilder lStyle, string key, string value) {
			int length = lStyle.Length;
			if (length > 0 && lStyle[length - 1] != ';')
				lStyle.Append(';');
			lStyle.Append(key);
			lStyle.Append(':');
			lStyle.Append(value.Trim());
		}
		public void RegisterCssSelectorClass(string className, string selector, string extName) {
			// This consumes and clears the class buffer, so a later End assigns no class from that
			// content.
			RegisterCssSelector("." + className, selector, extName, style);
		}
		public void RegisterCssSelectorTag(string tagName, string selector, string extName) {
			RegisterCssSelector(tagName, selector, extName, tagStyle);
		}
		/// <summary>
		/// An empty buffer registers nothing. Otherwise the selector is name, then ":selector",
		/// then " extName"; for example ".c", "hover" and "td" give ".c:hover td".
		/// </summary>
		void RegisterCssSelector(string name, string selector, string extName, StringBuilder styleString) {
			if (styleString.Length > 0) {
				selector = !string.IsNullOrEmpty(selector) ? ":" + selector : string.Empty;
				extName = !string.IsNullOrEmpty(extName) ? " " + extName : string.Empty;
				string cssSelector = string.Format("{0}{1}{2}", name, selector, extName);
				scriptContainer.RegisterCommonCssStyle(styleString.ToString(), cssSelector);
				styleString.Clear();
			}
		}
		/// <summary>
		/// The class name from RegisterCssSelectorClass's container gets selectorClass appended.
		/// The tag rule is registered under the control's TagName plus selectorTag. Both selectors
		/// are then reset, and the base class releases the control.
		/// </summary>
		public override void End(DXHtmlControl control) {
			if (style.Length > 0) {
				string cssClassName = scriptContainer.RegisterCssClass(style.ToString());
				if (!string.IsNullOrEmpty(selectorClass))
					cssClassName = string.Format("{0} {1}", cssClassName, selectorClass);
				control.CssClass = cssClassName;
			}
			if (tagStyle.Length > 0) {
				string controlSelector = control.TagName;
				if (!string.IsNullOrEmpty(selectorTag))
					controlSelector = string.Format("{0} {1}", controlSelector, selectorTag);
				scriptContainer.RegisterCommonCssStyle(tagStyle.ToString(), controlSelector);
			}
			selectorTag = string.Empty;
			selectorClass = string.Empty;
			base.End(control);
		}
	}
}
