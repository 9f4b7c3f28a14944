// Stand-in for namespace DevExpress.Office.Design (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Design {
	public partial class Internal {
		public Internal() { }
		public static dynamic UnitPrecisionDictionary { get; set; }
		public partial class UIUnit {
			public UIUnit() { }
			public UIUnit(float p0, object p1, dynamic p2) { }
			public virtual float Value { get; set; }
		}
		public partial class UIUnitConverter {
			public UIUnitConverter() { }
			public UIUnitConverter(dynamic p0) { }
			public virtual float ToTwipsUnitF(DevExpress.Office.Design.Internal.UIUnit p0) { return default; }
			public virtual DevExpress.Office.Design.Internal.UIUnit ToUIUnit(int p0, object p1) { return default; }
		}
	}
}
