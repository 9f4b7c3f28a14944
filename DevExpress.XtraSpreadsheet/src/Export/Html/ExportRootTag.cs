/*
 * Picks whether exported markup is rooted at the html or body tag; COM-visible.
 */
using System.Runtime.InteropServices;
namespace DevExpress.XtraSpreadsheet.Export.Html {
	[ComVisible(true)]
	public enum ExportRootTag {
		Html,
		Body
	}
}
