/*
 * Gathers everything needed to draw one sparkline: a view configured for the group's type, the
 * vertical value range, and the padding and bounds from SparklinePaddingCalculator. All of it is
 * computed once in the constructor and exposed through read-only properties. The view takes its
 * colors and highlight flags from the group, with first and last swapped for right-to-left.
 * Bar-type views get their bar gap from SparklineBarDistanceCalculator, based on the unpadded
 * width.
 */
using System;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
namespace DevExpress.XtraSpreadsheet.Internal {
	public class SparklineSettingsProvider : ISparklineSettings {
		const int defaultMarkerSizeInPixels = 4;
		readonly SparklineViewBase view;
		readonly SparklineRange valueRange;
    System.Windows.Forms.Padding paddings;
		Rectangle bounds;
		public SparklineSettingsProvider(SparklineGroup group, SparklineMinMaxValues minMaxValues, Rectangle bounds, int intervalsCount, DocumentLayoutUnitConverter layoutUnitConverter) {
			// The view is built from the original bounds width, before the padding calculator
			// shrinks the rectangle.
			view = CreateView(group, bounds.Width, intervalsCount, layoutUnitConverter);
			valueRange = new SparklineRange(minMaxValues.MinValue, minMaxValues.MaxValue);
			var paddingCalculator = new SparklinePaddingCalculator();
			paddings = paddingCalculator.Calculate(group.Type, bounds, layoutUnitConverter, intervalsCount, group.MinAxisScaleType);
			// Bounds is read after Calculate, so for column and stacked sparklines it is already
			// reduced by the margins.
			this.bounds = paddingCalculator.Bounds;
    }
		public System.Windows.Forms.Padding Padding { get { return paddings; } }
		public SparklineRange ValueRange { get { return valueRange; } }
		public SparklineViewBase View { get { return view; } }
		public Rectangle Bounds { get { return bounds; } }
		SparklineViewBase CreateView(SparklineGroup group, int width, int intervalCount, DocumentLayoutUnitConverter layoutUnitConverter) {
			SparklineGroupType groupType = group.Type;
			switch(groupType) {
				case SparklineGroupType.Line:
					return CreateLineSparklineView(group, layoutUnitConverter);
				case SparklineGroupType.Column:
					// Column groups get a bar view and Stacked groups a win/loss view; both
					// compute the bar gap the same way.
					return CreateBarSparklineView(group, width, intervalCount, layoutUnitConverter);
				case SparklineGroupType.Stacked:
					return CreateWinLossSparklineView(group, width, intervalCount, layoutUnitConverter);
				default:
					throw new ArgumentException("Unknown sparkline type" + groupType.ToString());
			}
		}
		LineSparklineView CreateLineSparklineView(SparklineGroup group, DocumentLayoutUnitConverter layoutUnitConverter) {
			var view = new LineSparklineView();
			InitializeBaseProperties(view, group);
			InitializeMarkerSizes(view, layoutUnitConverter);
			view.MarkerColor = group.ColorOf.Markers;
			view.HighlightNegativePoints = group.ShowNegative;
			view.ShowMarkers = group.ShowMarkers;
			// Line weight is given in points; it is converted to layout units and rounded to a
			// whole number.
			view.LineWidth = (int)Math.Round((double)layoutUnitConverter.PointsToLayoutUnitsF((float)group.LineWeightInPoints));
			return view;
		}
		BarSparklineView CreateBarSparklineView(SparklineGroup group, int width, int intervalCount, DocumentLayoutUnitConverter layoutUnitConverter) {
			var view = new BarSparklineView();
			InitializeBaseProperties(view, group);
			view.HighlightNegativePoints = group.ShowNegative;
			view.BarDistance = SparklineBarDistanceCalculator.Calculate(width, layoutUnitConverter, intervalCount);
			return view;
		}
		WinLossSparklineView CreateWinLossSparklineView(SparklineGroup group, int width, int intervalCount, DocumentLayoutUnitConverter layoutUnitConverter) {
			var view = new WinLossSparklineView();
			InitializeBaseProperties(view, group);
			view.HighlightNegativePoints = group.ShowNegative;
			view.BarDistance = SparklineBarDistanceCalculator.Calculate(width, layoutUnitConverter, intervalCount);
			return view;
		}
		void InitializeBaseProperties(SparklineViewBase view, SparklineGroup group) {
			ISparklineColors sparklineColors = group.ColorOf;
			view.Color = sparklineColors.Series;
			view.MaxPointColor = sparklineColors.Highest;
			view.MinPointColor = sparklineColors.Lowest;
			view.NegativePointColor = sparklineColors.Negative;
			view.HighlightMaxPoint = group.ShowHighest;
			view.HighlightMinPoint = group.ShowLowest;
			// Right-to-left swaps the first and last settings, because the drawn start then holds
			// the last data point.
			if (group.RightToLeft) {
				view.StartPointColor = sparklineColors.Last;
				view.EndPointColor = sparklineColors.First;
				view.HighlightStartPoint = group.ShowLast;
				view.HighlightEndPoint = group.ShowFirst;
			}
			else {
				view.StartPointColor = sparklineColors.First;
				view.EndPointColor = sparklineColors.Last;
				view.HighlightStartPoint = group.ShowFirst;
				view.HighlightEndPoint = group.ShowLast;
      }
    }
		void InitializeMarkerSizes(LineSparklineView view, DocumentLayoutUnitConverter layoutUnitConverter) {
			// All six marker sizes share one 4-pixel size; the value held in markerSizeInPixels is
			// already in layout units.
			int markerSizeInPixels = layoutUnitConverter.PixelsToLayoutUnits(defaultMarkerSizeInPixels);
			view.MaxPointMarkerSize = markerSizeInPixels;
			view.MinPointMarkerSize = markerSizeInPixels;
			view.StartPointMarkerSize = markerSizeInPixels;
			view.EndPointMarkerSize = markerSizeInPixels;
			view.NegativePointMarkerSize = markerSizeInPixels;
			view.MarkerSize = markerSizeInPixels;
		}
	}
}
