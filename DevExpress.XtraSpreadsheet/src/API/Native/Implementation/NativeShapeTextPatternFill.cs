/*
 * Presents the pattern fill of a shape text range through the API pattern-fill interface. Validity
 * requires the first run's fill to be Pattern. Reads take the first run's fill, and writes are
 * repeated for every run in the range.
 */
#region Using Directives
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Office.Model;
using System.Drawing;
using DevExpress.Spreadsheet;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextPatternFill
	class NativeShapeTextPatternFill : NativeShapeTextFillOutlineBase, ShapePatternFill {
		public NativeShapeTextPatternFill(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange, forOutline) {
		}

		/// <summary>
		/// Invalid when there is no first run, when its fill is not Pattern, or when IsMixed
		/// returns true.
		/// </summary>
		protected override bool CalcIsValid() {
			DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
			return fisrtRunProperties != null && GetFill(fisrtRunProperties).FillType == DrawingFillType.Pattern && !IsMixed();
		}

		#region ShapePatternFill Members
		public Color ForegroundColor {
			get {
				CheckValid();
				// The getter returns FinalColor, while the setter writes OriginalColor through
				// SetColorFromRGB.
				return ((DrawingPatternFill)FirstFill).ForegroundColor.FinalColor;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingPatternFill)GetFill(c)).ForegroundColor.OriginalColor.SetColorFromRGB(value));
			}
		}
		public Color BackgroundColor {
			get {
				CheckValid();
				return ((DrawingPatternFill)FirstFill).BackgroundColor.FinalColor;
			}
			set {
				CheckValid();
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingPatternFill)GetFill(c)).BackgroundColor.OriginalColor.SetColorFromRGB(value));
			}
		}
		public ShapeFillPatternType PatternType {
			get {
				CheckValid();
				return (ShapeFillPatternType)((DrawingPatternFill)FirstFill).PatternType;
			}
			set {
				CheckValid();
				// Casts the API pattern enum to the model enum once, before the loop over the
				// runs.
				DrawingPatternType modelValue = (DrawingPatternType)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => ((DrawingPatternFill)GetFill(c)).PatternType = modelValue);
			}
		}
		#endregion
	}
	#endregion
}
