/*
 * Turns a Coons patch mesh into rendering patches for the base patch painter. Each patch's four
 * boundary Bezier curves are mapped to bitmap coordinates, and its four corner colors are
 * converted to Color, all within CreatePatches. Both converters come from the base class.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Pdf.Drawing {
	public class PdfCoonsPatchPainter : PdfPatchMeshPainter {
		public PdfCoonsPatchPainter(PdfCoonsPatchMesh shading, bool shouldDrawBackground, bool shouldUseTransparentBackgroundColor, PdfTransformationMatrix matrix,
				int bitmapWidth, int bitmapHeight) : base(shading, shouldDrawBackground, shouldUseTransparentBackgroundColor, matrix, bitmapWidth, bitmapHeight) {
		}
		/// <summary>
		/// All four Bezier points, the two endpoints and both control points, go through the same
		/// coordinate converter.
		/// </summary>
		PdfRenderingBezierCurve Convert(PdfBezierCurve curve) {
			IShadingCoordsConverter converter = CoordsConverter;
			return new PdfRenderingBezierCurve(converter.Convert(curve.Vertex1.Point), converter.Convert(curve.ControlPoint1), converter.Convert(curve.ControlPoint2),
				converter.Convert(curve.Vertex2.Point));
		}
		protected override IList<PdfRenderingPatch> CreatePatches(PdfMeshShading shading) {
			List<PdfRenderingPatch> patches = new List<PdfRenderingPatch>();
			PdfCoonsPatchMesh patchMesh = shading as PdfCoonsPatchMesh;
			// Any other mesh type yields an empty list rather than an error.
			if(patchMesh != null) {
				IShadingColorConverter converter = ColorConverter;
				foreach(PdfCoonsPatch patch in patchMesh.Patches) {
					PdfBezierCurve left = patch.Left;
					PdfBezierCurve right = patch.Right;
					// Corner colors come only from the endpoints of the left and right curves, in
					// the order left start, left end, right start, right end; the top and bottom
					// curves supply geometry only.
					Color[] colors = { converter.Convert(left.Vertex1.Color.Components), converter.Convert(left.Vertex2.Color.Components),
						converter.Convert(right.Vertex1.Color.Components), converter.Convert(right.Vertex2.Color.Components) };
					patches.Add(new PdfRenderingCoonsPatch(Convert(left), Convert(patch.Top), Convert(right), Convert(patch.Bottom), colors));
				}
			}
			return patches;
		}
	}
}
