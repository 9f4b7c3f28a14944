/*
 * Whether HTML export writes URIs as relative or absolute; COM-visible.
 */
using System.Runtime.InteropServices;
namespace DevExpress.XtraSpreadsheet.Export.Html {
	#region UriExportType
	[ComVisible(true)]
	public enum UriExportType {
		Relative,
		Absolute
	}
	#endregion
}
