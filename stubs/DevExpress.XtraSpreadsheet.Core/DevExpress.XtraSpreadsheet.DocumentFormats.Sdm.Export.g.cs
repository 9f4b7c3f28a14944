// Stand-in for namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class AutoFilterColumnCollection {
		public AutoFilterColumnCollection() { }
		public virtual DevExpress.XtraSpreadsheet.Model.AutoFilterColumn this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class DefinedNameCollectionClearedVisitor : DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor {
		public DefinedNameCollectionClearedVisitor() { }
		public DefinedNameCollectionClearedVisitor(int p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
	}
	public partial class DefinedNameKey {
		public DefinedNameKey() { }
		public DefinedNameKey(object p0, object p1) { }
		public virtual dynamic Name { get; set; }
		public virtual dynamic SheetId { get; set; }
	}
	public partial class DefinedNameRemovedVisitor : DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor {
		public DefinedNameRemovedVisitor() { }
		public DefinedNameRemovedVisitor(DevExpress.XtraSpreadsheet.Model.DefinedName p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1) { }
	}
	public partial class Xl {
		public Xl() { }
		public partial class XlBorderLineStyle {
			public XlBorderLineStyle() { }
		}
		public partial class XlFontSchemeStyles {
			public XlFontSchemeStyles() { }
		}
		public partial class XlHorizontalAlignment {
			public XlHorizontalAlignment() { }
		}
		public partial class XlPatternType {
			public XlPatternType() { }
		}
		public partial class XlReadingOrder {
			public XlReadingOrder() { }
		}
		public partial class XlScriptType {
			public XlScriptType() { }
		}
		public partial class XlUnderlineType {
			public XlUnderlineType() { }
		}
		public partial class XlVerticalAlignment {
			public XlVerticalAlignment() { }
		}
	}
}
