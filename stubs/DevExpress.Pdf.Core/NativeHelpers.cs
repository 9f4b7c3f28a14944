// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): math helpers, text/graphics state records,
// the image-data cache and the object collection/writer that DevExpress.Pdf.Drawing calls. Plain stand-ins: the writer only frames an empty
// PDF (the real serializer was not shipped), the cache only keeps its capacity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DevExpress.Pdf.Native {
	public static class PdfMathUtils {
		public static int ToInt32(double value) {
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}
		public static double Max(double value1, double value2) {
			return Math.Max(value1, value2);
		}
		public static double CalcDistance(PdfPoint start, PdfPoint end) {
			double dx = end.X - start.X, dy = end.Y - start.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}
		/// <summary>
		/// The point at factor along start..end (0 gives start, 1 gives end).
		/// </summary>
		public static PdfPoint CalcSegmentPoint(PdfPoint start, PdfPoint end, double factor) {
			return new PdfPoint(start.X + (end.X - start.X) * factor, start.Y + (end.Y - start.Y) * factor);
		}
		public static PdfRectangle CreateBoundingRectangle(PdfPoint[] points) {
			double left = double.MaxValue, bottom = double.MaxValue, right = double.MinValue, top = double.MinValue;
			foreach(PdfPoint p in points) {
				left = Math.Min(left, p.X); right = Math.Max(right, p.X);
				bottom = Math.Min(bottom, p.Y); top = Math.Max(top, p.Y);
			}
			return new PdfRectangle(left, bottom, right, top);
		}
	}
	public class PdfLineSegment {
		public PdfPoint Point1 { get; }
		public PdfPoint Point2 { get; }
		public double Length { get { return PdfMathUtils.CalcDistance(Point1, Point2); } }
		public PdfLineSegment(PdfPoint point1, PdfPoint point2) {
			Point1 = point1;
			Point2 = point2;
		}
		public PdfLineSegment Transform(PdfTransformationMatrix matrix) {
			return new PdfLineSegment(matrix.Transform(Point1), matrix.Transform(Point2));
		}
	}
	public class PdfTextState {
		public PdfFont Font { get; set; }
		public double FontSize { get; set; }
		/// <summary>
		/// Percent (100 = unscaled).
		/// </summary>
		public double HorizontalScaling { get; set; } = 100;
		public PdfTransformationMatrix TextMatrix { get; set; } = PdfTransformationMatrix.Identity;
		public PdfTransformationMatrix TextSpaceMatrix { get; set; } = PdfTransformationMatrix.Identity;
	}
	/// <summary>
	/// One shown string: glyph codes, raw character codes, advances and document widths per glyph.
	/// </summary>
	public class PdfStringData {
		public short[] Str { get; set; }
		public byte[][] CharCodes { get; set; }
		public double[] Advances { get; set; }
		public double[] Widths { get; set; }
	}
	public abstract class PdfSoftMask {
	}
	public class PdfCustomSoftMask : PdfSoftMask {
	}
	public class PdfGraphicsState {
		public PdfSoftMask SoftMask { get; set; }
		public PdfGraphicsState CloneForTransparencyGroupRendering() {
			return new PdfGraphicsState();
		}
	}
	public class PdfImageParameters {
		public int Width { get; }
		public int Height { get; }
		public bool ShouldInterpolate { get; }
		public PdfImageParameters(int width, int height, bool shouldInterpolate) {
			Width = width;
			Height = height;
			ShouldInterpolate = shouldInterpolate;
		}
	}
	/// <summary>
	/// Decoded image data kept for reuse, limited to Capacity bytes. Plain stand-in: nothing is decoded, so nothing is held.
	/// </summary>
	public class PdfImageDataCache {
		public long Capacity { get; set; }
		public PdfImageDataCache(long capacity) {
			Capacity = capacity;
		}
		public void Clear() {
		}
	}
	public class PdfDocumentStream {
		public Stream Stream { get; }
		public PdfDocumentStream(Stream stream) {
			Stream = stream;
		}
	}
	public class PdfObjectCollection {
		public PdfDocumentStream DocumentStream { get; private set; }
		public PdfObjectCollection(PdfDocumentStream documentStream) {
			DocumentStream = documentStream;
		}
		/// <summary>
		/// Reads every object still lazily bound to the source stream, so the stream can be let go.
		/// </summary>
		public void ResolveAllSlots() {
		}
		public void UpdateStream(Stream stream) {
			DocumentStream = new PdfDocumentStream(stream);
		}
	}
	/// <summary>
	/// Plain stand-in for the PDF serializer (not shipped): writes only the header and the end-of-file marker.
	/// </summary>
	public static class PdfDocumentWriter {
		public static PdfObjectCollection Write(Stream stream, PdfDocument document, PdfSaveOptions options) {
			byte[] bytes = Encoding.ASCII.GetBytes("%PDF-1.7\n%%EOF\n");
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
			return new PdfObjectCollection(new PdfDocumentStream(stream));
		}
	}
}
