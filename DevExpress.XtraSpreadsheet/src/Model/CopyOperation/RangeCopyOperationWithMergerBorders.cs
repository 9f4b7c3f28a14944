/*
 * Range copy that copies only row and column content and merges border information into the target
 * format through a deferred merge. This replaces the base border copy.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region RangeCopyOperationWithMergerBorders
	public class RangeCopyOperationWithMergerBorders : RangeCopyOperation {
		public RangeCopyOperationWithMergerBorders(SourceTargetRangesForCopy ranges, ModelPasteSpecialFlags pasteSpecialOptions)
			: base(ranges, pasteSpecialOptions) {
		}
		/// <summary>
		/// Rows are copied before columns.
		/// </summary>
		public override void CopyContent(RangeCopyInfo rangeCopyInfo) {
			CopyRows(rangeCopyInfo);
			CopyColumns(rangeCopyInfo);
		}
		protected internal override void CopyBorders(CellFormatBase targetFormatOwner, CellFormatBase sourceFormatOwner) {
			// Passes target first and source second.
			CellFormatBase.BorderIndexAccessor.MergedDeferredInfo(targetFormatOwner, sourceFormatOwner);
		}
	}
	#endregion
}
