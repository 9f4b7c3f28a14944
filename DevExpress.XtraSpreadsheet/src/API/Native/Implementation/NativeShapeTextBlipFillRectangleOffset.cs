/*
 * Wraps the fill rectangle of a text picture fill as an API rectangle offset. Reads take the first
 * run's blip fill. Writes go to the blip fill of every run in the owning range, and validity
 * simply mirrors the owning picture fill.
 */
#region Using Directives
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextBlipFillRectangleOffset
	class NativeShapeTextBlipFillRectangleOffset : NativeShapeTextRectangleOffsetBase {
		#region Fields
		readonly NativeShapeTextPictureFill fill;
		#endregion
		public NativeShapeTextBlipFillRectangleOffset(NativeShapeTextPictureFill fill) : base(fill.NativeShapeTextRange) {
			this.fill = fill;
		}

		protected override RectangleOffset ModelRectangleOffset {
			get {
				fill.CheckValid();
				// The cast holds only while the owning fill reports itself valid, which is why
				// CheckValid runs first.
				return ((DrawingBlipFill)fill.FirstFill).FillRectangle;
			}
			set {
				fill.CheckValid();
				// Each run gets the same offset value, so the runs stay uniform and later reads of
				// the first run stay representative.
				fill.NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)fill.GetFill(c)).FillRectangle = value);
			}
		}

		protected override bool CalcIsValid() {
			return fill.IsValid;
		}
	}
	#endregion
}
