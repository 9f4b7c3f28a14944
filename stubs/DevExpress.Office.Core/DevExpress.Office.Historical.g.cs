// Stand-in for namespace DevExpress.Office.Historical (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Historical {
	public partial class OpenXmlChartDataReference<T> {
		public OpenXmlChartDataReference() { }
		public virtual void ApplyDataToCell(object p0, object p1, object p2) { }
		public virtual void FillCommonData(object p0) { }
		public virtual dynamic FormulaBody { get; set; }
		public virtual dynamic Points { get; set; }
	}
}
