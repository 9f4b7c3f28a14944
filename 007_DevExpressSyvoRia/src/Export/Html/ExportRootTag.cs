using System.Runtime.InteropServices;
namespace DevExpress.SyvoRia.Export.Html {
	[ComVisible(true)]
	public enum ExportRootTag {
		Html,
		Body
	}
}
