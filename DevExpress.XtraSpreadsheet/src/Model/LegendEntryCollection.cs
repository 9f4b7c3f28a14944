/*
 * An undoable collection of a chart's legend entries. Entries are found by their Index property
 * rather than by their position, and history replay restores them from an integer id.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using DevExpress.Office;
	using DevExpress.Office.History;
	#region LegendEntryCollection
	public class LegendEntryCollection : ChartUndoableCollection<LegendEntry> {
		public LegendEntryCollection(IChart parent)
			: base(parent) {
		}
		/// <summary>
		/// A linear scan returns the first entry whose Index matches, or null if none does.
		/// </summary>
		public LegendEntry FindByIndex(int index) {
			foreach (LegendEntry item in this) {
				if (item.Index == index)
					return item;
			}
			return null;
		}
		public override LegendEntry DeserializeItem(IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as LegendEntry;
		}
	}
	#endregion
}
