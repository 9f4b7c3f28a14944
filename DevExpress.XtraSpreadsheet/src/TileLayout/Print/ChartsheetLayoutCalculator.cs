/*
 * Fills a ChartsheetLayout for printing in a fixed order. Page info comes first, because the
 * header/footer step reads PageInfo.Size from the layout. Then the header/footer is computed at
 * scale 1, and last the drawing box is sized to the page's client area.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;
using System.Drawing.Printing;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region ChartsheetLayoutCalculator
	public class ChartsheetLayoutCalculator : ChartsheetLayoutBaseCalculator<ChartsheetLayout> {
		public ChartsheetLayoutCalculator(ChartsheetLayout layout)
			: base(layout) {
		}

		public void Calculate() {
			PageInfoCalculator pageInfoCalculator = new PageInfoCalculator(this.Chartsheet);
			this.Layout.PageInfo = pageInfoCalculator.Calculate();
			HeaderFooterCalculator hfCalculator = new HeaderFooterCalculator(this.Chartsheet, 1);
			this.Layout.HeaderFooter = hfCalculator.CalculateHeaderFooter(pageInfoCalculator, this.Layout.PageInfo.Size);
			// The box starts at the origin rather than at the client bounds' margin offset, so
			// only the client width and height carry over.
			Rectangle bounds = new Rectangle(new Point(), this.Layout.PageInfo.ClientBounds.Size);
			this.Layout.DrawingBox = CreateDrawingBox(bounds);
		}
		DrawingBox CreateDrawingBox(Rectangle bounds) {
			DrawingBoxCreator creator = new DrawingBoxCreator(Chartsheet.Workbook, bounds);
			return creator.Create(Chartsheet.InnerDrawingObject);
		}
	}
	#endregion
}
