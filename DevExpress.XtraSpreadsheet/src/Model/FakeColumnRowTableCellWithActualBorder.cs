/*
 * Works like the table-border placeholder, but an overriding format is checked before the table
 * style. Its own border wins first. Next comes the table style's border, built with that
 * overriding border as its default. If neither gives a border, visible fill from the caller, the
 * overriding format, the table style or the default format gives an empty line style. Otherwise
 * the default border info is used. OverridenFormatInfo and Table must be set first, since both are
 * read unconditionally here.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FakeColumnRowTableCellWithActualBorder
	public class FakeColumnRowTableCellWithActualBorder : FakeCellWithActualBorderBase {
		CellFormat overridenFormatInfo;
		ITableBase table;
		public FakeColumnRowTableCellWithActualBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		protected internal CellFormat OverridenFormatInfo { get { return overridenFormatInfo; } set { overridenFormatInfo = value; } }
		protected internal ITableBase Table { get { return table; } set { table = value; } }
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo defaultInfo = accessor.CreateActualBorder(overridenFormatInfo);
			if (!defaultInfo.IsEmpty)
				return defaultInfo;
			// The empty border from the overriding format is passed on as the default the table
			// style builds over.
			defaultInfo = CreateTableBorderElement(accessor, defaultInfo);
			if (!defaultInfo.IsEmpty)
				return defaultInfo;
			// Any single fill source is enough; for example, a table style fill with no overriding
			// fill still returns an empty line style.
			hasVisibleFill |= overridenFormatInfo.HasVisibleActualFill || GetHasVisibleTableFill() || DefaultCellFormat.HasVisibleActualFill;
			if(hasVisibleFill)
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
