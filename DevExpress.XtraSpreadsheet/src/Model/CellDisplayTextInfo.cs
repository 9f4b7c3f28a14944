/*
 * Holds a cell's display text together with a flag saying whether the text came from formulas, as
 * an immutable struct. Text that is null or zero-length counts as empty, and IsSame compares it
 * ordinally, ignoring case.
 */
#region Using Directives
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Utils;
using DevExpress.Utils;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public struct CellDisplayTextInfo {
		#region Fields
		public static CellDisplayTextInfo Empty = new CellDisplayTextInfo(String.Empty, false);
		readonly string displayText;
		readonly bool fromFormulas;
		public CellDisplayTextInfo(string displayText, bool fromFormulas) {
			this.displayText = displayText;
			this.fromFormulas = fromFormulas;
		}
		#endregion
		public string DisplayText { get { return displayText; } }
		public bool FromFormulas { get { return fromFormulas; } }
		public bool IsEmpty { get { return String.IsNullOrEmpty(displayText); } }
		/// <summary>
		/// The comparison is ordinal and ignores case, so "Sales" matches "SALES"; a null
		/// DisplayText matches only a null argument.
		/// </summary>
		public bool IsSame(string otherName) {
			return String.Equals(DisplayText, otherName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
