/*
 * Base class for Direct2D render targets. It holds the device context and the device
 * transformation matrix, and it tracks the single clip currently applied so that switching clips
 * always removes the old one first. Subclasses decide which surface is the target and how a
 * backdrop image is read from it.
 */
using System;
using System.Drawing.Drawing2D;
using DevExpress.DirectX;
using DevExpress.Pdf.Drawing.DirectX.Extensions;
using DevExpress.Pdf.Native;
using DevExpress.Utils;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public abstract class PdfDirectXRenderTarget {
		readonly D2D1DeviceContext deviceContext;
		readonly PdfTransformationMatrix deviceTransformationMatrix;
		IPdfDirectXGraphicsObjectClip currentClip;
		public abstract bool SupportsClearType { get; }
		protected D2D1DeviceContext DeviceContext { get { return deviceContext; } }
		protected PdfDirectXRenderTarget(D2D1DeviceContext deviceContext, PdfTransformationMatrix deviceTransformationMatrix) {
			this.deviceContext = deviceContext;
			this.deviceTransformationMatrix = deviceTransformationMatrix;
		}
		/// <summary>
		/// Does nothing if the clip equals the current one, so initializeFromBackground only
		/// matters when the clip changes. Passing null just removes the current clip.
		/// </summary>
		public void SetClip(IPdfDirectXGraphicsObjectClip clip, bool initializeFromBackground) {
			if (!object.Equals(currentClip, clip)) {
				ResetClip();
				currentClip = clip;
				if (currentClip != null)
					currentClip.ApplyClip(deviceContext, deviceTransformationMatrix, initializeFromBackground);
			}
		}
		/// <summary>
		/// Calling this again after the clip is removed does nothing, because currentClip is
		/// already null.
		/// </summary>
		public void ResetClip() {
			if (currentClip != null) {
				currentClip.ResetClip(deviceContext);
				currentClip = null;
			}
		}
		public abstract void SetAsCurrent();
		public abstract D2D1Image GetBackdrop(D2D_RECT_U srcRect, double imageScaleFactor);
	}
	#endregion
}
