/*
 * Three choices for where HTML export puts CSS properties, exposed to COM.
 */
using System.Runtime.InteropServices;
namespace DevExpress.XtraSpreadsheet.Export.Html {
	#region CssPropertiesExportType
	[ComVisible(true)]
	public enum CssPropertiesExportType {
		Style,
		Link,
		Inline
	}
	#endregion
}
