/*
 * Turns worksheet cell borders, gridlines, diagonal borders and page-layout frames into printing
 * bricks. The constructor fixes the scale factor and a padding of half a thin line.
 * InitializeBorderContainer must then run for each pane before ExportBorders, ExportGridLines or
 * DrawDiagonalBorders, because it creates the container brick and the CellBorderPrinting helper
 * that those calls use. CellBorderPrinting walks the pane and calls back into ExportBorderBrick or
 * ExportDiagonalBorderBrick for each line. Straight borders land in the pane's container, shifted
 * by currentOffset, while diagonals go into the caller's clip brick. Skin colors are forwarded
 * from the base exporter.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using DevExpress.Export.Xl;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using DevExpress.Office.Printing;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.TileLayout;
using td = DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.TileLayout.Print;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;

#endregion

namespace DevExpress.XtraSpreadsheet.Printing {
	public class BorderExporter : IDocumentModelSkinColorProvider {
		readonly IPrintingExporter baseExporter;
		readonly float scaleFactor;
		readonly int padding;
		CellBorderPrinting coreExporter;
		TransformationBrick borderContainer;
		/// <summary>
		/// Negated top-left of the pane's border bounds, taken before the page offset is applied;
		/// it is added to every straight border so that border coordinates become relative to the
		/// container.
		/// </summary>
		Point currentOffset;
		public BorderExporter(WorksheetLayout layout, IPrintingExporter baseExporter) {
			this.scaleFactor = layout.ScaleFactor;
			this.baseExporter = baseExporter;
			this.padding = CalculatePadding(layout);
		}
		#region IDocumentModelSkinColorProvider Members
		Color IDocumentModelSkinColorProvider.SkinGridlineColor { get { return baseExporter.SkinGridlineColor; } }
		Color IDocumentModelSkinColorProvider.SkinForeColor { get { return baseExporter.SkinForeColor; } }
		Color IDocumentModelSkinColorProvider.SkinBackColor { get { return baseExporter.SkinBackColor; } }
		#endregion
		public void InitializeBorderContainer(WorksheetLayout layout, Pane pane, Point pageOffset, Size pageSize, bool printPageBorder) {
			Rectangle bounds = pane.GetBorderBounds(padding);
			// When page borders are printed, the container is trimmed to the page size so borders
			// do not run past the page.
			if (printPageBorder)
				bounds = CorrectRightBottom(bounds, pageSize);
			// This is taken before the page offset is applied, so it maps pane coordinates to the
			// container's own origin; taking it after the next line would also subtract the page
			// offset from every border.
			this.currentOffset = new Point(-bounds.X, -bounds.Y);
			bounds.Offset(pageOffset);
			this.borderContainer = baseExporter.DrawContainer(bounds, !printPageBorder);
			this.coreExporter = new CellBorderPrinting(layout, pane, this);
		}
		/// <summary>
		/// Shrinks the width or height by the overhang past the page and keeps X and Y. For
		/// example, X 10 and Width 100 on a 100-wide page give Right 110, so Width drops to 90.
		/// Bounds already inside the page are returned unchanged.
		/// </summary>
		Rectangle CorrectRightBottom(Rectangle bounds, Size pageSize) {
			if (bounds.Right > pageSize.Width) {
				int width = bounds.Right - pageSize.Width;
				bounds.Width -= width;
			}
			if (bounds.Bottom > pageSize.Height) {
				int height = bounds.Bottom - pageSize.Height;
				bounds.Height -= height;
			}
			return bounds;
		}
		/// <summary>
		/// Half the thin-line thickness, rounded with Math.Round's default round-to-even rule: a
		/// thickness of 3 gives 1.5, which rounds to 2, while 1 gives 0.5, which rounds to 0.
		/// </summary>
		int CalculatePadding(WorksheetLayout layout) {
			return (int)Math.Round(layout.LineThicknessTable[XlBorderLineStyle.Thin] / 2.0);
		}
		public void ExportBorders() {
			this.coreExporter.DrawBorders();
		}
		public void ExportGridLines() {
			this.coreExporter.DrawGridLines();
		}
		public void DrawDiagonalBorders(PanelBrick clipBrick, LayoutTileCell layoutCell, Rectangle cellBounds) {
			this.coreExporter.DrawDiagonalBorders(clipBrick, layoutCell, cellBounds);
		}
		/// <summary>
		/// The helper picks horizontal or vertical geometry for the bounds and the line bounds.
		/// Line bounds are scaled by scaleFactor. The brick goes into the container created by
		/// InitializeBorderContainer, so that call must have run first.
		/// </summary>
		public void ExportBorderBrick(XlBorderLineStyle lineStyle, Color color, int lineThickness, int linePosition, int start, int end, BorderLineBrickBoundsHelper helper) {
			Rectangle bounds = helper.GetBorderBounds(lineStyle, linePosition, start, end, lineThickness);
			bounds.Offset(currentOffset);
			PatternLineBrick<XlBorderLineStyle> brick = helper.CreateBrick(baseExporter.LayoutUnitDocumentConverter);
			baseExporter.InitializeVisualBrick(brick, bounds);
			brick.LineBounds = helper.GetBrickLineBounds(bounds.Width, bounds.Height, scaleFactor);
			brick.PatternLineType = lineStyle;
			brick.BorderColor = color;
			brick.BackColor = Color.Transparent;
			brick.NoClip = true;
			borderContainer.Bricks.Add(brick);
		}
		/// <summary>
		/// The brick sits at the origin with the size of the line's box, and both endpoints are
		/// moved by the smaller X and the smaller Y so they fall inside it. For example, start
		/// (10,50) and end (60,20) give a 50x30 box, From (0,30) and To (50,0). The brick goes into
		/// the caller's clip brick, not the border container.
		/// </summary>
		public void ExportDiagonalBorderBrick(PanelBrick clipBrick, XlBorderLineStyle lineStyle, Color color, int lineThickness, PointF start, PointF end) {
			RectangleF bounds = CreateBounds(start, end);
			DiagonalBorderLineBrick brick = baseExporter.CreateDiagonalBorderBrick(bounds);
			var newOffset = new SizeF(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y));
			brick.From = start - newOffset;
			brick.To = end - newOffset;
			brick.Thickness = lineThickness * scaleFactor;
			brick.PatternLineType = lineStyle;
			brick.BorderColor = color;
			brick.BackColor = Color.Transparent;
			brick.NoClip = true;
			clipBrick.Bricks.Add(brick);
		}
		RectangleF CreateBounds(PointF start, PointF end) {
			float width = Math.Abs(end.X - start.X);
			float height = Math.Abs(end.Y - start.Y);
			return new RectangleF(new PointF(0, 0), new SizeF(width, height));
		}
		/// <summary>
		/// Frames the whole page together with the heading area. When headings have size, it also
		/// draws a right edge at x = HeadingWidth and a bottom edge at y = HeadingHeight that
		/// divide the headings from the cells; a HeadingWidth of 0 skips the vertical divider.
		/// </summary>
		public void ExportLayoutPageBorder(PageExporter pageExporter) {
			Size pageSize = pageExporter.Page.Size;
			int fullBrickWidth = pageSize.Width + pageExporter.HeadingWidth;
			int fullBrickHeight = pageSize.Height + pageExporter.HeadingHeight;
			Rectangle bounds = CalculateBrickBounds(pageExporter, fullBrickWidth, fullBrickHeight);
			ExportLayoutPageBorderBrick(bounds, BorderSide.All);
			if (pageExporter.HeadingWidth > 0) {
				bounds = CalculateBrickBounds(pageExporter, pageExporter.HeadingWidth, fullBrickHeight);
				ExportLayoutPageBorderBrick(bounds, BorderSide.Right);
			}
			if (pageExporter.HeadingHeight > 0) {
				bounds = CalculateBrickBounds(pageExporter, fullBrickWidth, pageExporter.HeadingHeight);
				ExportLayoutPageBorderBrick(bounds, BorderSide.Bottom);
			}
		}
		/// <summary>
		/// Rectangles start at the page container's origin and are moved by the page exporter's
		/// container offset.
		/// </summary>
		Rectangle CalculateBrickBounds(PageExporter pageExporter, int width, int height) {
			Rectangle bounds = new Rectangle(0, 0, width, height);
			return pageExporter.ApplyPageContainerOffset(bounds);
		}
		void ExportLayoutPageBorderBrick(Rectangle bounds, BorderSide borderSide) {
			var borderBrick = baseExporter.CreateOfficeRectBrick(bounds);
			borderBrick.BorderColor = PageBoundsBrickBorder.Color;
			borderBrick.BorderStyle = PageBoundsBrickBorder.BrickBorderStyle;
			borderBrick.BorderWidth = PageBoundsBrickBorder.BorderWidth;
			borderBrick.BorderDashStyle = PageBoundsBrickBorder.LineStyle;
			borderBrick.Sides = borderSide;
			borderBrick.BackColor = Color.Transparent;
			borderBrick.NoClip = true;
			baseExporter.DrawBrick(borderBrick);
		}
	}
}
