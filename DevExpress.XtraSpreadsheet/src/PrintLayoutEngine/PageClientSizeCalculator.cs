/*
 * Computes the printable page area of a worksheet in layout units. It looks up the paper size for
 * the sheet's paper kind in twips and converts it to layout units. For landscape orientation it
 * swaps width and height. It then subtracts the sheet margins, which are converted from document
 * model units. The constructor reads paper kind, orientation, margins and the workbook's two
 * converters, and CalculatePageClientSize uses only those.
 */
#region Using Directives

using DevExpress.XtraSpreadsheet.Model;

using DevExpress.XtraSpreadsheet.Layout;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Layout;
using DevExpress.Office.Utils;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageClientSizeCalculator : IPageClientSizeCalculator {
		readonly System.Drawing.Printing.PaperKind paperKind;
		readonly DocumentLayoutUnitConverter layoutUnitConverter;
		readonly DocumentModelUnitToLayoutUnitConverter toDocumentLayoutUnitConverter;
		readonly ModelPageOrientation orientation;
		readonly Margins margins;
		public PageClientSizeCalculator(Worksheet sheet) {
			PrintSetup printSetup = sheet.PrintSetup;
			this.paperKind = printSetup.PaperKind;
			DocumentModel documentModel = sheet.Workbook;
			this.layoutUnitConverter = documentModel.LayoutUnitConverter;
			this.orientation = printSetup.Orientation;
			this.margins = sheet.Margins;
			toDocumentLayoutUnitConverter = documentModel.ToDocumentLayoutUnitConverter;
		}
		public Size CalculatePageClientSize() {
			Size clientSize = CalculatePageSizeWithoutMarginsInLayouts();
			return clientSize;
		}
		Size CalculatePageSizeWithoutMarginsInLayouts() {
			Size paperSizeInTwips = PaperSizeCalculator.CalculatePaperSize(paperKind);
			Size paperSizeInLayouts = TwipsToLayoutUnits(paperSizeInTwips);
			Size pageSizeWithoutMargins = paperSizeInLayouts;
			// The axes are swapped before the margins are taken off, so the left and right margins
			// always reduce the printed width; a 1000x1400 portrait paper becomes 1400 wide and
			// 1000 high.
			if (this.orientation == ModelPageOrientation.Landscape) {
				int width = paperSizeInLayouts.Width;
				pageSizeWithoutMargins.Width = paperSizeInLayouts.Height;
				pageSizeWithoutMargins.Height = width;
			}
			// Margins are in model units, so they go through the model-to-layout converter rather
			// than the twips converter used for the paper.
			pageSizeWithoutMargins.Width -= toDocumentLayoutUnitConverter.ToLayoutUnits(margins.Left + margins.Right);
			pageSizeWithoutMargins.Height -= toDocumentLayoutUnitConverter.ToLayoutUnits(margins.Top + margins.Bottom);
			return pageSizeWithoutMargins;
		}
		Size TwipsToLayoutUnits(Size sizeInTwips) {
			Size sizeInLayoutUnits = new Size(layoutUnitConverter.TwipsToLayoutUnits(sizeInTwips.Width), layoutUnitConverter.TwipsToLayoutUnits(sizeInTwips.Height));
			return sizeInLayoutUnits;
		}
	}
}
