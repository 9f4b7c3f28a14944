/*
 * Base row and cell classes for tree list HTML tables, each holding the TreeListRenderHelper that
 * supplies layout settings and row info. Data cells find their TreeListRowInfo by row index. They
 * compare indent counts with the neighboring rows to decide which of their four borders show.
 * Those decisions are packed into a bit code that becomes a CSS class name, with left and right
 * swapped in right-to-left layout. Wide data rows lay out indent cells first, then one content
 * cell from the subclass, then the horizontal scroll extra cell.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web;
	using DevExpress.Web.Internal;
	using DevExpress.Data;

	public class TreeListTableBase : InternalTable {
		TreeListRenderHelper renderHelper;
		public TreeListTableBase(TreeListRenderHelper helper) {
			this.renderHelper = helper;
		}
		protected TreeListRenderHelper RenderHelper { get { return renderHelper; } }
	}

	public abstract class TreeListRowBase : InternalTableRow {
		TreeListRenderHelper renderHelper;
		public TreeListRowBase(TreeListRenderHelper renderHelper) {
			this.renderHelper = renderHelper;
		}
		protected TreeListRenderHelper RenderHelper { get { return renderHelper; } }
	}

	public abstract class TreeListWideDataRow : TreeListDataRowBase {
		bool isAuxRow;
		public TreeListWideDataRow(TreeListRenderHelper helper, int rowIndex, bool isAuxRow)
			: base(helper, rowIndex) {
			this.isAuxRow = isAuxRow;
		}
		protected bool IsAuxRow { get { return isAuxRow; } }
		protected override void CreateControlHierarchy() {
			if(IsAuxRow) {
				// Auxiliary rows draw one tree-line cell per indent of the row, each passed
				// through FilterAuxRowIndent, instead of the ordinary data-row indent cells.
				foreach(TreeListRowIndentType indent in RowInfo.Indents) {
					this.Cells.Add(new TreeListTreeLineCell(RenderHelper, RowIndex, RenderHelper.FilterAuxRowIndent(indent)));
				}
			} else
				CreateDataRowIndentCells();
			// The order keeps columns aligned: indent cells first, then the single content cell
			// from CreateCell, then the extra cell the render helper adds for horizontal
			// scrolling.
			this.Cells.Add(CreateCell());
			RenderHelper.AddHorzScrollExtraCell(this);
		}
		protected override void PrepareControlHierarchy() {
			RaisePrepared();
		}
		protected abstract TableCell CreateCell();
	}

	public abstract class TreeListCellBase : InternalTableCell {
		/// <summary>
		/// Bit flags for GetBorderCode: left 1, bottom 2, right 4 and top 8 add up to 15 when all
		/// borders show.
		/// </summary>
		const int BorderLeftValue = 0x1;
		const int BorderBottomValue = 0x2;
		const int BorderRightValue = 0x4;
		const int BorderTopValue = 0x8;
		TreeListRenderHelper renderHelper;
		public TreeListCellBase(TreeListRenderHelper renderHelper) {
			this.renderHelper = renderHelper;
		}
		protected TreeListRenderHelper RenderHelper { get { return renderHelper; } }
		protected virtual bool NeedBorderClassName { get { return false; } }
		protected abstract bool BorderRightVisible { get; }
		protected abstract bool BorderLeftVisible { get; }
		protected abstract bool BorderTopVisible { get; }
		protected abstract bool BorderBottomVisible { get; }
		protected void AppendBorderClassName() {
			if(NeedBorderClassName) {
				int code = GetBorderCode();
				// A code of 15 means every border is visible, and no class is appended. Otherwise
				// the code is written in hex, so left plus bottom (1 + 2 = 3) gives "dxtl__B3" and
				// top plus right (8 + 4) gives "dxtl__BC".
				if(code < 15) {
					string className = "dxtl__B" + string.Format("{0:X}", code);
					RenderUtils.AppendDefaultDXClassName(this, className);
				}
			}
		}
		protected void AppendSystemIndentClassName() {
			RenderUtils.AppendDefaultDXClassName(this, "dxtl__IM");
		}
		protected int GetBorderCode() {
			int borderCode = 0;
			if(BorderLeftVisible)
				borderCode += RenderHelper.IsRightToLeft ? BorderRightValue : BorderLeftValue;
			if(BorderBottomVisible)
				borderCode += BorderBottomValue;
			if(BorderRightVisible)
				borderCode += RenderHelper.IsRightToLeft ? BorderLeftValue : BorderRightValue;
			if(BorderTopVisible)
				borderCode += BorderTopValue;
			return borderCode;
		}
		protected bool IsInLastHtmlRow() {
			Table dataTable = RenderHelper.TreeList.GetDataTable();
			TableRow currentRow = this.Parent as TableRow;
			if(dataTable == null || currentRow == null)
				return false;
			int lastRowIndex = dataTable.Rows.Count - 1;
			TableRow lastRow = dataTable.Rows[lastRowIndex];
			if(lastRow == currentRow) return true;
			// When the table ends with an error row, the row above it also counts as last, so its
			// cells still get the closing bottom border.
			if(lastRow is TreeListErrorRow && lastRowIndex > 0)
				lastRow = dataTable.Rows[lastRowIndex - 1];
			return lastRow == currentRow;
		}
	}

	public abstract class TreeListDataCellBase : TreeListCellBase {
		/// <summary>
		/// Reserved row index: cells created with it read their row info from the popup edit form
		/// instead of the rendered row list.
		/// </summary>
		const int PopupEditFormRowIndex = -2147483647;
		int rowIndex;
		public TreeListDataCellBase(TreeListRenderHelper helper, int rowIndex)
			: base(helper) {
			this.rowIndex = rowIndex;
		}
		public virtual int Level {
			get { return RenderHelper.GetLevelFromIndentCount(RowInfo.Indents.Count); }
		}
		protected int RowIndex { get { return rowIndex; } }
		protected internal TreeListRowInfo RowInfo {
			get {
				if(RowIndex == PopupEditFormRowIndex)
					return RenderHelper.TreeDataHelper.GetPopupEditFormRowInfo();
				return RenderHelper.GetRowByIndex(RowIndex);
			}
		}
		protected TreeListRowInfo PrevRowInfo { get { return RenderHelper.GetRowByIndex(RowIndex - 1); } }
		protected TreeListRowInfo NextRowInfo { get { return RenderHelper.GetRowByIndex(RowIndex + 1); } }
		protected override bool NeedBorderClassName { get { return true; } }
		protected bool GetBorderTopVisibleCore() {
			if(!RenderHelper.HorzGridLinesVisible) return false;
			// The first row shows a top line only when no header row is visible and outer grid
			// lines are not suppressed.
			if(RowIndex == 0)
				return !RenderHelper.IsHeaderRowVisible && !RenderHelper.SuppressOuterGridLines;
			TreeListRowInfo prevRowInfo = PrevRowInfo;
			// Elsewhere a top line is drawn only where the previous row is deeper. A previous row
			// with equal or fewer indents already draws its own bottom line under the bottom rule.
			return prevRowInfo != null && prevRowInfo.Indents.Count > RowInfo.Indents.Count;
		}
		protected bool GetBorderBottomVisibleCore(bool isAuxRow) {
			if(!RenderHelper.HorzGridLinesVisible) return false;
			// A data row whose node has auxiliary rows below it always closes with a bottom line.
			if(!isAuxRow && TreeListBuilderHelper.GetAuxRowCount(RenderHelper, RowInfo.NodeKey, true) > 0)
				return true;
			TreeListRowInfo nextRowInfo = NextRowInfo;
			// Otherwise the line is drawn when the next row has at least as many indents (same
			// level or deeper), or when this is the last HTML row and outer lines are shown.
			return (nextRowInfo != null && nextRowInfo.Indents.Count >= RowInfo.Indents.Count)
				|| !RenderHelper.SuppressOuterGridLines && IsInLastHtmlRow();
		}
		protected bool GetBorderLeftVisibleCore(TreeListColumn column) {
			bool isFirstColumn = column == RenderHelper.FirstVisibleColumn;
			// The first column of a root-level row (no indents) that is not selectable loses its
			// left line when outer grid lines are suppressed.
			if(isFirstColumn && RenderHelper.SuppressOuterGridLines && RowInfo.Indents.Count < 1 && !RenderHelper.IsRowSelectable(RowInfo))
				return false;
			// With GridLines.Both every remaining cell gets a left line; otherwise vertical lines
			// give a left line to all but the first column.
			return RenderHelper.GridLines == GridLines.Both || RenderHelper.VerticalGridLinesVisible && !isFirstColumn;
		}
		protected bool GetBorderRightVisibleCore(TreeListColumn column) {
			// Only the last visible column draws a right line, and only when outer lines are not
			// suppressed.
			return RenderHelper.VerticalGridLinesVisible && column == RenderHelper.LastVisibleColumn && !RenderHelper.SuppressOuterGridLines;
		}
		protected void SetFirstDataCellColSpan() {
			int firstColumnSpan = RenderHelper.GetFirstDataColumnSpan(RowInfo.Indents.Count);
			// When selection is enabled but this row is not selectable, the first data cell spans
			// one extra column. For example, a span of 3 from the indent count becomes 4 before
			// FilterTableSpanValue adjusts it.
			if(RenderHelper.IsSelectionEnabled && !RenderHelper.IsRowSelectable(RowInfo))
				firstColumnSpan++;
			this.ColumnSpan = TreeListRenderHelper.FilterTableSpanValue(firstColumnSpan);
		}
	}
}
