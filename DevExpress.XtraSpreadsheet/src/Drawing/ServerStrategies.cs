/*
 * Server-side GDI+ and GDI measurement-and-drawing strategies keep the measurement behaviour of
 * their base classes but replace the document painter. Each CreateDocumentPainter ignores the
 * surface it is given and returns a new EmptyPainter on every call.
 */
namespace DevExpress.XtraSpreadsheet.Drawing {
	using DevExpress.Office.Drawing;
	using DevExpress.XtraSpreadsheet.Model;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;

	#region ServerGdiPlusMeasurementAndDrawingStrategy
	public class ServerGdiPlusMeasurementAndDrawingStrategy : GdiPlusMeasurementAndDrawingStrategyBase {
		public ServerGdiPlusMeasurementAndDrawingStrategy(DocumentModel documentModel)
			: base(documentModel) {
		}
		/// <summary>
		/// The surface argument is not used, and no painter instance is shared between calls.
		/// </summary>
		public override DevExpress.Office.Drawing.Painter CreateDocumentPainter(IDrawingSurface surface) {
			return new EmptyPainter();
		}
	}
	#endregion
	#region ServerGdiMeasurementAndDrawingStrategy
	public class ServerGdiMeasurementAndDrawingStrategy : GdiMeasurementAndDrawingStrategyBase {
		public ServerGdiMeasurementAndDrawingStrategy(DocumentModel documentModel)
			: base(documentModel) {
		}
		/// <summary>
		/// Same as the GDI+ variant: a fresh EmptyPainter for any surface.
		/// </summary>
		public override DevExpress.Office.Drawing.Painter CreateDocumentPainter(IDrawingSurface surface) {
			return new EmptyPainter();
		}
	}
	#endregion
}
