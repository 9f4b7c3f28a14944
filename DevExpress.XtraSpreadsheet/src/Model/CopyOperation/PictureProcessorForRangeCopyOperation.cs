/*
 * Places a copy of a source picture at each paste target during a range copy, shifted by the
 * offset the owner computes for that target range.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region PictureProcessorForRangeCopyOperation
	public class PictureProcessorForRangeCopyOperation {
		ITargetRangeCalculatorOwner owner;
		IRangeCopyPicturePart rangeCopy;
		public PictureProcessorForRangeCopyOperation(ITargetRangeCalculatorOwner owner, IRangeCopyPicturePart rangeCopy) {
			this.owner = owner;
			this.rangeCopy = rangeCopy;
		}
		protected ITargetRangeCalculatorOwner Owner { get { return owner; } }
		public IRangeCopyPicturePart RangeCopy { get { return rangeCopy; } }
		public virtual void Execute(RangeCopyInfo rangeInfo, Picture sourcePicture) {
			foreach (CellRange targetRange in rangeInfo.TargetRanges) {
				// One picture is created per target range, so pasting into three repeated blocks
				// yields three pictures.
				CellPositionOffset dest_offset = Owner.GetTargetRangeOffset(targetRange);
				RangeCopy.CreateTargetPicture(sourcePicture, dest_offset);
			}
		}
	}
	#endregion
}
