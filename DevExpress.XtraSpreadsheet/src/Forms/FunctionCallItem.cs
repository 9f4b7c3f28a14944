/*
 * Holds the outcome of evaluating an argument expression, plus two helpers for ordering parsed
 * function-call items. The comparer orders items by Length; the comparable matches a text position
 * against each item's end offset.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class ExpressionCalculationResult {
		public string Result { get; set; }
		public bool IsInvalid { get; set; }
		public bool IsError { get; set; }
		public bool IsInvalidOrError { get { return IsInvalid || IsError; } }
	}
	public class FunctionCallItemParsedDataComparer : IComparer<FunctionCallItemParsedData> {
		public int Compare(FunctionCallItemParsedData x, FunctionCallItemParsedData y) {
			return Comparer<int>.Default.Compare(x.Length, y.Length);
		}
	}
	public class FunctionCallItemParsedDataPositionComparable : IComparable<FunctionCallItemParsedData> {
		readonly int position;
		public FunctionCallItemParsedDataPositionComparable(int position) {
			this.position = position;
		}
		public int CompareTo(FunctionCallItemParsedData other) {
			// Negates the comparison of position with Position + Length: for position 10 and an
			// item at 4 with length 3, 10 against 7 gives 1, so the result is -1.
			return -position.CompareTo(other.Position + other.Length);
		}
	}
}
