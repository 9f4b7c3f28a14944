/*
 * Computes a sheet's printed page geometry from its print setup and margins. The results are the
 * page size in document units, the printable client rectangle and, for worksheets that print
 * headings, the size of the row and column heading area. It also supplies the header/footer bounds
 * used by HeaderFooterCalculator.
 */
using DevExpress.Office;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Drawing;
using System.Drawing.Printing;
using Margins = DevExpress.XtraSpreadsheet.Model.Margins;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region PageInfoCalculator
	public class PageInfoCalculator {
		#region Fields
		readonly InternalSheetBase sheet;
		#endregion
		public PageInfoCalculator(InternalSheetBase sheet) {
			this.sheet = sheet;
		}
		#region Properties
		DocumentModel DocumentModel { get { return sheet.Workbook; } }
		SheetPropertiesBase Properties { get { return sheet.Properties; } }
		Margins Margins { get { return Properties.Margins; } }
		PrintSetupBase PrintSetup { get { return Properties.PrintSetup; } }
		#endregion
		public PageInfo Calculate() {
			// A last row of -1 makes GetHeaderSize return an empty size, so this overload never
			// reserves room for headings.
			return Calculate(-1);
		}
		public PageInfo Calculate(int lastRow) {
			Size pageSize = CalculatePageSize(PrintSetup.PaperKind);
			Size headingSize = GetHeaderSize(lastRow);
			Rectangle clientBounds = CalculatePageBounds(pageSize, Margins.Top, Margins.Bottom, Margins.Left, Margins.Right);
			return new PageInfo(pageSize, headingSize, clientBounds);
		}
		Size GetHeaderSize(int lastRow) {
			Worksheet worksheet = sheet as Worksheet;
			// Headings are measured only for worksheets with PrintHeadings set and a non-negative
			// last row; everything else gets Size.Empty.
			if (worksheet == null || !worksheet.PrintSetup.PrintHeadings || lastRow < 0)
				return Size.Empty;
			DocumentLayoutUnitConverter unitConverter = DocumentModel.LayoutUnitConverter;
			int width = unitConverter.PixelsToLayoutUnits(DocumentModel.ViewOptions.RowHeaderWidth, DocumentModelBase<DevExpress.Spreadsheet.DocumentFormat>.DpiY);
			// With no positive row header width configured, the width is derived from the digits
			// of the last row number (lastRow + 1). For lastRow 999, log10(1000) = 3 gives 4
			// digits, so the width is 5 digit widths. For lastRow 0 it is 1 digit, raised to the
			// minimum of 3 digit widths.
			if (width <= 0) {
				int digitCount = (int)(Math.Log10(lastRow + 1)) + 1;
				width = (int)(DocumentModel.MaxDigitWidth * Math.Max(digitCount + 1, 3));
			}
			// The configured or fallback width is in layout units until this conversion.
			width = unitConverter.LayoutUnitsToDocuments(width);
			IColumnWidthCalculationService service = DocumentModel.GetService<IColumnWidthCalculationService>();
			int height = service.CalculateDefaultRowHeight(worksheet);
			height = unitConverter.LayoutUnitsToDocuments(height);
			return new Size(width, height);
		}
		Size CalculatePageSize(PaperKind paperKind) {
			Size pageSize = PaperSizeCalculator.CalculatePaperSize(paperKind);
			// The paper size table is in twips and is converted to document units.
			pageSize = new Size(Units.TwipsToDocuments(pageSize.Width), Units.TwipsToDocuments(pageSize.Height));
			// Landscape swaps width and height.
			if (PrintSetup.Orientation == ModelPageOrientation.Landscape) {
				int buf = pageSize.Width;
				pageSize.Width = pageSize.Height;
				pageSize.Height = buf;
			}
			return pageSize;
		}
		/// <summary>
		/// Left and top margins give the client origin. The width and height come from rounding
		/// each summed margin pair once, not from two separately rounded margins.
		/// </summary>
		Rectangle CalculatePageBounds(Size pageSize, int marginTop, int marginBottom, int marginLeft, int marginRight) {
			DocumentModelUnitConverter unitConverter = DocumentModel.UnitConverter;
			int pageLeft = (int)Math.Round(unitConverter.ModelUnitsToDocumentsF(marginLeft));
			int pageTop = (int)Math.Round(unitConverter.ModelUnitsToDocumentsF(marginTop));
			int totalLeftRightMargin = (int)Math.Round(unitConverter.ModelUnitsToDocumentsF(marginLeft + marginRight));
			int totalTopBottomMargin = (int)Math.Round(unitConverter.ModelUnitsToDocumentsF(marginTop + marginBottom));
			int pageWidth = pageSize.Width - totalLeftRightMargin;
			int pageHeight = pageSize.Height - totalTopBottomMargin;
			return new Rectangle(pageLeft, pageTop, pageWidth, pageHeight);
		}
		public Rectangle CalculateHeaderFooterBounds(Size pageSize, bool alignWithMargins) {
			// B4 paper is measured as B4Envelope here, and the passed page size is replaced,
			// although orientation is still applied.
			if (PrintSetup.PaperKind == PaperKind.B4) {
				pageSize = CalculatePageSize(PaperKind.B4Envelope);
			}
			// Header and footer margins always set the vertical bounds. The horizontal bounds use
			// the sheet's left and right margins only when aligned with margins; otherwise both
			// sides use the default margin item's Top value.
			if (alignWithMargins) {
				return CalculatePageBounds(pageSize, Margins.Header, Margins.Footer, Margins.Left, Margins.Right);
			}
			else {
				int defaultMargin = DocumentModel.Cache.MarginInfoCache.DefaultItem.Top;
				return CalculatePageBounds(pageSize, Margins.Header, Margins.Footer, defaultMargin, defaultMargin);
			}
		}
	}
	#endregion

	#region PageInfo
	public struct PageInfo {
		readonly Size pageSize;
		readonly Size pageHeadingSize;
		readonly Rectangle pageClientBounds;
		public PageInfo(Size pageSize, Size pageHeadingSize, Rectangle pageClientBounds) {
			this.pageSize = pageSize;
			this.pageHeadingSize = pageHeadingSize;
			this.pageClientBounds = pageClientBounds;
		}
		public Size Size { get { return pageSize; } }
		public Size HeadingSize { get { return pageHeadingSize; } }
		public Rectangle ClientBounds { get { return pageClientBounds; } }
	}
	#endregion
}
