// Stand-in for namespace DevExpress.SyvoRia.Model.DrawingObjects (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.DrawingObjects {
	public partial class Chart : DevExpress.SyvoRia.Model.IDrawingObject {
		public Chart() { }
		public Chart(DevExpress.SyvoRia.Model.DrawingObject p0) { }
		public virtual void CopyFrom(DevExpress.SyvoRia.Model.Chart p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.SyvoRia.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void Visit(DevExpress.SyvoRia.Model.IDrawingObjectVisitor p0) { }
		public virtual DevExpress.SyvoRia.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.SyvoRia.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.SyvoRia.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual DevExpress.SyvoRia.Model.GroupShape ParentGroup { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorType ResizingBehavior { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.SyvoRia.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
	public partial class Picture : DevExpress.SyvoRia.Model.IDrawingObject {
		public Picture() { }
		public Picture(DevExpress.SyvoRia.Model.DrawingObject p0) { }
		public virtual void CopyFrom(DevExpress.SyvoRia.Model.Picture p0) { }
		public virtual void EnlargeHeight(float p0) { }
		public virtual void EnlargeWidth(float p0) { }
		public virtual DevExpress.SyvoRia.Model.AnchorPointPair GetActualAnchorPoints() { return default; }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void MoveOnDrag(float p0, float p1, float p2) { }
		public virtual void ReduceHeight(float p0) { }
		public virtual void ReduceWidth(float p0) { }
		public virtual void Rotate(int p0) { }
		public virtual void SetIndependentHeight(float p0) { }
		public virtual void SetIndependentWidth(float p0) { }
		public virtual void SetIndexInCollection(int p0) { }
		public virtual void Visit(DevExpress.SyvoRia.Model.IDrawingObjectVisitor p0) { }
		public virtual DevExpress.SyvoRia.Model.AnchorType AnchorType { get; set; }
		public virtual DevExpress.Office.Drawing.IFloatingContainer Container { get; set; }
		public virtual float CoordinateX { get; set; }
		public virtual float CoordinateY { get; set; }
		public virtual DevExpress.SyvoRia.Model.DrawingObject DrawingObject { get; set; }
		public virtual DevExpress.SyvoRia.Model.DrawingObjectType DrawingType { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorPoint From { get; set; }
		public virtual float Height { get; set; }
		public virtual int IndexInCollection { get; set; }
		public virtual DevExpress.SyvoRia.Model.GroupShape ParentGroup { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorType ResizingBehavior { get; set; }
		public virtual DevExpress.SyvoRia.Model.AnchorPoint To { get; set; }
		public virtual float Width { get; set; }
		public virtual DevExpress.SyvoRia.Model.Worksheet Worksheet { get; set; }
		public virtual int ZOrder { get; set; }
	}
}
