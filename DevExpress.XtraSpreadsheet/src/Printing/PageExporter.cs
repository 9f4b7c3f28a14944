/*
 * Lays out one printed worksheet page. The constructor builds a container brick sized to the page
 * plus the heading strip. If the print setup asks for centering, it shifts the container to the
 * middle of the client area and keeps that shift as pageOffset. GetPanes creates a clip brick for
 * each pane, places it past the headings inside the container, and yields it with its pane. The
 * offset helpers let callers move pane-level bounds into container coordinates.
 */
using DevExpress.Office.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout.Print;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.Printing {
	public class PageExporter {
		readonly IPrintingExporter baseExporter;
		readonly WorksheetLayout layout;
		readonly Page page;
		readonly TransformationBrick pageContainer;
		readonly Size headingSize;
		/// <summary>
		/// Assigned during construction inside the bounds calculation, not in the constructor body,
		/// which is why it is not readonly.
		/// </summary>
		Point pageOffset;
		public PageExporter(WorksheetLayout layout, Page page, PrintSetupBase printSetup, Rectangle clientBounds, Size headingSize, IPrintingExporter baseExporter) {
			this.baseExporter = baseExporter;
			this.layout = layout;
			this.page = page;
			this.headingSize = headingSize;
			// Must run after layout, page and headingSize are assigned, because the calculation
			// reads Page, the heading size and ScaleFactor.
			this.pageContainer = CreatePageContainer(printSetup, clientBounds, baseExporter);
		}
		public WorksheetLayout Layout { get { return layout; } }
		public Page Page { get { return page; }}
		public float ScaleFactor { get { return layout.ScaleFactor; } }
		public int HeadingWidth { get { return headingSize.Width; } }
		public int HeadingHeight { get { return headingSize.Height; } }
		public PrintingSystemBase PrintingSystem { get { return pageContainer.PrintingSystem; } }
		TransformationBrick CreatePageContainer(PrintSetupBase printSetup, Rectangle clientBounds, IPrintingExporter baseExporter) {
			RectangleF bounds = CalculatePageContainerBrickBoundsAndOffsets(printSetup, clientBounds);
			return baseExporter.DrawContainer(bounds, false);
		}
		/// <summary>
		/// Besides returning the container bounds, this sets pageOffset as a side effect.
		/// </summary>
		Rectangle CalculatePageContainerBrickBoundsAndOffsets(PrintSetupBase printSetup, Rectangle clientBounds) {
			Size pageSize = Page.Size;
			int pageContainerWidth = pageSize.Width + HeadingWidth;
			int pageContainerHeight = pageSize.Height + HeadingHeight;
			Point pageLocation = Page.Location;
			this.pageOffset = CreateCenteredOffset(printSetup, pageContainerWidth, pageContainerHeight, clientBounds);
			pageLocation.Offset(pageOffset);
			return new Rectangle(pageLocation, new Size(pageContainerWidth, pageContainerHeight));
		}
		Point CreateCenteredOffset(PrintSetupBase printSetup, int width, int height, Rectangle clientBounds) {
			int x = printSetup.CenterHorizontally ? GetCenteredOffset(width, clientBounds.Width) : 0;
			int y = printSetup.CenterVertically ? GetCenteredOffset(height, clientBounds.Height) : 0;
			return new Point(x, y);
		}
		int GetCenteredOffset(int pageGridSize, int pageClientSize) {
			// The client size is divided by the scale to get page units, then half the spare space
			// is taken; client 1000 at scale 0.5 gives 2000, and with a grid of 1500 the offset is
			// 250. A larger grid gives a negative offset, and the integer division truncates.
			return ((int)Math.Round(pageClientSize / ScaleFactor) - pageGridSize) / 2;
		}
		public IEnumerable<PaneInfo> GetPanes() {
			// Lazy: clip bricks are created and added to the container only as the caller
			// enumerates, and each enumeration adds a new set.
			foreach (Pane pane in Page.Panes(this.Layout)) {
				PanelBrick pageClipBrick = CreatePaneClipBrick(pane.Bounds);
				yield return new PaneInfo(pane, pageClipBrick);
			}
		}
		public Rectangle ApplyPageAndHeadingsOffset(Rectangle bounds) {
			bounds.Offset(this.pageOffset);
			bounds.Offset(HeadingWidth, HeadingHeight);
			return bounds;
		}
		public Point GetPageAndHeadingsOffset() {
			Point result = pageOffset;
			result.Offset(HeadingWidth, HeadingHeight);
			return result;
		}
		/// <summary>
		/// Unlike ApplyPageAndHeadingsOffset, this leaves out the heading shift.
		/// </summary>
		public Rectangle ApplyPageContainerOffset(Rectangle bounds) {
			bounds.Offset(pageOffset);
			return bounds;
		}
		Rectangle ApplyHeadingsOffset(Rectangle bounds) {
			bounds.Offset(HeadingWidth, HeadingHeight);
			return bounds;
		}
		PanelBrick CreatePaneClipBrick(Rectangle clipBounds) {
			// Only the heading shift is applied, because the page offset is already part of the
			// container's own bounds.
			Rectangle actualBounds = ApplyHeadingsOffset(clipBounds);
			PanelBrick result = baseExporter.CreateClipBrick(actualBounds, false);
			AddBrickToPage(result);
			return result;
		}
		public void AddBrickToPage(Brick brick) {
			pageContainer.Bricks.Add(brick);
		}
	}
}
