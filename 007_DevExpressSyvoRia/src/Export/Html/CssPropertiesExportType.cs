using System.Runtime.InteropServices;
namespace DevExpress.SyvoRia.Export.Html {
	#region CssPropertiesExportType
	[ComVisible(true)]
	public enum CssPropertiesExportType {
		Style,
		Link,
		Inline
	}
	#endregion
}
