// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): PDF shadings as data - the mesh shadings
// (type 4 Gouraud-shaded triangles, type 6 Coons patches) whose painters DevExpress.Pdf.Drawing holds. No function evaluation here.
using System.Collections.Generic;

namespace DevExpress.Pdf {
	public abstract class PdfShading {
		public PdfRectangle BoundingBox { get; set; }
		public PdfColor Background { get; set; }
	}
	public abstract class PdfMeshShading : PdfShading {
	}
	public class PdfVertex {
		public PdfPoint Point { get; }
		public PdfColor Color { get; }
		public PdfVertex(PdfPoint point, PdfColor color) {
			Point = point;
			Color = color;
		}
	}
	public class PdfTriangle {
		public PdfVertex Vertex1 { get; }
		public PdfVertex Vertex2 { get; }
		public PdfVertex Vertex3 { get; }
		public PdfTriangle(PdfVertex vertex1, PdfVertex vertex2, PdfVertex vertex3) {
			Vertex1 = vertex1; Vertex2 = vertex2; Vertex3 = vertex3;
		}
	}
	public class PdfGouraudShadedTriangleMesh : PdfMeshShading {
		public IList<PdfTriangle> Triangles { get; } = new List<PdfTriangle>();
	}
	public class PdfBezierCurve {
		public PdfVertex Vertex1 { get; }
		public PdfPoint ControlPoint1 { get; }
		public PdfPoint ControlPoint2 { get; }
		public PdfVertex Vertex2 { get; }
		public PdfBezierCurve(PdfVertex vertex1, PdfPoint controlPoint1, PdfPoint controlPoint2, PdfVertex vertex2) {
			Vertex1 = vertex1; ControlPoint1 = controlPoint1; ControlPoint2 = controlPoint2; Vertex2 = vertex2;
		}
	}
	public class PdfCoonsPatch {
		public PdfBezierCurve Left { get; }
		public PdfBezierCurve Top { get; }
		public PdfBezierCurve Right { get; }
		public PdfBezierCurve Bottom { get; }
		public PdfCoonsPatch(PdfBezierCurve left, PdfBezierCurve top, PdfBezierCurve right, PdfBezierCurve bottom) {
			Left = left; Top = top; Right = right; Bottom = bottom;
		}
	}
	public class PdfCoonsPatchMesh : PdfMeshShading {
		public IList<PdfCoonsPatch> Patches { get; } = new List<PdfCoonsPatch>();
	}
}
