/*
 * Unit, points or pixels, for font sizes in HTML export; COM-visible.
 */
using System.Runtime.InteropServices;
namespace DevExpress.XtraSpreadsheet.Export.Html {
	[ComVisible(true)]
	public enum HtmlFontUnit {
		Point,
		Pixel
	}
}
