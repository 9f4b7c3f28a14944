/*
 * Computes the printable area of a worksheet page in layout units. The constructor takes the paper
 * kind, orientation, margins and both unit converters from the sheet's print setup and workbook.
 * The calculation looks up the paper size in twips and converts it to layout units. It swaps width
 * and height for landscape, then subtracts the margins, which are converted from model units.
 */
using DevExpress.Office.Layout;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.Office;
using DevExpress.Office.Utils;
using Margins = DevExpress.XtraSpreadsheet.Model.Margins;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	#region PageClientSizeCalculator
	public class PageClientSizeCalculator : IPageClientSizeCalculator {
		readonly PaperKind paperKind;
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
			this.toDocumentLayoutUnitConverter = documentModel.ToDocumentLayoutUnitConverter;
		}

		#region IPageClientSizeCalculator Members
		public Size CalculatePageClientSize() {
			Size result = CalculatePageSizeWithoutMarginsInLayouts();
			return result;
		}
		#endregion
		Size CalculatePageSizeWithoutMarginsInLayouts() {
			Size resultTwips = PaperSizeCalculator.CalculatePaperSize(paperKind);
			Size pageSize = TwipsToLayoutUnits(resultTwips);
			Size result = pageSize;
			// For landscape the sides are swapped before the margins are taken off. A 1000 by 1400
			// page becomes 1400 wide and 1000 high, and the left and right margins are then
			// subtracted from 1400.
			if (orientation == ModelPageOrientation.Landscape) {
				int tempWidth = pageSize.Width;
				result.Width = pageSize.Height;
				result.Height = tempWidth;
			}
			// Each pair of margins is summed in model units and converted once. Nothing clamps the
			// result, so margins larger than the page give a zero or negative size.
			result.Width -= toDocumentLayoutUnitConverter.ToLayoutUnits(margins.Left + margins.Right);
			result.Height -= toDocumentLayoutUnitConverter.ToLayoutUnits(margins.Top + margins.Bottom);
			return result;
		}
		Size TwipsToLayoutUnits(Size sizeInTwips) {
			Size result = new Size(layoutUnitConverter.TwipsToLayoutUnits(sizeInTwips.Width), layoutUnitConverter.TwipsToLayoutUnits(sizeInTwips.Height));
			return result;
		}
	}
	#endregion
}
