/*
 * Extends a tile cell with the span of positions it covers: a fixed host position, corners that
 * can change, bounds that only code in the same assembly can set, and a horizontal text center.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class LayoutTileRange : LayoutTileCell {
		readonly LayoutPosition hostCell;
		LayoutPosition topLeft;
		LayoutPosition bottomRight;
		Rectangle bounds;
		int textCenterX;
		public LayoutTileRange(LayoutPosition hostCell, LayoutPosition topLeft, LayoutPosition bottomRight) {
			this.hostCell = hostCell;
			this.topLeft = topLeft;
			this.bottomRight = bottomRight;
		}
		public Rectangle Bounds {
			get {
				return bounds;
			}
			internal set {
				bounds = value;
			}
		}
		public LayoutPosition HostCell { get { return hostCell; } }
		public LayoutPosition TopLeft {
			get {
				return topLeft;
			}
			set {
				this.topLeft = value;
			}
		}
		public LayoutPosition BottomRight {
			get {
				return bottomRight;
			}
			set {
				this.bottomRight = value;
			}
		}
		public int TextCenterX {
			get {
				return textCenterX;
			}
			set {
				textCenterX = value;
			}
		}
		/// <summary>
		/// Equality and the hash use only the corners, so two ranges over the same area are equal
		/// even if their host cells, bounds or text centers differ.
		/// </summary>
		public override bool Equals(object obj) {
			LayoutTileRange item = obj as LayoutTileRange;
			if (item == null)
				return false;
			return EqualsCore(item);
		}
		private bool EqualsCore(LayoutTileRange other) {
			return TopLeft.Equals(other.TopLeft) && BottomRight.Equals(other.BottomRight);
		}
		public override int GetHashCode() {
			return HashCodeHelper.CalcHashCode32(TopLeft.GetHashCode(), BottomRight.GetHashCode());
		}
	}
}
