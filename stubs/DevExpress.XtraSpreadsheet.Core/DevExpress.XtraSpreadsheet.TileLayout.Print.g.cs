// Stand-in for namespace DevExpress.XtraSpreadsheet.TileLayout.Print (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	public partial interface ISheetLayout {
		System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.TileLayout.Print.Page> Pages { get; }
		float ScaleFactor { get; }
		DevExpress.XtraSpreadsheet.Model.InternalSheetBase Sheet { get; }
	}
	public partial class HeaderFooterLayout {
		public HeaderFooterLayout() { }
		public HeaderFooterLayout(System.Drawing.Rectangle p0, DevExpress.XtraSpreadsheet.Model.HeaderFooterOptions p1, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p2, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p3, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p4, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p5, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p6, DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem p7) { }
		public virtual DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem GetActualFooter(int p0) { return default; }
		public virtual DevExpress.XtraSpreadsheet.TileLayout.Print.HeaderFooterLayoutItem GetActualHeader(int p0) { return default; }
		public virtual void UpdateTotalPageTag(int p0) { }
		public virtual dynamic HeaderFooter { get; set; }
		public virtual dynamic TotalBounds { get; set; }
	}
}
