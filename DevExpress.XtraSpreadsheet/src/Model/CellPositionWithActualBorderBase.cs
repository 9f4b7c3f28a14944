/*
 * Works out the border each side of a worksheet cell actually shows. The side getters and
 * GetActualBorderElement go through GetInfo, which asks the accessor for an element, passing this
 * cell and the shared ActualBorderInfo. CreateBorderElement first lets conditional formatting
 * supply a border. It then hands off to a subclass's CreateBorderElementCore, which tries the
 * cell's own format, a table style or a merged range's host, and then the default format. When
 * those sources leave a side empty but a visible fill applies, the result is a placeholder element
 * built from EmptyLineStyle.
 */
using DevExpress.Export.Xl;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region CellPositionWithActualBorderBase (abstract class)
	/// <summary>
	/// Base for cells whose borders are computed on demand; subclasses supply the value that
	/// conditional formatting is tested against and the fallback chain in CreateBorderElementCore.
	/// </summary>
	public abstract class CellPositionWithActualBorderBase : Cell {
		#region Fields
		/// <summary>
		/// Line style for the placeholder element returned when a side has no border but sits on a
		/// visible fill; this class never assigns it, so the owner sets it.
		/// </summary>
		XlBorderLineStyle emptyLineStyle;
		ActualBorderInfo info;
		#endregion
		protected CellPositionWithActualBorderBase(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
			// Created once per cell and handed to the accessor on every side lookup.
			this.info = new ActualBorderInfo();
		}
		#region Properties
		protected internal XlBorderLineStyle EmptyLineStyle { get { return emptyLineStyle; } set { emptyLineStyle = value; } }
		protected internal ActualBorderInfo Info { get { return info; } }
		protected CellFormat DefaultCellFormat {
			get { return DocumentModel.StyleSheet.DefaultCellFormat as CellFormat; }
		}
		/// <summary>
		/// Value that conditional formatting rules are evaluated against in CreateBorderElement.
		/// </summary>
		protected abstract VariantValue CellValue { get; }
		#endregion
		protected abstract ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill);
		/// <summary>
		/// Each side getter resolves the full element through GetInfo and keeps one field of it, so
		/// every call repeats the whole resolution, including the conditional-format update.
		/// </summary>
		protected override XlBorderLineStyle GetActualBorderLeftLineStyle() {
			return GetLineStyle(ActualCellBorderAccessor.Left);
		}
		protected override XlBorderLineStyle GetActualBorderRightLineStyle() {
			return GetLineStyle(ActualCellBorderAccessor.Right);
		}
		protected override XlBorderLineStyle GetActualBorderTopLineStyle() {
			return GetLineStyle(ActualCellBorderAccessor.Top);
		}
		protected override XlBorderLineStyle GetActualBorderBottomLineStyle() {
			return GetLineStyle(ActualCellBorderAccessor.Bottom);
		}
		protected override int GetActualBorderLeftColorIndex() {
			return GetColorIndex(ActualCellBorderAccessor.Left);
		}
		protected override int GetActualBorderRightColorIndex() {
			return GetColorIndex(ActualCellBorderAccessor.Right);
		}
		protected override int GetActualBorderTopColorIndex() {
			return GetColorIndex(ActualCellBorderAccessor.Top);
		}
		protected override int GetActualBorderBottomColorIndex() {
			return GetColorIndex(ActualCellBorderAccessor.Bottom);
		}
		#region Border
		public override ActualBorderElementInfo GetActualBorderElement(ActualCellBorderAccessor accessor) {
			return GetInfo(accessor);
		}
		ActualBorderElementInfo GetInfo(ActualCellBorderAccessor accessor) {
			return accessor.CreateBorderElement(this, info);
		}
		XlBorderLineStyle GetLineStyle(ActualCellBorderAccessor accessor) {
			ActualBorderElementInfo info = GetInfo(accessor);
			return info.LineStyle;
		}
		int GetColorIndex(ActualCellBorderAccessor accessor) {
			ActualBorderElementInfo info = GetInfo(accessor);
			return info.ColorIndex;
		}
		/// <summary>
		/// Falls back only when the element is empty and a visible fill applies: IsEmpty true with
		/// hasVisibleFill true gives CreateDefault(EmptyLineStyle), while an empty element without
		/// fill, or any non-empty one, is returned unchanged.
		/// </summary>
		protected ActualBorderElementInfo CreateBorderElementCore(ActualBorderElementInfo info, bool hasVisibleFill) {
			if (info.IsEmpty) {
				if (hasVisibleFill)
					return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			}
			return info;
		}
		/// <summary>
		/// Conditional formatting wins over every other source: the accumulator is refreshed for
		/// this position and CellValue, and an assigned, non-empty border is returned flagged as
		/// conditional.
		/// </summary>
		protected internal virtual ActualBorderElementInfo CreateBorderElement(ActualCellBorderAccessor accessor) {
			bool hasVisibleFill = false;
			if (!ConditionalFormatAccumulator.IsEmpty) {
				ConditionalFormatAccumulator.Update(Worksheet, Position, CellValue);
				// A conditional pattern fill sets the starting fill flag; subclasses may still OR
				// in fills from formats.
				if (ConditionalFormatAccumulator.PatternFillAssigned)
					hasVisibleFill = ConditionalFormatAccumulator.HasVisibleFill;
				if (ConditionalFormatAccumulator.BorderAssigned) {
					BorderInfo border = DocumentModel.Cache.BorderInfoCache[ConditionalFormatAccumulator.BorderIndex];
					XlBorderLineStyle lineStyle = accessor.GetLineStyle(border);
					int lineColorIndex = accessor.GetLineColorIndex(border);
					ActualBorderElementInfo info = new ActualBorderElementInfo(lineStyle, lineColorIndex, accessor.CheckEmptyBorder(border));
					// An assigned but empty conditional border does not end the search; control
					// falls through to the subclass chain with the fill flag.
					if (!info.IsEmpty) {
						info.IsConditionalFormat = true;
						return info;
					}
				}
			}
			// Example: a rule that only sets a visible fill leaves BorderAssigned false, so
			// hasVisibleFill arrives here true and an empty side can become the EmptyLineStyle
			// placeholder.
			return CreateBorderElementCore(accessor, hasVisibleFill);
		}
		#endregion
	}
	#endregion
	#region CellWithActualBorderBase (abstract class)
	/// <summary>
	/// Adds a format that subclasses check before any other non-conditional source.
	/// </summary>
	public abstract class CellWithActualBorderBase : CellPositionWithActualBorderBase {
		#region Fields
		CellFormat overridenFormatInfo;
		#endregion
		protected CellWithActualBorderBase(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		#region Properties
		protected internal CellFormat OverridenFormatInfo { get { return overridenFormatInfo; } set { overridenFormatInfo = value; } }
		#endregion
	}
	#endregion
	#region CellWithActualBorder
	public class CellWithActualBorder : CellWithActualBorderBase {
		public CellWithActualBorder(ICell original)
			: base(original.Position, original.Worksheet) {
			// Shares the original cell's accumulator so the conditional-format step sees the same
			// rules.
			ConditionalFormatAccumulator = original.ConditionalFormatAccumulator;
		}
		/// <summary>
		/// Order is the overridden format's border, then the default format's. OverridenFormatInfo
		/// is dereferenced for its fill once its border is empty, so it must be set before a side
		/// is resolved.
		/// </summary>
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo info = accessor.CreateActualBorder(OverridenFormatInfo);
			if (!info.IsEmpty)
				return info;
			info = accessor.CreateActualBorder(DefaultCellFormat);
			hasVisibleFill |= OverridenFormatInfo.HasVisibleActualFill || DefaultCellFormat.HasVisibleActualFill;
			return CreateBorderElementCore(info, hasVisibleFill);
		}
		protected override VariantValue CellValue { get { return Worksheet[Position].Value; } }
	}
	#endregion
	#region CellWithActualTableBorder
	public class CellWithActualTableBorder : CellWithActualBorderBase {
		ITableBase table;
		public CellWithActualTableBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		#region Properties
		protected internal ITableBase Table { get { return table; } set { table = value; } }
		protected override VariantValue CellValue { get { return Worksheet[Position].Value; } }
		#endregion
		/// <summary>
		/// Order is the overridden format, then the table style, then the default format. The fill
		/// test, which includes the table style's fill, runs only when all three are empty.
		/// </summary>
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			ActualBorderElementInfo info = accessor.CreateActualBorder(OverridenFormatInfo);
			if (!info.IsEmpty)
				return info;
			// The empty element from the overridden format serves as the builder's fallback value.
			info = CreateTableBorderElement(accessor, info);
			if (!info.IsEmpty) {
				return info;
			}
			info = accessor.CreateActualBorder(DefaultCellFormat);
			if (!info.IsEmpty)
				return info;
			hasVisibleFill |= OverridenFormatInfo.HasVisibleActualFill || GetHasVisibleTableFill() ||DefaultCellFormat.HasVisibleActualFill;
			if (hasVisibleFill) {
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			}
			// Here info is the empty element taken from the default format.
			return info;
		}
		ActualBorderElementInfo CreateTableBorderElement(ActualCellBorderAccessor accessor, ActualBorderElementInfo defaultInfo) {
			return TableStyleFormatBuilderFactory.DisplayBorderBuilder.Build<ActualBorderElementInfo>(table, accessor.Descriptor, Position, defaultInfo);
		}
		bool GetHasVisibleTableFill() {
			return TableStyleFormatBuilderFactory.ApplyPropertyBuilder.Build(table, DifferentialFormatPropertyDescriptor.HasVisibleFill, Position);
		}
	}
	#endregion
	#region CellWithActualMergedRangeBorder
	/// <summary>
	/// Resolves borders for one cell of a merged range, taking the value, conditional formatting
	/// and fill from the cell at HostPosition.
	/// </summary>
	public class CellWithActualMergedRangeBorder : CellWithActualBorderBase {
		CellPosition topLeftMergedRange;
		CellPosition bottomRightMergedRange;
		CellPosition hostPosition;
		ICell hostCell;
		/// <summary>
		/// Cached host value returned by CellValue; it is only current after CreateBorderElement
		/// has run for this cell.
		/// </summary>
		VariantValue cellValue;
		public CellWithActualMergedRangeBorder(CellPosition position, Worksheet sheet)
			: base(position, sheet) {
		}
		#region Properties
		protected internal CellPosition TopLeftMergedRange { get { return topLeftMergedRange; } set { topLeftMergedRange = value; } }
		protected internal CellPosition BottomRightMergedRange { get { return bottomRightMergedRange; } set { bottomRightMergedRange = value; } }
		protected internal CellPosition HostPosition { get { return hostPosition; } set { hostPosition = value; } }
		protected override VariantValue CellValue { get { return cellValue; } }
		#endregion
		#region Overrides
		/// <summary>
		/// Sides lying between cells of the merge get the placeholder and skip every format lookup.
		/// The host cell and value are fetched before calling the base, because the base's
		/// conditional-format step reads CellValue.
		/// </summary>
		protected internal override ActualBorderElementInfo CreateBorderElement(ActualCellBorderAccessor accessor) {
			if (accessor.CheckInsideBorder(Position, topLeftMergedRange, bottomRightMergedRange))
				return ActualBorderElementInfo.CreateDefault(EmptyLineStyle);
			hostCell = TryGetCell(HostPosition);
			cellValue = (hostCell != null) ? hostCell.Value : VariantValue.Empty;
			return base.CreateBorderElement(accessor);
		}
		protected override ActualBorderElementInfo CreateBorderElementCore(ActualCellBorderAccessor accessor, bool hasVisibleFill) {
			// For a non-host cell, the host's conditional fill and its own fill also count, so an
			// empty side of a filled merged area still gets the placeholder.
			if (!Position.EqualsPosition(HostPosition)) {
				IConditionalFormattingFormatAccumulator hostConditionalFormatAccumulator = GetHostConditionalFormatAccumulator();
				if (!hostConditionalFormatAccumulator.IsEmpty) {
					// The host's rules are evaluated at HostPosition with the host's value, not at
					// this cell's position.
					hostConditionalFormatAccumulator.Update(Worksheet, HostPosition, CellValue);
					if (hostConditionalFormatAccumulator.PatternFillAssigned)
						hasVisibleFill |= hostConditionalFormatAccumulator.HasVisibleFill;
				}
				hasVisibleFill |= CheckHostHasVisibleFill();
			}
			ActualBorderElementInfo info = accessor.CreateActualBorder(OverridenFormatInfo);
			if (!info.IsEmpty)
				return info;
			info = accessor.CreateActualBorder(DefaultCellFormat);
			hasVisibleFill |= OverridenFormatInfo.HasVisibleActualFill || DefaultCellFormat.HasVisibleActualFill;
			return CreateBorderElementCore(info, hasVisibleFill);
		}
		#endregion
		/// <summary>
		/// Without a host cell object, a new accumulator is returned only when some conditional
		/// formatting covers the host position; otherwise the shared Empty instance is returned.
		/// </summary>
		IConditionalFormattingFormatAccumulator GetHostConditionalFormatAccumulator() {
			if (hostCell != null)
				return hostCell.ConditionalFormatAccumulator;
			else
				if (Worksheet.ConditionalFormattings.CheckCell(HostPosition))
					return new ConditionalFormattingFormatAccumulator();
			return ConditionalFormattingFormatAccumulator.Empty;
		}
		/// <summary>
		/// Fill precedence is the existing host cell, then its row only when the row applies a
		/// style, then its column; false when none of them exists.
		/// </summary>
		bool CheckHostHasVisibleFill() {
			if (hostCell != null)
				return hostCell.HasVisibleFill;
			Row hostRow = Worksheet.Rows.TryGetRow(HostPosition.Row);
			if (hostRow != null && hostRow.ApplyStyle)
				return hostRow.HasVisibleFill;
			Column hostColumn = Worksheet.Columns.TryGetColumn(HostPosition.Column);
			return hostColumn != null ? hostColumn.HasVisibleFill : false;
		}
		ICell TryGetCell(CellPosition position) {
			ICell cell = Worksheet.TryGetCell(position.Column, position.Row);
			return cell;
		}
	}
	#endregion
}
