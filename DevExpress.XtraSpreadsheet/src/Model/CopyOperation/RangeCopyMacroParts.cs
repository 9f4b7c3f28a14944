/*
 * Handles the array formulas and charts found while a range is copied or cut, passing each action
 * to the copy part interfaces and the owner's offset calculation. The cut variants reuse the copy
 * logic when source and target are on different worksheets. On the same worksheet they override it
 * to move items instead of duplicating them.
 */
using System;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.Utils;
using DevExpress.Utils.Zip;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ArrayFormulaProcessorForRangeCopyOperation {
		#region Fields
		ITargetRangeCalculatorOwner owner;
		IRangeCopyArrayFormulaPart rangeCopy;
		#endregion
		public ArrayFormulaProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyArrayFormulaPart rangeCopy) {
			this.owner = rangeCopyOperation;
			this.rangeCopy = rangeCopy;
		}
		#region Properties

		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		protected IRangeCopyArrayFormulaPart RangeCopy { get { return rangeCopy; } }
		#endregion
		public virtual void Execute(RangeCopyInfo rangeInfo, ArrayFormula sourceArrayFormula) {
			CellRange sourceArrayFormulaFullRange = sourceArrayFormula.Range;
			CellRange targetBigRange = rangeInfo.TargetBigRange;
			// When the target is the source itself, the existing array formula is removed. It is
			// put back only if array formulas are to be copied.
			if (rangeInfo.SourceAndTargetEquals) {
				RangeCopy.RemoveSourceArrayFormula(sourceArrayFormulaFullRange);
				if (RangeCopy.ShouldCopyArrayFormulas) {
					RangeCopy.RetrieveSourceArrayFormula(sourceArrayFormula);
				}
			}
			else {
				// Otherwise one array formula is created for each target range, so pasting into
				// several ranges repeats it.
				foreach (CellRange targetRange in rangeInfo.TargetRanges) {
					RangeCopy.CreateTargetArrayFormula(sourceArrayFormula, targetRange);
				}
			}
		}
	}
	public class ArrayFormulaProcessorForRangeCutOperation : ArrayFormulaProcessorForRangeCopyOperation {
		public ArrayFormulaProcessorForRangeCutOperation(ITargetRangeCalculatorOwner rangeCopyOperation, IRangeCopyArrayFormulaPart rangeCopy)
			: base(rangeCopyOperation, rangeCopy) {
		}
		/// <summary>
		/// On one worksheet a cut creates a single array formula over the whole target. Pasting
		/// onto the source itself changes nothing.
		/// </summary>
		public override void Execute(RangeCopyInfo rangeInfo, ArrayFormula sourceArrayFormula) {
			if (Owner.IsEqualWorksheets) {
				if (rangeInfo.SourceAndTargetEquals)
					return;
				// The source array formula is removed first only for this intersection type
				// between the source and target ranges.
				if (rangeInfo.IntersectionType == SourceRangeIntersectsTargetRangeType.WithOffet_Case2OrEquals) {
					RangeCopy.RemoveSourceArrayFormulaCut(sourceArrayFormula.Range);
				}
				CellRange targetBigRange = rangeInfo.TargetBigRange;
				RangeCopy.CreateTargetArrayFormula(sourceArrayFormula, targetBigRange);
			}
			else {
				// Across worksheets a cut of an array formula behaves like a copy.
				base.Execute(rangeInfo, sourceArrayFormula);
			}
		}
	}
	public class ChartProcessorForRangeCopyOperation {
		#region Fields
		ITargetRangeCalculatorOwner owner;
		IRangeCopyChartPart rangeCopy;
		#endregion
		public ChartProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner owner, IRangeCopyChartPart rangeCopy) {
			this.owner = owner;
			this.rangeCopy = rangeCopy;
		}
		#region Properties

		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		public IRangeCopyChartPart RangeCopy { get { return rangeCopy; } }
		#endregion
		public virtual void Execute(RangeCopyInfo rangeInfo, Chart sourceChart) {
			// Each target range gets its own chart copy, placed by that range's offset from the
			// source.
			foreach (CellRange range in rangeInfo.TargetRanges) {
				CellPositionOffset targetRangeOffset = Owner.GetTargetRangeOffset(range);
				RangeCopy.CreateTargetChart(sourceChart, targetRangeOffset);
			}
		}
	}
	public class ChartProcessorForRangeCutOperation : ChartProcessorForRangeCopyOperation {
		public ChartProcessorForRangeCutOperation(ITargetRangeCalculatorOwner owner, IRangeCopyChartPart rangeCopy)
			: base(owner, rangeCopy) {
		}
		public override void Execute(RangeCopyInfo rangeInfo, Chart sourceChart) {
			// Across worksheets the source chart is removed and a copy is created for each target
			// range. On the same worksheet the chart is moved by the offset of the whole target.
			if (!Owner.IsEqualWorksheets) {
				RangeCopy.RemoveSourceChart(sourceChart);
				base.Execute(rangeInfo, sourceChart);
			}
			else {
				CellRange targetBigRange = rangeInfo.TargetBigRange;
				CellPositionOffset offset = Owner.GetTargetRangeOffset(targetBigRange);
				RangeCopy.MoveChart(sourceChart, offset);
			}
		}
	}
}
