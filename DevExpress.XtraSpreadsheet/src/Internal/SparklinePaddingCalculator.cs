/*
 * Computes a sparkline's inner margins and, along the way, a possibly shrunk drawing rectangle
 * exposed through Bounds. Calculate stores the given rectangle first, and the type-specific
 * helpers read it and may replace it, so Bounds is meaningful only after Calculate returns. Line
 * sparklines return a Padding and keep their bounds, unless the minimum axis is custom. Column and
 * stacked sparklines return an empty Padding and have their margins cut from Bounds instead.
 */
using System;
using System.Windows.Forms;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
namespace DevExpress.XtraSpreadsheet.Internal {
	public class SparklinePaddingCalculator {
		const int defaultHorizontalPaddingInPixels = 5;
		const int defaultVerticalPaddingInPixels = 4;
    public Rectangle Bounds { get; private set; }
		public Padding Calculate(SparklineGroupType sparklineGroupType, Rectangle bounds, DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount, SparklineAxisScaling minAxisScale) {
			Bounds = bounds;
			switch(sparklineGroupType) {
				case SparklineGroupType.Line: {
					return CalculateLinePadding(layoutUnitConverter, intervalCount, minAxisScale);
				}
				case SparklineGroupType.Column:
				case SparklineGroupType.Stacked: {
					return CalculateBarPadding(layoutUnitConverter, intervalCount);
				}
				default:
					throw new ArgumentException("Unknown sparkline type" + sparklineGroupType.ToString());
      }
    }
		Padding CalculateLinePadding(DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount, SparklineAxisScaling minAxisScale) {
			int horPadding = GetLineHorizontalPadding(layoutUnitConverter, intervalCount);
			int verPadding = layoutUnitConverter.PixelsToLayoutUnits(defaultVerticalPaddingInPixels);
			// With a custom minimum axis, the vertical margin is also cut from the bounds, on top
			// of the returned padding.
			if (minAxisScale == SparklineAxisScaling.Custom)
				this.Bounds = new System.Drawing.Rectangle(this.Bounds.X, this.Bounds.Y + verPadding, this.Bounds.Width, this.Bounds.Height - 2 * verPadding);
			return new Padding(horPadding, verPadding, horPadding, verPadding);
		}
		int GetLineHorizontalPadding(DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount) {
			if(intervalCount == 0)
				return 0;
			int widthInPixels = layoutUnitConverter.LayoutUnitsToPixels(Bounds.Width);
			// The pad is half the pixel width of one interval, with a floor of 5 pixels. Example:
			// 200 pixels over 10 intervals gives 10; over 40 intervals it rounds to 2 and falls
			// back to 5.
			int horPadding = (int)Math.Round((double)widthInPixels / (2 * intervalCount));
			if(horPadding < defaultHorizontalPaddingInPixels)
				return layoutUnitConverter.PixelsToLayoutUnits(defaultHorizontalPaddingInPixels);
			return layoutUnitConverter.PixelsToLayoutUnits(horPadding);
		}
		Padding CalculateBarPadding(DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount) {
			int horPaddingInLayoutUnits = GetBarHorizontalPaddings(layoutUnitConverter, intervalCount);
			int verPaddingInLayotUnits = layoutUnitConverter.PixelsToLayoutUnits(defaultVerticalPaddingInPixels);
			// The bar margins shrink the rectangle on all four sides, which is why no Padding is
			// returned for bars.
			Bounds = new Rectangle(Bounds.X + horPaddingInLayoutUnits, Bounds.Y + verPaddingInLayotUnits, Bounds.Width - 2 * horPaddingInLayoutUnits, Bounds.Height - 2 * verPaddingInLayotUnits);
			return new Padding();
		}
		int GetBarHorizontalPaddings(DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount) {
			if(intervalCount == 0)
				return 0;
			int horPaddingInPixels = SparklineBarDistanceCalculator.СalculateHorizontalPaddingInPixels(Bounds.Width, layoutUnitConverter, intervalCount);
			// With several intervals, a pad above 5 pixels becomes zero, while a single interval
			// keeps it. Example: 200 pixels give 30 kept for 1 interval, 8 dropped for 4, and 3
			// kept for 10.
			if(intervalCount > 1 && horPaddingInPixels > defaultHorizontalPaddingInPixels)
				return 0;
			return layoutUnitConverter.PixelsToLayoutUnits(horPaddingInPixels);
		}
	}
}
