/*
 * Hit-test processors for shapes, pictures and group shapes, each building its layout through the
 * sheet painters with null and false arguments. The group processor also finds the inner drawing
 * under a point and computes that drawing's bounds within the group. When the group is the
 * selection's current container, its selected inner drawings are tested first with their selection
 * hit test. So a selected child wins over others; otherwise keys are tried in reverse enumeration
 * order.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using DevExpress.Office.Drawing;
    using DevExpress.Office.Utils;
    using DevExpress.XtraSpreadsheet.Drawing;
    using DevExpress.XtraSpreadsheet.Model;

    #region ShapeHitTestProcessor
    public class WinShapeHitTestProcessor : WinShapeHitTestProcessorBase<ModelShapeBase> {
        public WinShapeHitTestProcessor(ModelShapeBase shape, Rectangle bounds)
            : base(shape, bounds) {
        }
        protected override IShapeLayoutInfo CreateLayout(ModelShapeBase shape, Rectangle bounds) {
            return SpreadsheetShapesPainter.CreateLayout(shape, bounds, null, false);
        }
    }

    public class WinPictureHitTestProcessor : WinShapeHitTestProcessorBase<Picture> {
        public WinPictureHitTestProcessor(Picture picture, Rectangle bounds)
            : base(picture, bounds) {
        }
        protected override IShapeLayoutInfo CreateLayout(Picture picture, Rectangle bounds) {
            return SpreadsheetShapesPainter.CreateLayout(picture, bounds, null, false);
        }
    }

    public class WinGroupShapeHitTestProcessor : WinShapeHitTestProcessorBase<GroupShape>, IGroupShapeHitTestProcessor {
        public WinGroupShapeHitTestProcessor(GroupShape shape, Rectangle bounds)
            : base(shape, bounds) {
        }
        /// <summary>
        /// The cast relies on CreateLayout below producing a GroupShapeLayoutInfo for this
        /// processor.
        /// </summary>
        GroupShapeLayoutInfo GetGroupShapeLayoutInfo() {
            return (GroupShapeLayoutInfo)ShapeLayoutInfo;
        }

        protected override IShapeLayoutInfo CreateLayout(GroupShape shape, Rectangle bounds) {
            return SpreadsheetGroupShapesPainter.CreateLayout(shape, bounds, null, false);
        }
        /// <summary>
        /// Group shapes use a selection margin of 8.
        /// </summary>
        protected override int SelectionMargin { get { return 8; } }

        #region IGroupShapeHitTestProcessor Members

        /// <summary>
        /// Returns -1 when nothing is hit. Selected indexes are looked up directly in
        /// InnerDrawingsOrder, so an index missing there throws KeyNotFoundException.
        /// </summary>
        public int GetInnerDrawingIndex(Point logicalPoint) {
            GroupShapeLayoutInfo layoutInfo = GetGroupShapeLayoutInfo();
            Dictionary<int, ShapeLayoutInfo> innerOrder = layoutInfo.InnerDrawingsOrder;
            SheetViewSelectionBase selection = Shape.DrawingObject.Sheet.Selection;
            if (ReferenceEquals(selection.CurrentContainer, Shape)) {
                foreach (int index in selection.SelectedDrawingIndexes) {
                    ShapeLayoutInfo info = innerOrder[index];
                    if (info.SelectionHitTest(logicalPoint))
                        return index;
                }
            }

            // The keys are copied into a list so they can be walked from last to first by
            // position.
            List<int> innerIndices = new List<int>(innerOrder.Keys);
            for (int i = innerIndices.Count - 1; i >= 0; i--) {
                int index = innerIndices[i];
                ShapeLayoutInfo info = innerOrder[index];
                if (info.HitTest(logicalPoint))
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Without a transform, the initial bounds are returned unchanged. Otherwise the group
        /// transform is combined with the inverse of the child's own transform. Only the location
        /// of the resulting bounding box is kept, so width and height stay those of InitialBounds.
        /// </summary>
        public Rectangle GetInnerDrawingBounds(int index) {
            GroupShapeLayoutInfo layoutInfo = GetGroupShapeLayoutInfo();
            ShapeLayoutInfo innerInfo = layoutInfo.InnerDrawingsOrder[index];
            Rectangle bounds = innerInfo.InitialBounds;
            Matrix transform = innerInfo.ShapeTransform;
            if (transform == null)
                return bounds;
            IDrawingObject drawing = Shape.GetInnerObjects()[index];
            // The clone keeps the layout's own matrix unmodified; both temporary matrices are
            // disposed by the using blocks.
            using (Matrix groupTransform = transform.Clone()) {
                Transform2D transform2d = drawing.DrawingObject.GetActualTransform2D();
                using (Matrix shapeTransform = ShapeRenderHelper.CreateShapeTransform(transform2d, bounds, null)) {
                    if (shapeTransform != null) {
                        // A child transform that cannot be inverted is multiplied in as it is.
                        if (shapeTransform.IsInvertible)
                            shapeTransform.Invert();
                        groupTransform.Multiply(shapeTransform);
                    }
                }
                Rectangle res = RectangleUtils.BoundingRectangle(bounds, groupTransform);
                bounds.Location = res.Location;
            }
            return bounds;
        }
        #endregion
        /// <summary>
        /// A group that is the current container counts as selected, whatever the base check says.
        /// </summary>
        protected override bool IsSelected() {
            SheetViewSelectionBase selection = Shape.DrawingObject.Sheet.Selection;
            if (ReferenceEquals(selection.CurrentContainer, Shape))
                return true;
            return base.IsSelected();
        }
        /// <summary>
        /// The base selection test passes first. Failing that, and only while this group is the
        /// current container, the test passes if any selected inner drawing passes its own
        /// selection hit test.
        /// </summary>
        protected override bool SelectionHitTest(Point logicalPoint) {
            if (base.SelectionHitTest(logicalPoint))
                return true;
            SheetViewSelectionBase selection = Shape.DrawingObject.Sheet.Selection;
            if (!ReferenceEquals(selection.CurrentContainer, Shape))
                return false;
            GroupShapeLayoutInfo groupShapeLayoutInfo = GetGroupShapeLayoutInfo();
            return selection.SelectedDrawingIndexes.Exists(index => groupShapeLayoutInfo.InnerDrawingsOrder[index].SelectionHitTest(logicalPoint));
        }
    }
    #endregion
}
