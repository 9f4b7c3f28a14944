/*
 * Exporters for spreadsheet text and label bricks that share one helper for background bounds and
 * text drawing. For output other than PDF, the background rect is converted from document units to
 * layout units and rounded. Text drawing temporarily swaps the brick's Text, runs a drawing
 * delegate that reads it, and restores the original in finally blocks. Label bricks with rotated
 * angles get wider text bounds with unlimited height, forced GDI+ string drawing, and a rotated
 * painter.
 */
namespace DevExpress.XtraSpreadsheet.Printing {
	using System;
	using System.Linq;
	using System.Text;
	using System.Drawing;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraSpreadsheet.Layout.Engine;
	using DevExpress.Office.Layout;
	using DevExpress.XtraPrinting.Native.TextRotation;
	using DevExpress.Office.Printing;
	using DevExpress.Utils;
	using DevExpress.XtraPrinting.BrickExporters;
	using DevExpress.Office.Utils;

	public class SpreadsheetTextBrickExporterImpl {
		internal RectangleF PrepareBoundsForDrawBackground(IGraphics gr, RectangleF rect, DocumentLayoutUnitConverter unitConverter) {
			if (gr is IPdfGraphics)
				return rect;
			// Rounding to whole layout units happens only for non-PDF graphics. PDF output keeps
			// fractional bounds.
			return Rectangle.Round(unitConverter.DocumentsToLayoutUnits(rect));
		}
		internal void DrawText(TextBrick brick, IGraphics gr, RectangleF clientRectangle, Rectangle textRectangle, StringFormat sf, Brush brush, DrawText drawDelegate) {
			// Zero-width characters are stripped only for PDF output with Azure compatibility on.
			// DrawTextCore then saves and restores that stripped text, while the outer finally
			// puts back the true original.
			if (AzureCompatibility.Enable && gr is IPdfGraphics) {
				string text = brick.Text;
				try {
					brick.Text = SingleLineTextHelper.SuppressZeroWidthCharacters(text);
					DrawTextCore(brick, gr, clientRectangle, textRectangle, sf, brush, drawDelegate);
				} finally {
					brick.Text = text;
				}
			}
			else
				DrawTextCore(brick, gr, clientRectangle, textRectangle, sf, brush, drawDelegate);
		}

		void DrawTextCore(TextBrick brick, IGraphics gr, RectangleF clientRectangle, Rectangle textRectangle, StringFormat format, Brush brush, DrawText drawDelegate) {
			bool isNoWrap = (format.FormatFlags & StringFormatFlags.NoWrap) != 0;
			// No-wrap text is drawn as is, without line formatting.
			if (isNoWrap) {
				drawDelegate(gr, clientRectangle, format, brush);
				return;
			}
			string text = brick.Text;
			try {
				SpreadsheetTextFormatter fmt = new SpreadsheetTextFormatter(gr.PageUnit, gr.Measurer);
				// Breaks the text into lines that fit the rectangle. Rotated labels pass
				// int.MaxValue as the height, so only the width limits wrapping.
				string[] labelLines = fmt.FormatMultilineText(text, brick.Font, textRectangle.Width, textRectangle.Height, format);
				StringBuilder sb = new StringBuilder();
				foreach (string line in labelLines) {
					// Joins the lines with newlines, for example ["ab","cd"] becomes "ab\ncd".
					if (sb.Length > 0)
						sb.Append("\n");
					sb.Append(line);
				}
				brick.Text =  sb.ToString();
				drawDelegate(gr, clientRectangle, format, brush);
			} finally {
				brick.Text =  text;
			}
		}
	}

	#region SpreadsheetTextBrickExporter
	public class SpreadsheetTextBrickExporter : TextBrickExporter {
		SpreadsheetTextBrickExporterImpl impl = new SpreadsheetTextBrickExporterImpl();
		
		private SpreadsheetTextBrick SpreadsheetTextBrick { get { return (SpreadsheetTextBrick)Brick; } }

		protected override void DrawBackground(IGraphics gr, RectangleF rect) {
			RectangleF bounds = impl.PrepareBoundsForDrawBackground(gr, rect, SpreadsheetTextBrick.unitConverter);
			base.DrawBackground(gr, bounds);
		}

		protected override void DrawText(IGraphics gr, RectangleF clientRectangle, StringFormat sf, Brush brush) {
			// Text bricks round the client rect for line layout, while labels use Ceiling so that
			// a fractional width is not cut short.
			impl.DrawText(TextBrick, gr, clientRectangle, Rectangle.Round(clientRectangle), sf, brush, base.DrawText);
		}
	}
	#endregion

	#region SpreadsheetLabelBrickExporter
	public class SpreadsheetLabelBrickExporter : LabelBrickExporter {
		SpreadsheetTextBrickExporterImpl impl = new SpreadsheetTextBrickExporterImpl();

		protected SpreadsheetLabelBrick LabelBrick { get { return (SpreadsheetLabelBrick)Brick; } }
		float Angle { get { return LabelBrick.Angle; } }
		bool IsRotated { get { return RotatedTextUtils.IsRotated((int)Angle); } }

		protected override void DrawBackground(IGraphics gr, RectangleF rect) {
			RectangleF bounds = impl.PrepareBoundsForDrawBackground(gr, rect, LabelBrick.unitConverter);
			base.DrawBackground(gr, bounds);
		}
		int WidthRotationText(int fontHeight, int height, int widthNonRotated) {
			return RotatedTextUtils.GetBoundRotatedWidth(fontHeight, height, widthNonRotated, (int)Angle);
		}
		protected override void DrawText(IGraphics gr, RectangleF clientRectangle, StringFormat sf, Brush brush) {
			if (!IsRotated) {
				impl.DrawText(TextBrick, gr, clientRectangle, Rectangle.Ceiling(clientRectangle), sf, brush, base.DrawText);
				return;
			}
			GdiGraphicsModifier graphicsModifier = null;
			bool oldValue = false;
			// The lookup yields null when no GdiGraphicsModifier service exists, and then the GDI+
			// flag is left untouched.
			graphicsModifier =  gr.PrintingSystem.GetService(typeof(DevExpress.XtraPrinting.Native.GraphicsModifier)) as GdiGraphicsModifier;
			Rectangle textBounds = Rectangle.Ceiling(clientRectangle);
			// The width becomes the maximum rotated width for this font height, client height and
			// angle.
			textBounds.Width = RotatedTextUtils.GetMaxRotatedWidth(LabelBrick.Font.Height, (int)clientRectangle.Height, (int)Angle);
			textBounds.Height = int.MaxValue;
			if (graphicsModifier != null) {
				oldValue = graphicsModifier.UseGdiPlusDrawString;
				// The previous value is restored in the finally block below, even if drawing
				// throws.
				graphicsModifier.UseGdiPlusDrawString = true;
			}
			try {
				impl.DrawText(TextBrick, gr, clientRectangle, textBounds, sf, brush, DrawRotatedText);
			} finally {
				if (graphicsModifier != null)
					graphicsModifier.UseGdiPlusDrawString = oldValue;
			}
		}
		/// <summary>
		/// Adapts the DrawText delegate signature. LabelBrick.Text here is the reformatted text set
		/// by the helper.
		/// </summary>
		void DrawRotatedText(IGraphics gr, RectangleF clientRectangle, StringFormat sf, Brush brush) {
			DrawRotatedText(gr, LabelBrick.Text, Rectangle.Round(clientRectangle), brush, sf);
		}
		void DrawRotatedText(IGraphics gr, string text, Rectangle bounds, Brush brush, StringFormat format) {
			using (StringFormat clonedFormat = format.Clone() as StringFormat) {
				clonedFormat.Alignment = RotatedTextHelper.GetRotatedAlignment(Style.TextAlignment, Angle);
				clonedFormat.LineAlignment = StringAlignment.Center;
				// Vertical text mode uses the bounds height as the rotated width, and other
				// rotated angles use CalculateWidth.
				int rotatedWidth = IsRotated ? LabelBrick.IsVerticalTextMode ? bounds.Height : CalculateWidth(bounds.Width, bounds.Height, Angle) : bounds.Width;
				RotatedTextPainter.DrawRotatedString(gr, text, LabelBrick.Font, brush, bounds, clonedFormat, Angle, false, rotatedWidth, Style.TextAlignment);
			}
		}
		/// <summary>
		/// Folds the angle into 0..90. For example, -30 becomes 330, then 360 - 330 = 30, and 135
		/// becomes 45. If tan(angle) is at most width/height, the result is width/cos(angle),
		/// otherwise height/sin(angle). For example, width 100, height 50 and angle 30 give
		/// 100/0.866, truncated to 115.
		/// </summary>
		int CalculateWidth(float width, float height, float angle) {
			angle %= 360;
			if (angle < 0)
				angle += 360;
			if (angle > 180)
				angle -= 2 * (angle - 180);
			if (angle > 90)
				angle = 180 - angle;
			if (!(Math.Tan(RotatedTextHelper.GetAngleInRadians(angle)) > width / height))
				return CalculateHypotenuse(width, angle);
			return CalculateHypotenuse(height, 90 - angle);
		}
		/// <summary>
		/// Equals cathetus/cos(angle), truncated to an int.
		/// </summary>
		int CalculateHypotenuse(float cathetus, float angle) {
			return (int)Math.Sqrt(Math.Pow(cathetus, 2) + Math.Pow(cathetus * (float)Math.Tan(RotatedTextHelper.GetAngleInRadians(angle)), 2));
		}
		protected override System.Drawing.RectangleF GetClientRect(System.Drawing.RectangleF rect, IGraphics gr) {
			RectangleF rectangleF = BrickPaint.GetClientRect(rect, VisualBrick.RightToLeftLayout);
			// Ignores the graphics argument. Lays the rect out for right-to-left when set, then
			// removes the brick's padding.
			return VisualBrick.Padding.Deflate(rectangleF, 300);
		}
	}
	#endregion
}
