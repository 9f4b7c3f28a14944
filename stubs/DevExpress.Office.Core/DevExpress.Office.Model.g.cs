// Stand-in for namespace DevExpress.Office.Model (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Model {
	public partial class ColorModelInfo {
		public ColorModelInfo() { }
		public static dynamic ConvertColorIndex(object p0, object p1, object p2) { return default; }
		public static dynamic Create(object p0) { return default; }
		public static dynamic Create(int p0) { return default; }
		public static dynamic Create(System.Drawing.Color p0) { return default; }
		public static dynamic Create(DevExpress.Office.Model.ThemeColorIndex p0, double p1) { return default; }
		public static DevExpress.Office.Model.ColorModelInfo Create(DevExpress.Office.Model.ThemeColorIndex p0) { return default; }
		public static DevExpress.Office.Model.ColorModelInfo Create(DevExpress.Office.Model.ThemeColorIndex p0, int p1) { return default; }
		public static dynamic CreateAutomatic() { return default; }
		public static dynamic GetColorIndex(object p0, System.Drawing.Color p1) { return default; }
		public virtual System.Drawing.Color ToRgb(object p0, object p1) { return default; }
		public virtual bool Auto { get; set; }
		public virtual dynamic ColorIndex { get; set; }
		public virtual DevExpress.Office.ColorType ColorType { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual System.Drawing.Color Rgb { get; set; }
		public virtual dynamic Theme { get; set; }
		public virtual dynamic Tint { get; set; }
	}
	public partial class ColorModelInfoCache {
		public ColorModelInfoCache() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void AddItem(object p0) { }
		public virtual dynamic GetItemIndex(DevExpress.Office.Model.ColorModelInfo p0) { return default; }
		public virtual int Count { get; set; }
	}
	public partial class DocumentModelBase<T> {
		public DocumentModelBase() { }
		public static dynamic Dpi { get; set; }
		public static float DpiX { get; set; }
		public static float DpiY { get; set; }
	}
	public partial class DrawingObjectIdGenerator {
		public DrawingObjectIdGenerator() { }
		public virtual dynamic CreateNewFormControlId() { return default; }
	}
	public partial class FontSchemeStyles {
		public FontSchemeStyles() { }
		public static dynamic Minor { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class Palette {
		public Palette() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual bool IsCustomIndexedColorTable { get; set; }
	}
	public partial class RectangleOffset {
		public RectangleOffset() { }
		public RectangleOffset(object p0, object p1, object p2, object p3) { }
		public RectangleOffset(int p0, int p1, int p2, int p3) { }
		public RectangleOffset(object p0, int p1, object p2, object p3) { }
		public RectangleOffset(object p0, object p1, object p2, int p3) { }
		public RectangleOffset(object p0, object p1, int p2, object p3) { }
		public RectangleOffset(int p0, object p1, object p2, object p3) { }
		public virtual dynamic BottomOffset { get; set; }
		public virtual dynamic LeftOffset { get; set; }
		public virtual dynamic RightOffset { get; set; }
		public virtual dynamic TopOffset { get; set; }
	}
	public partial class ThemeColorIndex {
		public ThemeColorIndex() { }
		public ThemeColorIndex(int p0) { }
	}
	public partial class ThemeDrawingColorCollection {
		public ThemeDrawingColorCollection() { }
	}
	public delegate void UndoableCollectionAddEventHandler(object sender, System.EventArgs e);
	public delegate void UndoableCollectionAddRangeEventHandler(object sender, System.EventArgs e);
	public delegate void UndoableCollectionClearEventHandler(object sender);
	public delegate void UndoableCollectionInsertEventHandler(object sender, System.EventArgs e);
	public partial class UndoableCollectionRemoveAtEventArgs : System.EventArgs {
		public UndoableCollectionRemoveAtEventArgs() { }
		public virtual int Index { get; set; }
	}
	public delegate void UndoableCollectionRemoveAtEventHandler(object sender, DevExpress.Office.Model.UndoableCollectionRemoveAtEventArgs e);
}
