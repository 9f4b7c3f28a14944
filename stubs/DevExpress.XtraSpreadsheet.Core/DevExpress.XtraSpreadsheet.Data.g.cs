// Stand-in for namespace DevExpress.XtraSpreadsheet.Data (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Data {
	public partial class Length {
		public Length() { }
	}
	public partial class ParsedThingAttrSpaceSemi {
		public ParsedThingAttrSpaceSemi() { }
	}
}
