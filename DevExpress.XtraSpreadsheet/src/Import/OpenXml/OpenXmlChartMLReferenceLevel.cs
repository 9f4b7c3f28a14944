/*
 * Keeps one chart reference level as a list of string points that starts empty and is filled by
 * callers.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class OpenXmlChartMLReferenceLevel {
		List<StringPoint> points;
		public OpenXmlChartMLReferenceLevel() {
			this.points = new List<StringPoint>();
		}
		public List<StringPoint> Points { get { return points; } }
	}
}
