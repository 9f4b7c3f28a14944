/*
 * Presents the gradient fill of a shape text range through the API's gradient-fill and
 * gradient-stop interfaces. Each getter checks validity and reads the first run's fill. Each
 * setter checks validity and then repeats the change on every run via ForEveryRunForChange. The
 * two rectangle-offset wrappers are created lazily and hold this object. Their validity is pushed
 * from SetIsValid, and they also compute it from this object.
 */
#region Using Directives
using DevExpress.Spreadsheet;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Office.Drawing;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextGradientFill
	class NativeShapeTextGradientFill : NativeShapeTextFillOutlineBase, ShapeGradientFill, GradientStopCollection {
		#region Fields
		/// <summary>
		/// Created on the first FillRect read and reused after that; it may be null when SetIsValid
		/// runs.
		/// </summary>
		NativeShapeTextGradientFillRectangleOffset nativeShapeTextGradientFillRectangleOffset;
		NativeShapeTextGradientTileRectangleOffset nativeShapeTextGradientTileRectangleOffset;
		#endregion
		public NativeShapeTextGradientFill(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange, forOutline) {
		}

		/// <summary>
		/// Valid only when a first run exists, its fill is Gradient, and IsMixed returns false. For
		/// example, a range whose first run uses a solid fill is invalid.
		/// </summary>
		protected override bool CalcIsValid() {
			DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
			return fisrtRunProperties != null && GetFill(fisrtRunProperties).FillType == DrawingFillType.Gradient && !IsMixed();
		}

		/// <summary>
		/// Pushes the new validity to whichever offset wrappers already exist. Wrappers that are
		/// not yet created are skipped.
		/// </summary>
		protected override void SetIsValid(bool value) {
			if (nativeShapeTextGradientFillRectangleOffset != null)
				nativeShapeTextGradientFillRectangleOffset.IsValid = value;
			if (nativeShapeTextGradientTileRectangleOffset != null)
				nativeShapeTextGradientTileRectangleOffset.IsValid = value;
		}

		#region ShapeGradientFill Members
		public bool RotateWithShape {
			get {
				CheckValid();
				return ((DrawingGradientFill)FirstFill).RotateWithShape;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((ion) => ((DrawingGradientFill)GetFill(ion)).RotateWithShape = value);
			}
		}
		public TileFlipType FlipType {
			get {
				CheckValid();
				return ((DrawingGradientFill)FirstFill).Flip;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((ion) => ((DrawingGradientFill)GetFill(ion)).Flip = value);
			}
		}
		/// <summary>
		/// Lazily creates the wrapper once, so repeated reads return the same instance.
		/// </summary>
		public ShapeRectangleOffset FillRect { get { return nativeShapeTextGradientFillRectangleOffset ?? (nativeShapeTextGradientFillRectangleOffset = new NativeShapeTextGradientFillRectangleOffset(this)); } }
		public ShapeGradientType GradientType {
			get {
				CheckValid();
				return (ShapeGradientType)((DrawingGradientFill)FirstFill).GradientType;
			}
		}
		public double Angle {
			get {
				CheckValid();
				// The model stores the angle as a fixed-point integer. The converter turns it into
				// the API's degree value, and the setter converts back once before applying the
				// result to every run.
				return DrawingValueConverter.FromPositiveFixedAngle(((DrawingGradientFill)FirstFill).Angle);
			}
			set {
				CheckValid();
				int modelValue = DrawingValueConverter.ToPositiveFixedAngle(value);
				NativeShapeTextRange.ForEveryRunForChange((ion) => ((DrawingGradientFill)GetFill(ion)).Angle = modelValue);
			}
		}
		public bool Scaled {
			get {
				CheckValid();
				return ((DrawingGradientFill)FirstFill).Scaled;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((ion) => ((DrawingGradientFill)GetFill(ion)).Scaled = value);
			}
		}
		public ShapeRectangleOffset TileRect { get { return nativeShapeTextGradientTileRectangleOffset ?? (nativeShapeTextGradientTileRectangleOffset = new NativeShapeTextGradientTileRectangleOffset(this)); } }
		/// <summary>
		/// Returns this same object viewed as the stop collection, so stop operations share its
		/// validity and its runs.
		/// </summary>
		public GradientStopCollection Stops { get { CheckValid(); return this; } }
		#endregion

		#region GradientStopCollection Members
		int GradientStopCollection.Count {
			get {
				CheckValid();
				return ((DrawingGradientFill)FirstFill).GradientStops.Count;
			}
		}
		/// <summary>
		/// Builds a new wrapper on every access. The index is not checked here; it is passed to the
		/// wrapper as it is.
		/// </summary>
		GradientStop GradientStopCollection.this[int index] {
			get {
				CheckValid();
				return new NativeShapeTextGradientStop(this, index);
			}
		}
		void GradientStopCollection.Add(double position, System.Drawing.Color color) {
			CheckValid();
			// A separate DrawingGradientStop is constructed inside the lambda for each run, so no
			// stop instance is shared between runs. Position goes through ToPercentage.
			NativeShapeTextRange.ForEveryRunForChange((c) => {
				DrawingGradientStop gstop = new DrawingGradientStop(DocumentModel);
				gstop.Color.OriginalColor.SetColorFromRGB(color);
				gstop.Position = DrawingValueConverter.ToPercentage(position);
				((DrawingGradientFill)GetFill(c)).AddGradientStop(gstop);
			});
		}
		/// <summary>
		/// The same index is removed from every run's stop list, which assumes the runs hold
		/// matching stop lists.
		/// </summary>
		void GradientStopCollection.RemoveAt(int index) {
			CheckValid();
			NativeShapeTextRange.ForEveryRunForChange((c) => {
				((DrawingGradientFill)GetFill(c)).GradientStops.RemoveAt(index);
			});
		}
		void GradientStopCollection.Clear() {
			CheckValid();
			NativeShapeTextRange.ForEveryRunForChange((c) => {
				((DrawingGradientFill)GetFill(c)).GradientStops.Clear();
			});
		}
		#endregion
	}
	#endregion
}
