/*
 * Describes spans of grid items in tile coordinates. GridInterval holds a first and a last
 * coordinate plus an extent, and enumerates itself as a single interval. RepeatedGridInterval
 * pairs a repeated interval with a content interval, grows only the content part and enumerates
 * both in that order. GridRange combines a column interval with a row interval and maps their ends
 * through the layout's grid columns and rows to a model cell range.
 */
using Collections = System.Collections;
using GenericCollections = System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public struct GridInterval : IGridInterval {
		/// <summary>
		/// Both coordinates are empty and the extent is 0, so IsEmpty is true.
		/// </summary>
		public static GridInterval Empty { get; } = new GridInterval(LayoutCoordinate.Empty, LayoutCoordinate.Empty, 0);

		public GridInterval(LayoutCoordinate first, LayoutCoordinate last, int size) {
			First = first;
			Last = last;
			Extent = size;
		}
		public LayoutCoordinate First { get; }

		public LayoutCoordinate Last { get; private set; }

		public int Extent { get; private set; }

		/// <summary>
		/// Emptiness depends on Extent alone, not on First or Last.
		/// </summary>
		public bool IsEmpty {
			get { return Extent == 0; }
		}

		/// <summary>
		/// Moves the far end and adds to the extent while First stays put; for example, an extent
		/// of 3 extended by 2 becomes 5.
		/// </summary>
		public void Extend(LayoutCoordinate last, int extent) {
			Last = last;
			Extent += extent;
		}
		public GenericCollections.IEnumerator<GridInterval> GetEnumerator() {
			yield return this;
		}
		Collections.IEnumerator Collections.IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}

	public struct RepeatedGridInterval : IGridInterval {
		public static RepeatedGridInterval Empty { get; } = new RepeatedGridInterval(GridInterval.Empty, GridInterval.Empty);

		GridInterval repeated;
		GridInterval content;
		public RepeatedGridInterval(GridInterval repeated, GridInterval content) {
			this.repeated = repeated;
			this.content = content;
		}

		/// <summary>
		/// Sums both parts, e.g. a repeated extent of 2 and a content extent of 10 give 12.
		/// </summary>
		public int Extent { get { return repeated.Extent + content.Extent; } }

		public void Extend(LayoutCoordinate last, int extent) {
			// content is a mutable field, so this updates the stored interval in place; the
			// repeated part never grows.
			content.Extend(last, extent);
		}
		public GenericCollections.IEnumerator<GridInterval> GetEnumerator() {
			yield return repeated;
			yield return content;
		}
		Collections.IEnumerator Collections.IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}
	public struct GridRange {
		public static GridRange Empty { get; } = new GridRange(GridInterval.Empty, GridInterval.Empty);

		public GridRange(GridInterval columns, GridInterval rows) {
			Columns = columns;
			Rows = rows;
		}


		public GridInterval Columns { get; set; }
		public GridInterval Rows { get; }

		/// <summary>
		/// True only when both axes have zero extent.
		/// </summary>
		public bool IsEmpty { get { return Columns.IsEmpty && Rows.IsEmpty; } }

		/// <summary>
		/// The corners come from First and Last of each axis, looked up in the layout's grid
		/// columns and rows and converted to model indices.
		/// </summary>
		public DevExpress.XtraSpreadsheet.Model.CellRange ToCellRange(TileLayout layout) {
			return new DevExpress.XtraSpreadsheet.Model.CellRange(layout.Worksheet, layout.GridColumns[Columns.First].ModelIndex, layout.GridRows[Rows.First].ModelIndex, layout.GridColumns[Columns.Last].ModelIndex, layout.GridRows[Rows.Last].ModelIndex);
		}
	}
}
