using System.Runtime.InteropServices;
namespace DevExpress.SyvoRia.Export.Html {
	[ComVisible(true)]
	public enum HtmlFontUnit {
		Point,
		Pixel
	}
}
