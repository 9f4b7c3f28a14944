/*
 * Immutable value types that describe intervals used by the print layout. One holds a span of
 * page-grid indexes with a width and page grid index, another holds a span of model indexes, and
 * two pair a column and a row interval for a repeated area. Each type has a static Empty, but grid
 * intervals and model intervals define emptiness differently.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// Emptiness is defined by zero width alone, whatever the indices hold.
	/// </summary>
	public struct PageGridInterval {
		/// <summary>
		/// All fields are zero, so this equals default(PageGridInterval).
		/// </summary>
		static PageGridInterval empty = new PageGridInterval(0, 0, 0, 0);
		int firstGridIndex;
		int lastGridIndex;
		int width;
		int pageGridIndex;
		public static PageGridInterval Empty { get { return empty; } }
		public PageGridInterval(int firstGridIndex, int lastGridIndex, int width, int pageGridIndex) {
			this.firstGridIndex = firstGridIndex;
			this.lastGridIndex = lastGridIndex;
			this.width = width;
			this.pageGridIndex = pageGridIndex;
		}
		public int FirstGridIndex { get { return firstGridIndex; } }
		public int LastGridIndex { get { return lastGridIndex; } }
		public int Width { get { return width; } }
		public int PageGridIndex { get { return pageGridIndex; } }
		/// <summary>
		/// Example: (3, 5, 0, 1) is empty even though it names columns, while (0, 0, 10, 0) is not.
		/// </summary>
		public bool IsEmpty { get { return width == 0; } }
	}
	public struct RepeatedAreaPageGridInterval {
		/// <summary>
		/// Reads PageGridInterval.Empty, a different type, so that type's static field is
		/// initialized before it is used here.
		/// </summary>
		static RepeatedAreaPageGridInterval empty = new RepeatedAreaPageGridInterval(PageGridInterval.Empty, PageGridInterval.Empty);
		PageGridInterval column;
		PageGridInterval row;
		public static RepeatedAreaPageGridInterval Empty { get { return empty; } }
		public RepeatedAreaPageGridInterval(PageGridInterval column, PageGridInterval row) {
			this.column = column;
			this.row = row;
		}
		public PageGridInterval Column { get { return column; } }
		public PageGridInterval Row { get { return row; } }
		/// <summary>
		/// Empty only when both the column and the row interval are empty.
		/// </summary>
		public bool IsEmpty { get { return column.IsEmpty && row.IsEmpty; } }
	}
	public struct PageModelInterval {
		/// <summary>
		/// emptyValue is a const, so it is already set when this static field is initialized.
		/// </summary>
		static PageModelInterval empty = new PageModelInterval(emptyValue, emptyValue);
		/// <summary>
		/// Because empty is -1 rather than 0, default(PageModelInterval) is (0, 0). That value is
		/// not empty and contains index 0.
		/// </summary>
		const int emptyValue = -1;
		int firstModelIndex;
		int lastModelIndex;
		public static PageModelInterval Empty { get { return empty; } }
		public PageModelInterval(int firstModelIndex, int lastModelIndex) {
			this.firstModelIndex = firstModelIndex;
			this.lastModelIndex = lastModelIndex;
		}
		public int FirstModelIndex { get { return firstModelIndex; } }
		public int LastModelIndex { get { return lastModelIndex; } }
		/// <summary>
		/// Both ends must be -1. A (-1, -1) interval still contains index -1.
		/// </summary>
		public bool IsEmpty { get { return firstModelIndex == emptyValue && lastModelIndex == emptyValue; } }
		/// <summary>
		/// Both ends are inclusive: (2, 4) contains 2, 3 and 4. When first is greater than last, no
		/// index matches.
		/// </summary>
		public bool ContainsModelIndex(int modelIndex) {
			return modelIndex >= firstModelIndex && modelIndex <= lastModelIndex;
		}
	}
	public struct RepeatedAreaPageModelInterval {
		static RepeatedAreaPageModelInterval empty = new RepeatedAreaPageModelInterval(PageModelInterval.Empty, PageModelInterval.Empty);
		PageModelInterval column;
		PageModelInterval row;
		public static RepeatedAreaPageModelInterval Empty { get { return empty; } }
		public RepeatedAreaPageModelInterval(PageModelInterval column, PageModelInterval row) {
			this.column = column;
			this.row = row;
		}
		public PageModelInterval Column { get { return column; } }
		public PageModelInterval Row { get { return row; } }
		/// <summary>
		/// An interval with only a row range set is not empty.
		/// </summary>
		public bool IsEmpty { get { return column.IsEmpty && row.IsEmpty; } }
	}
}
