// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.DrawingObjects (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.DrawingObjects {
	public partial class Chart : DevExpress.XtraSpreadsheet.Model.IDrawingObject {
		public Chart() { }
		public Chart(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public partial class Picture : DevExpress.XtraSpreadsheet.Model.IDrawingObject {
		public Picture() { }
		public Picture(DevExpress.XtraSpreadsheet.Model.DrawingObject p0) { }
		public virtual void CopyFrom(DevExpress.XtraSpreadsheet.Model.Picture p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.GroupShape ParentGroup { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorType ResizingBehavior { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
}
