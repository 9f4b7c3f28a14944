/*
 * Routes a bent or curved connector between two points, which may be attached to shapes. It builds
 * a graph of axis-aligned candidate segments and searches it for the shortest path with the fewest
 * bends. Route collects each end's bounds and exit angle and hands them to RouteCore. RouteCore
 * picks a rotation in 90-degree steps and horizontal/vertical flips, stores the flips on the
 * container, and maps everything into a frame where the start is at the origin and the end lies at
 * positive X and Y. BuildSegments, CalculatePath and OptimizePath then produce the path, whose
 * bend count selects the preset and whose points give the adjust values. The rotation and anchor
 * are written back last.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Office.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ConnectionShapeRoutingHelper
	/// <summary>
	/// Stateless apart from read-only lookup tables. Point and rectangle coordinates here are in
	/// EMU: they are converted from EMU to model units in ValidateAnchor, and the one-pixel nudge
	/// is converted to EMU before use.
	/// </summary>
	internal static class ConnectionShapeRoutingHelper {
		#region Static Fields
		/// <summary>
		/// Exposed through LinePresets; the routing methods here never read it.
		/// </summary>
		static readonly HashSet<ShapePreset> linePresets = GetLinePresets();
		/// <summary>
		/// Keys run from 2 to 5 and match RouteCore's preset number, which is the path's bend count
		/// plus one.
		/// </summary>
		static readonly Dictionary<int, ShapePreset> bentPresets = GetBentPresets();
		static readonly Dictionary<int, ShapePreset> curvedPresets = GetCurvedPresets();
		/// <summary>
		/// Spacing in EMU kept between guide lines and shape bounds.
		/// </summary>
		const long DefaultMargin = 228600;
		#endregion
		public static HashSet<ShapePreset> LinePresets { get { return linePresets; } }
		static HashSet<ShapePreset> GetLinePresets() {
			HashSet<ShapePreset> result = new HashSet<ShapePreset>();
			result.Add(ShapePreset.StraightConnector1);
			result.Add(ShapePreset.Line);
			return result;
		}
		static Dictionary<int, ShapePreset> BentPresets { get { return bentPresets; } }
		static Dictionary<int, ShapePreset> GetBentPresets() {
			Dictionary<int, ShapePreset> result = new Dictionary<int, ShapePreset>();
			result.Add(2, ShapePreset.BentConnector2);
			result.Add(3, ShapePreset.BentConnector3);
			result.Add(4, ShapePreset.BentConnector4);
			result.Add(5, ShapePreset.BentConnector5);
			return result;
		}
		static Dictionary<int, ShapePreset> CurvedPresets { get { return curvedPresets; } }
		static Dictionary<int, ShapePreset> GetCurvedPresets() {
			Dictionary<int, ShapePreset> result = new Dictionary<int, ShapePreset>();
			result.Add(2, ShapePreset.CurvedConnector2);
			result.Add(3, ShapePreset.CurvedConnector3);
			result.Add(4, ShapePreset.CurvedConnector4);
			result.Add(5, ShapePreset.CurvedConnector5);
			return result;
		}
		/// <summary>
		/// An unconnected end is treated as a zero-size rectangle at its point, with an exit angle
		/// facing the other end. Angles use 0 for +X, 90 for +Y, 180 for -X and 270 for -Y, as
		/// GetDxByAngle and GetDyByAngle show.
		/// </summary>
		public static void Route(ConnectionShapeContainer container, PointL startPoint, PointL endPoint) {
			ISupportsConnections container1 = container.StartConnection;
			ISupportsConnections container2 = container.EndConnection;
			RectangleL rectangle1 = container.StartConnected ? container1.GetBounds() : new RectangleL(startPoint);
			RectangleL rectangle2 = container.EndConnected ? container2.GetBounds() : new RectangleL(endPoint);
			int startAngle = container.StartConnected ? container1.GetConnectionSiteAngle(container.StartConnectionSiteId) : GetAngleByPoints(startPoint, endPoint);
			int endAngle = container.EndConnected ? container2.GetConnectionSiteAngle(container.EndConnectionSiteId) : GetAngleByPoints(endPoint, startPoint);
			RouteCore(container, startPoint, endPoint, rectangle1, rectangle2, startAngle, endAngle);
		}
		/// <summary>
		/// Picks the axis with the larger distance. Example: (0,0) to (100,50) gives 0, and
		/// (100,50) to (0,0) gives 180. When the distances are equal the vertical branch wins, so
		/// (0,0) to (50,50) gives 90.
		/// </summary>
		static int GetAngleByPoints(PointL startPoint, PointL endPoint) {
			int result;
			long dx = Math.Abs(startPoint.X - endPoint.X);
			long dy = Math.Abs(startPoint.Y - endPoint.Y);
			if(dx > dy) {
				result = startPoint.X < endPoint.X ? 0 : 180;
			} else {
				result = startPoint.Y < endPoint.Y ? 90 : 270;
			}
			return result;
		}
		/// <summary>
		/// Order matters. The signs are fixed before the rotation and flips are chosen, and all
		/// geometry is normalized before the segments are built and searched. Rotation and anchor
		/// are applied even when no path is found.
		/// </summary>
		static void RouteCore(ConnectionShapeContainer container, PointL startPoint, PointL endPoint, RectangleL startConnectedShape, RectangleL endConnectedShape, int startAngle, int endAngle) {
			long startX = startPoint.X;
			long startY = startPoint.Y;
			long endX = endPoint.X;
			long endY = endPoint.Y;
			// CompareTo yields -1, 0 or 1, where 1 means the start coordinate is greater than the
			// end coordinate.
			int dx = startX.CompareTo(endX);
			int dy = startY.CompareTo(endY);
			// Turns a zero sign into ±1 by moving the end by one pixel. Without this, SetFlips
			// would find no match, because Bases holds only ±1.
			CorrectEqualSides(container.DocumentModel.UnitConverter, ref endX, ref endY, ref dx, ref dy, startAngle);
			int angle = GetRotation(startAngle, dx, dy);
			SetFlips(container, angle, dx, dy);
			bool flipH = container.FlipH;
			bool flipV = container.FlipV;
			// With no flips or rotation this is always the origin. After it, the normalized end
			// point has positive X and Y for every rotation and flip combination chosen by
			// SetFlips.
			PointL normalizedFirstPoint = GetNormalizedPoint(0, 0, flipH, flipV, angle);
			PointL normalizedLastPoint = GetNormalizedPoint(endX - startX, endY - startY, flipH, flipV, angle);
			int normalizedStartAngle = startAngle;
			int normalizedEndAngle = endAngle;
			// Rotates and flips the exit angles into the same frame as the points and shapes.
			NormalizeShapesLayout(ref normalizedStartAngle, ref normalizedEndAngle, angle, flipH, flipV);
			RectangleL normalizedFirstShape = GetNormalizedShape(startConnectedShape, startX, startY, flipH, flipV, angle);
			RectangleL normalizedSecondShape = GetNormalizedShape(endConnectedShape, startX, startY, flipH, flipV, angle);
			// When the start shape's right edge touches the end shape's left edge and the two
			// sites face each other, both normalized angles are reversed to 180 and 0.
			if(normalizedFirstShape.Right == normalizedSecondShape.Left && normalizedStartAngle == 0 && normalizedEndAngle == 180) {
				normalizedStartAngle = 180;
				normalizedEndAngle = 0;
			}
			List<Segment> segments = BuildSegments(container, startConnectedShape, endConnectedShape, normalizedFirstShape, normalizedSecondShape, startAngle, endAngle, normalizedStartAngle, normalizedEndAngle, normalizedFirstPoint, normalizedLastPoint);
			RoutingPathInfo endPath = CalculatePath(segments, normalizedFirstPoint, normalizedLastPoint, normalizedStartAngle);
			// A null result or a node without Previous means no route reached the end. In that
			// case the connector type and adjust values are left as they are.
			if(endPath != null && endPath.Previous != null) {
				List<PointL> path = FillPath(endPath);
				path = OptimizePath(path);
				// Example: a path with two bends gives preset 3, which maps to BentConnector3 or
				// CurvedConnector3 and expects four path points.
				int preset = endPath.Bends + 1;
				SetPreset(container, preset);
				// The width and height are the normalized end's distance from the origin, which
				// the adjust ratios are measured against.
				SetAdjustValues(container, preset, path, Math.Abs(normalizedLastPoint.X - normalizedFirstPoint.X), Math.Abs(normalizedLastPoint.Y - normalizedFirstPoint.Y));
			}
			SetRotation(container, angle);
			// Uses the possibly nudged end from CorrectEqualSides, so the anchor matches the
			// geometry that was routed.
			ValidateAnchor(container, startX, startY, endX, endY);
		}
		/// <summary>
		/// The nudge direction follows the start angle. Example: start and end on the same Y with a
		/// start angle of 270 moves the end up by one pixel, which makes startY greater than endY,
		/// so dy becomes 1.
		/// </summary>
		static void CorrectEqualSides(DocumentModelUnitConverter unitConverter, ref long endX, ref long endY, ref int dx, ref int dy, int startAngle) {
			// One pixel at the document's horizontal DPI, converted first to model units and then
			// to EMU.
			int pixels = unitConverter.PixelsToModelUnits(1, DocumentModelBase<Spreadsheet.DocumentFormat>.DpiX);
			int offset = unitConverter.ModelUnitsToEmu(pixels);
			if(dy == 0) {
				if(startAngle == 270 || startAngle == 180) {
					endY -= offset;
					dy = 1;
				} else {
					endY += offset;
					dy = -1;
				}
			}
			if(dx == 0) {
				if(startAngle == 180 || startAngle == 90) {
					endX -= offset;
					dx = 1;
				} else {
					endX += offset;
					dx = -1;
				}
			}
		}
		static void SetAdjustValues(ConnectionShapeContainer container, int preset, List<PointL> path, long connectorWidth, long connectorHeight) {
			List<int> adjusts = FillAdjustValues(preset, path, connectorWidth, connectorHeight);
			container.SetAdjustValues(adjusts);
		}
		/// <summary>
		/// Converts from EMU back to model units before the container checks its anchor.
		/// </summary>
		static void ValidateAnchor(ConnectionShapeContainer container, long startX, long startY, long endX, long endY) {
			DocumentModelUnitConverter unitConverter = container.DocumentModel.UnitConverter;
			float modelStartX = (float)unitConverter.EmuToModelUnitsD(startX);
			float modelStartY = (float)unitConverter.EmuToModelUnitsD(startY);
			float modelEndX = (float)unitConverter.EmuToModelUnitsD(endX);
			float modelEndY = (float)unitConverter.EmuToModelUnitsD(endY);
			container.ValidateAnchor(modelStartX, modelStartY, modelEndX, modelEndY);
		}
		/// <summary>
		/// Builds the candidate routing graph. The bound segments go first because
		/// BuildCornerSegments takes its bounding box from them, and the start and end links go
		/// last so they can attach to every segment built before them.
		/// </summary>
		static List<Segment> BuildSegments(ConnectionShapeContainer container, RectangleL startConnectedShape, RectangleL endConnectedShape, RectangleL normalizedFirstShape, RectangleL normalizedSecondShape, int startAngle, int endAngle, int normalizedStartAngle, int normalizedEndAngle, PointL firstPoint, PointL lastPoint) {
			List<Segment> result = new List<Segment>();
			// True when the horizontal ranges overlap, inclusive of shared edges; the next line
			// does the same test for vertical ranges.
			bool shapesIntersectsByX = Between(normalizedFirstShape.Left, normalizedFirstShape.Right, normalizedSecondShape.Left) || Between(normalizedSecondShape.Left, normalizedSecondShape.Right, normalizedFirstShape.Left);
			bool shapesIntersectsByY = Between(normalizedFirstShape.Top, normalizedFirstShape.Bottom, normalizedSecondShape.Top) || Between(normalizedSecondShape.Top, normalizedSecondShape.Bottom, normalizedFirstShape.Top);
			long? mediumX = null;
			long? mediumY = null;
			// mediumX is the middle of the horizontal gap between the shapes, or null when they
			// overlap on X. Example: a first shape ending at Right 100 and a second starting at
			// Left 300 give mediumX = 100 + (300 - 100) / 2 = 200.
			long maxLeft = Math.Max(normalizedFirstShape.Left, normalizedSecondShape.Left);
			long minRight = Math.Min(normalizedFirstShape.Right, normalizedSecondShape.Right);
			if(maxLeft > minRight)
				mediumX = minRight + ((maxLeft - minRight) / 2);
			long maxTop = Math.Max(normalizedFirstShape.Top, normalizedSecondShape.Top);
			long minBottom = Math.Min(normalizedFirstShape.Bottom, normalizedSecondShape.Bottom);
			if(maxTop > minBottom)
				mediumY = minBottom + ((maxTop - minBottom) / 2);
			BuildShapesBoundSegments(result, container, startConnectedShape, endConnectedShape, normalizedFirstShape, normalizedSecondShape, startAngle, endAngle, normalizedEndAngle, firstPoint, lastPoint, mediumX, mediumY);
			BuildCornerSegments(container, result, startAngle, endAngle, mediumX, mediumY);
			BuildStartSegments(result, normalizedStartAngle, normalizedSecondShape, firstPoint, shapesIntersectsByX);
			BuildEndSegments(result, normalizedFirstShape, normalizedEndAngle, lastPoint, shapesIntersectsByX, shapesIntersectsByY);
			return result;
		}
		/// <summary>
		/// Adds guide lines above, below and beside each shape. When there is a vertical gap, the
		/// first shape's lower line and the second shape's upper line both sit at mediumY.
		/// </summary>
		static void BuildShapesBoundSegments(List<Segment> segments, ConnectionShapeContainer container, RectangleL startConnectedShape, RectangleL endConnectedShape, RectangleL normalizedFirstShape, RectangleL normalizedSecondShape, int startAngle, int endAngle, int normalizedEndAngle, PointL firstPoint, PointL lastPoint, long? mediumX, long? mediumY) {
			long aboveFirst = normalizedFirstShape.Top - DefaultMargin;
			long belowFirst = mediumY.HasValue ? mediumY.GetValueOrDefault() : normalizedFirstShape.Bottom + DefaultMargin;
			long aboveSecond = mediumY.HasValue ? mediumY.GetValueOrDefault() : normalizedSecondShape.Top - DefaultMargin;
			long belowSecond = normalizedSecondShape.Bottom + DefaultMargin;
			// False only when the container is flipped vertically, both site angles are equal, the
			// start shape lies right of the end shape and there is no vertical gap. In that case
			// the link from the middle column to the second shape's guide is left out.
			bool needToRoundSecondShape = (container.FlipV && startAngle == endAngle && startConnectedShape.Left.CompareTo(endConnectedShape.Left) == 1) ? mediumY.HasValue : true;
			// Picks the builder by which normalized shape starts further left.
			if(normalizedFirstShape.Left < normalizedSecondShape.Left) {
				BuildLeftBoundSegments(segments, normalizedSecondShape, normalizedEndAngle, firstPoint, lastPoint, mediumX, aboveFirst, belowFirst, aboveSecond, belowSecond, needToRoundSecondShape);
			} else {
				BuildRightBoundSegments(segments, normalizedFirstShape, normalizedSecondShape, mediumX, mediumY, aboveFirst, belowFirst, aboveSecond, belowSecond, needToRoundSecondShape);
			}
		}
		/// <summary>
		/// Adds a vertical line one margin left of the start point and one beyond the second shape.
		/// The second line is measured from the end point when the end exits horizontally, and from
		/// the shape's right edge otherwise.
		/// </summary>
		static void BuildLeftBoundSegments(List<Segment> segments, RectangleL normalizedSecondShape, int normalizedEndAngle, PointL firstPoint, PointL lastPoint, long? mediumX, long aboveFirst, long belowFirst, long aboveSecond, long belowSecond, bool needToRoundSecondShape) {
			long leftFirst = firstPoint.X - DefaultMargin;
			PointL firstPoint1 = new PointL(leftFirst, aboveFirst);
			PointL secondPoint1 = new PointL(leftFirst, belowFirst);
			segments.Add(new Segment(firstPoint1, secondPoint1));
			long rightSecond = (normalizedEndAngle == 180 || normalizedEndAngle == 0 ? lastPoint.X : normalizedSecondShape.Right) + DefaultMargin;
			PointL firstPoint2 = new PointL(rightSecond, aboveSecond);
			PointL secondPoint2 = new PointL(rightSecond, belowSecond);
			segments.Add(new Segment(firstPoint2, secondPoint2));
			// With a horizontal gap, adds loops that join each side line to a column at mediumX,
			// across the top and bottom of each shape.
			if(mediumX.HasValue) {
				PointL firstPointM1 = new PointL(mediumX.Value, aboveFirst);
				PointL secondPointM1 = new PointL(mediumX.Value, belowFirst);
				segments.Add(new Segment(firstPoint1, firstPointM1));
				segments.Add(new Segment(firstPointM1, secondPointM1));
				segments.Add(new Segment(secondPointM1, secondPoint1));
				PointL firstPointM2 = new PointL(mediumX.Value, aboveSecond);
				PointL secondPointM2 = new PointL(mediumX.Value, belowSecond);
				if(needToRoundSecondShape)
					segments.Add(new Segment(firstPointM2, firstPoint2));
				segments.Add(new Segment(firstPointM2, secondPointM2));
				segments.Add(new Segment(secondPointM2, secondPoint2));
			}
		}
		/// <summary>
		/// Mirror of the left case: guide lines one margin right of the first shape and one margin
		/// left of the second.
		/// </summary>
		static void BuildRightBoundSegments(List<Segment> segments, RectangleL normalizedFirstShape, RectangleL normalizedSecondShape, long? mediumX, long? mediumY, long aboveFirst, long belowFirst, long aboveSecond, long belowSecond, bool needToRoundSecondShape) {
			long rightFirst = normalizedFirstShape.Right + DefaultMargin;
			PointL firstPoint1 = new PointL(rightFirst, aboveFirst);
			PointL secondPoint1 = new PointL(rightFirst, belowFirst);
			segments.Add(new Segment(firstPoint1, secondPoint1));
			long leftSecond = normalizedSecondShape.Left - DefaultMargin;
			PointL firstPoint2 = new PointL(leftSecond, aboveSecond);
			PointL secondPoint2 = new PointL(leftSecond, belowSecond);
			segments.Add(new Segment(firstPoint2, secondPoint2));
			// Loops are added when there is a gap on either axis. Without mediumX, the loop column
			// falls back to the far side of each shape.
			if(mediumX.HasValue || mediumY.HasValue) {
				PointL firstPointM1 = new PointL(mediumX.HasValue ? mediumX.GetValueOrDefault() : normalizedFirstShape.Left - DefaultMargin, aboveFirst);
				PointL secondPointM1 = new PointL(mediumX.HasValue ? mediumX.GetValueOrDefault() : normalizedFirstShape.Left - DefaultMargin, belowFirst);
				segments.Add(new Segment(firstPoint1, firstPointM1));
				segments.Add(new Segment(firstPointM1, secondPointM1));
				segments.Add(new Segment(secondPointM1, secondPoint1));
				PointL firstPointM2 = new PointL(mediumX.HasValue ? mediumX.GetValueOrDefault() : normalizedSecondShape.Right + DefaultMargin, aboveSecond);
				PointL secondPointM2 = new PointL(mediumX.HasValue ? mediumX.GetValueOrDefault() : normalizedSecondShape.Right + DefaultMargin, belowSecond);
				if(needToRoundSecondShape)
					segments.Add(new Segment(firstPointM2, firstPoint2));
				segments.Add(new Segment(firstPointM2, secondPointM2));
				segments.Add(new Segment(secondPointM2, secondPoint2));
			}
		}
		/// <summary>
		/// Adds the edges of the bounding box of all segments so far, so a route can always go
		/// around everything.
		/// </summary>
		static void BuildCornerSegments(ConnectionShapeContainer container, List<Segment> segments, int startAngle, int endAngle, long? mediumX, long? mediumY) {
			// The list is never empty here, since each bound builder adds two segments first, so
			// the extremes are always replaced.
			long minLeft = long.MaxValue;
			long minTop = long.MaxValue;
			long maxRight = long.MinValue;
			long maxBottom = long.MinValue;
			foreach(Segment segment in segments) {
				minLeft = Math.Min(Math.Min(segment.P1.X, segment.P2.X), minLeft);
				maxRight = Math.Max(Math.Max(segment.P1.X, segment.P2.X), maxRight);
				minTop = Math.Min(Math.Min(segment.P1.Y, segment.P2.Y), minTop);
				maxBottom = Math.Max(Math.Max(segment.P1.Y, segment.P2.Y), maxBottom);
			}
			PointL topLeftCorner = new PointL(minLeft, minTop);
			PointL bottomLeftCorner = new PointL(minLeft, maxBottom);
			PointL topRightCorner = new PointL(maxRight, minTop);
			PointL bottomRightCorner = new PointL(maxRight, maxBottom);
			// With only a vertical gap, a full-width horizontal line at mediumY crosses between
			// the shapes.
			if(!mediumX.HasValue && mediumY.HasValue)
				segments.Add(new Segment(new PointL(minLeft, mediumY.Value), new PointL(maxRight, mediumY.Value)));
			segments.Add(new Segment(topLeftCorner, bottomLeftCorner));
			// The top edge is left out under the same condition that clears
			// needToRoundSecondShape.
			if(!container.FlipV || startAngle != endAngle || mediumY.HasValue)
				segments.Add(new Segment(topLeftCorner, topRightCorner));
			segments.Add(new Segment(bottomRightCorner, bottomLeftCorner));
			segments.Add(new Segment(topRightCorner, bottomRightCorner));
		}
		/// <summary>
		/// Connects the start point to each suitable vertical segment that spans its Y. It adds a
		/// horizontal link and splits the vertical into two halves that meet at the crossing, so
		/// the search can turn there.
		/// </summary>
		static void BuildStartSegments(List<Segment> segments, int normalizedStartAngle, RectangleL normalizedSecondShape, PointL firstPoint, bool shapesIntersectsByX) {
			bool shapesIntersectsByYFromFirstSegmentStart = Between(normalizedSecondShape.Top, normalizedSecondShape.Bottom, firstPoint.Y);
			// The count is captured first, so segments added in this loop are not scanned again.
			int count = segments.Count;
			for(int i = 0; i < count; i++) { 
				Segment segment = segments[i];
				// The segment must lie on the side the start faces for angles 180 and 0. It is
				// skipped when the shapes do not overlap on X, the start's Y is inside the second
				// shape's vertical span, and the link at that Y would reach or pass the second
				// shape's left edge.
				if(segment.P1.X == segment.P2.X && ((normalizedStartAngle != 180 || segment.P1.X <= firstPoint.X) && (normalizedStartAngle != 0 || segment.P1.X >= firstPoint.X)) &&
					Between(segment.P1.Y, segment.P2.Y, firstPoint.Y) && !(!shapesIntersectsByX && shapesIntersectsByYFromFirstSegmentStart &&
					(Between(normalizedSecondShape.Left, normalizedSecondShape.Right, segment.P1.X) || Between(segment.P1.X, firstPoint.X, normalizedSecondShape.Left)))) {
					PointL cPoint = new PointL(segment.P1.X, firstPoint.Y);
					segments.Add(new Segment(firstPoint, cPoint));
					segments.Add(new Segment(segment.P1, cPoint));
					segments.Add(new Segment(segment.P2, cPoint));
				}
			}
		}
		/// <summary>
		/// Same idea for the end point. The candidate lines depend on the end angle: 0 and 180 use
		/// vertical segments to the right or left, and 90 and 270 use horizontal segments below or
		/// above. It also sees the links added by BuildStartSegments.
		/// </summary>
		static void BuildEndSegments(List<Segment> segments, RectangleL normalizedFirstShape, int normalizedEndAngle, PointL lastPoint, bool shapesIntersectsByX, bool shapesIntersectsByY) {
			bool shapesIntersectsByYFromFirstSegmentStart1 = Between(normalizedFirstShape.Top, normalizedFirstShape.Bottom, lastPoint.Y);
			bool shapesIntersectsByXFromSecondSegmentStart = Between(normalizedFirstShape.Left, normalizedFirstShape.Right, lastPoint.X);
			int count = segments.Count;
			// Any other angle adds no end links, and CalculatePath then returns null when the end
			// point appears in no segment.
			switch(normalizedEndAngle) {
				case 0:
					for(int i = 0; i < count; i++) { 
						Segment segment = segments[i];
						if(segment.P1.X == segment.P2.X && segment.P1.X >= lastPoint.X &&
							Between(segment.P1.Y, segment.P2.Y, lastPoint.Y) && !(!shapesIntersectsByX && shapesIntersectsByYFromFirstSegmentStart1 &&
							(Between(normalizedFirstShape.Left, normalizedFirstShape.Right, segment.P1.X) || Between(lastPoint.X, segment.P1.X, normalizedFirstShape.Left)))) {
							PointL cPoint = new PointL(segment.P1.X, lastPoint.Y);
							segments.Add(new Segment(lastPoint, cPoint));
							segments.Add(new Segment(segment.P1, cPoint));
							segments.Add(new Segment(segment.P2, cPoint));
						}
					}
					break;
				case 90:
					for(int i = 0; i < count; i++) { 
						Segment segment = segments[i];
						if(segment.P1.Y == segment.P2.Y && segment.P1.Y >= lastPoint.Y &&
							Between(segment.P1.X, segment.P2.X, lastPoint.X) && !(!shapesIntersectsByY && shapesIntersectsByXFromSecondSegmentStart &&
							(Between(normalizedFirstShape.Top, normalizedFirstShape.Bottom, segment.P1.Y) || Between(lastPoint.Y, segment.P1.Y, normalizedFirstShape.Top)))) {
							PointL cPoint = new PointL(lastPoint.X, segment.P1.Y);
							segments.Add(new Segment(lastPoint, cPoint));
							segments.Add(new Segment(segment.P1, cPoint));
							segments.Add(new Segment(segment.P2, cPoint));
						}
					}
					break;
				case 180:
					for(int i = 0; i < count; i++) {
						Segment segment = segments[i];
						if(segment.P1.X == segment.P2.X && segment.P1.X <= lastPoint.X &&
							Between(segment.P1.Y, segment.P2.Y, lastPoint.Y) && !(!shapesIntersectsByX && shapesIntersectsByYFromFirstSegmentStart1 &&
							(Between(normalizedFirstShape.Left, normalizedFirstShape.Right, segment.P1.X) || Between(segment.P1.X, lastPoint.X, normalizedFirstShape.Left)))) {
							PointL cPoint = new PointL(segment.P1.X, lastPoint.Y);
							segments.Add(new Segment(lastPoint, cPoint));
							segments.Add(new Segment(segment.P1, cPoint));
							segments.Add(new Segment(segment.P2, cPoint));
						}
					}
					break;
				case 270:
					for(int i = 0; i < count; i++) { 
						Segment segment = segments[i];
						if(segment.P1.Y == segment.P2.Y && segment.P1.Y <= lastPoint.Y &&
							Between(segment.P1.X, segment.P2.X, lastPoint.X) && !(!shapesIntersectsByY && shapesIntersectsByXFromSecondSegmentStart &&
							(Between(normalizedFirstShape.Top, normalizedFirstShape.Bottom, segment.P1.Y) || Between(segment.P1.Y, lastPoint.Y, normalizedFirstShape.Top)))) {
							PointL cPoint = new PointL(lastPoint.X, segment.P1.Y);
							segments.Add(new Segment(lastPoint, cPoint));
							segments.Add(new Segment(segment.P1, cPoint));
							segments.Add(new Segment(segment.P2, cPoint));
						}
					}
					break;
			}
		}
		/// <summary>
		/// Maps both corners relative to the start point, then reorders them, because a flip or
		/// rotation can swap which corner is top-left.
		/// </summary>
		static RectangleL GetNormalizedShape(RectangleL sourceShape, long startX, long startY, bool flipH, bool flipV, int rotationAngle) {
			PointL leftTop = GetNormalizedPoint(sourceShape.Left - startX, sourceShape.Top - startY, flipH, flipV, rotationAngle);
			PointL rightBottom = GetNormalizedPoint(sourceShape.Right - startX, sourceShape.Bottom - startY, flipH, flipV, rotationAngle);
			long left = leftTop.X;
			long right = rightBottom.X;
			long top = leftTop.Y;
			long bottom = rightBottom.Y;
			if(left > right)
				Swap(ref left, ref right);
			if(top > bottom)
				Swap(ref top, ref bottom);
			return new RectangleL(left, top, right - left, bottom - top);
		}
		/// <summary>
		/// Keeps the connector family: bent when the current type is a bent preset, curved
		/// otherwise. A preset outside 2 to 5, such as 1 for a straight path, leaves the type
		/// unchanged.
		/// </summary>
		static void SetPreset(ConnectionShapeContainer container, int preset) {
			ShapePreset connectorType = container.ConnectorType;
			Dictionary<int, ShapePreset> dictionary = BentPresets.ContainsValue(connectorType) ? BentPresets : CurvedPresets;
			ShapePreset newConnector;
			if(dictionary.TryGetValue(preset, out newConnector))
				container.ConnectorType = newConnector;
		}
		/// <summary>
		/// Best-first search over the distinct segment endpoints, which rates a route first by
		/// length and then by bend count. It returns the end node, whose Previous chain is the
		/// route, or null when the start or end point is missing from the segment list.
		/// </summary>
		static RoutingPathInfo CalculatePath(List<Segment> segments, PointL startPoint, PointL endPoint, int startAngle) {
			// Each lookup builds a fresh RoutingPathInfo for a point and finds the stored node for
			// that point, so every point has exactly one node.
			Dictionary<RoutingPathInfo, RoutingPathInfo> context = new Dictionary<RoutingPathInfo, RoutingPathInfo>();
			foreach(Segment segment in segments) {
				RoutingPathInfo firstPath = new RoutingPathInfo(segment.P1);
				RoutingPathInfo secondPath = new RoutingPathInfo(segment.P2);
				firstPath.Length = long.MaxValue;
				firstPath.Bends = int.MaxValue;
				secondPath.Length = long.MaxValue;
				secondPath.Bends = int.MaxValue;
				if(!context.ContainsKey(firstPath))
					context.Add(firstPath, firstPath);
				if(!context.ContainsKey(secondPath))
					context.Add(secondPath, secondPath);
			}
			RoutingPathInfo firstEndPath = null, lastEndPath = null;
			foreach(RoutingPathInfo key in context.Keys) {
				if(object.Equals(key.Point, startPoint))
					firstEndPath = key;
				if(object.Equals(key.Point, endPoint))
					lastEndPath = key;
			}
			if(firstEndPath == null || lastEndPath == null)
				return null;
			firstEndPath.Length = 0;
			firstEndPath.Bends = 0;
			// Seeds the initial direction from the start angle, so the first move counts as a bend
			// unless it continues in that direction.
			firstEndPath.DX = GetDxByAngle(startAngle);
			firstEndPath.DY = GetDyByAngle(startAngle);
			HashSet<RoutingPathInfo> close = new HashSet<RoutingPathInfo>();
			RoutingPathInfoSortedList open = new RoutingPathInfoSortedList();
			close.Add(firstEndPath);
			open.Add(firstEndPath);
			while(open.Count > 0) {
				RoutingPathInfo current = open.GetMinAndRemove();
				// A missing minimum ends the search with no route.
				if(current == null)
					return null;
				close.Add(current);
				foreach(Segment segment in segments) {
					// The current point lies on the segment, which is axis-aligned, so both of its
					// endpoints are its neighbours.
					if(Between(segment.P1.X, segment.P2.X, current.X) &&
						Between(segment.P1.Y, segment.P2.Y, current.Y)) {
						RoutingPathInfo other;
						context.TryGetValue(new RoutingPathInfo(segment.P2), out other);
						ProcessPathInfo(other, close, current, open);
						context.TryGetValue(new RoutingPathInfo(segment.P1), out other);
						ProcessPathInfo(other, close, current, open);
					}
				}
			}
			return lastEndPath;
		}
		/// <summary>
		/// Relaxes one neighbour. Null or closed nodes are ignored, as are nodes not on a shared
		/// horizontal or vertical line.
		/// </summary>
		static void ProcessPathInfo(RoutingPathInfo other, HashSet<RoutingPathInfo> close, RoutingPathInfo current, RoutingPathInfoSortedList open) {
			if(other == null)
				return;
			if(close.Contains(other))
				return;
			bool isParallelX = other.Y == current.Y;
			bool isParallelY = current.X == other.X;
			if(!isParallelY && !isParallelX)
				return;
			// The node is queued even if the update below is rejected.
			if(!open.Contains(other))
				open.Add(other);
			long length = current.Length + Math.Abs(current.X - other.X) + Math.Abs(current.Y - other.Y);
			int dx = other.X.CompareTo(current.X);
			int dy = other.Y.CompareTo(current.Y);
			// A bend is counted when the direction changes. Example: a node reached moving right
			// (DX 1, DY 0) that steps to a point above itself gets dx 0 and dy -1, so bends grows
			// by one.
			int bends = (dx == current.DX) && (dy == current.DY) ? current.Bends : current.Bends + 1;
			if(other.Length > length || (other.Length == length && other.Bends >= bends))
				if(bends < 5) {
					other.Length = length;
					other.Bends = bends;
					other.DX = dx;
					other.DY = dy;
					other.Previous = current;
				}
		}
		/// <summary>
		/// Walks the Previous chain from the end back to the start, then reverses it into
		/// start-to-end order.
		/// </summary>
		static List<PointL> FillPath(RoutingPathInfo endPath) {
			List<PointL> points = new List<PointL>();
			for(RoutingPathInfo current = endPath; current != null; current = current.Previous)
				points.Add(current.Point);
			points.Reverse();
			return points;
		}
		/// <summary>
		/// Removes points where the direction continues. Example: (0,0),(0,5),(0,9),(4,9) becomes
		/// (0,0),(0,9),(4,9), because (0,5) to (0,9) keeps dx 0 and dy 1.
		/// </summary>
		static List<PointL> OptimizePath(List<PointL> path) {
			if(path.Count == 1)
				return path;
			List<PointL> result = new List<PointL>();
			PointL prevPoint = path[0];
			result.Add(prevPoint);
			PointL curPointCandidate = path[1];
			int dx = curPointCandidate.X.CompareTo(prevPoint.X);
			int dy = curPointCandidate.Y.CompareTo(prevPoint.Y);
			for(int i = 2; i < path.Count; i++) {
				if(dx == path[i].X.CompareTo(curPointCandidate.X) && dy == path[i].Y.CompareTo(curPointCandidate.Y)) {
					curPointCandidate = path[i];
					continue;
				}
				result.Add(curPointCandidate);
				prevPoint = curPointCandidate;
				curPointCandidate = path[i];
				dx = curPointCandidate.X.CompareTo(prevPoint.X);
				dy = curPointCandidate.Y.CompareTo(prevPoint.Y);
			}
			result.Add(curPointCandidate);
			return result;
		}
		/// <summary>
		/// Sign pair expected for start-minus-end, indexed by rotation divided by 90. SetFlips
		/// compares it with the actual signs.
		/// </summary>
		static int[,] Bases = new int[,] { { -1, -1 }, { 1, -1 }, { 1, 1 }, { -1, 1 } };
		/// <summary>
		/// The start angle decides the rotation. 90 and 270 choose between 90 and 270 depending on
		/// where the end lies. Any other angle throws.
		/// </summary>
		static int GetRotation(int startAngle, int sitesDx, int sitesDy) {
			switch(startAngle) {
				case 0:
					return 0;
				case 90:
					return (sitesDx == 1 && sitesDy == 1) ? 270 : 90;
				case 180:
					return 180;
				case 270:
					return (sitesDx == 1 && sitesDy == -1) ? 270 : 90;
				default:
					throw new ArgumentException();
			}
		}
		/// <summary>
		/// Each flip mirrors the angle, and the result is scaled by 60000. Example: rotation 90
		/// with FlipH only gives 270, stored as 16200000; with both flips it returns to 90.
		/// </summary>
		static void SetRotation(ConnectionShapeContainer container, int rotationAngle) {
			int angle = rotationAngle;
			if(container.FlipH)
				angle = 360 - angle;
			if(container.FlipV)
				angle = 360 - angle;
			angle = angle % 360;
			container.SetRotationWithoutHistory(angle * 60000);
		}
		/// <summary>
		/// Flips each axis whose sign differs from Bases. Example: rotation 0, start right of and
		/// above the end gives dx 1 and dy -1 against base (-1,-1), so FlipH is true and FlipV
		/// false.
		/// </summary>
		static void SetFlips(ConnectionShapeContainer container, int rotationAngle, int siteDx, int siteDy) {
			int baseIndex = 0;
			int rotationIndex = rotationAngle / 90;
			baseIndex += rotationIndex;
			baseIndex %= 4;
			int baseDx = Bases[baseIndex, 0];
			int baseDy = Bases[baseIndex, 1];
			container.FlipH = !(baseDx == siteDx);
			container.FlipV = !(baseDy == siteDy);
		}
		/// <summary>
		/// Undoes flips and rotation so the point lands in the normalized frame.
		/// </summary>
		static PointL GetNormalizedPoint(long x, long y, bool flipH, bool flipV, int angle) {
			if(flipH)
				x = -x;
			if(flipV)
				y = -y;
			// For angle 0 this passes 360, which RotateVector's default branch leaves unchanged.
			RotateVector(ref x, ref y, 360 - angle);
			return new PointL(x, y);
		}
		/// <summary>
		/// Rotates in 90-degree steps. Example: case 90 maps (1,0) to (0,1). Values other than 0,
		/// 90, 180 and 270 leave the vector unchanged.
		/// </summary>
		static void RotateVector(ref long dx, ref long dy, long angle) {
			long tempX = dx;
			long tempY = dy;
			switch(angle) {
				case 0:
					return;
				case 90:
					tempX = -dy;
					tempY = dx;
					break;
				case 180:
					tempX = -dx;
					tempY = -dy;
					break;
				case 270:
					tempX = dy;
					tempY = -dx;
					break;
				default:
					break;
			}
			dx = tempX;
			dy = tempY;
		}
		/// <summary>
		/// Example: start angle 90 with FlipV becomes 270, and after subtracting rotation 90
		/// becomes 180. Adding 360 before the modulo keeps the results in 0 to 359.
		/// </summary>
		static void NormalizeShapesLayout(ref int startAngle, ref int endAngle, int angle, bool flipH, bool flipV) {
			int[] angles = { startAngle, endAngle };
			if(flipH) {
				for(int i = 0; i < 2; i++)
					angles[i] = FlipH(angles[i]);
			}
			if(flipV) {
				for(int i = 0; i < 2; i++)
					angles[i] = FlipV(angles[i]);
			}
			for(int i = 0; i < 2; i++) {
				angles[i] -= angle;
				angles[i] += 360;
				angles[i] %= 360;
			}
			startAngle = angles[0];
			endAngle = angles[1];
		}
		/// <summary>
		/// Mirrors vertical directions only: 90 and 270 swap, and any other angle is returned
		/// unchanged.
		/// </summary>
		public static int FlipV(int angle) {
			if(angle == 90 || angle == 270)
				return (angle + 180) % 360;
			else
				return angle;
		}
		public static int FlipH(int angle) {
			if(angle == 0 || angle == 180)
				return (angle + 180) % 360;
			else
				return angle;
		}
		static void Swap(ref long a, ref long b) {
			long centr = a;
			a = b;
			b = centr;
		}
		/// <summary>
		/// Inclusive range test that accepts bounds in either order.
		/// </summary>
		static bool Between(long left, long right, long value) {
			if(left > right)
				Swap(ref left, ref right);
			return left <= value && value <= right;
		}
		/// <summary>
		/// Unit X step for a site angle; the angle must be a multiple of 90 in 0 to 270, otherwise
		/// it throws.
		/// </summary>
		public static int GetDxByAngle(int angle) {
			switch(angle) {
				case 0:
					return 1;
				case 90:
					return 0;
				case 180:
					return -1;
				case 270:
					return 0;
				default:
					throw new ArgumentException();
			}
		}
		public static int GetDyByAngle(int angle) {
			switch(angle) {
				case 0:
					return 0;
				case 90:
					return 1;
				case 180:
					return 0;
				case 270:
					return -1;
				default:
					throw new ArgumentException();
			}
		}
		#region FillAdjustValuesForPresets
		/// <summary>
		/// Preset 2 and any unlisted preset get no adjust values.
		/// </summary>
		static List<int> FillAdjustValues(int preset, List<PointL> path, long connectorWidth, long connectorHeight) {
			switch(preset) {
				case 3:
					return FillAdjustValuesForPreset3(path, connectorWidth, connectorHeight);
				case 4:
					return FillAdjustValuesForPreset4(path, connectorWidth, connectorHeight);
				case 5:
					return FillAdjustValuesForPreset5(path, connectorWidth, connectorHeight);
				default:
					return new List<int>();
			}
		}
		/// <summary>
		/// Needs six points, that is four bends. Adjusts are path coordinates as fractions of the
		/// normalized width or height, scaled by 100000. They can go below 0 or above 100000 when
		/// the route leaves the box.
		/// </summary>
		static List<int> FillAdjustValuesForPreset5(List<PointL> path, long width, long height) {
			if(path.Count != 6) return new List<int>();
			List<int> result = new List<int>();
			// Example: path[1].X = 50000 with width 200000 gives 25000.
			int adj1 = (int)Math.Round((double)path[1].X / width * 100000);
			result.Add(adj1);
			int adj2 = (int)Math.Round((double)path[2].Y / height * 100000);
			result.Add(adj2);
			int adj3 = (int)Math.Round((double)path[4].X / width * 100000);
			result.Add(adj3);
			return result;
		}
		/// <summary>
		/// Needs five points: one X ratio taken from the first turn and one Y ratio from the
		/// second.
		/// </summary>
		static List<int> FillAdjustValuesForPreset4(List<PointL> path, long width, long height) {
			if(path.Count != 5) return new List<int>();
			List<int> result = new List<int>();
			int adj1 = (int)Math.Round((double)path[1].X / width * 100000);
			result.Add(adj1);
			int adj2 = (int)Math.Round((double)path[2].Y / height * 100000);
			result.Add(adj2);
			return result;
		}
		/// <summary>
		/// Needs four points: a single X ratio for the middle vertical run.
		/// </summary>
		static List<int> FillAdjustValuesForPreset3(List<PointL> path, long width, long height) {
			if(path.Count != 4) return new List<int>();
			List<int> result = new List<int>();
			int adj1 = (int)Math.Round((double)path[1].X / width * 100000);
			result.Add(adj1);
			return result;
		}
		#endregion
	}
	#endregion
}
