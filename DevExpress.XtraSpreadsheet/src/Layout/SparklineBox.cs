/*
 * Pairs a sparkline and its group with the rectangle it takes up in the layout. The other values
 * are fixed when the box is built, and only the IsRendered flag can be set afterwards.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	public class SparklineBox {
		readonly SparklineGroup group;
		readonly ModelSparkline sparkline;
		Rectangle bounds;
		public SparklineBox(SparklineGroup group, ModelSparkline sparkline, Rectangle bounds) {
			this.group = group;
			this.sparkline = sparkline;
			this.bounds = bounds;
		}
		public SparklineGroup Group { get { return group; } }
		public ModelSparkline Sparkline { get { return sparkline; } }
		public Rectangle Bounds { get { return bounds; } }
		public bool IsRendered { get; set; } 
	}
}
