/*
 * Draws horizontal pattern lines for spreadsheet borders along the top edge of the given bounds. A
 * static parameters table shared by every instance is initialized with the horizontal screen DPI.
 * DrawBorder builds two points at the same y, from start to end, and hands drawing to the
 * BorderLine, passing this painter.
 */
namespace DevExpress.XtraSpreadsheet.Drawing {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Layout;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Layout;
	#region SpreadsheetHorizontalPatternLinePainter
	public class SpreadsheetHorizontalPatternLinePainter : SpreadsheetPatternLinePainter {
		/// <summary>
		/// Being static, one table serves all instances of this painter.
		/// </summary>
		static readonly PatternLinePainterParametersTable parametersTable = new PatternLinePainterParametersTable();
		public SpreadsheetHorizontalPatternLinePainter(IPatternLinePaintingSupport painter, DocumentLayoutUnitConverter unitConverter)
			: base(painter, unitConverter) {
		}
		#region Properties
		protected override PatternLinePainterParametersTable ParametersTable { get { return parametersTable; } }
		#endregion
		protected override void InitializeParameters(PatternLinePainterParameters parameters) {
			parameters.Initialize(PixelGraphics.DpiX);
		}
		protected override void DrawLine(Pen pen, RectangleF bounds) {
			// Only Y is taken from the bounds, so the height is ignored and the line runs along
			// the top edge.
			float y = bounds.Y;
			Painter.DrawLine(pen, bounds.X, y, bounds.Right, y);
		}
		public override void DrawBorder(BorderLine borderLine, Color color, int thickness, int linePosition, int start, int end) {
			Point point1 = new Point(start, linePosition);
			Point point2 = new Point(end, linePosition);
			borderLine.Draw(this, point1, point2, color, thickness);
		}
	}
	#endregion
}
