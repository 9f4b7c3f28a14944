/*
 * Prepares a Gouraud-shaded triangle mesh for drawing. The constructor converts each triangle's
 * vertex points to bitmap coordinates and its vertex colors to Color, keeping triangle order.
 * DrawMesh then hands the prepared array to the renderer's FillTriangles. The converters come from
 * the base painter, whose constructor C# runs before this constructor body.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Pdf.Drawing {
	public class PdfGouraudShadedTriangleMeshPainter : PdfMeshShadingPainter {
		/// <summary>
		/// Index i matches shading.Triangles[i]; the array is built once and reused by every
		/// DrawMesh call.
		/// </summary>
		readonly PdfRenderingTriangle[] triangles;
		public PdfGouraudShadedTriangleMeshPainter(PdfGouraudShadedTriangleMesh shading, bool shouldDrawBackground, bool shouldUseTransparentBackgroundColor,
				PdfTransformationMatrix matrix, int bitmapWidth, int bitmapHeight) :
			base(shading, shouldDrawBackground, shouldUseTransparentBackgroundColor, matrix, bitmapWidth, bitmapHeight) {
			IShadingColorConverter colorConverter = ColorConverter;
			IShadingCoordsConverter coordsConverter = CoordsConverter;
			IList<PdfTriangle> triangles = shading.Triangles;
			int count = triangles.Count;
			this.triangles = new PdfRenderingTriangle[count];
			for(int i = 0; i < count; i++) {
				PdfTriangle triangle = triangles[i];
				PdfVertex vertex1 = triangle.Vertex1;
				PdfVertex vertex2 = triangle.Vertex2;
				PdfVertex vertex3 = triangle.Vertex3;
				this.triangles[i] = new PdfRenderingTriangle(new PdfRenderingVertex(coordsConverter.Convert(vertex1.Point), colorConverter.Convert(vertex1.Color.Components)),
					new PdfRenderingVertex(coordsConverter.Convert(vertex2.Point), colorConverter.Convert(vertex2.Color.Components)),
					new PdfRenderingVertex(coordsConverter.Convert(vertex3.Point), colorConverter.Convert(vertex3.Color.Components)));
			}
		}
		protected override void DrawMesh(INativeRenderer renderer) {
			renderer.FillTriangles(triangles);
		}
	}
}
