/*
 * Tracks selected drawing objects as a list of integer indexes, together with the container whose
 * drawings they address; that container starts as, and defaults to, the sheet. Adding, removing
 * and toggling raise SelectionChanged, while clearing and Reset do not. RestoreDrawingContainer
 * steps out of a nested drawing container by selecting that drawing's IndexInCollection and
 * switching back to the sheet. ChartsheetViewSelection treats index -1 as its inner chart and
 * saves or loads the index list in binary.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class SheetViewSelectionBase : ISupportsResetState {
		readonly InternalSheetBase sheet;
		/// <summary>
		/// Indexes are appended without a duplicate check, so the same index can appear twice;
		/// Remove then drops only the first copy.
		/// </summary>
		readonly List<int> selectedDrawingIndexes;
		EventHandler onSelectionChanged;
		#region Selectable items
		protected SheetViewSelectionBase(InternalSheetBase sheet) {
			Guard.ArgumentNotNull(sheet, "sheet");
			this.sheet = sheet;
			this.selectedDrawingIndexes = new List<int>();
			CurrentContainer = sheet;
		}
		protected InternalSheetBase Sheet { [System.Diagnostics.DebuggerStepThrough]get { return sheet; } }
		public List<int> SelectedDrawingIndexes { [System.Diagnostics.DebuggerStepThrough]get { return selectedDrawingIndexes; } }
		public bool IsDrawingSelected { 
			get {
				return SelectedDrawingIndexes.Count > 0;
			}
		}
		public bool IsChartSelected {
			get {
				return SelectedChart != null;
			}
		}
		public bool IsDrawingMultiSelection {
			get {
				return SelectedDrawingIndexes.Count > 1;
			}
		}
		public IDrawingObjectsContainer CurrentContainer { get; private set; }
		public abstract Chart SelectedChart { get; }
		public void SetSelectedDrawingIndex(int index) {
			// Clearing raises no event, so the following add notifies listeners once for the whole
			// replacement.
			ClearDrawingSelection();
			AddSelectedDrawingIndex(index);
		}
		public void ClearDrawingSelection() {
			this.selectedDrawingIndexes.Clear();
		}
		public virtual void AddSelectedDrawingIndex(int index)
		{
			this.selectedDrawingIndexes.Add(index);
			RaiseSelectionChanged();
		}
		public void RemoveSelectedDrawingIndex(int index) {
			// Raises SelectionChanged even when the index was not in the list.
			this.selectedDrawingIndexes.Remove(index);
			RaiseSelectionChanged();
		}
		public void ToggleDrawingSelection(int index)
		{
			if (SelectedDrawingIndexes.Contains(index)) RemoveSelectedDrawingIndex(index);
			else AddSelectedDrawingIndex(index);
		}
		/// <summary>
		/// Containers are compared by reference, since == on an interface type has no overload.
		/// </summary>
		public void SetDrawingContainer(IDrawingObjectsContainer container) {
			if (CurrentContainer != container)
				CurrentContainer = container;
		}
		protected internal void RestoreDrawingContainer()
		{
			if (IsDefaultContainer)
				return;
			IDrawingObject drawing = CurrentContainer as IDrawingObject;
			if (drawing != null) {
				ClearDrawingSelection();
				// Adds straight to the list, so leaving a nested container reselects its drawing
				// without raising SelectionChanged.
				this.selectedDrawingIndexes.Add(drawing.IndexInCollection);
			}
			CurrentContainer = sheet;
		}
		protected internal void ResetDrawingContainer() {
			if (!IsDefaultContainer)
				CurrentContainer = sheet;
		}
		protected internal bool IsDefaultContainer { get { return CurrentContainer == sheet; } }
		#endregion
		internal event EventHandler SelectionChanged {
			add { this.onSelectionChanged += value; }
			remove { this.onSelectionChanged -= value; }
		}
		protected internal virtual void RaiseSelectionChanged() {
			if (onSelectionChanged != null)
				onSelectionChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Clears the selection and returns to the sheet container without notifying listeners.
		/// </summary>
		public virtual void Reset() {
			SelectedDrawingIndexes.Clear();
			ResetDrawingContainer();
		}
		public virtual bool IsDefaultState() {
			return SelectedDrawingIndexes.Count == 0 && CurrentContainer == sheet;
		}
	}
	public class ChartsheetViewSelection : SheetViewSelectionBase, DevExpress.Office.ISupportsBinaryReadWrite {
		public Chartsheet Chartsheet { [System.Diagnostics.DebuggerStepThrough]get { return (Chartsheet)Sheet; } }
		public const int SelectedInnerChartIndex = -1;
		protected internal ChartsheetScrollInfo ScrollInfo { get; set; }
		public ChartsheetViewSelection(Chartsheet sheet)
			: base(sheet) {
		}
		public override Chart SelectedChart {
			get {
				// Only the first entry decides: [-1, 3] yields the inner chart, and [3, -1] yields
				// null.
				if (SelectedDrawingIndexes.Count > 0 && SelectedDrawingIndexes[0] == SelectedInnerChartIndex)
					return Chartsheet.InnerChart;
				return null;
			}
		}
		#region ISupportsBinaryReadWrite members
		/// <summary>
		/// Expects an Int32 count followed by that many Int32 indexes, the layout Write produces;
		/// the container and the event are untouched.
		/// </summary>
		public void Read(System.IO.BinaryReader reader) {
			int count = reader.ReadInt32();
			SelectedDrawingIndexes.Clear();
			for (int i = 0; i < count; ++i)
				SelectedDrawingIndexes.Add(reader.ReadInt32());
		}
		public void Write(System.IO.BinaryWriter writer) {
			int count = SelectedDrawingIndexes.Count;
			writer.Write(count);
			for (int i = 0; i < count; ++i)
				writer.Write(SelectedDrawingIndexes[i]);
		}
		#endregion
	}
}
