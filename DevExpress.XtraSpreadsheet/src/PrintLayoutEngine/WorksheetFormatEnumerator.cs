/*
 * Provides the shared MoveNext loop for enumerators that filter a worksheet item list, plus a
 * filter over tables. Subclasses supply the index bounds, the item lookup and the acceptance test.
 * The base positions on the first index, then advances past rejected items until one passes or the
 * index runs out. VisibleTablesEnumerator accepts tables that apply a table style whose name is
 * not the default one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region VisibleWorksheetItemsEnumeratorBase
	public abstract class VisibleWorksheetItemsEnumeratorBase<T> : IEnumerator<T> where T : class {
		#region Fields
		T current;
		int currentIndex = -1;
		#endregion
		protected abstract bool IsValidCurrentItem { get; }
		protected abstract bool IsValidCurrentIndex { get; }
		protected abstract T GetCurrentItem(int currentIndex);
		#region Properties
		protected internal int CurrentIndex { 
			get { return currentIndex; } 
			set { currentIndex = value; }
		}
		#endregion
		#region IEnumerator<T> Members
		public T Current { get { return current; } }
		#endregion
		#region IDisposable
		public void Dispose() {
		}
		#endregion
		#region IEnumerator
		#region IEnumerator Members
		object System.Collections.IEnumerator.Current { get { return Current; } }
		protected virtual void InitCurrentIndex() {
			currentIndex = GetFirstIndex();
		}
		protected virtual int GetFirstIndex() {
			return 0;
		}
		protected virtual void ChangeCurrentIndex() {
			currentIndex++;
		}
		public bool MoveNext() {
			// A negative index, as after construction or Reset, triggers the first-position
			// lookup. Later calls advance by one.
			if (currentIndex < 0)   
				InitCurrentIndex();
			else
				ChangeCurrentIndex();
			while (IsValidCurrentIndex) {
				// Current is set before the test because IsValidCurrentItem implementations read
				// Current.
				current = GetCurrentItem(currentIndex);
				if (IsValidCurrentItem)
					return true;
				ChangeCurrentIndex();
			}
			current = null;
			return false;
		}
		public virtual void Reset() {
			current = null;
			currentIndex = -1;
		}
		#endregion
		#endregion
	}
	#endregion
	#region VisibleTablesEnumerator
	public class VisibleTablesEnumerator : VisibleWorksheetItemsEnumeratorBase<Model.Table> {
		readonly List<Model.Table> items;
		public VisibleTablesEnumerator(List<Model.Table> items) {
			this.items = items;
		}
		protected override bool IsValidCurrentIndex { get { return CurrentIndex < items.Count; } }
		protected override bool IsValidCurrentItem { get { return Current.ApplyTableStyle && !Model.TableStyleName.DefaultStyleName.IsEquals(Current.TableInfo.StyleName); } }
		protected override Model.Table GetCurrentItem(int currentIndex) {
			return items[currentIndex];
		}
	}
	#endregion
}
