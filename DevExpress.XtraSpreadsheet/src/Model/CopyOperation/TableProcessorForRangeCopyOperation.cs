/*
 * Decides whether a table inside a copied range gets a copy at the target. Calculate returns null
 * when the table is not wholly in the source, when source and target coincide, or when the source
 * comes first. It also returns null when an offset overlap would place the copy on the original,
 * or when the target cannot take a table. Otherwise it turns off an overlapping autofilter and
 * creates the copy.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System.Collections.Generic;
	#region TableProcessorForRangeCopyOperation
	public class TableProcessorForRangeCopyOperation {
		ITargetRangeCalculatorOwner owner;
		IRangeCopyTablePart rangeCopy;
		public TableProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyTablePart rangeCopy) {
			this.owner = rangeCopyOperation;
			this.rangeCopy = rangeCopy;
		}
		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		protected IRangeCopyTablePart RangeCopy { get { return rangeCopy; } }
		public virtual Table Calculate(RangeCopyInfo rangeInfo, Table sourceTable, ISet<string> existingTableNames) {
			CellRange sourceRange = rangeInfo.SourceRange;
			CellRange targetRange = rangeInfo.TargetBigRange;
			CellRange sourceTableRange = sourceTable.Range;
			if (!sourceRange.Includes(sourceTableRange))
				return null;
			CellRange targetTableRange = Owner.GetTargetObjectRange(sourceTableRange, targetRange) as CellRange;
			if (rangeInfo.SourceAndTargetEquals || rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.SourceRangeIsTheFirst)
				return null;
			if (rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals) {
				// The source check is already satisfied here, so this refuses copies overlapping
				// the original table unless the target also contains it.
				if (!targetRange.Includes(sourceTableRange) || !sourceRange.Includes(sourceTableRange)) {
					if (targetTableRange.Intersects(sourceTableRange))
						return null;
				}
			}
			if (!RangeCopy.CanInsert(targetTableRange))
				return null;
			DisableAutoFilterIfIntersects(targetTableRange);
			return rangeCopy.CreateTargetTable(sourceTable, targetTableRange, existingTableNames, targetRange);
		}
		/// <summary>
		/// Disables the sheet autofilter only when it is enabled and overlaps the target range.
		/// </summary>
		protected void DisableAutoFilterIfIntersects(CellRange targetObjectRange) {
			Worksheet worksheet = targetObjectRange.Worksheet as Worksheet;
			if (worksheet == null)
				return;
			SheetAutoFilter autofilter = worksheet.AutoFilter;
			if (autofilter.Enabled && autofilter.Range.Intersects(targetObjectRange))
				autofilter.Disable();
		}
	}
	#endregion
}
