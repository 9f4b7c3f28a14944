/*
 * Holds four inset margins as plain floats with no range checks; CopyFrom overwrites each of them
 * from another instance.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlInsetData {
		#region LeftMargin
		public float LeftMargin { get; set; }
		#endregion
		#region TopMargin
		public float TopMargin { get; set; }
		#endregion
		#region RightMargin
		public float RightMargin { get; set; }
		#endregion
		#region BottomMargin
		public float BottomMargin { get; set; }
		#endregion
		/// <summary>
		/// Copies all four margins. Source must not be null.
		/// </summary>
		public void CopyFrom(VmlInsetData source) {
			// Floats are value types, so after copying, changing either instance leaves the other
			// unchanged.
			this.LeftMargin = source.LeftMargin;
			this.TopMargin = source.TopMargin;
			this.RightMargin = source.RightMargin;
			this.BottomMargin = source.BottomMargin;
		}
	}
}
