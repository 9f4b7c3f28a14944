// Stand-in for namespace DevExpress.Office.Commands.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Commands.Internal {
	public partial class ClipboardPasteSource {
		public ClipboardPasteSource() { }
		public virtual bool ContainsData(string p0, bool p1) { return default; }
		public virtual dynamic GetData(string p0, bool p1) { return default; }
	}
	public partial class DataObjectPasteSource {
		public DataObjectPasteSource() { }
		public DataObjectPasteSource(System.Windows.Forms.IDataObject p0) { }
		public virtual bool ContainsData(string p0, bool p1) { return default; }
		public virtual bool ContainsData(string p0) { return default; }
		public virtual dynamic GetData(string p0, bool p1) { return default; }
	}
	public partial class EmptyPasteSource {
		public EmptyPasteSource() { }
	}
}
