/*
 * Data holder pairing a sparkline with its group, plus bounds and first and last row and column
 * values that layout code assigns.
 */
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class SparklineBox {
		/// <summary>
		/// Only the group and sparkline are set here; the bounds and the row and column range keep
		/// their defaults until assigned.
		/// </summary>
		public SparklineBox(SparklineGroup group, ModelSparkline sparkline) {
			this.Group = group;
			this.Sparkline = sparkline;
		}
		public SparklineGroup Group { get; internal set; }
		public ModelSparkline Sparkline { get; internal set; }
		public Rectangle Bounds { get; set; }
		public int FirstColumn { get; set; }
		public int LastColumn { get; set; }
		public int FirstRow { get; set; }
		public int LastRow { get; set; }
	}
}
