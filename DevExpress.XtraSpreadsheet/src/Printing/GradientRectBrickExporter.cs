/*
 * Paints the background of a gradient-filled rectangle brick. The exporter builds a brush from the
 * brick's document model and gradient fill info, then fills the target rectangle with it. Path
 * fills put the first stop color at a center point taken from the convergence box and the second
 * stop color around the edges. Linear fills with exactly three stops use a triangular blend of the
 * first two colors. Other linear fills run from the first stop to the last.
 */
using GradientStopInfo = DevExpress.XtraSpreadsheet.Model.GradientStopInfo;
namespace DevExpress.XtraSpreadsheet.Printing {
	using System;
	using System.Linq;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using DevExpress.Utils;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraPrinting.BrickExporters;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Office.Drawing;
	#region GradientRectBrickExporter
	public class GradientRectBrickExporter : VisualBrickExporter {
		protected override void DrawBackground(IGraphics gr, RectangleF rect) {
			// Any other brick type leaves the background unpainted.
			GradientRectBrick brick = Brick as GradientRectBrick;
			if (brick == null)
				return;
			using (Brush brush = CreateBrush(brick.DocumentModel, brick.GradientFillInfo, rect))
				gr.FillRectangle(brush, rect);
		}
		/// <summary>
		/// Empty stop list yields a new transparent brush, which the caller's using block then
		/// disposes.
		/// </summary>
		static Brush CreateBrush(DocumentModel documentModel, IGradientFillInfo info, RectangleF bounds) {
			IGradientStopCollection stops = info.GradientStops;
			if (stops.Count <= 0)
				return new SolidBrush(Color.Transparent);
			if (info.Type == ModelGradientFillType.Path) {
				IConvergenceInfo convergence = info.Convergence;
				RectangleF rc = bounds;
				PointF[] points =  { 
													new PointF(rc.Left, rc.Top), 
													new PointF(rc.Right, rc.Top), 
													new PointF(rc.Right, rc.Bottom), 
													new PointF(rc.Left, rc.Bottom) };
				PathGradientBrush result = new PathGradientBrush(points);
				result.CenterColor = GetStopColor(documentModel, stops, 0);
				// A single surround color is applied to all four corner points.
				result.SurroundColors = new Color[] { GetStopColor(documentModel, stops, 1) };
				// The center is the midpoint of the convergence box, whose edges are used as
				// fractions of the bounds. For example, Left 0.2 and Right 0.4 on a 100-wide rect
				// starting at 0 give x = 100 * 0.6 / 2 = 30.
				result.CenterPoint = new PointF(bounds.Left + bounds.Width * (convergence.Left + convergence.Right) / 2f,
					bounds.Top + bounds.Height * (convergence.Top + convergence.Bottom) / 2f);
				return result;
			}
			else if (stops.Count == 3) {
				LinearGradientBrush result = new LinearGradientBrush(bounds, GetStopColor(documentModel, stops, 0), GetStopColor(documentModel, stops, 1), info.Degree, true);
				// Blends first color, then second at the middle, then back to first at the far
				// edge, so the third stop's own color is never read.
				result.SetBlendTriangularShape(.5f);
				return result;
			}
			else
				return new LinearGradientBrush(bounds, GetStopColor(documentModel, stops, 0), GetStopColor(documentModel, stops, stops.Count - 1), info.Degree, true);
		}
		static Color GetStopColor(DevExpress.XtraSpreadsheet.Model.DocumentModel documentModel, IGradientStopCollection stops,  int index) {
			DevExpress.XtraSpreadsheet.Model.GradientStopInfo stopInfo = stops.GetInfo(documentModel.Cache.GradientStopInfoCache, index);
			return stopInfo.GetColor(documentModel);
		}
	} 
	#endregion
}
