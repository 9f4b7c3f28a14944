/*
 * Base for modifiers that rewrite a worksheet's tree of merged ranges while an insert or remove is
 * applied. NeedFullModification, NeedModification and GetGlobalArea compare nodes and areas with
 * the visitor's changing range to decide where work is needed. Derived ModifyNode methods then
 * call ChangeItemRange or UnMergeSingleRangeWithoutChecks. These set ChangeFlag, and the unmerge
 * path also fills DeletedRanges, for the caller to read afterwards.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils.Trees;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.History;
	public abstract class MergedCellCollectionTreeModifierBase<T> where T : CellRange {
		List<CellRange> deletedRanges;
		List<CellRangePair> changedRanges;
		bool changeFlag = true;
		readonly Worksheet worksheet;
		readonly InsertRemoveRangeNotificationContextBase notificationContext;
		/// <summary>
		/// Containment test with inclusive bounds on both axes. For example, node columns 2..4
		/// inside range columns 1..4 passes, but columns 2..5 fails.
		/// </summary>
		public static bool RangeIncludesNode(CellRange range, NodeBase node) {
			bool column = node.ColumnIndex >= range.TopLeft.Column && !(node.LastColumnIndex > range.BottomRight.Column);
			bool row = node.RowIndex >= range.TopLeft.Row && !(node.LastRowIndex > range.BottomRight.Row);
			return column && row;
		}
		/// <summary>
		/// Overlap test: on each axis, the larger start must not exceed the smaller end. For
		/// example, rows 3..6 and 6..9 share row 6 and intersect, while rows 3..5 and 6..9 do not.
		/// </summary>
		public static bool RangeIntersectsNode(CellRange range, NodeBase node) {
			bool column = Math.Max(node.ColumnIndex, range.TopLeft.Column) <= Math.Min(node.LastColumnIndex, range.BottomRight.Column);
			bool row = Math.Max(node.RowIndex, range.TopLeft.Row) <= Math.Min(node.LastRowIndex, range.BottomRight.Row);
			return column && row;
		}
	   protected MergedCellCollectionTreeModifierBase(Worksheet sheet, InsertRemoveRangeNotificationContextBase notificationContext) {
			this.worksheet = sheet;
			this.notificationContext = notificationContext;
			this.deletedRanges = new List<CellRange>();
			this.changedRanges = new List<CellRangePair>();
			changeFlag = false;
		}
		#region Properties
		public List<CellRange> DeletedRanges { get { return deletedRanges; } }
		public List<CellRangePair> ChangedRanges { get { return changedRanges; } }
		public bool ChangeFlag { get { return changeFlag; } }
		protected Worksheet Worksheet { get { return worksheet; } }
		protected InsertRemoveRangeNotificationContextBase NotificationContext { get { return notificationContext; } }
		RemovedDefaultRPNVisitor Visitor { get { return notificationContext.Visitor; } }
		#endregion
		public bool NeedFullModification(NodeBase node) {
			CellRange range = Visitor.GetChangingRange();
			return RangeIncludesNode(range, node);
		}
		public bool NeedModification(NodeBase node) {
			CellRange range = Visitor.GetChangingRange();
			return RangeIntersectsNode(range, node);
		}
		public NodeBase GetGlobalArea() {
			CellRange range = Visitor.GetChangingRange();
			// Built from the changing range's top-left corner and its width and height.
			return new NodeBase(range.TopLeft.Column, range.TopLeft.Row, range.Width, range.Height);
		}  
		/// <summary>
		/// Ignores the old node and builds a new entry placed at cellRange, so the tree holds the
		/// moved bounds; cellRange must be non-null.
		/// </summary>
		protected Entry<T> ChangeItemRange(Entry<T> node, T cellRange) {
			changeFlag = true;
			return new Entry<T>(cellRange.TopLeft.Column, cellRange.TopLeft.Row, cellRange.Width, cellRange.Height, cellRange);
		}
		/// <summary>
		/// Records the range and tells the workbook that merged cells are about to be removed,
		/// without checking the range first. The tree entry itself is dropped when the caller
		/// returns null.
		/// </summary>
		protected void UnMergeSingleRangeWithoutChecks(CellRange item) {
			changeFlag = true;
			deletedRanges.Add(item);
			worksheet.Workbook.InternalAPI.OnBeforeMergedCellsRemoved(worksheet, item);
		}
	}
	/// <summary>
	/// Old and new position of a merged range moved by a removal, collected in ChangedRanges.
	/// </summary>
	public class CellRangePair {
		public CellRangePair(CellRange oldValue, CellRange newValue) {
			OldValue = oldValue;
			NewValue = newValue;
		}
		public CellRange OldValue { get; private set; }
		public CellRange NewValue { get; private set; }
	}
}
