// Stand-in for namespace DevExpress.Export (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Export {
	public partial class Binary {
		public Binary() { }
		public static dynamic BinaryHyperlinkObject { get; set; }
		public partial class BinaryHyperlinkObject {
			public BinaryHyperlinkObject() { }
			public virtual bool HasMoniker { get; set; }
		}
	}
}
