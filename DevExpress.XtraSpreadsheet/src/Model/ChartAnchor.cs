/*
 * Plain mutable holder for a chart's anchor type, its from and to coordinates, and the Cx and Cy
 * values.
 */
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class ChartAnchor {
		public AnchorType AnchorType { get; set; }
		public float FromX { get; set; }
		public float FromY { get; set; }
		public float ToX { get; set; }
		public float ToY { get; set; }
		public float Cx { get; set; }
		public float Cy { get; set; }
	}
}
