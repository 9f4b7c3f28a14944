/*
 * Handles a picture during a cut. Across worksheets it removes the source picture and creates
 * copies through the base per-target path. Within one worksheet it moves the existing picture by
 * the offset of the whole target block.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region PictureProcessorForRangeCutOperation
	public class PictureProcessorForRangeCutOperation : PictureProcessorForRangeCopyOperation {
		public PictureProcessorForRangeCutOperation(ITargetRangeCalculatorOwner owner, IRangeCopyPicturePart rangeCopy)
			: base(owner, rangeCopy) {
		}
		public override void Execute(RangeCopyInfo rangeInfo, Picture sourcePicture) {
			if (!Owner.IsEqualWorksheets) {
				RangeCopy.RemoveSourcePicture(sourcePicture);
				base.Execute(rangeInfo, sourcePicture);
				return;
			}
			CellRange targetRange = rangeInfo.TargetBigRange;
			CellPositionOffset dest_offset = Owner.GetTargetRangeOffset(targetRange);
			RangeCopy.MovePicture(sourcePicture, dest_offset);
		}
	}
	#endregion
}
