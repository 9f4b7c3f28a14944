/*
 * A mutable value type that bundles one page's print geometry: page size, heading size, client
 * bounds, scale factor and print-area flag. Because it is a struct, setting a property on a copy
 * leaves the original unchanged.
 */
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public struct PagePrintInfo {
		Size pageSize;
		Size pageHeadingSize;
		Rectangle pageClientBounds;
		float scaleFactor;
		bool hasPrintArea;
		bool scaleHeaderFooterWithDoc;
		public PagePrintInfo(Size pageSize, Size pageHeadingSize, Rectangle pageClientBounds, float scaleFactor, bool hasPrintArea) {
			this.pageSize = pageSize;
			this.pageHeadingSize = pageHeadingSize;
			this.pageClientBounds = pageClientBounds;
			this.scaleFactor = scaleFactor;
			this.hasPrintArea = hasPrintArea;
			// This flag is not a constructor argument. The constructor sets it to true, while
			// default(PagePrintInfo) leaves it false.
			this.scaleHeaderFooterWithDoc = true;
		}
		public Size PageSize { get { return pageSize; } set { pageSize = value; } }
		public Size PageHeadingSize { get { return pageHeadingSize; } set { pageHeadingSize = value; } }
		public Rectangle PageClientBounds { get { return pageClientBounds; } set { pageClientBounds = value; } }
		public float ScaleFactor { get { return scaleFactor; } set { scaleFactor = value; } }
		public bool HasPrintArea { get { return hasPrintArea; } set { hasPrintArea = value; } }
		public bool ScaleHeaderFooterWithDoc { get { return scaleHeaderFooterWithDoc; } set { scaleHeaderFooterWithDoc = value; } }
	}
}
