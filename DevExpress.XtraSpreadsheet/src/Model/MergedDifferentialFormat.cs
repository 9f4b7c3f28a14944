/*
 * Builds a flattened, nullable view of a differential format (number format string, font, border
 * and fill) and reports which of those parts are still at their default. The public constructor
 * copies from a DifferentialFormat and sets only the parts whose apply flags are on: FirstFlags
 * control the number format and font, and SecondFlags control border and fill. Clone copies from
 * another merged instance, using the private constructor and a set of copy methods that check no
 * flags. Both paths write into the four info objects the private constructor creates, so each
 * instance has its own set.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Model {
	public class MergedDifferentialFormat : IMergedFormat {
		/// <summary>
		/// The four parts are created only in the private constructor and are not reassigned
		/// afterwards; copying only overwrites their properties.
		/// </summary>
		MergedFormatStringInfo formatString;
		MergedFontInfo font;
		MergedBorderInfo border;
		MergedFillInfo fill;
		MergedDifferentialFormat() {
			formatString = new MergedFormatStringInfo();
			font = new MergedFontInfo();
			border = new MergedBorderInfo();
			fill = new MergedFillInfo();
		}
		/// <summary>
		/// this() runs first, so the four parts exist before Guard rejects a null format and before
		/// CopyFrom fills them.
		/// </summary>
		public MergedDifferentialFormat(DifferentialFormat format) : this() {
			Guard.ArgumentNotNull(format, "format");
			CopyFrom(format);
		}
		#region Properties
		public MergedFormatStringInfo FormatString { get { return formatString; } }
		public MergedFontInfo Font { get { return font; } }
		public MergedBorderInfo Border { get { return border; } }
		public MergedFillInfo Fill { get { return fill; } }
		/// <summary>
		/// True only when all four parts pass their own test below. Each test looks at a subset of
		/// properties, so a font with only Name or Size set still counts as default.
		/// </summary>
		public bool IsDefault { get { return IsFormatStringDefault && IsFontDefault && IsBorderDefault && IsFillDefault; } }
		public bool IsFormatStringDefault { get { return FormatString.FormatString == null; } }
		/// <summary>
		/// Name and Size are not checked, and a color equal to DXColor.Empty counts the same as no
		/// color.
		/// </summary>
		public bool IsFontDefault { get { return Font.Bold == null && Font.Italic == null && Font.Underline == null && Font.StrikeThrough == null && (Font.Color == null || Font.Color == DXColor.Empty); } }
		/// <summary>
		/// Only the four outer line styles are looked at; colors, outline, diagonal and inside
		/// lines do not affect the result.
		/// </summary>
		public bool IsBorderDefault { get { return Border.LeftLineStyle == null && Border.RightLineStyle == null && Border.TopLineStyle == null && Border.BottomLineStyle == null; } }
		/// <summary>
		/// A default fill must have the Pattern fill type and no colors or pattern; any other
		/// FillType is never default.
		/// </summary>
		public bool IsFillDefault { get { return Fill.FillType == ModelFillType.Pattern && !HasForeColor && !HasBackColor && !HasPatternType; } }
		/// <summary>
		/// Null and DXColor.Empty both mean no color here, and the same holds for the back color
		/// below.
		/// </summary>
		public bool HasForeColor {
			get {
				Color? color = Fill.ForeColor;
				return color != null && color != DXColor.Empty;
			}
		}
		public bool HasBackColor {
			get {
				Color? color = Fill.BackColor;
				return color != null && color != DXColor.Empty;
			}
		}
		/// <summary>
		/// XlPatternType.None counts as no pattern, just like null.
		/// </summary>
		public bool HasPatternType {
			get {
				XlPatternType? patternType = Fill.PatternType;
				return patternType != null && patternType != XlPatternType.None;
			}
		}
		#endregion
		#region Clone
		/// <summary>
		/// The result gets its own four parts from the private constructor, and its gradient stops
		/// come from Clone rather than sharing the same reference.
		/// </summary>
		public MergedDifferentialFormat Clone() {
			MergedDifferentialFormat result = new MergedDifferentialFormat();
			result.CopyFrom(this);
			return result;
		}
		/// <summary>
		/// Copies every stored property with no flag checks, unlike the DifferentialFormat
		/// overloads further down.
		/// </summary>
		void CopyFrom(MergedDifferentialFormat other) {
			formatString.CopyFrom(other.FormatString.FormatString);
			CopyFontFrom(other.Font);
			CopyBorderFrom(other.Border);
			CopyFillFrom(other.Fill);
		}
		void CopyFontFrom(MergedFontInfo other) {
			font.Name = other.Name;
			font.Size = other.Size;
			font.Charset = other.Charset;
			font.Condense = other.Condense;
			font.Extend = other.Extend;
			font.Outline = other.Outline;
			font.SchemeStyle = other.SchemeStyle;
			font.Script = other.Script;
			font.Shadow = other.Shadow;
			font.Color = other.Color;
			font.Bold = other.Bold;
			font.Italic = other.Italic;
			font.StrikeThrough = other.StrikeThrough;
			font.Underline = other.Underline;
		}
		void CopyBorderFrom(MergedBorderInfo other) {
			border.Outline = other.Outline;
			border.BottomColor = other.BottomColor;
			border.BottomLineStyle = other.BottomLineStyle;
			border.BottomColorIndex = other.BottomColorIndex;
			border.TopColor = other.TopColor;
			border.TopLineStyle = other.TopLineStyle;
			border.TopColorIndex = other.TopColorIndex;
			border.LeftColor = other.LeftColor;
			border.LeftLineStyle = other.LeftLineStyle;
			border.LeftColorIndex = other.LeftColorIndex;
			border.RightColor = other.RightColor;
			border.RightLineStyle = other.RightLineStyle;
			border.RightColorIndex = other.RightColorIndex;
			border.DiagonalColor = other.DiagonalColor;
			border.DiagonalDownLineStyle = other.DiagonalDownLineStyle;
			border.DiagonalUpLineStyle = other.DiagonalUpLineStyle;
			border.DiagonalColorIndex = other.DiagonalColorIndex;
			border.VerticalColor = other.VerticalColor;
			border.VerticalLineStyle = other.VerticalLineStyle;
			border.VerticalColorIndex = other.VerticalColorIndex;
			border.HorizontalColor = other.HorizontalColor;
			border.HorizontalLineStyle = other.HorizontalLineStyle;
			border.HorizontalColorIndex = other.HorizontalColorIndex;
		}
		void CopyFillFrom(MergedFillInfo other) {
			fill.FillType = other.FillType;
			fill.ForeColor = other.ForeColor;
			fill.BackColor = other.BackColor;
			fill.PatternType = other.PatternType;
			// The gradient is copied into the existing GradientFill object instead of replacing
			// that object.
			CopyGradientFillFrom(fill.GradientFill, other.GradientFill);
		}
		void CopyGradientFillFrom(MergedGradientFill gradientFill, MergedGradientFill other) {
			CopyConvergenceFrom(gradientFill.Convergence, other.Convergence);
			gradientFill.Type = other.Type;
			gradientFill.Degree = other.Degree;
			// Stops are cloned here, whereas the IGradientFillInfo overload assigns the source's
			// stops as they are.
			gradientFill.GradientStops = other.GradientStops.Clone();
		}
		void CopyConvergenceFrom(MergedConvergence convergence, MergedConvergence other) {
			convergence.Left = other.Left;
			convergence.Right = other.Right;
			convergence.Top = other.Top;
			convergence.Bottom = other.Bottom;
		}
		#endregion
		/// <summary>
		/// If ApplyNumberFormat is off, the format string is left as the constructor made it.
		/// </summary>
		void CopyFrom(DifferentialFormat format) {
			if (format.FirstFlags.ApplyNumberFormat)
				formatString.FormatString = format.FormatString;
			CopyFontFrom(format.Font, format.FirstFlags);
			CopyBorderFrom(format.Border, format.SecondFlags);
			CopyFillFrom(format.Fill, format.SecondFlags);
		}
		/// <summary>
		/// Name and Size are copied whatever the flags say. The other flagged properties are copied
		/// only when their flag is on, and Charset, Condense, Extend, Outline, SchemeStyle, Script
		/// and Shadow are never read on this path.
		/// </summary>
		void CopyFontFrom(IRunFontInfo other, DifferentialFormatFirstFlags flags) {
			font.Name = other.Name;
			font.Size = other.Size;
			if (flags.ApplyFontColor)
				font.Color = other.Color;
			if (flags.ApplyFontBold)
				font.Bold = other.Bold;
			if (flags.ApplyFontItalic)
				font.Italic = other.Italic;
			if (flags.ApplyFontStrikeThrough)
				font.StrikeThrough = other.StrikeThrough;
			if (flags.ApplyFontUnderline)
				font.Underline = other.Underline;
		}
		/// <summary>
		/// With ApplyBorderFormat off, nothing is copied. Otherwise each side's color and line
		/// style follow their own flags, while the four side color indexes are copied
		/// unconditionally. Diagonal, vertical and horizontal lines are not read from the source.
		/// </summary>
		void CopyBorderFrom(IBorderInfo other, DifferentialFormatSecondFlags flags) {
			if (!flags.ApplyBorderFormat)
				return;
			if (flags.ApplyOutline)
				border.Outline = other.Outline;
			if (flags.ApplyBottomColor)
				border.BottomColor = other.BottomColor;
			if (flags.ApplyBottomLineStyle)
				border.BottomLineStyle = other.BottomLineStyle;
			border.BottomColorIndex = other.BottomColorIndex;
			if (flags.ApplyTopColor)
				border.TopColor = other.TopColor;
			if (flags.ApplyTopLineStyle)
				border.TopLineStyle = other.TopLineStyle;
			border.TopColorIndex = other.TopColorIndex;
			if (flags.ApplyLeftColor)
				border.LeftColor = other.LeftColor;
			if (flags.ApplyLeftLineStyle)
				border.LeftLineStyle = other.LeftLineStyle;
			border.LeftColorIndex = other.LeftColorIndex;
			if (flags.ApplyRightColor)
				border.RightColor = other.RightColor;
			if (flags.ApplyRightLineStyle)
				border.RightLineStyle = other.RightLineStyle;
			border.RightColorIndex = other.RightColorIndex;
		}
		/// <summary>
		/// The fill type and gradient are copied whatever the flags say. A pattern or color whose
		/// flag is off becomes XlPatternType.None or DXColor.Empty, which the Has... properties
		/// treat as absent.
		/// </summary>
		void CopyFillFrom(IFillInfo other, DifferentialFormatSecondFlags flags) {
			fill.FillType = other.FillType;
			fill.PatternType = flags.ApplyFillPatternType ? other.PatternType : XlPatternType.None;
			fill.BackColor = flags.ApplyFillBackColor ? other.BackColor : DXColor.Empty;
			// A background with no pattern is turned into a solid fill. For example, with
			// ApplyFillPatternType off and ApplyFillBackColor on with a red back color, the
			// pattern is first None and then becomes Solid. With ApplyFillBackColor off, the back
			// color is Empty and the pattern stays None.
			if (fill.PatternType == XlPatternType.None && (fill.BackColor == null || fill.BackColor != DXColor.Empty))
				fill.PatternType = XlPatternType.Solid;
			fill.ForeColor = flags.ApplyFillForeColor ? other.ForeColor : DXColor.Empty;
			CopyGradientFillFrom(fill.GradientFill, other.GradientFill);
		}
		void CopyGradientFillFrom(IGradientFillInfo gradientFill, IGradientFillInfo other) {
			CopyConvergenceFrom(gradientFill.Convergence, other.Convergence);
			gradientFill.Type = other.Type;
			gradientFill.Degree = other.Degree;
			gradientFill.GradientStops = other.GradientStops;
		}
		void CopyConvergenceFrom(IConvergenceInfo convergence, IConvergenceInfo other) {
			convergence.Left = other.Left;
			convergence.Right = other.Right;
			convergence.Top = other.Top;
			convergence.Bottom = other.Bottom;
		}
	}
}
