/*
 * Computes the gap between bars in column and win/loss sparklines. Per side, the gap is 15 percent
 * of the pixel width divided by the interval count. That value is doubled and converted back to
 * layout units with the supplied converter.
 */
using System;
using DevExpress.Office.Layout;
namespace DevExpress.XtraSpreadsheet.Internal {
	public static class SparklineBarDistanceCalculator {
		public static int Calculate(int width, DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount)
		{
			// With fewer than two intervals, no gap is computed and zero is returned.
			if (intervalCount < 2)
				return 0;
			int resultInPixels = CalculateInPixels(width, layoutUnitConverter, intervalCount);
			return layoutUnitConverter.PixelsToLayoutUnits(resultInPixels);
		}
		public static int CalculateInPixels(int width, DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount)
		{
			return СalculateHorizontalPaddingInPixels(width, layoutUnitConverter, intervalCount) * 2;
		}
		public static int СalculateHorizontalPaddingInPixels(int width, DocumentLayoutUnitConverter layoutUnitConverter, int intervalCount)
		{
			int widthInPixels = layoutUnitConverter.LayoutUnitsToPixels(width);
			// Example: 200 pixels and 4 intervals give round(0.15*200/4) = round(7.5) = 8 pixels
			// per side, so 16 pixels in total.
			return (int)Math.Round(0.15 * widthInPixels / intervalCount);
		}
	}
}
