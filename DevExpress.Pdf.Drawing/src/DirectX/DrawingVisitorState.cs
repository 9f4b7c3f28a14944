/*
 * Tracks the clip and soft-mask state for one level of DirectX drawing. Clone creates a child that
 * starts with the parent's current clip builder and soft-mask container. Each IntersectClip
 * replaces the clip with a combined builder and records it, so Dispose releases only builders
 * created at this level and leaves inherited ones to the state that made them. The soft-mask
 * container creates its mask info once and caches it. The tile types pair a bitmap with its image
 * rectangle and dispose the bitmaps.
 */
using System;
using System.Collections.Generic;
using DevExpress.Pdf.Native;
using DevExpress.DirectX;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXGraphicsState : IDisposable {
		/// <summary>
		/// A null ClipBounds means there are no clip bounds, and GetClippedBounds then returns
		/// null.
		/// </summary>
		public bool ClipIsNotEmpty { get { return clipState.ClipBounds != null; } }
		public PdfDirectXSoftMaskInfoContainer SoftMaskContainer { get { return softMaskContainer; } }
		public PdfDirectXClipBuilder ClipState { get { return clipState; } }
		/// <summary>
		/// Holds only builders created by this instance; the inherited clipState is not added, so
		/// disposing a child leaves the parent's clip intact.
		/// </summary>
		readonly IList<PdfDirectXClipBuilder> objectContainer = new List<PdfDirectXClipBuilder>();
		PdfDirectXSoftMaskInfoContainer softMaskContainer;
		PdfDirectXClipBuilder clipState;

		/// <summary>
		/// Shares the parent's references without copying them; the child's objectContainer starts
		/// empty.
		/// </summary>
		PdfDirectXGraphicsState(PdfDirectXGraphicsState parentState) {
			clipState = parentState.clipState;
			softMaskContainer = parentState.softMaskContainer;
		}
		public PdfDirectXGraphicsState(PdfDirectXClipBuilder initalClipState) {
			clipState = initalClipState;
		}
		public void IntersectClip(IList<PdfGraphicsPath> paths, bool nonZero, PdfTransformationMatrix matrix) {
			PdfDirectXClipBuilder builder = clipState.Combine(paths, nonZero, matrix);
			objectContainer.Add(builder);
			clipState = builder;
		}
		public void IntersectClip(D2D1Geometry textGeometry) {
			PdfDirectXClipBuilder builder = clipState.Combine(textGeometry, D2D_MATRIX_3X2_F.Identity);
			objectContainer.Add(builder);
			clipState = builder;
		}
		/// <summary>
		/// Any soft mask that is not a PdfCustomSoftMask clears the container; a custom one
		/// captures a clone of the graphics state taken at this call.
		/// </summary>
		public void UpdateSoftMask(PdfGraphicsState graphicsState) {
			var softMask = graphicsState.SoftMask as PdfCustomSoftMask;
			softMaskContainer = softMask == null ? null : new PdfDirectXSoftMaskInfoContainer(softMask, graphicsState.CloneForTransparencyGroupRendering());
		}
		/// <summary>
		/// Returns null, not objectBounds, when there are no clip bounds.
		/// </summary>
		public PdfRectangle GetClippedBounds(PdfRectangle objectBounds) {
			return ClipIsNotEmpty ? PdfRectangle.Intersect(clipState.ClipBounds, objectBounds) : null;
		}
		public void Dispose() {
			foreach (var builder in objectContainer)
				builder.Dispose();
		}
		public PdfDirectXGraphicsState Clone() {
			return new PdfDirectXGraphicsState(this);
		}
	}
	public class PdfDirectXSoftMaskInfoContainer {
		readonly PdfCustomSoftMask softMask;
		readonly PdfGraphicsState initialState;
		PdfDirectXSoftMaskInfo softMaskInfo;

		public PdfCustomSoftMask SoftMask { get { return softMask; } }
		public PdfGraphicsState InitialState { get { return initialState; } }

		public PdfDirectXSoftMaskInfoContainer(PdfCustomSoftMask softMask, PdfGraphicsState initialState) {
			this.softMask = softMask;
			this.initialState = initialState;
		}
		/// <summary>
		/// The first builder's result is cached, and later builders passed here are not called.
		/// </summary>
		public PdfDirectXSoftMaskInfo GetSoftMask(IPdfDirectXSoftMaskBuilder builder) {
			if(softMaskInfo == null)
				softMaskInfo = builder.CreateSoftMaskInfo(this);
			return softMaskInfo;
		}
	}
	public class D2D1BitmapTileInfo : IDisposable {
		public void Dispose() {
			bitmap.Dispose();
		}
		public D2D1Bitmap Bitmap { get { return bitmap; } }
		public PdfRectangle ImageRectangle { get { return imageRectangle; } }
		readonly D2D1Bitmap bitmap;
		readonly PdfRectangle imageRectangle;
		public D2D1BitmapTileInfo(D2D1Bitmap bitmap, PdfRectangle imageRectangle) {
			this.bitmap = bitmap;
			this.imageRectangle = imageRectangle;
		}
	}
	/// <summary>
	/// Disposes each tile but does not remove them from the list.
	/// </summary>
	public class D2D1BitmapTileList : List<D2D1BitmapTileInfo>, IDisposable {
		public void Dispose() {
			foreach(var t in this) {
				t.Dispose();
			}
		}
	}
}
