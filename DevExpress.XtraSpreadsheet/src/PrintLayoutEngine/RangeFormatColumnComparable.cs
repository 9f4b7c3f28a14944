/*
 * Binary-search key that matches a range format whose column span contains the index. It returns
 * -1 if the span ends before the index and 1 if the span starts after it.
 */
using System;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	internal class RangeFormatColumnComparable : IComparable<RangeFormat> {
		readonly int index;
		public RangeFormatColumnComparable(int index) {
			this.index = index;
		}
		public int CompareTo(RangeFormat other) {
			if (other.BottomRight.Column < index)
				return -1;
			if (other.TopLeft.Column > index)
				return 1;
			return 0;
		}
	}
}
