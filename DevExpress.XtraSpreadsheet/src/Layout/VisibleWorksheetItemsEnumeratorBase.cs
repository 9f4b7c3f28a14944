/*
 * Base for filtered forward enumerators over indexed items. The first MoveNext starts at
 * GetFirstIndex, and later calls step the index by one. MoveNext then keeps stepping until the
 * subclass accepts an item or the index check fails, and it clears Current when it finds nothing.
 * Subclasses define the index bound, the item filter and how an index maps to an item.
 */
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Layout {
	public abstract class VisibleWorksheetItemsEnumeratorBase<T> : IEnumerator<T> where T : class {
		T current;
		/// <summary>
		/// -1 means enumeration has not started; Reset returns the index to this value.
		/// </summary>
		int currentIndex = -1;

		protected abstract bool IsValidCurrentItem { get; }
		protected abstract bool IsValidCurrentIndex { get; }

		protected abstract T GetCurrentItem(int currentIndex);

		protected internal int CurrentIndex {
			get { return currentIndex; }
			set { currentIndex = value; }
		}

		public T Current { get { return this.current; } }
		object IEnumerator.Current { get { return Current; } }

		public void Dispose() {
		}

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
			if (currentIndex < 0)
				InitCurrentIndex();
			else
				ChangeCurrentIndex();
			// The item filter reads Current, so current is assigned before each filter check.
			while (IsValidCurrentIndex) {
				this.current = GetCurrentItem(currentIndex);
				if (IsValidCurrentItem)
					return true;
				ChangeCurrentIndex();
			}
			// Current is null once the items are exhausted.
			this.current = null;
			return false;
		}

		public virtual void Reset() {
			current = null;
			currentIndex = -1;
		}
	}
}
