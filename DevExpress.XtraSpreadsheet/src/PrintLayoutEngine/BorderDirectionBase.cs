/*
 * Abstract strategy that lets border layout code treat rows and columns alike. Each direction
 * supplies its border side accessors, cell index, visibility test, page grids and grid offset, and
 * two shared instances are exposed through Horizontal and Vertical.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public abstract class BorderDirectionBase {
		static readonly BorderDirectionBase horizontal = new HorizontalBorderDirection();
		static readonly BorderDirectionBase vertical = new VerticalBorderDirection();

		protected BorderDirectionBase() {
		}

		public static BorderDirectionBase Horizontal { get { return horizontal; } }
		public static BorderDirectionBase Vertical { get { return vertical; } }

		public abstract BorderSideAccessor NearPrimaryBorderAccessor { get; }
		public abstract BorderSideAccessor FarPrimaryBorderAccessor { get; }
		public abstract BorderSideAccessor NearSecondaryBorderAccessor { get; }
		public abstract BorderSideAccessor FarSecondaryBorderAccessor { get; }

		/// <summary>
		/// SingleBorderLineEnumerator uses this index both as a box's grid index and to stop at its
		/// infinity start index.
		/// </summary>
		public abstract int GetPrimaryDirectionModelIndex(ICell cell);
		public abstract bool IsPrimaryContainerVisible(ICell cell);
		public abstract PageGrid GetPrimaryGrid(Page page);
		public abstract PageGrid GetSecondaryGrid(Page page);
		public abstract int GetGridOffset(Page page);
	}

}
