/*
 * Owns a print layout for one document model: a per-layout cache, the list of page sets, and the
 * header/footer layout. The constructor builds the cache at once. It fills border line thicknesses
 * and text paddings in layout units, and takes the maximum digit widths from the model's
 * IColumnWidthCalculationService. Reset empties the page sets, the header/footer layout and the
 * cache collections. It does not rerun CreateCache, so paddings and digit widths keep their
 * constructor values.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Layout;
using DevExpress.Spreadsheet;
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class DocumentLayout {
		readonly DocumentModel documentModel;
		readonly DocumentLayoutCache cache;
		readonly List<IPageSet> pageLayout;
		readonly PageSetHeaderFooterLayout headerFooterLayout;
		public DocumentLayout(DocumentModel documentModel) {
			Guard.ArgumentNotNull(documentModel, "documentModel");
			this.documentModel = documentModel;
			cache = CreateCache();
			pageLayout = new List<IPageSet>();
			headerFooterLayout = new PageSetHeaderFooterLayout();
		}
		public DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get { return documentModel; } }
		public DocumentLayoutCache Cache { get { return cache; } }
		public List<IPageSet> PageLayout { get { return pageLayout; } }
		public PageSetHeaderFooterLayout HeaderFooterLayout { get { return headerFooterLayout; } }
		DocumentLayoutCache CreateCache() {
			DocumentLayoutCache result = new DocumentLayoutCache();
			DocumentLayoutUnitConverter unitConverter = documentModel.LayoutUnitConverter;
			CreateLinePixelThicknessCache(result.LineThicknessCache, unitConverter);
			CreateTextPixelsPaddings(result, unitConverter);
			CreateColumnWidth(result, documentModel);
			return result;
		}
		/// <summary>
		/// Uses Dictionary.Add, which throws on a duplicate key, so this must run against an empty
		/// table; CreateCache calls it once on a fresh cache. Zero widths stay 0 and
		/// DoubleLine_5Points is pinned to 1. Every other width is converted from pixels, rounded,
		/// and raised to at least 1, so a converted 0.4 becomes 1.
		/// </summary>
		void CreateLinePixelThicknessCache(Dictionary<XlBorderLineStyle, int> cache, DocumentLayoutUnitConverter unitConverter) {
			Dictionary<XlBorderLineStyle, int> linePixelThicknessTable = BorderInfo.LinePixelThicknessTable;
			foreach (XlBorderLineStyle lineStyle in linePixelThicknessTable.Keys) {
				int value = linePixelThicknessTable[lineStyle];
				if (value != 0) {
					if (lineStyle == XlBorderLineStyle.DoubleLine_5Points)
						cache.Add(lineStyle, 1);
					else
						cache.Add(lineStyle, Math.Max(1, (int)Math.Round(unitConverter.PixelsToLayoutUnitsF(value, DocumentModel.Dpi))));
				}
				else
					cache.Add(lineStyle, 0);
			}
		}
		/// <summary>
		/// The four-pixel padding doubles the already rounded two-pixel value instead of converting
		/// 4 pixels separately, so it is always even. If 2 pixels convert to 2.6 layout units, the
		/// two-pixel padding is 3 and the four-pixel padding is 6.
		/// </summary>
		void CreateTextPixelsPaddings(DocumentLayoutCache cache, DocumentLayoutUnitConverter unitConverter) {
			int twoPixelsPadding = CreateTwoPixelsPadding(unitConverter);
			cache.TwoPixelsPadding = twoPixelsPadding;
			cache.FourPixelsPadding = twoPixelsPadding * 2;
		}
		/// <summary>
		/// Virtual so a derived layout can supply its own value. Here 2 pixels at 96 DPI are
		/// converted using the model's horizontal DPI and then rounded.
		/// </summary>
		protected virtual int CreateTwoPixelsPadding(DocumentLayoutUnitConverter unitConverter) {
			return (int)Math.Round(unitConverter.Pixels96DPIToLayoutUnitsF(2, DocumentModel.DpiX));
		}
		/// <summary>
		/// Both widths come from the same service. The layout-unit value and the pixel value are
		/// stored side by side so callers need not convert between them.
		/// </summary>
		void CreateColumnWidth(DocumentLayoutCache cache, DocumentModel documentModel) {
			IColumnWidthCalculationService service = documentModel.GetService<IColumnWidthCalculationService>();
			cache.MaxDigitWidth = service.CalculateMaxDigitWidthInLayoutUnits(documentModel);
			cache.MaxDigitWidthInPixels = service.CalculateMaxDigitWidthInPixels(documentModel);
		}
		public void Reset() {
			pageLayout.Clear();
			headerFooterLayout.Clear();
			cache.Clear();
		}
	}
}
