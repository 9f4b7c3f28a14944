/*
 * Holds the shared state for laying out one print range before final pages are built. Per-row
 * collections hold long-text boxes, merged-cell boxes, row infos and vertical border breaks,
 * alongside drawing objects, sparklines and the page list. Settable properties hold the grids,
 * repeated areas, scale and heading size. Calculators read and fill this object; for example, the
 * long-text calculator sets FontInfo on the shared measurer before measuring and reads vertical
 * border breaks by model row.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PreliminaryDocumentLayout {
		readonly CellRange printRange;
		readonly ComplexBoxCollection<LongTextCellBox> longTextCellBoxes;
		readonly ComplexBoxCollection<MergedCellsTextBox> mergedCellsTextBoxes;
		readonly ChunkedList<PreliminaryPageRowInfo> singleBoxRowInfos;
		readonly RowVerticalBorderBreaks verticalBorderBreaks;
		/// <summary>
		/// Shared and stateful: callers assign its FontInfo before each measurement, so its result
		/// depends on the last assignment.
		/// </summary>
		readonly FontInfoStringMeasurer fontInfoMeasurer;
		readonly IColumnWidthCalculationService columnService;
		readonly List<IDrawingObject> drawingObjects;
		readonly List<SparklinesForCopyInfo> sparklines;
		readonly IList<Page> preliminaryPages;
		/// <summary>
		/// The extended range, repeated areas and both grids stay null until a caller assigns them.
		/// </summary>
		CellRange extendedPrintRange;
		RepeatedAreaPageModelInterval repeatedAreaModelRange;
		RepeatedAreaPageGridInterval repeatedAreaGridRange;
		float scaleFactor;
		Size headingsSize;
		PreliminaryPageSetGrid gridColumns;
		PreliminaryPageSetGrid gridRows;
		public PreliminaryDocumentLayout(CellRange printRange, FontInfoStringMeasurer measurer) {
			Guard.ArgumentNotNull(printRange, "printRange");
			Guard.ArgumentNotNull(measurer, "measurer");
			this.printRange = printRange;
			// Layout starts unscaled, and the ScaleFactor setter can change it later.
			this.scaleFactor = 1.0f;
			this.longTextCellBoxes = new ComplexBoxCollection<LongTextCellBox>();
			this.mergedCellsTextBoxes = new ComplexBoxCollection<MergedCellsTextBox>();
			this.singleBoxRowInfos = new ChunkedList<PreliminaryPageRowInfo>();
			this.verticalBorderBreaks = new RowVerticalBorderBreaks();
			this.drawingObjects = new List<IDrawingObject>();
			this.sparklines = new List<SparklinesForCopyInfo>();
			this.fontInfoMeasurer = measurer;
			// Must run after printRange is assigned, because Sheet reads the worksheet from it.
			this.columnService = Sheet.Workbook.GetService<IColumnWidthCalculationService>();
			this.preliminaryPages = new List<Page>();
		}
		public CellRange PrintRange { get { return printRange; } }
		/// <summary>
		/// Casts the range's worksheet, so a range whose worksheet is not a Worksheet throws here
		/// and in the constructor.
		/// </summary>
		public Worksheet Sheet { get { return (Worksheet)printRange.Worksheet; } }
		public ComplexBoxCollection<LongTextCellBox> LongTextCellBoxes { get { return longTextCellBoxes; } }
		public ComplexBoxCollection<MergedCellsTextBox> MergedCellsTextBoxes { get { return mergedCellsTextBoxes; } }
		public ChunkedList<PreliminaryPageRowInfo> SingleBoxRowInfos { get { return singleBoxRowInfos; } }
		/// <summary>
		/// Keyed by model row index, as RemoveLongTextBoxes looks rows up with it.
		/// </summary>
		public RowVerticalBorderBreaks VerticalBorderBreaks { get { return verticalBorderBreaks; } }
		public List<IDrawingObject> DrawingObjects { get { return drawingObjects; } }
		public List<SparklinesForCopyInfo> Sparklines { get { return sparklines; } }
		public FontInfoStringMeasurer FontInfoMeasurer { get { return fontInfoMeasurer; } }
		public IColumnWidthCalculationService ColumnService { get { return columnService; } }
		public IList<Page> PreliminaryPages { get { return preliminaryPages; } }
		/// <summary>
		/// Returns the most recently added page. An empty page list makes the indexer throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Page PreliminaryPage { get { return preliminaryPages[preliminaryPages.Count - 1]; } }
		public CellRange ExtendedPrintRange { get { return extendedPrintRange; } set { extendedPrintRange = value; } }
		public RepeatedAreaPageModelInterval RepeatedAreaModelRange { get { return repeatedAreaModelRange; } set { repeatedAreaModelRange = value; } }
		public RepeatedAreaPageGridInterval RepeatedAreaGridRange { get { return repeatedAreaGridRange; } set { repeatedAreaGridRange = value; } }
		public float ScaleFactor { get { return this.scaleFactor; } set { this.scaleFactor = value; } }
		public Size HeadingsSize { get { return this.headingsSize; } set { this.headingsSize = value; } }
		public PreliminaryPageSetGrid GridColumns { get { return gridColumns; } set { gridColumns = value; } }
		public PreliminaryPageSetGrid GridRows { get { return gridRows; } set { gridRows = value; } }
		/// <summary>
		/// When false, a long text box at the last grid column may extend the column grid to fit
		/// its text.
		/// </summary>
		public bool HasPrintArea { get; set; }
	}
}
