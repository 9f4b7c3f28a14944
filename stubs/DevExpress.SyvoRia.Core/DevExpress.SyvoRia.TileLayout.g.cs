// Stand-in for namespace DevExpress.SyvoRia.TileLayout (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.TileLayout {
	public partial interface IDrawingBoxVisitor {
		void Visit(DevExpress.SyvoRia.TileLayout.PictureBox p0);
		void Visit(DevExpress.SyvoRia.TileLayout.ChartBox p0);
		void Visit(DevExpress.SyvoRia.TileLayout.ShapeBox p0);
		void Visit(DevExpress.SyvoRia.TileLayout.GroupShapeBox p0);
		void Visit(DevExpress.SyvoRia.TileLayout.UnsupportedChartBox p0);
		void Visit(DevExpress.SyvoRia.TileLayout.SlicerBox p0);
	}
	public delegate void CalculateGridItems(int p0, int p1, DevExpress.SyvoRia.TileLayout.GridItems p2);
	public partial interface IConverter {
	}
	public partial interface IDrawingBox : DevExpress.SyvoRia.TileLayout.IShiftableBox {
	}
	public partial interface IGridInterval : System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.TileLayout.GridInterval> {
		void Extend(DevExpress.SyvoRia.TileLayout.LayoutCoordinate p0, int p1);
		int Extent { get; }
	}
	public partial interface ILayoutCalculatorBehaviour {
		int ConvertUnit(int p0);
		DevExpress.SyvoRia.DisplayTextIndentType PrepareDisplayTextIndent(DevExpress.SyvoRia.DisplayTextIndentType p0);
	}
	public partial interface IPane {
		System.Drawing.Rectangle GetBorderBounds(int p0);
		DevExpress.SyvoRia.TileLayout.LayoutPosition BottomRight { get; }
		System.Drawing.Rectangle Bounds { get; }
		DevExpress.SyvoRia.Model.CellRange Range { get; }
		DevExpress.SyvoRia.TileLayout.LayoutPosition TopLeft { get; }
	}
	public partial interface IShiftableBox {
		DevExpress.SyvoRia.TileLayout.IShiftableBox CreateShifted(int p0, int p1);
	}
}
