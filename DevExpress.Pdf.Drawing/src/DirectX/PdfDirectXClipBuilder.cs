/*
 * Builds Direct2D clipping regions as a chain of builders that are never changed after
 * construction: each Combine call intersects the current clip with a rectangle, a geometry or a
 * set of paths and returns a new builder. The static Create method chooses a rectangle-only
 * builder when the transform has no rotation. Otherwise it chooses a geometry builder. As soon as
 * a non-rectangular shape enters the chain, the result becomes a PdfDirectXGenericClipBuilder
 * holding an intersected path geometry. CreateObjectClip turns the final builder into the clip
 * object that drawing applies.
 */
using System;
using System.Collections.Generic;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing.DirectX.Extensions;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	/// <summary>
	/// Keeps the clip as a device-space rectangle. A null rectangle stays null through every later
	/// Combine, so once it is null it absorbs all further clipping.
	/// </summary>
	public class PdfDirectXAxisAlignedClipBuilder : PdfDirectXClipBuilder {
		readonly PdfRectangle axisAlignedClip;
		readonly IPdfDirectXGraphicsObjectClip clipObject;
		public PdfDirectXAxisAlignedClipBuilder(PdfDirectXRenderingContext context, PdfRectangle axisAlignedClip)
			: base(context, axisAlignedClip) {
			this.axisAlignedClip = axisAlignedClip;
			clipObject = new PdfDirectXObjectAxisAlignedClip(axisAlignedClip);
		}
		/// <summary>
		/// Converts the rectangle into a temporary Direct2D geometry and intersects it with the
		/// input. The temporary geometry can be disposed afterwards because CombineGeometries
		/// writes the result into a new path geometry.
		/// </summary>
		public override PdfDirectXClipBuilder Combine(D2D1Geometry geometry, D2D_MATRIX_3X2_F geometryTransform) {
			if (axisAlignedClip == null)
				return new PdfDirectXAxisAlignedClipBuilder(Context, null);
			using (D2D1Geometry clipGeometry = Context.CreateGeometry(axisAlignedClip))
				return CombineGeometries(clipGeometry, geometry, geometryTransform);
		}
		/// <summary>
		/// Stays rectangle-only, so intersecting two unrotated rectangles never creates a Direct2D
		/// geometry.
		/// </summary>
		public override PdfDirectXClipBuilder Combine(PdfRectangle rectangle) {
			return new PdfDirectXAxisAlignedClipBuilder(Context, axisAlignedClip == null ? null : PdfRectangle.Intersect(axisAlignedClip, rectangle));
		}
		public override void Dispose() {
		}
		/// <summary>
		/// Returns the same clip object for text and non-text content; isText has no effect here.
		/// </summary>
		public override IPdfDirectXGraphicsObjectClip CreateObjectClip(bool isText) {
			return clipObject;
		}
	}
	public abstract class PdfDirectXClipBuilder : IDisposable {
		readonly PdfDirectXRenderingContext context;
		readonly PdfRectangle clipBounds;
		public abstract void Dispose();
		public abstract PdfDirectXClipBuilder Combine(D2D1Geometry geometry, D2D_MATRIX_3X2_F geometryTransform);
		public abstract PdfDirectXClipBuilder Combine(PdfRectangle rectangle);
		public abstract IPdfDirectXGraphicsObjectClip CreateObjectClip(bool isText);
		/// <summary>
		/// Replaces a geometry that encloses no area, such as a lone line segment, with that
		/// outline widened by a 1-unit stroke. The area is computed with a flattening tolerance of
		/// 0.25. Without this, intersecting with such a clip would leave nothing visible. The input
		/// is returned unchanged if it has area; if it is replaced, it is disposed, so callers hand
		/// over ownership.
		/// </summary>
		static D2D1Geometry TransformGeometry(D2D1Geometry geometry, PdfDirectXRenderingContext context) {
			float area = geometry.ComputeArea(D2D_MATRIX_3X2_F.Identity, 0.25f);
			if (area != 0) return geometry;
			D2D1PathGeometry transformedGeometry = context.CreatePathGeometry();
			using (D2D1StrokeStyle style = context.CreateStrokeStyle())
			using (D2D1GeometrySink sink = transformedGeometry.Open()) {
				geometry.Widen(1, style, D2D_MATRIX_3X2_F.Identity, 0.25f, sink);
				sink.Close();
			}
			geometry.Dispose();
			return transformedGeometry;
		}
		/// <summary>
		/// When the transform has no rotation, the transformed bounding box is still an
		/// axis-aligned rectangle and takes the rectangle path. Otherwise the untransformed box
		/// becomes a geometry. It is either transformed directly when there is no parent clip, or
		/// passed together with its matrix to the parent's Combine.
		/// </summary>
		public static PdfDirectXClipBuilder Create(PdfDirectXRenderingContext context, PdfRectangle boundingBox, PdfTransformationMatrix transformationMatrix, PdfDirectXClipBuilder parentClip) {
			if (transformationMatrix.IsNotRotated) {
				if (parentClip != null)
					return parentClip.Combine(transformationMatrix.TransformBoundingBox(boundingBox));
				else
					return new PdfDirectXAxisAlignedClipBuilder(context, transformationMatrix.TransformBoundingBox(boundingBox));
			}
			using (D2D1Geometry b = context.CreateGeometry(boundingBox))
				return parentClip == null ? new PdfDirectXGenericClipBuilder(context, context.CreateTransformedGeometry(b, transformationMatrix.ToD2DMatrix())) :
											parentClip.Combine(b, transformationMatrix.ToD2DMatrix());
		}
		protected static PdfRectangle GetBounds(D2D1Geometry geometry) {
			return geometry.GetBounds(D2D_MATRIX_3X2_F.Identity).ToPdfRectangle();
		}
		public PdfRectangle ClipBounds { get { return clipBounds; } }
		protected PdfDirectXRenderingContext Context { get { return context; } }
		protected PdfDirectXClipBuilder(PdfDirectXRenderingContext context, PdfRectangle clipBounds) {
			this.context = context;
			this.clipBounds = clipBounds;
		}
		/// <summary>
		/// Takes the rectangle path when GetAxisAlignedRectangleFromPath finds one. Otherwise it
		/// builds a geometry from the paths with the nonZero fill rule flag, widens it if it has no
		/// area, and intersects it using the path transform.
		/// </summary>
		public PdfDirectXClipBuilder Combine(IList<PdfGraphicsPath> paths, bool nonZero, PdfTransformationMatrix transformationMatrix) {
			PdfRectangle axisAlignedRectangle = GetAxisAlignedRectangleFromPath(paths, transformationMatrix);
			if (axisAlignedRectangle != null)
				return Combine(axisAlignedRectangle);
			using (D2D1Geometry source = TransformGeometry(context.CreateGeometry(paths, false, nonZero).Geometry, context))
				return Combine(source, transformationMatrix.ToD2DMatrix());
		}
		/// <summary>
		/// Writes the intersection of geometry and inputGeometry, with inputGeometry placed by
		/// inputGeometryTransform, into a new path geometry at tolerance 0.25. The new geometry is
		/// owned by the returned builder. Neither input is disposed here.
		/// </summary>
		protected PdfDirectXClipBuilder CombineGeometries(D2D1Geometry geometry, D2D1Geometry inputGeometry, D2D_MATRIX_3X2_F inputGeometryTransform) {
			D2D1PathGeometry clipGeometry = context.CreatePathGeometry();
			using (D2D1GeometrySink sink = clipGeometry.Open()) {
				geometry.CombineWithGeometry(inputGeometry, D2D1_COMBINE_MODE.Intersect, inputGeometryTransform, 0.25f, sink);
				sink.Close();
			}
			return new PdfDirectXGenericClipBuilder(context, clipGeometry);
		}
		/// <summary>
		/// Returns a rectangle only when the matrix has no rotation, there is exactly one path, and
		/// that path reports an axis-aligned rectangle. For example, two rectangular subpaths
		/// return null and go through the geometry route.
		/// </summary>
		protected PdfRectangle GetAxisAlignedRectangleFromPath(IList<PdfGraphicsPath> paths, PdfTransformationMatrix matrix) {
			if (!matrix.IsNotRotated)
				return null;
			if (paths.Count != 1)
				return null;
			PdfGraphicsPath path = paths[0];
			PdfRectangle rectangle = path.GetAxisAlignedRectangle();
			return rectangle != null ? matrix.TransformBoundingBox(rectangle) : null;
		}
	}
	/// <summary>
	/// Owns an arbitrary clip geometry. Its ClipBounds are the geometry's bounds under the identity
	/// transform, computed once at construction.
	/// </summary>
	public class PdfDirectXGenericClipBuilder : PdfDirectXClipBuilder {
		readonly D2D1Geometry clipGeometry;
		PdfDirectXObjectGeometricMaskClip clipObject;
		public PdfDirectXGenericClipBuilder(PdfDirectXRenderingContext context, D2D1Geometry geometry)
			: base(context, GetBounds(geometry)) {
			this.clipGeometry = geometry;
		}
		/// <summary>
		/// Disposes the geometry only if no clip object was created. After CreateObjectClip has
		/// handed the geometry to a PdfDirectXObjectGeometricMaskClip, this builder leaves it
		/// alone.
		/// </summary>
		public override void Dispose() {
			if (clipObject == null)
				clipGeometry.Dispose();
		}
		public override PdfDirectXClipBuilder Combine(D2D1Geometry geometry, D2D_MATRIX_3X2_F geometryTransform) {
			return CombineGeometries(clipGeometry, geometry, geometryTransform);
		}
		/// <summary>
		/// Turns the rectangle into a temporary geometry, so any later clip on a generic builder is
		/// a geometry intersection.
		/// </summary>
		public override PdfDirectXClipBuilder Combine(PdfRectangle rectangle) {
			using (D2D1Geometry definition = Context.CreateGeometry(rectangle))
				return Combine(definition, D2D_MATRIX_3X2_F.Identity);
		}
		/// <summary>
		/// Creates the mask clip once and returns the cached instance afterwards. isText only ever
		/// sets the flag to true, so after one text request the shared object stays marked for all
		/// callers.
		/// </summary>
		public override IPdfDirectXGraphicsObjectClip CreateObjectClip(bool isText) {
			if (clipObject == null)
				clipObject = new PdfDirectXObjectGeometricMaskClip(clipGeometry);
			if (isText)
				clipObject.IsContainingTextContent = true;
			return clipObject;
		}
	}
	#endregion
}
