// Stand-in for namespace DevExpress.Office (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office {
	public partial class BinaryBooleanParsedThing {
		public BinaryBooleanParsedThing() { }
		public virtual dynamic EvaluateSimpleOperands(DevExpress.SyvoRia.Model.WorkbookDataContext p0, DevExpress.SyvoRia.Model.VariantValue p1, DevExpress.SyvoRia.Model.VariantValue p2) { return default; }
		public virtual dynamic GetOperatorText(object p0) { return default; }
	}
	public partial interface ICloneable<T> {
		T Clone();
	}
	public partial interface IDocumentModel {
	}
	public partial interface IDocumentModelUnitConverter {
	}
	public partial interface ISupportsCopyFrom<T> {
	}
	public partial interface ISupportsSizeOf {
		int SizeOf();
	}
}
