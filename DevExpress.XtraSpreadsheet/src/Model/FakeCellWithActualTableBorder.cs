/*
 * Works out one side's displayed border for a placeholder cell in a table. The table style's
 * border is built over the default cell format's border, and if it yields something, that wins.
 * Otherwise a visible fill from the caller, the table style or the default format gives an empty
 * line style. With no fill, the default border info is used. Table must be assigned before a
 * border is requested.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FakeCellWithActualTableBorder
	public class FakeCellWithActualTableBorder : FakeCellWithActualBorderBase {
		ITableBase table;
		public FakeCellWithActualTableBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		protected internal ITableBase Table { get { return table; } set { table = value; } }
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo defaultInfo = accessor.CreateActualBorder(DefaultCellFormat);
			ActualBorderElementInfo tableInfo = CreateTableBorderElement(accessor, defaultInfo);
			if (!tableInfo.IsEmpty)
				return tableInfo;
			// Any visible fill hides the grid line, so an empty style is returned instead of the
			// default border.
			hasVisibleFill |= GetHasVisibleTableFill() || DefaultCellFormat.HasVisibleActualFill;
			if (hasVisibleFill)
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			return accessor.CreateActualBorder(DefaultBorderInfo);
		}
		ActualBorderElementInfo CreateTableBorderElement(ActualCellBorderAccessor accessor, ActualBorderElementInfo defaultInfo) {
			return TableStyleFormatBuilderFactory.DisplayBorderBuilder.Build(Table, accessor.Descriptor, Position, defaultInfo);
		}
		bool GetHasVisibleTableFill() {
			return TableStyleFormatBuilderFactory.ApplyPropertyBuilder.Build(Table, DifferentialFormatPropertyDescriptor.HasVisibleFill, Position);
		}
	}
	#endregion
}
