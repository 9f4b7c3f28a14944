// Stand-in for namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public partial interface IRowCellsFormat {
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.IRowFormatProviderEnumerator GetFormatProviderEnumerator();
	}
	public partial interface IRowCellsFormatEnumerator : System.Collections.IEnumerator {
		void Dispose();
		new bool MoveNext();
		new DevExpress.XtraSpreadsheet.PrintLayoutEngine.IRowCellsFormat Current { get; }
		int RowIndex { get; }
	}
	public partial interface IRowFormatProviderEnumerator : System.Collections.IEnumerator {
		new bool MoveNext();
		int ColumnIndex { get; }
		new DevExpress.XtraSpreadsheet.PrintLayoutEngine.FormatProvider Current { get; }
	}
	public partial interface IDrawingBoxVisitor {
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.PictureBox p0);
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.ChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.ShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.GroupShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.UnsupportedChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.PrintLayoutEngine.SlicerBox p0);
	}
	public partial class ChunkedDictionary<T1, T2> {
		public ChunkedDictionary() { }
		public virtual T2 this[T1 p0] { get { return default; } set { } }
		public virtual void Add(T1 p0, T2 p1) { }
		public virtual void Clear() { }
		public virtual bool ContainsKey(T1 p0) { return default; }
		public virtual bool TryGetValue(T1 p0, out T2 p1) { p1 = default; return default; }
		public virtual int Count { get; set; }
	}
	public partial class HeaderFooterLayoutCalculator {
		public HeaderFooterLayoutCalculator() { }
		public HeaderFooterLayoutCalculator(DevExpress.XtraSpreadsheet.Model.Chartsheet p0, System.Drawing.Size p1) { }
		public HeaderFooterLayoutCalculator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, System.Drawing.Size p1) { }
		public virtual DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageHeaderFooterLayout CalculateHeaderFooter() { return default; }
	}
	public partial class HorizontalBordersCalculator : DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageBordersCalculatorBase {
		public HorizontalBordersCalculator() { }
		public HorizontalBordersCalculator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.Page p1, object p2, object p3) { }
	}
	public partial interface IBorderBreaks {
		void AddRange(DevExpress.XtraSpreadsheet.PrintLayoutEngine.IBorderBreaks p0);
		void AddByGridIndex(int p0);
		bool ContainsGridIndex(int p0);
		void RemoveContinuousBreaks(int p0);
		void Sort();
		bool IsEmpty { get; }
	}
	public partial interface IBorderLineBoxes {
		void Add(DevExpress.XtraSpreadsheet.PrintLayoutEngine.BorderLineBox p0);
		int Count { get; }
	}
	public partial interface IBorders {
	}
	public partial interface IPageBreaksChecker {
		bool CheckPageBreak(int p0, int p1);
	}
	public partial interface IPageSet : System.Collections.IEnumerable {
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.Page this[int p0] { get; }
		int Count { get; }
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.PagePrintInfo Info { get; }
		int PrintableCount { get; }
		DevExpress.XtraSpreadsheet.Model.InternalSheetBase Sheet { get; }
	}
	public partial interface IPageSetGrid {
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGrid this[int p0] { get; }
	}
	public partial interface IPageSetPartialBuilder {
		void Build(DevExpress.XtraSpreadsheet.PrintLayoutEngine.DocumentLayout p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageSetBuilderContext p1);
	}
	public partial interface IRepeatedAreaBuilder {
	}
	public partial interface IRepeatedAreaInfo {
		DevExpress.XtraSpreadsheet.PrintLayoutEngine.RepeatedAreaType Type { get; }
	}
	public partial class Margins {
		public Margins() { }
		public virtual int Bottom { get; set; }
		public virtual int Left { get; set; }
		public virtual int Right { get; set; }
		public virtual int Top { get; set; }
	}
	public partial class PageBordersCalculatorBase {
		public PageBordersCalculatorBase() { }
		public virtual void CalculateBorders() { }
		public virtual dynamic GridLinesBorder { get; set; }
		public virtual dynamic PrintGridLines { get; set; }
	}
	public partial class PageGrid {
		public PageGrid() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridItem this[short p0] { get { return default; } set { } }
		public virtual void Add(DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageGridItem p0) { }
		public virtual dynamic CalculateExactOrFarItem(int p0) { return default; }
		public virtual int CalculateExactOrNearItem(int p0) { return default; }
		public virtual void DetectActualRange(int p0, int p1) { }
		public virtual int LookupFarItem(int p0) { return default; }
		public virtual int LookupItem(int p0, short p1, short p2) { return default; }
		public virtual int LookupItem(int p0, int p1, int p2) { return default; }
		public virtual void ScaleGrid(float p0, DevExpress.XtraSpreadsheet.IPageGridScaleMethod p1) { }
		public virtual void SetActualIndices(int p0, int p1) { }
		public virtual int TryCalculateExactOrFarActualItem(int p0) { return default; }
		public virtual int TryCalculateExactOrNearActualItem(int p0) { return default; }
		public virtual dynamic TryCalculateIndex(int p0) { return default; }
		public virtual int TryCalculateIndex(object p0) { return default; }
		public virtual dynamic ActualExtent { get; set; }
		public virtual dynamic ActualFirst { get; set; }
		public virtual short ActualFirstIndex { get; set; }
		public virtual dynamic ActualLast { get; set; }
		public virtual dynamic ActualLastIndex { get; set; }
		public virtual int Count { get; set; }
		public virtual int Extent { get; set; }
		public virtual dynamic First { get; set; }
		public virtual bool IsEmpty { get; set; }
		public virtual bool IsValid { get; set; }
		public virtual dynamic Last { get; set; }
	}
	public partial class PageHeaderFooterLayout {
		public PageHeaderFooterLayout() { }
	}
	public enum PagePrintOrder {
		NOrder,
		DownThenOver,
	}
	public partial class PaginationResult {
		public PaginationResult() { }
		public virtual bool Fault { get; set; }
		public virtual int FreeSpace { get; set; }
		public virtual int PageCount { get; set; }
		public virtual dynamic Scale { get; set; }
	}
	public enum RepeatedAreaType {
		ColumnAndRow,
		Column,
		Row,
	}
	public partial class VerticalBordersCalculator : DevExpress.XtraSpreadsheet.PrintLayoutEngine.PageBordersCalculatorBase {
		public VerticalBordersCalculator() { }
		public VerticalBordersCalculator(DevExpress.XtraSpreadsheet.Model.Worksheet p0, DevExpress.XtraSpreadsheet.PrintLayoutEngine.Page p1, object p2, object p3, DevExpress.XtraSpreadsheet.PrintLayoutEngine.RowVerticalBorderBreaks p4) { }
	}
}
