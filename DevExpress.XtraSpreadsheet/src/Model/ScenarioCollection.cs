/*
 * Holds a worksheet's scenarios as an undoable collection, together with a shared cell range and
 * selected and shown indexes. Setting the range or either index adds a history item that calls the
 * matching Core setter, so the change can be undone. Range insert and remove notifications are
 * passed to every scenario. On removal, a scenario left with no input cells is dropped. Reset
 * clears everything without recording history.
 */
using System;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ScenarioCollection
	public class ScenarioCollection : DevExpress.Office.UndoableCollection<Scenario>, ISupportsResetState {
		Worksheet sheet;
		int selectedIndex;
		int showIndex;
		CellRangeBase range;
		public CellRangeBase CellRange {
			get { return range; }
			set {
				// An unchanged range is skipped; when the current range is null, every assignment
				// is recorded, even an assignment of null.
				if(range != null && range.Equals(value))
					return;
				DocumentHistory history = Model.History;
				ScenarioRangeChangedHistoryItem item = new ScenarioRangeChangedHistoryItem(this, range, value);
				history.Add(item);
				item.Execute();
			}
		}
		public ScenarioCollection(Worksheet sheet)
			: base(sheet.Workbook) {
			this.sheet = sheet;
			// -1 marks that no scenario is selected or shown; Reset restores these values.
			this.selectedIndex = -1;
			this.showIndex = -1;
		}
		public Worksheet Sheet { get { return sheet; } }
		DocumentModel Model { get { return sheet.Workbook; } }
		public int SelectedIndex {
			get { return selectedIndex; }
			set { SetSelectedIndex(value); }
		}
		void SetSelectedIndex(int value) {
			if(selectedIndex == value)
				return;
			// The item stores the old and new values and SetSelectedIndexCore, which it uses to
			// apply either value.
			ActionIntHistoryItem item = new ActionIntHistoryItem(Model, this.SelectedIndex, value, SetSelectedIndexCore);
			Model.History.Add(item);
			item.Execute();
		}
		protected internal void SetSelectedIndexCore(int value) {
			this.selectedIndex = value;
		}
		public int ShowIndex {
			get { return showIndex; }
			set { SetShowIndex(value); }
		}
		void SetShowIndex(int value) {
			if(showIndex == value)
				return;
			ActionIntHistoryItem item = new ActionIntHistoryItem(Model, this.ShowIndex, value, SetShowIndexCore);
			Model.History.Add(item);
			item.Execute();
		}
		protected internal void SetShowIndexCore(int value) {
			this.showIndex = value;
		}
		protected internal void SetRangeCore(CellRangeBase range) {
			this.range = range;
		}
		public void OnRangeInserting(InsertRangeNotificationContext notificationContext) {
			int count = this.Count;
			for(int i = 0; i < count; i++) {
				Scenario item = this[i];
				item.OnRangeInserting(notificationContext);
			}
		}
		public void OnRemoving(RemoveRangeNotificationContext notificationContext) {
			if(Count == 0)
				return;
			// The loop runs backwards so that RemoveAt does not shift scenarios that have not been
			// visited yet.
			for(int i = Count - 1; i >= 0; i--) {
				Scenario scenario = this[i];
				scenario.OnRangeRemoving(notificationContext);
				if(scenario.InputCells.Count == 0)
					RemoveAt(i);
			}
		}
		#region ISupportsResetState implementation
		bool ISupportsResetState.IsDefaultState() {
			// Only the count is checked, so leftover indexes or a range still count as the default
			// state.
			return Count == 0;
		}
		void ISupportsResetState.Reset() {
			ClearCore();
			this.selectedIndex = -1;
			this.showIndex = -1;
			this.range = null;
		}
		#endregion
		public override Scenario DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as Scenario;
		}
	}
	#endregion
}
