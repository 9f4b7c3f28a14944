/*
 * Two rectangle-offset wrappers for a text gradient fill: one maps the fill rectangle and the
 * other maps the tile rectangle. Both read from the first run's gradient fill and write the same
 * value to every run through the owning range. Both take their validity from the owning gradient
 * fill.
 */
#region Using Directives
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextGradientFillRectangleOffset
	class NativeShapeTextGradientFillRectangleOffset : NativeShapeTextRectangleOffsetBase {
		#region Fields
		readonly NativeShapeTextGradientFill fill;
		#endregion
		public NativeShapeTextGradientFillRectangleOffset(NativeShapeTextGradientFill fill) : base(fill.NativeShapeTextRange) {
			this.fill = fill;
		}

		protected override RectangleOffset ModelRectangleOffset {
			get {
				fill.CheckValid();
				return ((DrawingGradientFill)fill.FirstFill).FillRect;
			}
			set {
				fill.CheckValid();
				// Applying the value to every run keeps the fill rectangle identical across the
				// range.
				fill.NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingGradientFill)fill.GetFill(c)).FillRect = value);
			}
		}

		protected override bool CalcIsValid() {
			return fill.IsValid;
		}
	}
	#endregion

	#region NativeShapeTextGradientTileRectangleOffset
	/// <summary>
	/// Works the same way as the fill-rectangle wrapper, but targets TileRect instead of FillRect.
	/// </summary>
	class NativeShapeTextGradientTileRectangleOffset : NativeShapeTextRectangleOffsetBase {
		#region Fields
		readonly NativeShapeTextGradientFill fill;
		#endregion
		public NativeShapeTextGradientTileRectangleOffset(NativeShapeTextGradientFill fill) : base(fill.NativeShapeTextRange) {
			this.fill = fill;
		}

		protected override RectangleOffset ModelRectangleOffset {
			get {
				fill.CheckValid();
				return ((DrawingGradientFill)fill.FirstFill).TileRect;
			}
			set {
				fill.CheckValid();
				fill.NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingGradientFill)fill.GetFill(c)).TileRect = value);
			}
		}

		/// <summary>
		/// Also set directly by the owning fill's SetIsValid once this wrapper exists.
		/// </summary>
		protected override bool CalcIsValid() {
			return fill.IsValid;
		}
	}
	#endregion
}
