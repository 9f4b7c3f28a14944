// Stand-in for namespace DevExpress.SyvoRia.TileLayout.Print (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.TileLayout.Print {
	public partial interface ISheetLayout {
		System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.TileLayout.Print.Page> Pages { get; }
		float ScaleFactor { get; }
		DevExpress.SyvoRia.Model.InternalSheetBase Sheet { get; }
	}
	public partial class HeaderFooterLayout {
		public HeaderFooterLayout() { }
		public HeaderFooterLayout(System.Drawing.Rectangle p0, DevExpress.SyvoRia.Model.HeaderFooterOptions p1, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p2, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p3, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p4, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p5, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p6, DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem p7) { }
		public virtual DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem GetActualFooter(int p0) { return default; }
		public virtual DevExpress.SyvoRia.TileLayout.Print.HeaderFooterLayoutItem GetActualHeader(int p0) { return default; }
		public virtual void UpdateTotalPageTag(int p0) { }
		public virtual dynamic HeaderFooter { get; set; }
		public virtual dynamic TotalBounds { get; set; }
	}
}
