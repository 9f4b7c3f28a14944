/*
 * Holds a cell range together with a detail-range flag. The range can be replaced later, but the
 * flag is fixed at construction.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet {
	public class RangeInfo {
		CellRange range;
		bool isDetailRange;
		public RangeInfo(CellRange range, bool detailedRange) {
			this.range = range;
			this.isDetailRange = detailedRange;
		}
		public CellRange Range { get { return range; } set { range = value; } }
		public bool IsDetailRange { get { return isDetailRange; } }
	}
}
