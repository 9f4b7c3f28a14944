/*
 * Wraps a model group shape and exposes its members as API drawing objects. The child wrapper list
 * is built on demand, either by visiting each model drawing in GetChildren or from ready-made
 * wrappers passed to CreateChildrenInternal. Once the list exists, handlers on the model
 * collection's add, insert and remove events, subscribed in the constructor, keep it in sync. Form
 * controls, SmartArt, slicers, ChartEx and simple text boxes get no wrapper. Invalidation spreads
 * to the fill and every child, and drops the event subscriptions.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeGroupShape : NativeDrawingObject, IDrawingObjectVisitor {
		readonly DevExpress.XtraSpreadsheet.Model.GroupShape modelGroupShape;
		NativeShapeFill nativeFill;
		/// <summary>
		/// Stays null until first requested. While it is null the collection event handlers return
		/// early, and the list is later built fresh from the model's current contents.
		/// </summary>
		List<NativeDrawingObject> children;
		public NativeGroupShape(DevExpress.XtraSpreadsheet.Model.GroupShape modelGroupShape, NativeWorksheet worksheet) : base(modelGroupShape.DrawingObject, worksheet) {
			this.modelGroupShape = modelGroupShape;
			SubscribeDrawingCollectionEvents();
		}
		public DevExpress.XtraSpreadsheet.Model.GroupShape ModelGroupShape { get { return modelGroupShape; } }
		public override ShapeType ShapeType {
			get {
				CheckValid();
				return ShapeType.Group;
			}
		}
		public override ShapeGeometry ShapeGeometry {
			get {
				CheckValid();
				return null;
			}
		}
		public override ShapeFill Fill {
			get {
				CheckValid();
				// A group exposes a fill built over GroupShapeProperties, while Outline below
				// returns null.
				return nativeFill ?? (nativeFill = new NativeShapeFill(modelGroupShape.GroupShapeProperties, NativeWorkbook));
			}
		}
		public override ShapeOutline Outline {
			get {
				CheckValid();
				return null;
			}
		}
		public override int Rotation {
			get {
				CheckValid();
				return UnitConverter.ModelUnitsToDegree(ModelGroupShape.GroupShapeProperties.Transform2D.Rotation);
			}
			set {
				CheckValid();
				ModelGroupShape.SetRotation(UnitConverter.DegreeToModelUnits(value));
			}
		}
		public override void IncrementRotation(int degrees) {
			CheckValid();
			ModelGroupShape.Rotate(UnitConverter.DegreeToModelUnits(degrees));
		}
		public override int ZOrderPosition {
			get {
				CheckValid();
				return ModelGroupShape.ZOrder;
			}
			set {
				CheckValid();
				ModelGroupShape.ZOrder = value;
			}
		}
		public override IReadOnlyList<Shape> GetChildren() {
			CheckValid();
			if(children == null)
				CreateChildren();
			// Returns the same list instance the event handlers modify, so a caller's reference
			// reflects later model additions and removals.
			return children;
		}
		protected internal override IDrawingObject ModelDrawing {
			get {
				return modelGroupShape;
			}
		}
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if(nativeFill != null)
				nativeFill.IsValid = value;
			if(children != null)
				children.ForEach(item => item.IsValid = value);
			// Only invalidation removes the handlers, which releases the model collection's
			// references to this wrapper.
			if(!value)
				UnsubscribeDrawingCollectionEvents();
		}
		void CreateChildren() {
			children = new List<NativeDrawingObject>();
			// Each visit appends a wrapper in collection order. Unsupported drawing kinds append
			// nothing, so such a group yields fewer children than model drawings.
			modelGroupShape.DrawingObjects.ForEach(item => {
				item.Visit(this);
			});
		}
		/// <summary>
		/// Takes wrappers created elsewhere and sorts them by their model IndexInCollection, so the
		/// list order matches the model order.
		/// </summary>
		internal void CreateChildrenInternal(IList<Shape> nativeChildren) {
			this.children = new List<NativeDrawingObject>();
			ArrayHelper.ForEach(nativeChildren, item => children.Add((NativeDrawingObject)item));
			children.Sort(new NativeDrawingObjectComparer());
		}
		#region IDrawingObjectVisitor
		void IDrawingObjectVisitor.Visit(DevExpress.XtraSpreadsheet.Model.Picture picture) {
			children.Add(new NativePicture(picture, Worksheet));
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
			children.Add(new NativeChart(chart, Worksheet));
		}
		void IDrawingObjectVisitor.Visit(DevExpress.XtraSpreadsheet.Model.ModelShape shape) {
			children.Add(new NativeShape(shape, Worksheet));
		}
		void IDrawingObjectVisitor.Visit(DevExpress.XtraSpreadsheet.Model.GroupShape groupShape) {
			children.Add(new NativeGroupShape(groupShape, Worksheet));
		}
		void IDrawingObjectVisitor.Visit(DevExpress.XtraSpreadsheet.Model.ConnectionShape connectionShape) {
			children.Add(new NativeConnector(connectionShape, Worksheet));
		}
		/// <summary>
		/// These drawing kinds are deliberately given no API wrapper, so they never appear among
		/// the children.
		/// </summary>
		void IDrawingObjectVisitor.Visit(DevExpress.XtraSpreadsheet.Model.FormControlBase formControl) {
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
		#endregion
		void SubscribeDrawingCollectionEvents() {
			modelGroupShape.DrawingObjects.DrawingAdded += OnDrawingAdded;
			modelGroupShape.DrawingObjects.DrawingInserted += OnDrawingInserted;
			modelGroupShape.DrawingObjects.DrawingRemoved += OnDrawingRemoved;
		}
		void UnsubscribeDrawingCollectionEvents() {
			modelGroupShape.DrawingObjects.DrawingAdded -= OnDrawingAdded;
			modelGroupShape.DrawingObjects.DrawingInserted -= OnDrawingInserted;
			modelGroupShape.DrawingObjects.DrawingRemoved -= OnDrawingRemoved;
		}
		void OnDrawingAdded(object sender, DrawingObjectsCollectionChangedEventArgs e) {
			if(children == null)
				return;
			// Visiting appends the new wrapper to the end, which matches an add to the end of the
			// model collection.
			e.Drawing.Visit(this);
		}
		void OnDrawingInserted(object sender, DrawingInsertedEventArgs e) {
			if(children == null)
				return;
			IDrawingObject drawing = e.Drawing;
			NativeDrawingObject nativeDrawing = null;
			// Drawing types not listed here leave nativeDrawing null, and the insert is skipped.
			switch(drawing.DrawingType) {
				case DrawingObjectType.Chart:
					nativeDrawing = new NativeChart((Chart)drawing, Worksheet);
					break;
				case DrawingObjectType.Picture:
					nativeDrawing = new NativePicture((DevExpress.XtraSpreadsheet.Model.Picture)drawing, Worksheet);
					break;
				case DrawingObjectType.Shape:
					nativeDrawing = new NativeShape((DevExpress.XtraSpreadsheet.Model.ModelShape)drawing, Worksheet);
					break;
				case DrawingObjectType.ConnectionShape:
					nativeDrawing = new NativeConnector((DevExpress.XtraSpreadsheet.Model.ConnectionShape)drawing, Worksheet);
					break;
				case DrawingObjectType.GroupShape:
					nativeDrawing = new NativeGroupShape((DevExpress.XtraSpreadsheet.Model.GroupShape)drawing, Worksheet);
					break;
			}
			if(nativeDrawing != null)
				children.Insert(e.Index, nativeDrawing);
		}
		void OnDrawingRemoved(object sender, DrawingObjectsCollectionChangedEventArgs e) {
			if(children == null)
				return;
			IDrawingObject drawing = e.Drawing;
			// Searches from the end and removes only the first wrapper whose ModelDrawingObject is
			// the removed drawing's DrawingObject. If none matches, the list is unchanged.
			for(int i = children.Count - 1; i >= 0; i--) {
				NativeDrawingObject nativeDrawing = children[i];
				if(nativeDrawing.ModelDrawingObject == drawing.DrawingObject) {
					children.RemoveAt(i);
					return;
				}
			}
		}
		/// <summary>
		/// Orders wrappers ascending by the position of their model drawing in its collection.
		/// </summary>
		class NativeDrawingObjectComparer : IComparer<NativeDrawingObject> {
			public int Compare(NativeDrawingObject x, NativeDrawingObject y) {
				return x.ModelDrawing.IndexInCollection.CompareTo(y.ModelDrawing.IndexInCollection);
			}
		}
	}
}
