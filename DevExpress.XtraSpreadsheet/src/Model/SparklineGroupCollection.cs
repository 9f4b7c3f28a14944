/*
 * Keeps a worksheet's sparkline groups in an undoable collection and keeps them consistent as
 * cells are inserted, removed, shifted or cleared. Insert and remove notifications go to each
 * group, and a group that reports it should go is dropped. Reference shifting rewrites a group's
 * or sparkline's expression only when the visitor reports a change. Lookups by range or by cell
 * return SparklinesForCopyInfo pairs, each holding a group and its matching sparklines.
 */
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class SparklineGroupCollection : UndoableCollection<SparklineGroup>, ISupportsResetState {
		public SparklineGroupCollection(Worksheet sheet)
			: base(sheet) {
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			RemoveCellMode mode = context.Mode;
			// In the default removal mode, groups are not notified at all.
			if (mode == RemoveCellMode.Default)
				return;
			// The loop walks backwards so that Remove does not shift the indices of groups not yet
			// visited.
			for (int i = this.Count - 1; i >= 0; i--) {
				SparklineGroup item = InnerList[i];
				if (item.OnRangeRemoving(context.Mode, context.Range))
					Remove(item);
			}
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			for (int i = this.Count - 1; i >= 0; i--)
				InnerList[i].OnRangeInserting(context.Mode, context.Range);
		}
		public void ShiftReferences(ReplaceThingsPRNVisitor walker) {
			foreach (SparklineGroup group in InnerList) {
				ParsedExpression newExpression = GetShiftedExpression(walker, group.Expression);
				if (newExpression != null)
					group.Expression = newExpression;
				foreach (ModelSparkline sparkline in group.Sparklines) {
					newExpression = GetShiftedExpression(walker, sparkline.Expression);
					if (newExpression != null)
						sparkline.Expression = newExpression;
				}
			}
		}
		/// <summary>
		/// Returns null when the formula is unchanged, so callers keep the existing expression
		/// object.
		/// </summary>
		ParsedExpression GetShiftedExpression(ReplaceThingsPRNVisitor walker, ParsedExpression expression) {
			ReplaceThingsVisitorResult result = walker.Process(expression);
			if (result.FormulaChanged)
				return result.Expression;
			return null;
		}
		public List<SparklinesForCopyInfo> GetIntersectedSparklines(CellRangeBase range) {
			List<SparklinesForCopyInfo> info = new List<SparklinesForCopyInfo>();
			foreach (SparklineGroup group in this) {
				List<ModelSparkline> intersectedSparklines = group.Sparklines.FindAll(range);
				if (intersectedSparklines.Count > 0)
					info.Add(new SparklinesForCopyInfo(group, intersectedSparklines));
			}
			return info;
		}
		public SparklineGroup TryGetSparklineGroup(CellPosition position) {
			List<SparklinesForCopyInfo> info = GetIntersectedSparkline(position);
			if (info.Count <= 0)
				return null;
			return info[0].Parent;
		}
		/// <summary>
		/// Stops at the first group holding a sparkline at the position, so the list has at most
		/// one entry.
		/// </summary>
		public List<SparklinesForCopyInfo> GetIntersectedSparkline(CellPosition position) {
			List<SparklinesForCopyInfo> info = new List<SparklinesForCopyInfo>();
			foreach (SparklineGroup group in this) {
				ModelSparkline sparkline = group.Sparklines.Find(position);
				if (sparkline != null) {
					info.Add(new SparklinesForCopyInfo(group, new List<ModelSparkline>() { sparkline }));
					break;
				}
			}
			return info;
		}
		public void ClearRange(CellRange range) {
			// Passing the current Count lets any group emptied by the clear be removed.
			ClearRange(range, this.Count);
		}
		/// <summary>
		/// Groups at indices at or beyond groupCountBeforeCopy are kept even when emptied. For
		/// example, with 3 groups before a copy and 5 now, groups 3 and 4 are never removed.
		/// Returns how many groups were removed.
		/// </summary>
		public int ClearRange(CellRange range, int groupCountBeforeCopy) {
			int removedSparklineGroups = 0;
			for (int i = this.Count - 1; i >= 0; i--) {
				SparklineGroup group = InnerList[i];
				SparklineCollection sparkllines = group.Sparklines;
				sparkllines.ClearRange(range);
				if (sparkllines.Count == 0 && i < groupCountBeforeCopy) {
					Remove(group);
					removedSparklineGroups++;
				}
			}
			return removedSparklineGroups;
		}
		#region ISupportsResetState members
		bool ISupportsResetState.IsDefaultState() {
			return Count == 0;
		}
		void ISupportsResetState.Reset() {
			ClearCore();
		}
		#endregion
		public override SparklineGroup DeserializeItem(IHistoryReader reader) {
			// Reads an Int32 key and resolves it through the reader; the as cast yields null if
			// the object is not a SparklineGroup.
			return reader.GetObject(reader.ReadInt32()) as SparklineGroup;
		}
	}
	public struct SparklinesForCopyInfo {
		public SparklinesForCopyInfo(SparklineGroup parent, List<ModelSparkline> intersectedSparklines)
			: this() {
			Parent = parent;
			IntersectedSparklines = intersectedSparklines;
		}
		public SparklineGroup Parent { get; private set; }
		public List<ModelSparkline> IntersectedSparklines { get; private set; }
	}
}
