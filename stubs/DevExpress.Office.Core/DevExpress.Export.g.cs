// Stand-in for namespace DevExpress.Export (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Export {
	public partial class Binary {
		public Binary() { }
		public partial class BinaryHyperlinkObject : DevExpress.XtraSpreadsheet.Export.Binary.BinaryHyperlinkObject {
			public BinaryHyperlinkObject() { }
			public static BinaryHyperlinkObject FromData(byte[] p0) { return default; }
			public virtual bool HasMoniker { get; set; }
		}
	}
}
