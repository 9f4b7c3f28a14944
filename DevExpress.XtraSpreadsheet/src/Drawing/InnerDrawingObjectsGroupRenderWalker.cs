/*
 * Builds the layout tree for a group shape by walking its child drawings with the visitor pattern.
 * CreateLayout pushes the group, its layout bounds, a transform, a fresh GroupShapeLayoutInfo and,
 * when the group has its own fill, a lazily built brush onto parallel stacks. It then visits each
 * child in z-order and pops everything again; nested groups come back into CreateLayout through
 * Visit(GroupShape). Each visited child takes its rectangle from the current group's child
 * coordinate space, builds a ShapeLayoutInfo, adds it to the current group info and records it in
 * the top-level group's order dictionary. The Visit methods read the stack tops, so they only work
 * while a CreateLayout call is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Drawing {
	class InnerDrawingObjectsGroupRenderWalker : IDrawingObjectVisitor {
		/// <summary>
		/// When true, charts and placeholders become plain outlined rectangles, upright-text
		/// correction is off and shape and group effects are skipped.
		/// </summary>
		readonly bool feedbackMode;
		readonly float scaleFactor;
		/// <summary>
		/// Set only by the outermost CreateLayout call and cleared when it finishes, so drawings in
		/// nested groups are still indexed within the top-level group's inner objects.
		/// </summary>
		IDrawingObject[] innerDrawings;
		/// <summary>
		/// Refers to the top-level GroupShapeLayoutInfo's InnerDrawingsOrder, so entries from every
		/// nesting level go into one dictionary.
		/// </summary>
		Dictionary<int, ShapeLayoutInfo> innerDrawingsOrder;
		readonly Color feedbackOutlineColor = Color.FromArgb(128, 0, 0, 0);
		/// <summary>
		/// These stacks gain one entry per nested CreateLayout call, except fills, which gains an
		/// entry only for an outermost call or a group with its own fill.
		/// </summary>
		Stack<Matrix> transforms = new Stack<Matrix>();
		Stack<GroupShape> parentGroup = new Stack<GroupShape>();
		Stack<Rectangle> parentBounds = new Stack<Rectangle>();
		Stack<LazyGroupBrush> fills = new Stack<LazyGroupBrush>();
		Stack<GroupShapeLayoutInfo> innerDrawingsLayoutInfos = new Stack<GroupShapeLayoutInfo>();
		public InnerDrawingObjectsGroupRenderWalker(bool feedbackMode, float scaleFactor) {
			this.feedbackMode = feedbackMode;
			this.scaleFactor = scaleFactor;
		}
		#region Properies
		Matrix CurrentTransform { get { return transforms.Peek(); } }
		GroupShape CurrentParentGroup { get { return parentGroup.Peek(); } }
		Rectangle CurrentParentBounds { get { return parentBounds.Peek(); } }
		/// <summary>
		/// Reading Value builds the top brush on first use.
		/// </summary>
		Brush CurrentFill { get { return fills.Peek().Value; } }
		GroupShapeLayoutInfo CurrentGroupShapeLayoutInfo { get { return innerDrawingsLayoutInfos.Peek(); } }
		#endregion
		/// <summary>
		/// Maps a child into layout units inside the current parent bounds. Its offset relative to
		/// the group's child offset, and its size, are scaled by the group's child scale factors,
		/// converted to layout units and shifted by the parent's top-left. Example in model units:
		/// with childScaleX 0.5, a child offset of 200 and a width of 400 give a relative X of 100
		/// and a width of 200, before conversion and the shift.
		/// </summary>
		Rectangle GetBounds(DrawingObject drawingObject) {
			DocumentModelUnitToLayoutUnitConverter converter = drawingObject.DocumentModel.ToDocumentLayoutUnitConverter;
			int parentBoundsWidth = converter.ToModelUnits(CurrentParentBounds.Width);
			int parentBoundsHeight = converter.ToModelUnits(CurrentParentBounds.Height);
			float childScaleX = CurrentParentGroup.CalculateChildScaleX(parentBoundsWidth);
			float childScaleY = CurrentParentGroup.CalculateChildScaleY(parentBoundsHeight);
			RectangleF origialBounds = new RectangleF(GetChildX(drawingObject), GetChildY(drawingObject), GetChildWidth(drawingObject), GetChildHeight(drawingObject));
			// For rotations where NeedToSwap is true, width and height are exchanged before
			// scaling, so the X scale applies to the stored height and the Y scale to the stored
			// width. The second swap restores the stored order.
			bool needToSwap = AnchorData.NeedToSwap(drawingObject.Transform2D.GetRotationAngleInDegrees());
			if(needToSwap) {
				origialBounds = RectangleUtils.SwapWidthAndHeight(origialBounds);
			}
			RectangleF boundsRelative = new RectangleF(origialBounds.X * childScaleX, origialBounds.Y * childScaleY, origialBounds.Width * childScaleX, origialBounds.Height * childScaleY);
			if(needToSwap) {
				boundsRelative = RectangleUtils.SwapWidthAndHeight(boundsRelative);
			}
			int bX = CurrentParentBounds.Left + (int)Math.Round(converter.ToLayoutUnits(boundsRelative.X));
			int bY = CurrentParentBounds.Top + (int)Math.Round(converter.ToLayoutUnits(boundsRelative.Y));
			int width = (int)Math.Round(converter.ToLayoutUnits(boundsRelative.Width));
			int height = (int)Math.Round(converter.ToLayoutUnits(boundsRelative.Height));
			Rectangle groupBounds = new Rectangle(bX, bY, width, height);
			return groupBounds;
		}
		/// <summary>
		/// Offsets are measured from the group's child offset, so a child sitting at that offset
		/// lands on the parent's left or top edge.
		/// </summary>
		float GetChildX(DrawingObject drawingObject) {
			return drawingObject.Transform2D.OffsetX - CurrentParentGroup.GroupShapeProperties.ChildTransform2D.OffsetX;
		}
		float GetChildY(DrawingObject drawingObject) {
			return drawingObject.Transform2D.OffsetY - CurrentParentGroup.GroupShapeProperties.ChildTransform2D.OffsetY;
		}
		float GetChildWidth(DrawingObject drawingObject) {
			return drawingObject.Transform2D.Cx;
		}
		float GetChildHeight(DrawingObject drawingObject) {
			return drawingObject.Transform2D.Cy;
		}
		/// <summary>
		/// The index in the top-level inner objects array is the key for innerDrawingsOrder;
		/// Dictionary.Add throws if the same key is added twice.
		/// </summary>
		int GetDrawingIndex(IDrawingObject drawingObject) {
			return Array.IndexOf(innerDrawings, drawingObject);
		}
		#region IDrawingObjectVisitor Members
		public void Visit(Picture picture) {
			Rectangle bounds = GetBounds(picture.DrawingObject);
			// Pictures, charts and placeholders are dropped when either side is zero.
			if(bounds.Width == 0 || bounds.Height == 0)
				return;
			// GetBrush is passed as a callback, so a picture with a group fill gets its brush from
			// the fills stack.
			ShapeLayoutInfo picInfo = SpreadsheetShapesPainter.CreateLayout(picture, bounds, CurrentTransform, new SpreadsheetShapesPainter.GetBackgroundBrush(GetBrush), scaleFactor, feedbackMode, false);
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(picInfo);
			if(SpreadsheetShapesPainter.RenderAsMetafile(picture))
				CurrentGroupShapeLayoutInfo.HasMetafile = true;
			innerDrawingsOrder.Add(GetDrawingIndex(picture), picInfo);
		}
		public void Visit(Chart chart) {
			if(chart.IsSupported)
				VisitChart(chart);
			else
				VisitUnsupportedDrawing(chart);
		}
		void VisitChart(Chart chart) {
			Rectangle bounds = GetBounds(chart.DrawingObject);
			if(bounds.Width == 0 || bounds.Height == 0)
				return;
			ShapeLayoutInfo chartInfo = feedbackMode ? CreateFeedbackLayoutInfo(bounds) : CreateChartLayoutInfo(chart, bounds);
			chartInfo.InitialBounds = bounds;
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(chartInfo);
			innerDrawingsOrder.Add(GetDrawingIndex(chart), chartInfo);
		}
		ShapeLayoutInfo CreateChartLayoutInfo(Chart chart, Rectangle bounds) {
			ShapeLayoutInfo result = ShapeLayoutInfo.GetShapeLayoutInfo(false, false);
			result.ScaleFactor = scaleFactor;
			// The transform is cloned because the stacked matrix is disposed when its group's
			// CreateLayout call pops it.
			result.ShapeTransform = CurrentTransform != null ? CurrentTransform.Clone() : null;
			result.Paths.Add(new ChartPathInfo(chart, bounds, CreateBoundingGraphicsPath(bounds)));
			return result;
		}
		public void Visit(ModelShape shape) {
			Rectangle bounds = GetBounds(shape.DrawingObject);
			// Shapes and connectors are dropped only when both sides are zero, so a shape that is
			// zero in just one dimension is still laid out.
			if(bounds.Width == 0 && bounds.Height == 0)
				return;
			ShapeProperties shapeProperties = shape.ShapeProperties;
			ShapeLayoutInfo shapeInfo = ShapeLayoutInfoFactory.GetShapeLayoutInfo(shape);
			TextRectanglePathInfo textPathInfo = null;
			bool fixUpsidedown = false;
			DocumentModel model = shape.DocumentModel;
			DocumentModelUnitToLayoutUnitConverter converter = model.ToDocumentLayoutUnitConverter;
			// Geometry is computed for the model-unit size of the layout bounds.
			ModelShapeCustomGeometry geometry = shape.GetCalculatedGeometry(converter.ToModelUnits(bounds.Width), converter.ToModelUnits(bounds.Height));
			if(shape.HasTextProperties) {
				TextProperties textProperties = shape.TextProperties;
				Transform2D transform = shape.ShapeProperties.Transform2D;
				RectangleF textRectangleF = ShapeRenderHelper.CalculateTextRect(geometry.ShapeTextRectangle, bounds, shape.DocumentModel, transform.FlipH, transform.FlipV);
				DrawingTextBodyProperties bodyProperties = textProperties.BodyProperties;
				fixUpsidedown = !feedbackMode && bodyProperties.UprightText;
				if(fixUpsidedown)
					textRectangleF = ShapeRenderHelper.CorrectTextRectangleForUprightText(textRectangleF, CalculateResultAngle(shape));
				TextRenderer textRenderer = new TextRenderer(textProperties.Paragraphs, bodyProperties, textRectangleF, shape.ShapeStyle, shape.TextProperties.ListStyles);
				textPathInfo = textRenderer.CalculateTextLayoutInfo(!feedbackMode);
			}
			FillShapeLayoutInfo(shapeInfo, shapeProperties, shape.ShapeStyle, geometry, bounds, CurrentTransform, textPathInfo);
			if(textPathInfo != null)
				textPathInfo.TextTransform = CreateSpecificTextTransform(shape, shapeInfo.ShapeTransform, bounds, fixUpsidedown);
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(shapeInfo);
			if(ShapeRenderHelper.RenderAsMetafile(shape.ShapeProperties))
				CurrentGroupShapeLayoutInfo.HasMetafile = true;
			innerDrawingsOrder.Add(GetDrawingIndex(shape), shapeInfo);
		}
		/// <summary>
		/// Sums the rotation through all ancestor groups, subtracting instead of adding at a group
		/// with exactly one flip, and wraps the result into one full turn of 360 * 60000 units.
		/// Example: a shape at 1,800,000 (30 degrees) in a group flipped only horizontally with
		/// rotation 0 gives -1,800,000, then 19,800,000 after wrapping, which is 330 degrees.
		/// </summary>
		float CalculateResultAngle(ModelShape shape) {
			int result = shape.ShapeProperties.Transform2D.Rotation;
			for(GroupShape groupShape = shape.ParentGroup; groupShape != null; groupShape = groupShape.ParentGroup) {
				Transform2D t = groupShape.GroupShapeProperties.Transform2D;
				if(t.FlipH ^ t.FlipV)
					result = t.Rotation - result;
				else
					result = t.Rotation + result;
			}
			result %= 360 * 60000;
			if(result < 0)
				result += 360 * 60000;
			return shape.DocumentModel.UnitConverter.ModelUnitsToDegreeF(result);
		}
		/// <summary>
		/// Returns null when the shape has no transform. Otherwise, for each ancestor, it applies a
		/// horizontal flip when exactly one of that group's flips is set. In backward-rotation mode
		/// it also rotates back by the group's angle about the centre of the bounds, adding 180
		/// degrees for a vertical flip.
		/// </summary>
		Matrix CreateSpecificTextTransform(ModelShape shape, Matrix shapeTransform, Rectangle bounds, bool backwardRotation) {
			if(shapeTransform == null)
				return null;
			Matrix result = SpreadsheetShapesPainter.CreateSpecificTextTransform(shapeTransform, bounds, shape.ShapeProperties.Transform2D, backwardRotation);
			for(GroupShape groupShape = shape.ParentGroup; groupShape != null; groupShape = groupShape.ParentGroup) {
				Transform2D t = groupShape.GroupShapeProperties.Transform2D;
				result = CreateSpecificTextTransformEx(result, bounds, 0, t.FlipH ^ t.FlipV, false, backwardRotation);
				if(backwardRotation) {
					float angle = t.GetRotationAngleInDegrees() % 360;
					if(t.FlipV) {
						angle += 180;
						angle %= 360;
					}
					if(angle != 0)
						result.RotateAt(-angle, RectangleUtils.CenterPoint(bounds));
				}
			}
			return result;
		}
		static Matrix CreateSpecificTextTransformEx(Matrix shapeTransform, Rectangle bounds, float angle, bool flipH, bool flipV, bool backwardRotation) {
			// The using block disposes the incoming matrix once the new one is built, so the loop
			// above can replace result at each step without leaking matrices.
			using(shapeTransform) { return ShapeRenderHelper.CreateSpecificTextTransform(shapeTransform, bounds, angle, flipH, flipV, backwardRotation); }
		}
		public void Visit(ConnectionShape connectionShape) {
			Rectangle bounds = GetBounds(connectionShape.DrawingObject);
			if(bounds.Width == 0 && bounds.Height == 0)
				return;
			ShapeProperties shapeProperties = connectionShape.ShapeProperties;
			ShapeLayoutInfo shapeInfo = ShapeLayoutInfoFactory.GetShapeLayoutInfo(connectionShape);
			DocumentModel model = connectionShape.DocumentModel;
			DocumentModelUnitToLayoutUnitConverter converter = model.ToDocumentLayoutUnitConverter;
			ModelShapeCustomGeometry geometry = connectionShape.GetCalculatedGeometry(converter.ToModelUnits(bounds.Width), converter.ToModelUnits(bounds.Height));
			FillShapeLayoutInfo(shapeInfo, shapeProperties, connectionShape.ShapeStyle, geometry, bounds, CurrentTransform, null);
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(shapeInfo);
			innerDrawingsOrder.Add(GetDrawingIndex(connectionShape), shapeInfo);
		}
		void FillShapeLayoutInfo(ShapeLayoutInfo shapeLayoutInfo, ShapeProperties shapeProperties, ShapeStyle shapeStyle, ModelShapeCustomGeometry geometry, Rectangle bounds, Matrix parentTransform, PathInfoBase textPathInfo) {
			shapeLayoutInfo.ScaleFactor = scaleFactor;
			shapeLayoutInfo.InitialBounds = bounds;
			IDocumentModel documentModel = shapeProperties.DocumentModel;
			// The minimum path width is one EMU converted into layout units.
			float minWidth = (float)(documentModel.ToDocumentLayoutUnitConverter.ToLayoutUnits(documentModel.UnitConverter.EmuToModelUnitsF(1)));
			List<GraphicsPath> graphicsPaths = ShapeRenderHelper.CalculateGraphicsPaths(geometry, bounds, minWidth);
			shapeLayoutInfo.ShapeTransform = ShapeRenderHelper.CreateShapeTransform(shapeProperties, bounds, parentTransform);
			shapeLayoutInfo.PenInfo = ShapeRenderHelper.GetPenInfo(shapeProperties, shapeStyle, graphicsPaths);
			// Metafile fills get a single metafile path; other shapes get brushed paths.
			if(ShapeRenderHelper.RenderAsMetafile(shapeProperties)) {
				shapeLayoutInfo.Paths.Add(ShapeRenderHelper.CreateMetafilePathInfo(shapeProperties.Fill as DrawingBlipFill, geometry, graphicsPaths, shapeLayoutInfo.PenInfo));
			}
			else {
				BrushInfo brushInfo = GetBrush(shapeProperties, shapeStyle, graphicsPaths, shapeLayoutInfo.ShapeTransform, scaleFactor);
				Brush brush = brushInfo.Brush;
				// Connection shapes use their own path calculation, which takes no brush.
				if(shapeProperties.IsConnectionShape()) {
					List<PathInfo> paths = ShapeRenderHelper.CalculateConnectionShapePathsInfo(geometry, graphicsPaths, shapeLayoutInfo.ScaleFactor);
					shapeLayoutInfo.Paths.AddRange(paths);
				}
				else
					shapeLayoutInfo.Paths.AddRange(ShapeRenderHelper.CalculatePathsInfo(geometry, graphicsPaths, brush, brushInfo.IsPermanent));
			}
			if(textPathInfo != null)
				shapeLayoutInfo.Paths.Add(textPathInfo);
			if(!feedbackMode)
				ShapeRenderHelper.ApplyEffects(shapeProperties, shapeStyle, shapeLayoutInfo);
		}
		/// <summary>
		/// A shape with a Group fill type inherits the nearest enclosing group fill from the stack.
		/// It gets a clone, so each shape owns its brush, and the result is marked permanent; a
		/// null current brush gives a null clone. Other fill types are resolved by
		/// ShapeRenderHelper.
		/// </summary>
		BrushInfo GetBrush(ShapeProperties shapeProperties, ShapeStyle shapeStyle, List<GraphicsPath> graphicsPaths, Matrix shapeTransform, float scaleFactor) {
			IDrawingFill fill = shapeProperties.Fill;
			if(fill != null && fill.FillType == DrawingFillType.Group) {
				Brush currentFill = CurrentFill;
				Brush brushClone = (Brush)(currentFill != null ? currentFill.Clone() : null);
				return new BrushInfo(brushClone, true);
			}
			else
				return ShapeRenderHelper.GetBrush(shapeProperties, shapeStyle, graphicsPaths, shapeTransform, scaleFactor);
		}
		public void Visit(GroupShape groupShape) {
			Rectangle bounds = GetBounds(groupShape.DrawingObject);
			// Recurses into CreateLayout with this group's layout bounds and the enclosing
			// transform, and passes a metafile flag up to the parent.
			GroupShapeLayoutInfo groupLayoutInfo = CreateLayout(groupShape, bounds, CurrentTransform);
			if(groupLayoutInfo.HasMetafile)
				CurrentGroupShapeLayoutInfo.HasMetafile = true;
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(groupLayoutInfo);
		}
		/// <summary>
		/// Form controls, SmartArt and simple text boxes add nothing to the group layout.
		/// </summary>
		public void Visit(FormControlBase formControl) {
		}
		public void Visit(SmartArtDiagram smartArt) {
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
			VisitUnsupportedDrawing(slicerFloatingObject);
		}
		public void Visit(ChartEx chartEx) {
			VisitUnsupportedDrawing(chartEx);
		}
		public void Visit(SimpleTextBox simpleTextBox) {
		}
		#endregion
		/// <summary>
		/// Placeholders are hidden when ShowPlaceholders is off. Outside feedback mode with the
		/// Document layout unit, they also need PrintPlaceholders.
		/// </summary>
		void VisitUnsupportedDrawing(IDrawingObject drawing) {
			DevExpress.XtraSpreadsheet.Model.DocumentModel model = drawing.DrawingObject.DocumentModel;
			if(!model.ViewOptions.ShowPlaceholders)
				return;
			if(!feedbackMode && model.LayoutUnit == DocumentLayoutUnit.Document && !model.PrintOptions.PrintPlaceholders)
				return;
			Rectangle bounds = GetBounds(drawing.DrawingObject);
			if(bounds.Width == 0 || bounds.Height == 0)
				return;
			ShapeLayoutInfo shape = feedbackMode ? CreateFeedbackLayoutInfo(bounds) : CreateUnsupportedDrawingLayoutInfo(drawing, bounds);
			CurrentGroupShapeLayoutInfo.AddShapeLayoutInfo(shape);
			// The info is already in the group, so setting InitialBounds here still applies to it.
			shape.InitialBounds = bounds;
			innerDrawingsOrder.Add(GetDrawingIndex(drawing), shape);
		}
		ShapeLayoutInfo CreateUnsupportedDrawingLayoutInfo(IDrawingObject drawing, Rectangle bounds) {
			ShapeLayoutInfo result = ShapeLayoutInfo.GetShapeLayoutInfo(false, false);
			result.ShapeTransform = CurrentTransform != null ? CurrentTransform.Clone() : null;
			result.Paths.Add(UnsupportedDrawingPathInfo.Create(drawing, bounds, CreateBoundingGraphicsPath(bounds)));
			return result;
		}
		GraphicsPath CreateBoundingGraphicsPath(Rectangle bounds) {
			GraphicsPath result = new GraphicsPath();
			result.AddRectangle(bounds);
			return result;
		}
		ShapeLayoutInfo CreateFeedbackLayoutInfo(Rectangle bounds) {
			ShapeLayoutInfo result = ShapeLayoutInfo.GetShapeLayoutInfo(false, false);
			result.ScaleFactor = scaleFactor;
			result.ShapeTransform = CurrentTransform != null ? CurrentTransform.Clone() : null;
			result.PenInfo = new PenInfo(new Pen(feedbackOutlineColor), null, false);
			result.Paths.Add(new PathInfo(CreateBoundingGraphicsPath(bounds), null, true));
			return result;
		}
		/// <summary>
		/// Pushes this level's state, visits the children in z-order, applies group effects, then
		/// pops in reverse and returns this level's GroupShapeLayoutInfo. The transform pushed here
		/// is disposed on the way out, so the returned info keeps its own clone.
		/// </summary>
		public GroupShapeLayoutInfo CreateLayout(GroupShape groupShape, Rectangle parentBounds, Matrix parentTransform) {
			IEnumerable<IDrawingObject> drawingObjects = groupShape.DrawingObjectsByZOrderCollections;
			parentGroup.Push(groupShape);
			this.parentBounds.Push(parentBounds);
			Matrix groupShapeTransform = CreateGroupShapeTransform(CurrentParentGroup.GroupShapeProperties, CurrentParentBounds, parentTransform);
			transforms.Push(groupShapeTransform);
			GroupShapeLayoutInfo currentGroupInfo = new GroupShapeLayoutInfo(groupShapeTransform != null ? groupShapeTransform.Clone() : null);
			currentGroupInfo.ScaleFactor = scaleFactor;
			this.innerDrawingsLayoutInfos.Push(currentGroupInfo);
			// Exactly one pushed group means this is the outermost call, which sets up the shared
			// index array and order dictionary.
			bool isTopLevelGroup = parentGroup.Count == 1;
			if(isTopLevelGroup) {
				innerDrawings = groupShape.GetInnerObjects();
				innerDrawingsOrder = currentGroupInfo.InnerDrawingsOrder;
				currentGroupInfo.InitialBounds = parentBounds;
			}
			// Only the outermost call pushes this bottom entry, so CurrentFill never peeks an
			// empty stack.
			bool isBlackFillPushed = fills.Count == 0;
			if(isBlackFillPushed)
				fills.Push(new LazyGroupBrush(null));
			IDrawingFill groupFill = groupShape.GroupShapeProperties.Fill;
			// A group whose own fill is Group pushes nothing, so its children see the nearest
			// ancestor's fill.
			bool isGroupFill = groupFill != null && !(groupFill.FillType == DrawingFillType.Group);
			if(isGroupFill) {
				// The bounds are copied into a local first, so the delegate uses this level's
				// bounds rather than whatever tops the stack when the brush is first read.
				Rectangle bounds = CurrentParentBounds;
				LazyGroupBrush.Initializer initializer = delegate {
					return CreateGroupBrush(groupFill, groupShape, bounds, groupShapeTransform);
				};
				fills.Push(new LazyGroupBrush(initializer));
			}
			FillInnerDrawingsLayoutInfos(drawingObjects);
			ApplyGroupEffects();
			parentGroup.Pop();
			this.parentBounds.Pop();
			// The popped matrix is disposed here; the layout info holds the clone made when it was
			// created.
			Matrix transform = transforms.Pop();
			if(transform != null)
				transform.Dispose();
			if(isGroupFill) {
				PopFillWithDisposing();
			}
			if(isBlackFillPushed) {
				PopFillWithDisposing();
			}
			// Once the outermost group is done, the shared index state is cleared so the next
			// top-level call starts fresh.
			if(parentGroup.Count == 0) {
				innerDrawings = null;
				innerDrawingsOrder = null;
			}
			GroupShapeLayoutInfo result = innerDrawingsLayoutInfos.Pop();
			return result;
		}
		void ApplyGroupEffects() {
			// Group effects are skipped in feedback mode and when the group info doesn't ask for
			// them.
			if(feedbackMode || !CurrentGroupShapeLayoutInfo.UseForGroupEffects)
				return;
			ShapeEffectRenderingWalker effectHelper = new ShapeEffectRenderingWalker(CurrentParentGroup.GroupShapeProperties, CurrentGroupShapeLayoutInfo);
			effectHelper.ApplyEffects();
		}
		void PopFillWithDisposing() {
			LazyGroupBrush bottomFill = fills.Pop();
			bottomFill.Dispose();
		}
		/// <summary>
		/// Only solid, gradient, picture and pattern fills produce a brush; any other fill type
		/// gives null.
		/// </summary>
		Brush CreateGroupBrush(IDrawingFill fill, GroupShape groupShape, Rectangle bounds, Matrix transform) {
			switch(fill.FillType) {
				case DrawingFillType.Solid:
				case DrawingFillType.Gradient:
				case DrawingFillType.Picture:
				case DrawingFillType.Pattern:
					return CreateGroupBrushCore(fill, groupShape, bounds, transform);
				default:
					return null;
			}
		}
		Brush CreateGroupBrushCore(IDrawingFill fill, GroupShape groupShape, Rectangle bounds, Matrix transform) {
			List<GraphicsPath> groupPaths = new List<GraphicsPath>();
			try {
				// Gradient and pattern fills are fitted to the outlines of the group's children.
				// If the group has none, no brush is created.
				if(UseGroupBounds(fill)) {
					GroupFillEntriesCalculator groupPathCalculator = new GroupFillEntriesCalculator();
					List<GraphicsPath> temp = groupPathCalculator.GetEntries(groupShape, bounds);
					if(temp.Count == 0)
						return null;
					groupPaths.AddRange(temp);
				}
				GroupShapeFillRenderVisitor visitor = new GroupShapeFillRenderVisitor(ShapePreset.None, Color.Empty, null, groupPaths, transform);
				visitor.ScaleFactor = scaleFactor;
				fill.Visit(visitor);
				return visitor.Result;
			}
			finally {
				// The collected child outlines are disposed whether the fill visitor succeeds or
				// throws.
				if(groupPaths.Count > 0) {
					foreach(GraphicsPath path in groupPaths)
						path.Dispose();
					groupPaths.Clear();
				}
			}
		}
		void FillInnerDrawingsLayoutInfos(IEnumerable<IDrawingObject> drawingObjects) {
			foreach(IDrawingObject drawingObject in drawingObjects)
				drawingObject.Visit(this);
		}
		Matrix CreateGroupShapeTransform(GroupShapeProperties shapeProperties, Rectangle bounds, Matrix parentTransform) {
			return GroupFillEntriesCalculatorBase<GroupShape>.CreateGroupShapeTransform(shapeProperties, bounds, parentTransform);
		}
		bool UseGroupBounds(IDrawingFill fill) {
			return fill.FillType == DrawingFillType.Gradient || fill.FillType == DrawingFillType.Pattern;
		}
	}
}
