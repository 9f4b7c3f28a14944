/*
 * Groups conditional formattings for export, putting entries with an equal cell range and the same
 * IsPivot flag into one inner list. Register returns -1 for an invalid entry and adds nothing.
 * Otherwise it returns the index of the group the entry joined, or of a new group created for it.
 */
using System.Collections.Generic;
using System;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Export {
	#region ConditionalFormattingGroupCollection
	class ConditionalFormattingGroupCollection : List<List<ConditionalFormatting>> {
		#region Methods
		public int Register(ConditionalFormatting conditionalFormatting) {
			if (!conditionalFormatting.IsValid) {
				return -1;
			}
			int groupIndex = LocateGroup(conditionalFormatting);
			if (groupIndex < 0) {
				this.Add(new List<ConditionalFormatting>());
				// The new group was appended last, so its index is Count - 1.
				groupIndex = Count - 1;
			}
			List<ConditionalFormatting> conditionalFormattings = this[groupIndex];
			conditionalFormattings.Add(conditionalFormatting);
			return groupIndex;
		}
		bool IsEqualRange(CellRangeBase cellRange1, CellRangeBase cellRange2) {
			return cellRange1.Equals(cellRange2);
		}
		#endregion
		#region LocateGroup
		/// <summary>
		/// A linear search that compares only each group's first entry. Null or empty groups are
		/// skipped, and -1 means no group matched.
		/// </summary>
		protected int LocateGroup(ConditionalFormatting conditionalFormatting) {
			int count = this.Count;
			for (int i = 0; i < count; i++) {
				List<ConditionalFormatting> conditionalFormattings = this[i];
				if ((conditionalFormattings != null) && (conditionalFormattings.Count > 0)) {
					ConditionalFormatting groupCondFromatting = conditionalFormattings[0];
					if ( IsEqualRange( groupCondFromatting.CellRange, conditionalFormatting.CellRange ) && (groupCondFromatting.IsPivot == conditionalFormatting.IsPivot))
						return i;
				}
			}
			return -1;
		}
		#endregion
	}
	#endregion
}
