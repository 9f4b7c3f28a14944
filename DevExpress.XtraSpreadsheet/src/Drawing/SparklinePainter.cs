/*
 * Renders one sparkline of a sparkline group into a rectangle. Both Draw overloads funnel into
 * DrawCore. DrawCore validates the data source, picks a calculator by the date-axis setting,
 * computes the points and the vertical min and max, and rejects a min and max that are invalid for
 * the group type. It then counts horizontal intervals, builds settings, and has the cached painter
 * for the resulting view initialize and draw. Painters come from a cache owned by each
 * SparklinePainter and are reused across calls.
 */
namespace DevExpress.XtraSpreadsheet.Drawing {
	using System;
	using System.Drawing;
	using System.Linq;
	using DevExpress.Data;
	using DevExpress.Office.Layout;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Model;
	#region SparklinePainter
	public class SparklinePainter {
		readonly SparklinePaintersCache paintersCache;
		public SparklinePainter() {
			paintersCache = new SparklinePaintersCache();
		}
		public void Draw(Graphics graphics, SparklineGroup sparklineGroup, ModelSparkline sparkline, Rectangle bounds, DocumentLayoutUnitConverter layoutUnitConverter) {
			// A null converter falls back to the document model's layout unit converter.
			DrawCore(graphics, null, sparklineGroup, sparkline, bounds, layoutUnitConverter ?? sparklineGroup.DocumentModel.LayoutUnitConverter);
		}
		public void Draw(IGraphicsCache cache, SparklineGroup sparklineGroup, ModelSparkline sparkline, Rectangle bounds) {
			// This overload hands the painter both the cache's Graphics and the cache itself,
			// while the other overload passes no cache.
			DrawCore(cache.Graphics, cache, sparklineGroup, sparkline, bounds, sparklineGroup.DocumentModel.LayoutUnitConverter);
		}
		void DrawCore(Graphics graphics, IGraphicsCache cache, SparklineGroup sparklineGroup, ModelSparkline sparkline, Rectangle bounds, DocumentLayoutUnitConverter layoutUnitConverter) {
			// An invalid source range draws nothing, silently.
			if (!SparklineDataSourceValidator.IsValid(sparklineGroup, sparkline))
				return;
			bool useDateAxis = sparklineGroup.UseDateAxis;
			SparklineDataCalculatorBase dataCalculator = GetCalculator(sparklineGroup, sparkline.SourceDataRange, useDateAxis);
			SparklineDataProvider dataProvider = dataCalculator.Calculate();
			// The vertical range combines the calculator's data extremes with the group's axis
			// settings.
			SparklineMinMaxValues minMaxValues = SparklineVerticalAxisMinMaxValueCalculator.Calculate(sparklineGroup, dataCalculator.MinValue, dataCalculator.MaxValue);
			if (!SparklineDataSourceValidator.IsValidMinMaxValues(sparklineGroup.Type, minMaxValues))
				return;
			int horizontalIntervalsCount = GetHorizontalIntervalsCount(dataProvider, useDateAxis);
			SparklineSettingsProvider settingsProvider = new SparklineSettingsProvider(sparklineGroup, minMaxValues, bounds, horizontalIntervalsCount, layoutUnitConverter);
			BaseSparklinePainter painter = paintersCache.GetPainter(settingsProvider.View);
			// The painter is reinitialized on every call because the cache shares one instance per
			// view, and it gets the settings' bounds rather than the raw bounds.
			painter.Initialize(dataProvider, settingsProvider, settingsProvider.Bounds, null, null);
			painter.Draw(graphics, cache);
		}
		SparklineDataCalculatorBase GetCalculator(SparklineGroup sparklineGroup, CellRangeBase sourceDataRange, bool useDateAxis) {
			if (useDateAxis)
				return new SparklineExtendedDataCalculator(sparklineGroup, sourceDataRange);
			return new SparklineDataCalculator(sparklineGroup, sourceDataRange);
		}
		int GetHorizontalIntervalsCount(SparklineDataProvider dataProvider, bool useDateAxis) {
			if (useDateAxis) {
				SparklineRangeData dataArgumentRange = dataProvider.DataArgumentRange;
				// On a date axis there is one interval per integer argument from min to max
				// inclusive: min 10 and max 14 give 5. The casts truncate, and Math.Max keeps the
				// count at 0 if max falls below min.
				return Math.Max(0, (int)dataArgumentRange.Max - (int)dataArgumentRange.Min + 1);
			}
			// Without a date axis, each sorted point is one interval.
			return dataProvider.SortedPoints.Count;
		}
	}
	#endregion
}
