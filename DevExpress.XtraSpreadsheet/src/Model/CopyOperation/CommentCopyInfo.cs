/*
 * Pairs a cell comment with its VML shape so both travel together through a copy; only the
 * constructor sets them.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using DevExpress.XtraSpreadsheet.Model;
	#region CommentCopyInfo
	public class CommentCopyInfo {
		public Comment Comment { get; private set; }
		public VmlShape VmlShape { get; private set; }
		public CommentCopyInfo(Comment comment, VmlShape vmlShape) {
			this.Comment = comment;
			this.VmlShape = vmlShape;
		}
	}
	#endregion
}
