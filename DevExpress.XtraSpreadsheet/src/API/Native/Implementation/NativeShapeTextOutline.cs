/*
 * Exposes the outline of a shape text range as an API shape outline. Each getter reads the first
 * run's outline property and falls back to a fixed default when the first run is missing or the
 * property is unset. Each setter converts the API value to its model form once and writes it to
 * every run. Width moves between points and model units by way of EMUs, using the workbook's unit
 * converter.
 */
#region Using Directives
using System;
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Spreadsheet.Drawings;
#endregion
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextOutline
	class NativeShapeTextOutline : NativeShapeTextFillOutline, ShapeOutline {
		/// <summary>
		/// Passes true as the forOutline flag to the base class.
		/// </summary>
		public NativeShapeTextOutline(NativeShapeTextRange nativeShapeTextRange) : base(nativeShapeTextRange, true) { }

		#region ShapeOutline Members
		public double Width {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				// Returns 0 when there is no first run or no width is set.
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasWidth)
					return ConvertModelUnitsToPoints(fisrtRunProperties.Outline.Width);
				return 0;
			}
			set {
				CheckValid();
				// Accepts widths from 0 to 1584 points inclusive and rejects other values through
				// ValueChecker.
				ValueChecker.CheckValue(value, 0, 1584, "OutlineWidth");
				// Example: 1.5 points becomes 19050 EMU, which is then converted to model units.
				int modelValue = ConvertPointsToModelUnits(value);
				NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.Width = modelValue);
			}
		}
		public ShapeLineCompoundType CompoundType {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasCompoundType)
					return (ShapeLineCompoundType)fisrtRunProperties.Outline.CompoundType;
				// Single is the fallback when no compound type is set.
				return ShapeLineCompoundType.Single;
			}
			set {
				CheckValid();
				OutlineCompoundType modelValue = (OutlineCompoundType)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.CompoundType = modelValue);
			}
		}
		public ShapeLineDashing Dashing {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasDashing)
					return (ShapeLineDashing)fisrtRunProperties.Outline.Dashing;
				return ShapeLineDashing.Solid;
			}
			set {
				CheckValid();
				OutlineDashing modelValue = (OutlineDashing)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.Dashing = modelValue);
			}
		}
		public ShapeLineEndCapStyle CapType {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasEndCapStyle)
					return (ShapeLineEndCapStyle)fisrtRunProperties.Outline.EndCapStyle;
				return ShapeLineEndCapStyle.Flat;
			}
			set {
				CheckValid();
				OutlineEndCapStyle modelValue = (OutlineEndCapStyle)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.EndCapStyle = modelValue);
			}
		}
		public ShapeLineJoinStyle JoinType {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasLineJoinStyle)
					return (ShapeLineJoinStyle)fisrtRunProperties.Outline.JoinStyle;
				// Round is the fallback join style.
				return ShapeLineJoinStyle.Round;
			}
			set {
				CheckValid();
				LineJoinStyle modelValue = (LineJoinStyle)value;
				NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.JoinStyle = modelValue);
			}
		}
		public double MiterLimit {
			get {
				CheckValid();
				DrawingTextCharacterProperties fisrtRunProperties = NativeShapeTextRange.GetFirstProperties();
				if (fisrtRunProperties != null && fisrtRunProperties.Outline.HasMiterLimit)
					return DrawingValueConverter.FromPercentage(fisrtRunProperties.Outline.MiterLimit);
				// Returns 8 when no miter limit is set.
				return 8;
			}
			set {
				CheckValid();
				int modelValue = DrawingValueConverter.ToPercentage(value);
				// The limit is written only if the first run currently reads as a Miter join.
				// Otherwise the setter changes nothing.
				if (JoinType == ShapeLineJoinStyle.Miter) {
					NativeShapeTextRange.ForEveryRunForChange((c) => c.Outline.MiterLimit = modelValue);
				}
			}
		}
		#endregion
		private double ConvertModelUnitsToPoints(int value) {
			// Example: 25400 EMU becomes 2.0 points. Dividing by 12700d keeps the fractional part.
			return NativeShapeTextRange.NativeShapeText.NativeWorkbook.UnitConverter.Converter.ModelUnitsToEmu(value) / 12700d; // 12700 EMU in 1 point
		}
		private int ConvertPointsToModelUnits(double value) {
			// Example: 0.3 point times 12700 gives 3810 EMU. Math.Round handles fractional EMUs
			// before the cast to int.
			return NativeShapeTextRange.NativeShapeText.NativeWorkbook.UnitConverter.Converter.EmuToModelUnits((int)Math.Round(value * 12700));
		}

		/// <summary>
		/// The outline reports itself valid whatever fill type the runs have.
		/// </summary>
		protected override bool CalcIsValid() { return true; }
	}
	#endregion
}
