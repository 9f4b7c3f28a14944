// Stand-in for namespace DevExpress.XtraSpreadsheet.TileLayout (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.TileLayout {
	public partial interface IDrawingBoxVisitor {
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.PictureBox p0);
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.ChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.ShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.GroupShapeBox p0);
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.UnsupportedChartBox p0);
		void Visit(DevExpress.XtraSpreadsheet.TileLayout.SlicerBox p0);
	}
	public delegate void CalculateGridItems(int p0, int p1, DevExpress.XtraSpreadsheet.TileLayout.GridItems p2);
	public partial interface IConverter {
	}
	public partial interface IDrawingBox : DevExpress.XtraSpreadsheet.TileLayout.IShiftableBox {
	}
	public partial interface IGridInterval : System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.TileLayout.GridInterval> {
		void Extend(DevExpress.XtraSpreadsheet.TileLayout.LayoutCoordinate p0, int p1);
		int Extent { get; }
	}
	public partial interface ILayoutCalculatorBehaviour {
		int ConvertUnit(int p0);
		DevExpress.XtraSpreadsheet.DisplayTextIndentType PrepareDisplayTextIndent(DevExpress.XtraSpreadsheet.DisplayTextIndentType p0);
	}
	public partial interface IPane {
		System.Drawing.Rectangle GetBorderBounds(int p0);
		DevExpress.XtraSpreadsheet.TileLayout.LayoutPosition BottomRight { get; }
		System.Drawing.Rectangle Bounds { get; }
		DevExpress.XtraSpreadsheet.Model.CellRange Range { get; }
		DevExpress.XtraSpreadsheet.TileLayout.LayoutPosition TopLeft { get; }
	}
	public partial interface IShiftableBox {
		DevExpress.XtraSpreadsheet.TileLayout.IShiftableBox CreateShifted(int p0, int p1);
	}
}
