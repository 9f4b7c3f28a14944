// Stand-in for namespace DevExpress.SyvoRia.Model.CopyOperation (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.CopyOperation {
	public partial interface IRangeCopyReferenceProcessor {
		DevExpress.SyvoRia.Model.Slicer GetTargetSlicerBySourceSlicerName(object p0);
		void UpdateChartReferences(DevExpress.SyvoRia.Model.DrawingObjects.Chart p0);
	}
	public partial class RangeCopyInfo {
		public RangeCopyInfo() { }
		public RangeCopyInfo(DevExpress.SyvoRia.Model.CellRange p0, DevExpress.SyvoRia.Model.CellRange p1) { }
		public RangeCopyInfo(object p0, DevExpress.SyvoRia.Model.CellRange p1) { }
		public virtual bool CanAddPartToRange(DevExpress.SyvoRia.Model.CellRange p0, DevExpress.SyvoRia.Model.CellRange p1, bool p2) { return default; }
		public virtual bool ObjectRangeIntersectsRangeBorder(DevExpress.SyvoRia.Model.CellRange p0, DevExpress.SyvoRia.Model.CellRange p1) { return default; }
		public virtual System.Collections.Generic.List<DevExpress.SyvoRia.Model.CellRange> SplitTargetRangeBy(DevExpress.SyvoRia.Model.Direction p0) { return default; }
		public virtual dynamic Direction { get; set; }
		public virtual dynamic ErrorType { get; set; }
		public virtual DevExpress.SyvoRia.Model.GrowthDirectionOfConjugatedRanges GrowthDirection { get; set; }
		public virtual int GrowthSize { get; set; }
		public virtual dynamic IntersectionType { get; set; }
		public virtual bool OverFilteredRange { get; set; }
		public virtual bool ResizeRangeOperation { get; set; }
		public virtual dynamic SelectedRanges { get; set; }
		public virtual bool SourceAndTargetEquals { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellRange SourceRange { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellRange TargetBigRange { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.SyvoRia.Model.CellRange> TargetRanges { get; set; }
	}
}
