/*
 * Maps the API's paragraph formatting properties for a shape text range onto model paragraph
 * properties. Each getter validates the range and reads only the first paragraph. It falls back to
 * a default (Left, 0 or left-to-right) when there is no paragraph or the relevant option flag is
 * unset. Each setter converts the API value to model form once, then passes a lambda to the
 * range's ForEveryParagraphForChange. Lengths use the workbook's unit conversions, while spacings
 * use the range's point conversions.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Spreadsheet.Charts;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextParagraphFormat

	class NativeShapeTextParagraphFormat : ShapeTextParagraphFormat {
		public NativeShapeTextParagraphFormat(NativeShapeTextRange nativeShapeTextRange) {
			this.NativeShapeTextRange = nativeShapeTextRange;
		}

		NativeShapeTextRange NativeShapeTextRange { get; }
		NativeWorkbook NativeWorkbook { get { return NativeShapeTextRange.NativeShapeText.NativeWorkbook; } }

		/// <summary>
		/// Validity belongs entirely to the range. This object has no state of its own to check.
		/// </summary>
		void CheckValid() {
			NativeShapeTextRange.CheckValid();
		}

		#region ShapeTextParagraphFormat interface

		public ShapeTextParagraphAlignment Alignment {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				// An unset alignment reports Left instead of whatever TextAlignment holds, so only
				// explicitly set alignments come through.
				if (firstParagraph != null && firstParagraph.ParagraphProperties.Options.HasTextAlignment)
					return (ShapeTextParagraphAlignment)firstParagraph.ParagraphProperties.TextAlignment;
				return ShapeTextParagraphAlignment.Left;
			}
			set {
				CheckValid();
				// Casts by numeric value between the API and model alignment enums, so their
				// members must line up.
				DrawingTextAlignmentType modelValue = (DrawingTextAlignmentType)value;
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.TextAlignment = modelValue);
			}
		}

		public float FirstLineIndent {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				// Indent is stored in model units and converted to the workbook's current units on
				// read.
				if (firstParagraph != null && firstParagraph.ParagraphProperties.Options.HasIndent)
					return NativeWorkbook.ModelUnitsToUnitsF(firstParagraph.ParagraphProperties.Indent);
				return 0;
			}
			set {
				CheckValid();
				// Converted once outside the lambda, so every paragraph receives the same model
				// value.
				float modelValue = NativeWorkbook.UnitsToModelUnitsF(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.Indent = modelValue);
			}
		}

		public int IndentLevel {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null && firstParagraph.ParagraphProperties.Options.HasTextIndentLevel)
					return firstParagraph.ParagraphProperties.TextIndentLevel;
				return 0;
			}
			set {
				CheckValid();
				// The level is copied without conversion or range checking here.
				int modelValue = value;
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.TextIndentLevel = modelValue);
			}
		}

		public float LeftIndent {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null && firstParagraph.ParagraphProperties.Options.HasLeftMargin)
					return NativeWorkbook.ModelUnitsToUnitsF(firstParagraph.ParagraphProperties.Margin.Left);
				return 0;
			}
			set {
				CheckValid();
				// Writes only the left margin and leaves the right margin of each paragraph
				// unchanged.
				float modelValue = NativeWorkbook.UnitsToModelUnitsF(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.Margin.Left = modelValue);
			}
		}

		public float RightIndent {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null && firstParagraph.ParagraphProperties.Options.HasRightMargin)
					return NativeWorkbook.ModelUnitsToUnitsF(firstParagraph.ParagraphProperties.Margin.Right);
				return 0;
			}
			set {
				CheckValid();
				float modelValue = NativeWorkbook.UnitsToModelUnitsF(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.Margin.Right = modelValue);
			}
		}

		public float SpacingBefore {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				// Unlike the indent properties there is no option-flag check.
				// GetSpacingBeforePoints supplies the point value, which the range then converts
				// back to API points.
				if (firstParagraph != null)
					return NativeShapeTextRange.ConvertModelPointsToPoints(firstParagraph.GetSpacingBeforePoints());
				return 0;
			}
			set {
				CheckValid();
				// The point value is converted to an integer model value once, before touching any
				// paragraph.
				int modelValue = NativeShapeTextRange.ConvertPointsToModelPoints(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => {
						// A zero spacing is stored as a 0 Percentage value, and any other amount
						// as Points. Setting 6 gives type Points with the converted 6, while
						// setting 0 gives type Percentage with value 0.
						if (modelValue == 0) {
							p.ParagraphProperties.Spacings.SpaceBefore.Value = modelValue;
							p.ParagraphProperties.Spacings.SpaceBefore.Type = DrawingTextSpacingValueType.Percentage;
						} else {
							p.ParagraphProperties.Spacings.SpaceBefore.Type = DrawingTextSpacingValueType.Points;
							p.ParagraphProperties.Spacings.SpaceBefore.Value = modelValue;
						}
					});
			}
		}

		public float SpacingAfter {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null)
					return NativeShapeTextRange.ConvertModelPointsToPoints(firstParagraph.GetSpacingAfterPoints());
				return 0;
			}
			set {
				CheckValid();
				// Follows the same zero-as-percentage rule as SpacingBefore, applied to
				// SpaceAfter.
				int modelValue = NativeShapeTextRange.ConvertPointsToModelPoints(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => {
						if (modelValue == 0) {
							p.ParagraphProperties.Spacings.SpaceAfter.Value = modelValue;
							p.ParagraphProperties.Spacings.SpaceAfter.Type = DrawingTextSpacingValueType.Percentage;
						} else {
							p.ParagraphProperties.Spacings.SpaceAfter.Type = DrawingTextSpacingValueType.Points;
							p.ParagraphProperties.Spacings.SpaceAfter.Value = modelValue;
						}
					});
			}
		}

		public float LineSpacing {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null)
					return NativeShapeTextRange.ConvertModelPointsToPoints(firstParagraph.GetLineSpacingPoints());
				return 0;
			}
			set {
				CheckValid();
				int modelValue = NativeShapeTextRange.ConvertPointsToModelPoints(value);
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => {
						// Line spacing follows the same rule, so setting 0 stores a 0 percentage
						// line spacing instead of 0 points.
						if (modelValue == 0) {
							p.ParagraphProperties.Spacings.Line.Value = modelValue;
							p.ParagraphProperties.Spacings.Line.Type = DrawingTextSpacingValueType.Percentage;
						} else {
							p.ParagraphProperties.Spacings.Line.Type = DrawingTextSpacingValueType.Points;
							p.ParagraphProperties.Spacings.Line.Value = modelValue;
						}
					});
			}
		}

		public ShapeTextReadingOrderType ReadingOrder {
			get {
				CheckValid();
				DrawingTextParagraph firstParagraph = NativeShapeTextRange.GetFirstParagraph();
				if (firstParagraph != null) {
					// Reads the RightToLeft flag directly, with no option check, so an unset flag
					// reads as left-to-right.
					if (!firstParagraph.ParagraphProperties.RightToLeft)
						return ShapeTextReadingOrderType.LeftToRight;
					return ShapeTextReadingOrderType.RightToLeft;
				}
				return ShapeTextReadingOrderType.LeftToRight;
			}
			set {
				CheckValid();
				// Any value other than RightToLeft, including out-of-range enum values, stores
				// false.
				bool modelValue = value == ShapeTextReadingOrderType.RightToLeft;
				NativeShapeTextRange.ForEveryParagraphForChange(
					p => p.ParagraphProperties.RightToLeft = modelValue);
			}
		}
		#endregion
	}
	#endregion
}
