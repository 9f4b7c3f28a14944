/*
 * Classifies a cell of a pivot style preview into a pivot zone with per-axis formatting, so the
 * cell can be styled as a row header, grand total, subtotal or data. TryCreate compares the cell
 * position with fixed header rows and with the bottom-right of the whole range, then returns a
 * zone built from two PivotZoneAxisViewInfo values, or null when no case matches. Each axis value
 * only carries a formatting type and three flags exposed through IPivotZoneAxisInfo.
 */
namespace DevExpress.XtraSpreadsheet.Model {

	#region PivotZoneViewInfo
	public class PivotZoneViewInfo : IPivotZone {
		PivotZoneType type;
		PivotZoneAxisViewInfo columnAxisInfo;
		PivotZoneAxisViewInfo rowAxisInfo;

		/// <summary>
		/// Cases are tried in order: first column, then last column, then first or last row. For
		/// example, column 0 at row 4 gives RowHeader with a Subheading1 row axis that has a first
		/// cell. A column-0 cell that is on neither edge row falls through to the later checks, so
		/// in a one-column range it becomes GrandTotalColumn. Any other inner cell returns null.
		/// </summary>
		public static PivotZoneViewInfo TryCreate(CellPosition position, PivotStyleViewInfo info) {
			int columnIndex = position.Column;
			int rowIndex = position.Row;
			// Both row 1 and row 4 count as header rows.
			bool isFirstRow = rowIndex == 1 || rowIndex == 4;
			CellPosition bottomRight = info.WholeRange.BottomRight;
			bool isLastColumn = columnIndex == bottomRight.Column;
			bool isLastRow = rowIndex == bottomRight.Row;
			bool isFirstColumn = columnIndex == 0;

			if (isFirstColumn) {
				if (isFirstRow)
					return new PivotZoneViewInfo(PivotZoneType.RowHeader,
												 new PivotZoneAxisViewInfo(),
												 new PivotZoneAxisViewInfo(PivotFormattingType.Subheading1, true, false, false));
				else if (isLastRow)
					return new PivotZoneViewInfo(PivotZoneType.GrandTotalRow,
												 new PivotZoneAxisViewInfo(),
												 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, true, false, false));
			}
			if (isLastColumn) {
				if (isFirstRow)
					return new PivotZoneViewInfo(PivotZoneType.TableGrand | PivotZoneType.RowSubtotal,
												 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, false, false, false),
												 new PivotZoneAxisViewInfo(PivotFormattingType.Subheading1, false, true, false));
				else if (isLastRow)
					return new PivotZoneViewInfo(PivotZoneType.TableGrandTotal,
												 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, false, true, false),
												 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, false, true, false));
				else
					return new PivotZoneViewInfo(PivotZoneType.GrandTotalColumn,
												 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, false, false, false),
												 new PivotZoneAxisViewInfo());
			}

			if (isFirstRow)
				return new PivotZoneViewInfo(PivotZoneType.Data,
											 new PivotZoneAxisViewInfo(),
											 new PivotZoneAxisViewInfo(PivotFormattingType.Subheading1, false, false, false));
			if (isLastRow)
				return new PivotZoneViewInfo(PivotZoneType.GrandTotalRow,
											 new PivotZoneAxisViewInfo(),
											 new PivotZoneAxisViewInfo(PivotFormattingType.Grand, false, false, false));
			return null;
		}

		public PivotZoneViewInfo(PivotZoneType type, PivotZoneAxisViewInfo columnAxisInfo, PivotZoneAxisViewInfo rowAxisInfo) {
			this.type = type;
			this.columnAxisInfo = columnAxisInfo;
			this.rowAxisInfo = rowAxisInfo;
		}
		#region IPivotZone Members

		public PivotZoneType Type { get { return type; } }
		public IPivotZoneAxisInfo ColumnAxisInfo { get { return columnAxisInfo; } }
		public IPivotZoneAxisInfo RowAxisInfo { get { return rowAxisInfo; } }
		#endregion
	}
	#endregion

	#region PivotZoneAxisViewInfo
	public class PivotZoneAxisViewInfo : IPivotZoneAxisInfo {
		PivotFormattingType formatting;
		bool hasFirstCell;
		bool hasLastCell;
		bool isVertical;

		/// <summary>
		/// With no arguments, formatting keeps its default value and all three flags are false.
		/// </summary>
		public PivotZoneAxisViewInfo() { }
		public PivotZoneAxisViewInfo(PivotFormattingType formatting, bool hasFirstCell, bool hasLastCell, bool isVertical) {
			this.formatting = formatting;
			this.hasFirstCell = hasFirstCell;
			this.hasLastCell = hasLastCell;
			this.isVertical = isVertical;
		}

		#region IPivotZoneAxisInfo Members
		public PivotFormattingType Formatting {
			get { return formatting; }
		}
		public bool HasFirstCell {
			get { return hasFirstCell; }
		}
		public bool HasLastCell {
			get { return hasLastCell; }
		}
		public bool IsVertical {
			get { return isVertical; }
		}
		#endregion
	}
	#endregion
}
