using System.Runtime.InteropServices;
namespace DevExpress.SyvoRia.Export.Html {
	#region UriExportType
	[ComVisible(true)]
	public enum UriExportType {
		Relative,
		Absolute
	}
	#endregion
}
