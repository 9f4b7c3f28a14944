/*
 * Holds a row index and a target height as a mutable pair for a row-resize command; neither value
 * is validated.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {

	#region ResizeRowCommandArgument
	public class ResizeRowCommandArgument {
		int rowIndex;
		float height;
		public int RowIndex { get { return rowIndex; } set { rowIndex = value; } }
		public float Height { get { return height; } set { height = value; } }
	}
	#endregion
}
