// Stand-in for namespace DevExpress.Office.Historical (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Historical {
	public partial class OpenXmlChartDataReference<T> {
		public OpenXmlChartDataReference() { }
		public virtual void ApplyDataToCell(object p0, object p1, object p2) { }
		protected virtual void ApplyDataToCell(DevExpress.XtraSpreadsheet.Import.ChartCacheCell p0, DevExpress.XtraSpreadsheet.Import.NumberPoint p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { }
		protected virtual void ApplyToDataReference(DevExpress.XtraSpreadsheet.Model.ChartDataReference p0) { }
		protected virtual T CreatePoint(DevExpress.XtraSpreadsheet.Model.VariantValue p0, int p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { return default; }
		protected virtual T CreatePoint(DevExpress.XtraSpreadsheet.Model.CellBase p0, int p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { return default; }
		protected virtual T CreatePointFromErrorValue(DevExpress.XtraSpreadsheet.Model.VariantValue p0, int p1, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p2) { return default; }
		public virtual void FillCommonData(object p0) { }
		protected virtual void FillCommonData(DevExpress.XtraSpreadsheet.Model.ChartDataReference p0) { }
		public virtual dynamic FormulaBody { get; set; }
		public virtual dynamic Points { get; set; }
	}
}
