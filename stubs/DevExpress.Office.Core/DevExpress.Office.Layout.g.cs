// Stand-in for namespace DevExpress.Office.Layout (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Layout {
	public partial class DocumentLayoutUnitConverter {
		public DocumentLayoutUnitConverter() { }
		public virtual System.Drawing.Rectangle DocumentsToLayoutUnits(System.Drawing.RectangleF p0) { return default; }
		public virtual int LayoutUnitsToDocuments(int p0) { return default; }
		public virtual int LayoutUnitsToPixels(int p0) { return default; }
		public virtual System.Drawing.Rectangle LayoutUnitsToPixels(System.Drawing.Rectangle p0) { return default; }
		public virtual dynamic LayoutUnitsToPixelsF(int p0) { return default; }
		public virtual dynamic LayoutUnitsToPixelsF(int p0, float p1) { return default; }
		public virtual dynamic LayoutUnitsToPointsF(float p0) { return default; }
		public virtual int Pixels96DPIToLayoutUnits(int p0, object p1) { return default; }
		public virtual int Pixels96DPIToLayoutUnits(int p0) { return default; }
		public virtual dynamic Pixels96DPIToLayoutUnitsF(int p0, object p1) { return default; }
		public virtual int PixelsToLayoutUnits(int p0) { return default; }
		public virtual int PixelsToLayoutUnits(int p0, object p1) { return default; }
		public virtual int PixelsToLayoutUnits(object p0, object p1) { return default; }
		public virtual System.Drawing.Rectangle PixelsToLayoutUnits(System.Drawing.Rectangle p0) { return default; }
		public virtual System.Drawing.Size PixelsToLayoutUnits(System.Drawing.Size p0) { return default; }
		public virtual System.Drawing.Point PixelsToLayoutUnits(System.Drawing.Point p0) { return default; }
		public virtual float PixelsToLayoutUnitsF(int p0) { return default; }
		public virtual dynamic PixelsToLayoutUnitsF(int p0, object p1) { return default; }
		public virtual dynamic PointsToLayoutUnitsF(float p0) { return default; }
		public virtual dynamic TwipsToLayoutUnits(int p0) { return default; }
		public virtual float GraphicsPageScale { get; set; }
		public virtual System.Drawing.GraphicsUnit GraphicsPageUnit { get; set; }
	}
	public partial class FontCache {
		public FontCache() { }
		public virtual dynamic Measurer { get; set; }
	}
	public partial class FontCacheManager {
		public FontCacheManager() { }
	}
	public partial interface IGraphicsCache {
		System.Drawing.Graphics Graphics { get; }
	}
}
