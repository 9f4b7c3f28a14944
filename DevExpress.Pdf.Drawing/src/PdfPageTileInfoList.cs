/*
 * Collects the tiles for one render request. As tiles are added, it keeps the union of their
 * user-space boxes and a deduplicated set of their annotation states.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Collections;
	using System.Collections.Generic;
	using DevExpress.Pdf.Native;

	public class PdfPageTileInfoList : ICollection<PdfPageTileInfo> {
		readonly IList<PdfPageTileInfo> tiles;
		readonly HashSet<PdfAnnotationState> annotations;
		/// <summary>
		/// Null until the first Add, after which it grows to cover each added tile's box.
		/// </summary>
		PdfRectangle requestedRectangle;

		public PdfRectangle RequestedRectangle { get { return requestedRectangle; } }
		public ISet<PdfAnnotationState> Annotations { get { return annotations; } }

		#region ICollection
		public int Count { get { return tiles.Count; } }
		public bool IsReadOnly { get { return tiles.IsReadOnly; } }
		#endregion

		public PdfPageTileInfoList() {
			tiles = new List<PdfPageTileInfo>();
			annotations = new HashSet<PdfAnnotationState>();
		}

		public void Add(PdfPageTileInfo info) {
			if (requestedRectangle == null) {
				requestedRectangle = info.Tile.UserSpaceBBox;
			} else {
				requestedRectangle = PdfRectangle.Union(requestedRectangle, info.Tile.UserSpaceBBox);
			}
			tiles.Add(info);
			// An annotation shared by several tiles is kept only once in the set.
			foreach (PdfAnnotationState item in info.Tile.Annotations) {
				annotations.Add(item);
			}
		}

		#region ICollection
		public IEnumerator<PdfPageTileInfo> GetEnumerator() { return tiles.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return tiles.GetEnumerator(); }
		/// <summary>
		/// Clear and Remove change only the tile list. The rectangle and the annotation set keep
		/// what earlier Add calls put in them.
		/// </summary>
		public void Clear() { tiles.Clear(); }
		public bool Contains(PdfPageTileInfo item) { return tiles.Contains(item); }
		public void CopyTo(PdfPageTileInfo[] array, int arrayIndex) { tiles.CopyTo(array, arrayIndex); }
		public bool Remove(PdfPageTileInfo item) { return tiles.Remove(item); }
		#endregion
	}
}
