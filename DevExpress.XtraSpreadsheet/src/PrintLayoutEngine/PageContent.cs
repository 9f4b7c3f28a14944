/*
 * Collects everything drawn on one printed page: three kinds of cell text boxes, drawing boxes,
 * sparklines keyed by cell position, and four border sets, two of which hold gridlines. Every
 * collection is created with the instance and exposed through get-only properties, so callers fill
 * them in place.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;

#region PageContent
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PageContent
	public class PageContent {
		#region Fields
		readonly IList<SingleCellTextBox> singleBoxes = new ChunkedList<SingleCellTextBox>();
		readonly IList<LongTextCellBox> longTextCellBoxes = new ChunkedList<LongTextCellBox>();
		readonly IList<MergedCellsTextBox> mergedCellsTextBoxes = new ChunkedList<MergedCellsTextBox>();
		readonly List<DrawingBox> drawingBoxes = new List<DrawingBox>();
		/// <summary>
		/// Keyed by cell position, so at most one sparkline box is kept per cell.
		/// </summary>
		readonly Dictionary<CellPosition, SparklineBox> sparklines = new Dictionary<CellPosition, SparklineBox>();
		readonly Borders horizontalBorders = new Borders();
		readonly Borders verticalBorders = new Borders();
		readonly Borders horizontalGridBorders = new Borders();
		readonly Borders verticalGridBorders = new Borders();
		#endregion
		#region Properties 
		public IList<SingleCellTextBox> SingleBoxes { get { return singleBoxes; } }
		public IList<LongTextCellBox> LongTextCellBoxes { get { return longTextCellBoxes; } }
		public IList<MergedCellsTextBox> MergedCellsTextBoxes { get { return mergedCellsTextBoxes; } }
		public List<DrawingBox> DrawingBoxes { get { return drawingBoxes; } }
		public Dictionary<CellPosition, SparklineBox> Sparklines { get { return sparklines; } }
		public Borders HorizontalBorders { get { return horizontalBorders; } }
		public Borders VerticalBorders { get { return verticalBorders; } }
		public Borders HorizontalGridBorders { get { return horizontalGridBorders; } }
		public Borders VerticalGridBorders { get { return verticalGridBorders; } }
		/// <summary>
		/// The gridline border sets are left out of this check, so a page whose only content is
		/// gridlines still counts as empty.
		/// </summary>
		public bool IsEmpty { get { return singleBoxes.Count == 0 && longTextCellBoxes.Count == 0 && mergedCellsTextBoxes.Count == 0 && sparklines.Count == 0 && drawingBoxes.Count == 0 && horizontalBorders.Count == 0 && verticalBorders.Count == 0 ; } }
		#endregion
	}
	#endregion
} 
#endregion
