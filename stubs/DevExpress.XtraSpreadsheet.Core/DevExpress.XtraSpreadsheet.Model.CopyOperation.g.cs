// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.CopyOperation (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public partial interface IRangeCopyReferenceProcessor {
		DevExpress.XtraSpreadsheet.Model.Slicer GetTargetSlicerBySourceSlicerName(object p0);
		void UpdateChartReferences(DevExpress.XtraSpreadsheet.Model.DrawingObjects.Chart p0);
	}
	public partial class RangeCopyInfo {
		public RangeCopyInfo() { }
		public RangeCopyInfo(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public RangeCopyInfo(object p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { }
		public virtual bool CanAddPartToRange(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1, bool p2) { return default; }
		public virtual bool ObjectRangeIntersectsRangeBorder(DevExpress.XtraSpreadsheet.Model.CellRange p0, DevExpress.XtraSpreadsheet.Model.CellRange p1) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> SplitTargetRangeBy(DevExpress.XtraSpreadsheet.Model.Direction p0) { return default; }
		public virtual dynamic Direction { get; set; }
		public virtual dynamic ErrorType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GrowthDirectionOfConjugatedRanges GrowthDirection { get; set; }
		public virtual int GrowthSize { get; set; }
		public virtual dynamic IntersectionType { get; set; }
		public virtual bool OverFilteredRange { get; set; }
		public virtual bool ResizeRangeOperation { get; set; }
		public virtual dynamic SelectedRanges { get; set; }
		public virtual bool SourceAndTargetEquals { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange SourceRange { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellRange TargetBigRange { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.CellRange> TargetRanges { get; set; }
	}
}
