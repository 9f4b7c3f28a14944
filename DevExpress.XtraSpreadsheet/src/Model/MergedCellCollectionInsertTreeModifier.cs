/*
 * Adjusts one merged-cell entry of a worksheet's tree after cells are inserted. ModifyNode
 * rebuilds the node's range and asks MergedCellCollection whether an insert in the given mode
 * breaks that merge. If it does, the merge is unmerged and null is returned. Otherwise the result
 * is a new entry for the range as moved by the context's visitor.
 */
using System;
using DevExpress.XtraSpreadsheet.Utils.Trees;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.History;
	public class MergedCellCollectionInsertTreeModifier : MergedCellCollectionTreeModifierBase<CellRange>, IRTree2DModifier<CellRange> {
		public MergedCellCollectionInsertTreeModifier(Worksheet sheet, InsertRangeNotificationContext notificationContext)
			: base(sheet, notificationContext) {
		}
		#region Properties
		/// <summary>
		/// Narrows the base context to the insert type the constructor received.
		/// </summary>
		protected InsertRangeNotificationContext NotificationContext { get { return (InsertRangeNotificationContext)base.NotificationContext; } }
		#endregion
		#region IRTree2DModifier Members
		Entry<CellRange> IRTree2DModifier<CellRange>.ModifyNode(Entry<CellRange> node) {
			CellRange range = NotificationContext.Range;
			CellRange nodeRange = new CellRange(this.Worksheet,
				new CellPosition(node.ColumnIndex, node.RowIndex), new CellPosition(node.LastColumnIndex, node.LastRowIndex));
			InsertCellMode mode = NotificationContext.Mode;
			if (MergedCellCollection.NeedUnmergedCellOnRangeInsert(NotificationContext.Range, nodeRange, mode)) {
				UnMergeSingleRangeWithoutChecks(nodeRange);
				return null;
			}
			// The visitor works on a clone so nodeRange stays unchanged. ChangeItemRange sets the
			// change flag even when the position ends up the same.
			return ChangeItemRange(node, NotificationContext.Visitor.ProcessCellRange(nodeRange.Clone()) as CellRange);
		}
		#endregion
	}
}
