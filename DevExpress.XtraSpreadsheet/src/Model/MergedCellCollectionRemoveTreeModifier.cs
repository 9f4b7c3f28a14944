/*
 * Adjusts one merged-cell entry after cells are removed. It returns null for merges that are
 * dropped, a new entry for merges that move, and the same node otherwise.
 */
using System;
using DevExpress.XtraSpreadsheet.Utils.Trees;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.History;
	public class MergedCellCollectionRemoveTreeModifier : MergedCellCollectionTreeModifierBase<CellRange>, IRTree2DModifier<CellRange> {
		public MergedCellCollectionRemoveTreeModifier(Worksheet sheet, RemoveRangeNotificationContext notificationContext)
			: base(sheet, notificationContext) {
		}
		#region Properties
		protected RemoveRangeNotificationContext NotificationContext { get { return (RemoveRangeNotificationContext)base.NotificationContext; } }
		#endregion
		#region IRTree2DModifier Members
		Entry<CellRange> IRTree2DModifier<CellRange>.ModifyNode(Entry<CellRange> node) {
			CellRange range = NotificationContext.Range;
			CellRange nodeRange = new CellRange(this.Worksheet,
				new CellPosition(node.ColumnIndex, node.RowIndex), new CellPosition(node.LastColumnIndex, node.LastRowIndex));
			RemoveCellMode mode = NotificationContext.Mode;
			// A merge lying wholly inside the removed range, or one that the removal mode requires
			// to be unmerged, is dropped from the tree by returning null.
			if (range.Includes(nodeRange) || MergedCellCollection.NeedUnmergedCellOnRangeRemove(range, nodeRange, mode)) {
				UnMergeSingleRangeWithoutChecks(nodeRange);
				return null;
			}
			CellRange newNodeRange = NotificationContext.Visitor.ProcessCellRange(nodeRange.Clone()) as CellRange;
			// Only a real move is recorded in ChangedRanges and sets the change flag. An unchanged
			// position returns the original node, so ChangeFlag keeps its value.
			if (!newNodeRange.EqualsPosition(nodeRange)) {
				ChangedRanges.Add(new CellRangePair(nodeRange, newNodeRange));
				return ChangeItemRange(node, newNodeRange);
			}
			return node;
		}
		#endregion
	}
}
