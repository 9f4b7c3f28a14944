/*
 * Holds the pages for the repeated left, top and corner areas, and reports the left width and top
 * height, zero when that part is absent.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region RepeatedArea
	public class RepeatedArea {
		public Page Corner {
			get;
			set;
		}
		public Page Left { 
			get; 
			set; 
		}
		public Page Top { 
			get; 
			set;
		}
		public int Width {
			get {
				if (Left == null)
					return 0;
				return Left.GridColumns.Extent;
			}
		}
		public int Height {
			get {
				if (Top == null)
					return 0;
				return Top.GridRows.Extent;
			}
		}
	}
	#endregion
}
