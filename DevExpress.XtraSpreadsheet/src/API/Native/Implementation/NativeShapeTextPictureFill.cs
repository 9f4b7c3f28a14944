/*
 * Presents the picture (blip) fill of a shape text range through the API picture-fill interfaces.
 * Validity requires the first run's fill to be Blip. Getters read the first run, and setters
 * convert once and then write to every run. Two lazily created wrappers expose the fill rectangle
 * and the source rectangle, and both take their validity from this object. Offsets are converted
 * between API units and model units through the workbook.
 */
#region Using Directives
using DevExpress.Office.Model;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextPictureFill
	class NativeShapeTextPictureFill : NativeShapeTextFillOutlineBase, ShapePictureFill {
		#region Fields
		/// <summary>
		/// Each wrapper is created on the first FillRect or SourceRect read and then reused.
		/// </summary>
		NativeShapeTextBlipFillRectangleOffset nativeShapeTextBlipFillRectangleOffset;
		NativeShapeTextBlipFillSourceRectangleOffset nativeShapeTextBlipFillSourceRectangleOffset;
		#endregion

		public NativeShapeTextPictureFill(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange, forOutline) {
		}

		protected override bool CalcIsValid() {
			DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
			// Invalid when there is no first run, when its fill is not Blip, or when IsMixed
			// returns true.
			return fisrtRunProperties != null && GetFill(fisrtRunProperties).FillType == DrawingFillType.Blip && !IsMixed();
		}

		#region ShapeComplexFill Members
		public bool RotateWithShape {
			get {
				CheckValid();
				return ((DrawingBlipFill)FirstFill).RotateWithShape;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).RotateWithShape = value);
			}
		}
		public TileFlipType FlipType {
			get {
				CheckValid();
				return ((DrawingBlipFill)FirstFill).TileFlip;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).TileFlip = value);
			}
		}
		/// <summary>
		/// Holds a reference to this fill, so the wrapper checks this object's validity on every
		/// access.
		/// </summary>
		public ShapeRectangleOffset FillRect { get { return nativeShapeTextBlipFillRectangleOffset ?? (nativeShapeTextBlipFillRectangleOffset = new NativeShapeTextBlipFillRectangleOffset(this)); } }
		public OfficeImage Image {
			get {
				CheckValid();
				// Read-only: no setter exists, so the image cannot be replaced through this
				// property.
				return ((DrawingBlipFill)FirstFill).Blip.Image;
			}
		}
		#endregion

		#region ShapePictureFill Members
		public bool Stretch {
			get {
				CheckValid();
				return ((DrawingBlipFill)FirstFill).Stretch;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).Stretch = value);
			}
		}
		public TileAlignType AlignType {
			get {
				CheckValid();
				// Casts the model RectangleAlignType to the API TileAlignType; the setter casts it
				// back.
				return (TileAlignType)((DrawingBlipFill)FirstFill).TileAlign;
			}
			set {
				CheckValid();
				RectangleAlignType modelValue = (RectangleAlignType)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).TileAlign = modelValue);
			}
		}
		public ShapeRectangleOffset SourceRect { get { return nativeShapeTextBlipFillSourceRectangleOffset ?? (nativeShapeTextBlipFillSourceRectangleOffset = new NativeShapeTextBlipFillSourceRectangleOffset(this)); } }
		public double ScaleX {
			get {
				CheckValid();
				// ScaleX and ScaleY are stored as model percentage integers and converted with
				// FromPercentage and ToPercentage.
				return DrawingValueConverter.FromPercentage(((DrawingBlipFill)FirstFill).ScaleX);
			}
			set {
				CheckValid();
				int modelValue = DrawingValueConverter.ToPercentage(value);
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).ScaleX = modelValue);
			}
		}
		public double ScaleY {
			get {
				CheckValid();
				return DrawingValueConverter.FromPercentage(((DrawingBlipFill)FirstFill).ScaleY);
			}
			set {
				CheckValid();
				int modelValue = DrawingValueConverter.ToPercentage(value);
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).ScaleY = modelValue);
			}
		}
		public double OffsetX {
			get {
				CheckValid();
				// Converts the stored model-unit offset into the workbook's current API units.
				return NativeShapeTextRange.NativeShapeText.NativeWorkbook.ModelUnitsToUnitsF(((DrawingBlipFill)FirstFill).OffsetX);
			}
			set {
				CheckValid();
				// The value narrows to float before conversion, and the cast to long drops any
				// fractional model units.
				long modelValue = (long)NativeShapeTextRange.NativeShapeText.NativeWorkbook.UnitsToModelUnitsF((float)value);
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).OffsetX = modelValue);
			}
		}
		public double OffsetY {
			get {
				CheckValid();
				return NativeShapeTextRange.NativeShapeText.NativeWorkbook.ModelUnitsToUnitsF(((DrawingBlipFill)FirstFill).OffsetY);
			}
			set {
				CheckValid();
				long modelValue = (long)NativeShapeTextRange.NativeShapeText.NativeWorkbook.UnitsToModelUnitsF((float)value);
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingBlipFill)GetFill(c)).OffsetY = modelValue);
			}
		}
		#endregion
	}
	#endregion
}
