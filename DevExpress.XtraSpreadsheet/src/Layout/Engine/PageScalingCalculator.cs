/*
 * Works out the print scale factor for a sheet from its print setup and its unscaled column and
 * row grids. With fit-to-page off, the stored percentage is used. Otherwise the content extent
 * plus the heading size is compared with the page client size in each direction. The static method
 * splits a grid over a set page count when more than one page is requested. The two factors are
 * combined by taking the smaller, or only one when the other page count is 0, then rounded.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	#region PageScalingCalculator
	public class PageScalingCalculator {
		#region Fields
		Size pageClientSize;
		readonly PrintSetup printSetup;
		#endregion
		public PageScalingCalculator(PrintSetup printSetup, Size pageClientSize) {
			this.printSetup = printSetup;
			this.pageClientSize = pageClientSize;
		}
		#region Properties
		public int HeadingsWidth { get; set; }
		public int HeadingsHeight { get; set; }
		#endregion
		public float CalculateScalingFactor(PageGrid totalColumnGridNoScaling, PageGrid totalRowGridNoScaling) {
			if (!printSetup.FitToPage)
				return ((float)printSetup.Scale / 100f);
			int headingsWidth = this.HeadingsWidth;
			int headingsHeight = this.HeadingsHeight;
			int totalContentWidth = totalColumnGridNoScaling.Last.Far - totalColumnGridNoScaling.First.Near + headingsWidth;
			int totalContentHeight = totalRowGridNoScaling.Last.Far - totalRowGridNoScaling.First.Near + headingsHeight;
			// Capped at 1, so fitting never enlarges content that already fits.
			float pageHorizontalFactor = Math.Min((float)pageClientSize.Width / (float)totalContentWidth, 1f);
			float pageVerticalFactor = Math.Min((float)pageClientSize.Height / (float)totalContentHeight, 1f);
			// A count of 1 keeps the single-page factor above, and a count of 0 leaves that
			// direction unconstrained.
			if (printSetup.FitToWidth != 1 || printSetup.FitToHeight != 1) { 
				if (printSetup.FitToWidth > 1)
					pageHorizontalFactor = CalculateScalingFactor(totalColumnGridNoScaling, pageClientSize.Width, printSetup.FitToWidth, headingsWidth);
				if (printSetup.FitToHeight > 1)
					pageVerticalFactor = CalculateScalingFactor(totalRowGridNoScaling, pageClientSize.Height, printSetup.FitToHeight, headingsHeight);
				if (printSetup.FitToHeight == 0)
					return RoundScaleFactor(pageHorizontalFactor);
				if (printSetup.FitToWidth == 0)
					return RoundScaleFactor(pageVerticalFactor);
			}
			return RoundScaleFactor(Math.Min(pageHorizontalFactor, pageVerticalFactor));
		}
		/// <summary>
		/// Truncates to a whole percent with a floor of 10%: 0.4567 gives 0.45 and 0.05 gives 0.1.
		/// </summary>
		float RoundScaleFactor(float scaleFactor) {
			const float round = 100f; 
			int roundedScale = (int)(scaleFactor * round);
			int percentX = Math.Max(
				10,
				roundedScale);
			return percentX / round;
		}
		public static float CalculateScalingFactor(PageGrid pageGrid, int pageSize, int fitToPages) 
			=> CalculateScalingFactor(pageGrid, pageSize, fitToPages, 0);
		public static float CalculateScalingFactor(PageGrid pageGrid, int pageSize, int fitToPages, int additionalExtentOnEveryPage) {
			Guard.ArgumentNotNull(pageGrid, nameof(pageGrid));
			Guard.ArgumentPositive(pageGrid.Count, "pageGrid.Count");
			Guard.ArgumentPositive(pageSize, nameof(pageSize));
			Guard.ArgumentPositive(fitToPages, nameof(fitToPages));
			float result = 1;
			int addedExtentOnAllPages = additionalExtentOnEveryPage * fitToPages;
			int fullExtent = pageGrid.Last.Far - pageGrid.First.Near + addedExtentOnAllPages;
			int maxPageExtent = fullExtent / fitToPages;
			// Content that already fits on one page needs no scaling.
			if (fullExtent <= pageSize || maxPageExtent == 0)
				return result;
			float preferredScaling;
			int accumExtent = additionalExtentOnEveryPage;
			int pageLeft = fitToPages;
			for (int i = 0; i < pageGrid.Count; i++) {
				int extent = pageGrid[i].Extent;
				// Once one page is left, it takes every remaining item.
				if (accumExtent + extent < maxPageExtent || pageLeft < 2)
					accumExtent += extent;
				else {
					// If less than half the item fits in the page's remaining room, the item
					// starts the next page; otherwise it closes this one. For example, with a
					// target of 90, pageSize 100 and items of 60, 90-60=30 is not under 30, so the
					// page holds 120 and scales by 100/120.
					if (accumExtent > 0 && maxPageExtent - accumExtent < extent / 2) {
						preferredScaling = (float)pageSize / (float)accumExtent;
						accumExtent = extent;
					}
					else {
						accumExtent += extent;
						preferredScaling = (float)pageSize / (float)accumExtent;
						accumExtent = 0;
					}
					pageLeft--;
					accumExtent += additionalExtentOnEveryPage;
					if (preferredScaling < result)
						result = preferredScaling;
				}
			}
			// The last open page also limits the result.
			if (accumExtent > 0) {
				preferredScaling = (float)pageSize / (float)accumExtent;
				if (preferredScaling < result)
					result = preferredScaling;
			}
			return result;
		}
	}
	#endregion
}
