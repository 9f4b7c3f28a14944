/*
 * Wraps the source rectangle of a text picture fill as an API rectangle offset. Reads come from
 * the first run's blip fill, and writes are applied to every run through the owning range.
 * Validity is taken from the owning picture fill, so this object stops working as soon as that
 * fill does.
 */
#region Using Directives
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextBlipFillSourceRectangleOffset
	class NativeShapeTextBlipFillSourceRectangleOffset : NativeShapeTextRectangleOffsetBase {
		#region Fields
		readonly NativeShapeTextPictureFill fill;
		#endregion
		public NativeShapeTextBlipFillSourceRectangleOffset(NativeShapeTextPictureFill fill) : base(fill.NativeShapeTextRange) {
			this.fill = fill;
		}

		protected override RectangleOffset ModelRectangleOffset {
			get {
				fill.CheckValid();
				// The cast to DrawingBlipFill relies on the owner's validity rule, which requires
				// the first run's fill type to be Blip.
				return ((DrawingBlipFill)fill.FirstFill).SourceRectangle;
			}
			set {
				fill.CheckValid();
				fill.NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)fill.GetFill(c)).SourceRectangle = value);
			}
		}

		protected override bool CalcIsValid() {
			return fill.IsValid;
		}
	}
	#endregion
}
