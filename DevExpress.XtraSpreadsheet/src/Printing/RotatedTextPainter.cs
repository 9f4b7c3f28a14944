/*
 * Draws a string rotated by an angle inside a rectangle on a printing graphics surface, placed
 * according to a TextAlignment. DrawRotatedString negates the angle, then sends single-line text
 * (NoWrap set) to DrawRotatedStringCore and other text to DrawRotatedMultilineText, which splits
 * it on newlines. Both paths measure the text and get the rotated frame from RotatedTextHelper.
 * They then pick an anchor point from the alignment. To draw, they save the transform, rotate,
 * translate to the text rectangle's center, and restore the transform in a finally block so later
 * drawing is unaffected.
 */
using System;
using DX = DevExpress.XtraPrinting.Native.TextRotation;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Native.TextRotation;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
namespace DevExpress.XtraSpreadsheet.Printing {
	public static class RotatedTextPainter {
		#region DrawRotatedString
		public static void DrawRotatedString(IGraphics g, string text, Font font, Brush br, Rectangle bounds, StringFormat sf, float angle, bool drawRect, int width, TextAlignment textAlignment) {
			// Every helper below gets this negated angle; the code that computes degrees relative
			// to the horizon negates it back first.
			angle = -angle;
			// Text marked NoWrap skips the line-splitting path entirely.
			if ((sf.FormatFlags & StringFormatFlags.NoWrap) > 0) {
				DrawRotatedStringCore(g, text, font, br, bounds, sf, angle, drawRect, width, textAlignment);
				return;
			}
			DrawRotatedMultilineText(g, text, font, br, bounds, sf, angle, drawRect, width, textAlignment);
		}
		/// <summary>
		/// Finds the rotated frame of the whole text centered on bounds and aligns that frame
		/// inside bounds. It then shifts the anchor by the bounds-to-frame difference. Both shifts
		/// add bounds minus frame: bounds.X 10 and frame X 4 give dx = -6, so X grows by 6.
		/// </summary>
		static void DrawRotatedStringCore(IGraphics g, string text, Font font, Brush br, Rectangle bounds, StringFormat sf, float angle, bool drawRect, int width, TextAlignment textAlignment) {
			using (RotatedTextHelper rotatedTextHelper = new RotatedTextHelper(font, sf, text)) {
				Rectangle frameBounds = Rectangle.Round(rotatedTextHelper.GetBounds((RectangleF)bounds, angle, DX.TextRotation.Center, width, ((IGraphicsBase)g).PageUnit, ((IPrintingSystemContext)g).Measurer));
				Point rotatedTextPoint = GetRotatedTextPoint(bounds, frameBounds, textAlignment);
				int dx = frameBounds.X - bounds.X;
				int dy = bounds.Y - frameBounds.Y;
				rotatedTextPoint.X -= dx;
				rotatedTextPoint.Y += dy;
				DrawRotatedStringLine(g, text, font, br, rotatedTextPoint, rotatedTextHelper.StringFormat, angle, DX.TextRotation.Center, drawRect, width, textAlignment, bounds);
			}
		}
		static void DrawRotatedMultilineText(IGraphics g, string text, Font font, Brush br, Rectangle bounds, StringFormat sf, float angle, bool drawRect, int width, TextAlignment textAlignment) {
			// This sets NoWrap on the caller's own StringFormat object, so each line is drawn
			// unwrapped and the flag stays after return.
			sf.FormatFlags |= StringFormatFlags.NoWrap;
			// Only '\n' separates lines; a text without one takes the single-line path below.
			String[] lines = text.Split(new char[] { '\n' });
			if (lines.Length == 0)
				return;
			if (lines.Length == 1) {
				DrawRotatedStringCore(g, text, font, br, bounds, sf, angle, drawRect, width, textAlignment);
				return;
			}
			// The widest line decides the anchor point and the rectangle size used for every line,
			// so all lines share one layout box.
			StringFormat normalStringFormat = GetNormalStringFormat(textAlignment, sf);
			int degreesRelativeHorizon = RotatedTextUtils.GetDegreesRelativeHorizon(-(int)angle);
			int maxLineIndex = GetMaxLineIndex(g, lines, font);
			string lineText = lines[maxLineIndex];
			Point rotatedPoint = GetRotatedPoint(g, font, bounds, sf, angle, width, textAlignment, lineText);
			SizeF sizeFVert = (width > 0) ?
							   ((IPrintingSystemContext)g).Measurer.MeasureString(lineText, font, width, sf, ((IGraphicsBase)g).PageUnit) :
							   ((IPrintingSystemContext)g).Measurer.MeasureString(lineText, font, ((IGraphicsBase)g).PageUnit);
			Size intSizeVert = Size.Ceiling(sizeFVert);
			Rectangle rect = new Rectangle(rotatedPoint, intSizeVert);
			// With Center, the offset is the rectangle's midpoint; moving the rectangle by its
			// negative centers it on the origin, and the later translation puts it back, so
			// rotation turns each line around its own center.
			Point offset = GetOffset(rect, DX.TextRotation.Center);
			rect.Offset(-offset.X, -offset.Y);
			double rangle = RotatedTextUtils.ConvertDegreesToRadian(degreesRelativeHorizon);
			// Horizontal step between consecutive rotated lines: line height divided by the sine
			// of the angle. For a height of 20 at 30 degrees the step is 20 / 0.5 = 40; at 90
			// degrees it is 20.
			double sintan = intSizeVert.Height / Math.Sin(rangle);
			// The sign of the angle sets the direction in which lines advance; right (Far)
			// alignment reverses it.
			int sin = Math.Sign(degreesRelativeHorizon);
			if (normalStringFormat.Alignment == StringAlignment.Far)
				sin *= -1;
			// With centered text, the first line moves back by half the total spread; with a
			// negative direction it moves back by the whole spread. For 3 lines and a step of 40,
			// Center subtracts 40 and the negative case subtracts 80.
			if (normalStringFormat.Alignment == StringAlignment.Center)
				offset.X -= (int)(sintan * (lines.Length - 1)) / 2;
			else
				if (sin < 0)
					offset.X -= (int)(sintan * (lines.Length - 1));
			// Each line keeps the same Y and is placed at the start offset plus i steps along X.
			for (int i = 0; i < lines.Length; i++) {
				string str = lines[i];
				Point locationVert = offset;
				locationVert.X += (int)(sintan * i);
				((IGraphicsBase)g).SaveTransformState();
				// Rotation is set first and the translation is appended, so the text rotates about
				// the origin before it moves to its place.
				try {
					((IGraphicsBase)g).ResetTransform();
					((IGraphicsBase)g).RotateTransform(angle);
					((IGraphicsBase)g).TranslateTransform(locationVert.X, locationVert.Y, MatrixOrder.Append);
					((IGraphicsBase)g).ApplyTransformState(MatrixOrder.Append, false);
					// Alignments ordered at or after TopJustify go through the justified painter
					// with the original format; the others use the copy realigned from
					// textAlignment.
					if (textAlignment >= TextAlignment.TopJustify)
						JustifiedStringPainter.DrawString(str, g, font, br, rect, sf, false);
					else
						((IGraphicsBase)g).DrawString(str, font, br, rect, normalStringFormat);
				} finally {
					((IGraphicsBase)g).ResetTransform();
					((IGraphicsBase)g).ApplyTransformState(MatrixOrder.Append, true);
				}
			}
		}
		/// <summary>
		/// Computes the same anchor as DrawRotatedStringCore, but for a single chosen line rather
		/// than the whole text.
		/// </summary>
		static Point GetRotatedPoint(IGraphics g, Font font, Rectangle bounds, StringFormat sf, float angle, int width, TextAlignment textAlignment, string lineText) {
			Point rotatedTextPoint = Point.Empty;
			using (RotatedTextHelper rotatedTextHelper = new RotatedTextHelper(font, sf, lineText)) {
				Rectangle boundsVert = Rectangle.Round(rotatedTextHelper.GetBounds((RectangleF)bounds, angle, DX.TextRotation.Center, width, ((IGraphicsBase)g).PageUnit, ((IPrintingSystemContext)g).Measurer));
				rotatedTextPoint = GetRotatedTextPoint(bounds, boundsVert, textAlignment);
				rotatedTextPoint.X += bounds.X - boundsVert.X;
				rotatedTextPoint.Y += bounds.Y - boundsVert.Y;
			}
			return rotatedTextPoint;
		}
		/// <summary>
		/// Returns the index of the widest line, measured without a width limit and truncated to
		/// whole units. Starting at int.MinValue makes the first line always a candidate, and on
		/// ties the earliest line wins.
		/// </summary>
		static int GetMaxLineIndex(IGraphics graphics, string[] lines, Font font) {
			int maxLineIndex = 0;
			int maxLineWidth = int.MinValue;
			for (int i = 0; i < lines.Length; i++) {
				SizeF size = ((IGraphicsBase)graphics).MeasureString(lines[i], font, ((IGraphicsBase)graphics).PageUnit);
				int lineWidth = (int)size.Width;
				if (lineWidth > maxLineWidth) {
					maxLineWidth = lineWidth;
					maxLineIndex = i;
				}
			}
			return maxLineIndex;
		}
		/// <summary>
		/// Measures the text and lets RotatedTextUtils move the point so the rotated text fits the
		/// bounds. It then centers the rectangle on the origin per textRotation and draws under a
		/// rotate-then-translate transform. drawRect also outlines that rectangle.
		/// </summary>
		static void DrawRotatedStringLine(IGraphics g, string text, Font font, Brush br, Point pt, StringFormat sf, float angle, DX.TextRotation textRotation, bool drawRect, int width, TextAlignment textAlignment, Rectangle bounds) {
			((IGraphicsBase)g).SaveTransformState();
			try {
				// A positive width measures with wrapping at that width; zero or less measures the
				// text unconstrained.
				SizeF sizeF = (width > 0) ?
							   ((IPrintingSystemContext)g).Measurer.MeasureString(text, font, width, sf, ((IGraphicsBase)g).PageUnit) :
							   ((IPrintingSystemContext)g).Measurer.MeasureString(text, font, ((IGraphicsBase)g).PageUnit);
				Size size = Size.Ceiling(sizeF);
				StringFormat normalStringFormat = GetNormalStringFormat(textAlignment, sf);
				int degreesRelativeHorizon = RotatedTextUtils.GetDegreesRelativeHorizon(-(int)angle);
				pt = RotatedTextUtils.ArrangeRotatedTextToBounds(bounds, size, pt, degreesRelativeHorizon, normalStringFormat);
				Rectangle rect = new Rectangle(pt, size);
				Point p = GetOffset(rect, textRotation);
				rect.Offset(-p.X, -p.Y);
				((IGraphicsBase)g).ResetTransform();
				((IGraphicsBase)g).RotateTransform(angle);
				((IGraphicsBase)g).TranslateTransform(p.X, p.Y, MatrixOrder.Append);
				((IGraphicsBase)g).ApplyTransformState(MatrixOrder.Append, false);
				if (drawRect)
					((IGraphicsBase)g).DrawRectangle(new Pen(br), rect);
				if (textAlignment >= TextAlignment.TopJustify)
					JustifiedStringPainter.DrawString(text, g, font, br, rect, sf, false);
				else
					((IGraphicsBase)g).DrawString(text, font, br, rect, sf);
			} finally {
				((IGraphicsBase)g).ResetTransform();
				((IGraphicsBase)g).ApplyTransformState(MatrixOrder.Append, true);
			}
		}
		/// <summary>
		/// Returns a copy of the format, leaving the caller's object untouched. The vertical part
		/// of the alignment sets LineAlignment and the horizontal part sets Alignment. Justify
		/// values map to Center, and values not listed keep the copied settings.
		/// </summary>
		static StringFormat GetNormalStringFormat(TextAlignment textAlignment, StringFormat printingStringFormat) {
			StringFormat stringFormat = new StringFormat(printingStringFormat);
			switch (textAlignment) {
				case TextAlignment.TopCenter:
				case TextAlignment.TopJustify:
				case TextAlignment.TopLeft:
				case TextAlignment.TopRight:
					stringFormat.LineAlignment = StringAlignment.Near;
					break;
				case TextAlignment.MiddleCenter:
				case TextAlignment.MiddleJustify:
				case TextAlignment.MiddleLeft:
				case TextAlignment.MiddleRight:
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
				case TextAlignment.BottomCenter:
				case TextAlignment.BottomJustify:
				case TextAlignment.BottomLeft:
				case TextAlignment.BottomRight:
					stringFormat.LineAlignment = StringAlignment.Far;
					break;
			}
			switch (textAlignment) {
				case TextAlignment.BottomLeft:
				case TextAlignment.MiddleLeft:
				case TextAlignment.TopLeft:
					stringFormat.Alignment = StringAlignment.Near;
					break;
				case TextAlignment.BottomCenter:
				case TextAlignment.MiddleCenter:
				case TextAlignment.TopCenter:
				case TextAlignment.BottomJustify:
				case TextAlignment.MiddleJustify:
				case TextAlignment.TopJustify:
					stringFormat.Alignment = StringAlignment.Center;
					break;
				case TextAlignment.BottomRight:
				case TextAlignment.MiddleRight:
				case TextAlignment.TopRight:
					stringFormat.Alignment = StringAlignment.Far;
					break;
			}
			return stringFormat;
		}
		/// <summary>
		/// Returns the point of rect named by textRotation. Halves use integer division: X 10 and
		/// width 31 give a center X of 25. Values not listed give (0, 0).
		/// </summary>
		static Point GetOffset(Rectangle rect, DX.TextRotation textRotation) {
			Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
			int x = 0, y = 0;
			switch (textRotation) {
				case DX.TextRotation.Center:
					x = center.X;
					y = center.Y;
					break;
				case DX.TextRotation.Left:
					x = rect.Left;
					y = center.Y;
					break;
				case DX.TextRotation.LeftUp:
					x = rect.Left;
					y = rect.Top;
					break;
				case DX.TextRotation.Right:
					x = rect.Right;
					y = center.Y;
					break;
				case DX.TextRotation.RightDown:
					x = rect.Right;
					y = rect.Bottom;
					break;
				case DX.TextRotation.RightUp:
					x = rect.Right;
					y = rect.Top;
					break;
				case DX.TextRotation.Up:
					x = center.X;
					y = rect.Top;
					break;
				case DX.TextRotation.Down:
					x = center.X;
					y = rect.Bottom;
					break;
				case DX.TextRotation.LeftDown:
					x = rect.Left;
					y = rect.Bottom;
					break;
			}
			return new Point(x, y);
		}
		/// <summary>
		/// Gives the top-left corner at which a frame of frameBounds' size sits inside
		/// clientRectangle for the alignment. With Left 0, width 100 and a frame 40 wide, Center
		/// gives X 30 and Right gives 60. Justify is placed like Center.
		/// </summary>
		static Point GetRotatedTextPoint(Rectangle clientRectangle, Rectangle frameBounds, TextAlignment alignment) {
			Point pt = Point.Empty;
			switch (alignment) {
				case TextAlignment.TopLeft:
				case TextAlignment.MiddleLeft:
				case TextAlignment.BottomLeft:
					pt.X = clientRectangle.Left;
					break;
				case TextAlignment.TopCenter:
				case TextAlignment.MiddleCenter:
				case TextAlignment.BottomCenter:
				case TextAlignment.TopJustify:
				case TextAlignment.MiddleJustify:
				case TextAlignment.BottomJustify:
					pt.X = clientRectangle.Left + clientRectangle.Width / 2 - frameBounds.Width / 2;
					break;
				case TextAlignment.TopRight:
				case TextAlignment.MiddleRight:
				case TextAlignment.BottomRight:
					pt.X = clientRectangle.Right - frameBounds.Width;
					break;
			}
			switch (alignment) {
				case TextAlignment.TopLeft:
				case TextAlignment.TopCenter:
				case TextAlignment.TopRight:
				case TextAlignment.TopJustify:
					pt.Y = clientRectangle.Top;
					break;
				case TextAlignment.MiddleLeft:
				case TextAlignment.MiddleCenter:
				case TextAlignment.MiddleRight:
				case TextAlignment.MiddleJustify:
					pt.Y = clientRectangle.Top + clientRectangle.Height / 2 - frameBounds.Height / 2;
					break;
				case TextAlignment.BottomLeft:
				case TextAlignment.BottomCenter:
				case TextAlignment.BottomRight:
				case TextAlignment.BottomJustify:
					pt.Y = clientRectangle.Bottom - frameBounds.Height;
					break;
			}
			return pt;
		}
		#endregion
	}
}
