/*
 * Supplies actual borders for positions with no stored cell, whose value for conditional
 * formatting is always empty. Both classes try explicit formats first and turn an empty side on a
 * visible fill into the EmptyLineStyle placeholder. Otherwise they fall back to the assigned
 * DefaultBorderInfo.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FakeCellWithActualBorderBase (abstract class)
	public abstract class FakeCellWithActualBorderBase : CellPositionWithActualBorderBase {
		/// <summary>
		/// Last-resort border source, read only when no format gives a border and no fill is
		/// visible.
		/// </summary>
		IActualBorderInfo defaultBorderInfo;
		protected FakeCellWithActualBorderBase(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		#region Properties
		protected internal IActualBorderInfo DefaultBorderInfo { get { return defaultBorderInfo; } set { defaultBorderInfo = value; } }
		protected override VariantValue CellValue { get { return VariantValue.Empty; } }
		#endregion
	}
	#endregion
	#region FakeCellWithActualBorder
	public class FakeCellWithActualBorder : FakeCellWithActualBorderBase {
		public FakeCellWithActualBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		/// <summary>
		/// Example: a default format with no border and no visible fill, and no conditional fill,
		/// yields the border taken from DefaultBorderInfo.
		/// </summary>
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo info = accessor.CreateActualBorder(DefaultCellFormat);
			if (!info.IsEmpty)
				return info;
			hasVisibleFill |= DefaultCellFormat.HasVisibleActualFill;
			if (hasVisibleFill)
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			return accessor.CreateActualBorder(DefaultBorderInfo);
		}
	}
	#endregion
	#region FakeColumnRowCellWithActualBorder
	public class FakeColumnRowCellWithActualBorder : FakeCellWithActualBorderBase {
		CellFormat overridenFormatInfo;
		public FakeColumnRowCellWithActualBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		#region Properties
		protected internal CellFormat OverridenFormatInfo { get { return overridenFormatInfo; } set { overridenFormatInfo = value; } }
		#endregion
		/// <summary>
		/// Same chain as FakeCellWithActualBorder with overridenFormatInfo checked first; it must
		/// be set, since its fill is read when both borders are empty.
		/// </summary>
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo info = accessor.CreateActualBorder(overridenFormatInfo);
			if (!info.IsEmpty)
				return info;
			ActualBorderElementInfo tempInfo = accessor.CreateActualBorder(DefaultCellFormat);
			if (!tempInfo.IsEmpty)
				return tempInfo;
			hasVisibleFill |= overridenFormatInfo.HasVisibleActualFill || DefaultCellFormat.HasVisibleActualFill;
			if (hasVisibleFill)
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			return accessor.CreateActualBorder(DefaultBorderInfo);
		}
	}
	#endregion
}
