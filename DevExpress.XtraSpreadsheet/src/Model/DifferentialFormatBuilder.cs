/*
 * Turns a merged differential format, in which each property may be null, into an entry in the
 * document's differential format cache, and returns that entry's index. CreateFormat returns 0 for
 * a fully default merged format. Otherwise it clones the cache's default item. The number format,
 * font, border and fill steps then each store their sub-record in its own cache and set matching
 * apply flags on working copies of the two flag sets. Those flag copies are written back to the
 * format only at the end, just before the format is added to the cache.
 */
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class DifferentialFormatBuilder {
		/// <summary>
		/// Each builder instance serves exactly one merged format.
		/// </summary>
		public static int CreateFormat(DocumentModel documentModel, MergedDifferentialFormat mergedFormat) {
			DifferentialFormatBuilder builder = new DifferentialFormatBuilder(documentModel, mergedFormat);
			return builder.CreateFormat();
		}
		readonly DocumentModel documentModel;
		readonly MergedDifferentialFormat mergedFormat;
		/// <summary>
		/// These are working copies of the format's flag sets. Every Apply step edits them, and
		/// CreateFormatCore assigns them back before caching.
		/// </summary>
		DifferentialFormatFirstFlags firstFlags;
		DifferentialFormatSecondFlags secondFlags;
		private DifferentialFormatBuilder(DocumentModel documentModel, MergedDifferentialFormat mergedFormat) {
			Guard.ArgumentNotNull(documentModel, "documentModel");
			Guard.ArgumentNotNull(mergedFormat, "mergedFormat");
			this.documentModel = documentModel;
			this.mergedFormat = mergedFormat;
		}
		DocumentCache Cache { get { return documentModel.Cache; } }
		DifferentialFormatCache DifferentialFormatCache { get { return Cache.DifferentialFormatCache; } }
		public int CreateFormat() {
			// A fully default merged format yields index 0 and adds nothing to the cache.
			if(mergedFormat.IsDefault)
				return 0;
			// The default item is cloned so the edits below do not touch the cache's own item.
			DifferentialFormat format = DifferentialFormatCache.DefaultItem.Clone();
			return CreateFormatCore(format);
		}
		int CreateFormatCore(DifferentialFormat format) {
			this.firstFlags = format.FirstFlags.Clone();
			this.secondFlags = format.SecondFlags.Clone();
			ApplyNumberFormat(format, mergedFormat.FormatString.FormatString);
			ApplyFont(format, mergedFormat.Font);
			ApplyBorder(format, mergedFormat.Border);
			ApplyFill(format, mergedFormat.Fill);
			// The flags are assigned only after every Apply step, because each step may change
			// them.
			format.FirstFlags = firstFlags;
			format.SecondFlags = secondFlags;
			return DifferentialFormatCache.AddItem(format);
		}
		void ApplyNumberFormat(DifferentialFormat format, string formatString) {
			bool useDefaultFormat = mergedFormat.IsFormatStringDefault;
			// For a default format string the apply flag is off and the index is 0. Otherwise the
			// string is resolved through the data context, and the same number serves as both
			// index and id.
			firstFlags.ApplyNumberFormat = !useDefaultFormat;
			int numberFormatIndex = useDefaultFormat ? 0 : documentModel.DataContext.GetNumberFormatIndex(formatString);
			format.AssignNumberFormatIndex(numberFormatIndex);
			format.AssignNumberFormatId(numberFormatIndex);
		}
		void ApplyFont(DifferentialFormat format, MergedFontInfo mergedFont) {
			int fontInfoIndex = GetFontIndex(format, mergedFont);
			format.AssignFontIndex(fontInfoIndex);
		}
		int GetFontIndex(DifferentialFormat format, MergedFontInfo mergedFont) {
			// A default font turns off all five font apply flags and uses font index 0.
			if(mergedFormat.IsFontDefault) {
				DisableFontApplies();
				return 0;
			}
			else {
				// Only bold, italic, color, underline and strike-through are copied; name, size
				// and script stay as they are in the cloned default.
				RunFontInfo fontInfo = format.FontInfo.Clone();
				SetupFontInfo(fontInfo, mergedFont);
				return Cache.FontInfoCache.AddItem(fontInfo);
			}
		}
		void DisableFontApplies() {
			firstFlags.ApplyFontBold = false;
			firstFlags.ApplyFontItalic = false;
			firstFlags.ApplyFontColor = false;
			firstFlags.ApplyFontUnderline = false;
			firstFlags.ApplyFontStrikeThrough = false;
		}
		void SetupFontInfo(RunFontInfo fontInfo, MergedFontInfo mergedFont) {
			bool? bold = mergedFont.Bold;
			// Each apply flag mirrors HasValue. For example, Bold = null leaves ApplyFontBold
			// false and the cloned bold value unchanged.
			firstFlags.ApplyFontBold = bold.HasValue;
			if(bold.HasValue)
				fontInfo.Bold = bold.Value;
			bool? italic = mergedFont.Italic;
			firstFlags.ApplyFontItalic = italic.HasValue;
			if(italic.HasValue)
				fontInfo.Italic = italic.Value;
			Color? color = mergedFont.Color;
			firstFlags.ApplyFontColor = color.HasValue;
			if(color.HasValue)
				fontInfo.ColorIndex = GetColorIndex(color.Value);
			XlUnderlineType? underline = mergedFont.Underline;
			firstFlags.ApplyFontUnderline = underline.HasValue;
			if(underline.HasValue)
				fontInfo.Underline = underline.Value;
			bool? strikeThrough = mergedFont.StrikeThrough;
			firstFlags.ApplyFontStrikeThrough = strikeThrough.HasValue;
			if(strikeThrough.HasValue)
				fontInfo.StrikeThrough = strikeThrough.Value;
		}
		void ApplyBorder(DifferentialFormat format, MergedBorderInfo mergedBorder) {
			int borderInfoIndex = GetBorderIndex(format, mergedBorder);
			format.AssignBorderIndex(borderInfoIndex);
		}
		int GetBorderIndex(DifferentialFormat format, MergedBorderInfo mergedBorder) {
			if(mergedFormat.IsBorderDefault) {
				DisableBorderApplies();
				return 0;
			}
			else {
				// Resolves the merged border's colors into color cache indexes before they are
				// read below; this changes the merged border itself.
				mergedBorder.SetColorIndexes(documentModel);
				BorderInfo borderInfo = format.BorderInfo.Clone();
				SetupBorderInfo(borderInfo, mergedBorder);
				return Cache.BorderInfoCache.AddItem(borderInfo);
			}
		}
		void DisableBorderApplies() {
			// The outline and all six sides are switched off, so a default border contributes
			// nothing.
			secondFlags.ApplyOutline = false;
			SetBorderApplies(DifferentialFormatSecondFlags.LeftBorderAccessor, false);
			SetBorderApplies(DifferentialFormatSecondFlags.RightBorderAccessor, false);
			SetBorderApplies(DifferentialFormatSecondFlags.TopBorderAccessor, false);
			SetBorderApplies(DifferentialFormatSecondFlags.BottomBorderAccessor, false);
			SetBorderApplies(DifferentialFormatSecondFlags.VerticalBorderAccessor, false);
			SetBorderApplies(DifferentialFormatSecondFlags.HorizontalBorderAccessor, false);
		}
		void SetupBorderInfo(BorderInfo borderInfo, MergedBorderInfo mergedBorder) {
			bool? outline = mergedBorder.Outline;
			secondFlags.ApplyOutline = outline.HasValue;
			if(outline.HasValue)
				borderInfo.Outline = outline.Value;
			ApplyBorder(borderInfo, BorderInfo.LeftBorderAccessor, DifferentialFormatSecondFlags.LeftBorderAccessor, mergedBorder.LeftLineStyle, mergedBorder.LeftColorIndex);
			ApplyBorder(borderInfo, BorderInfo.RightBorderAccessor, DifferentialFormatSecondFlags.RightBorderAccessor, mergedBorder.RightLineStyle, mergedBorder.RightColorIndex);
			ApplyBorder(borderInfo, BorderInfo.TopBorderAccessor, DifferentialFormatSecondFlags.TopBorderAccessor, mergedBorder.TopLineStyle, mergedBorder.TopColorIndex);
			ApplyBorder(borderInfo, BorderInfo.BottomBorderAccessor, DifferentialFormatSecondFlags.BottomBorderAccessor, mergedBorder.BottomLineStyle, mergedBorder.BottomColorIndex);
			// Vertical and horizontal always receive None and 0. Both have values, so their apply
			// flags end up true with style None and color index 0.
			ApplyBorder(borderInfo, BorderInfo.VerticalBorderAccessor, DifferentialFormatSecondFlags.VerticalBorderAccessor, XlBorderLineStyle.None, 0);
			ApplyBorder(borderInfo, BorderInfo.HorizontalBorderAccessor, DifferentialFormatSecondFlags.HorizontalBorderAccessor, XlBorderLineStyle.None, 0);
		}
		void ApplyBorder(BorderInfo borderInfo, BorderInfoBorderAccessor borderInfoAccesor, BorderOptionsBorderAccessor borderOptionsAccessor, XlBorderLineStyle? style, int? colorIndex) {
			// A side is applied only when both style and color index are known. A style with a
			// null color leaves the side untouched and both of its apply flags false.
			bool hasStyle = style.HasValue && colorIndex.HasValue;
			if(hasStyle) {
				borderInfoAccesor.SetLineStyle(borderInfo, style.Value);
				borderInfoAccesor.SetColorIndex(borderInfo, colorIndex.Value);
			}
			SetBorderApplies(borderOptionsAccessor, hasStyle);
		}
		void SetBorderApplies(BorderOptionsBorderAccessor accessor, bool value) {
			// The line-style and color apply flags are always set together.
			accessor.SetApplyLineStyle(ref secondFlags, value);
			accessor.SetApplyColor(ref secondFlags, value);
		}
		void ApplyFill(DifferentialFormat format, MergedFillInfo mergedFill) {
			ModelFillType? fillType = mergedFill.FillType;
			// Without a fill type, the fill indexes and fill flags stay as they were cloned from
			// the default item.
			if(!fillType.HasValue)
				return;
			ModelFillType fillTypeValue = fillType.Value;
			secondFlags.FillType = fillTypeValue;
			// A pattern fill clears any gradient data. A gradient clears the pattern fill index
			// and its apply flags.
			if(fillTypeValue == ModelFillType.Pattern) {
				ApplyPatternFill(format, mergedFill);
				format.AssignGradientFillInfoIndex(0);
				format.AssignGradientStopInfoCollection(GradientStopInfoIndexCollection.Empty);
			}
			else {
				// This also clears HasVisibleFill, and SetupGradientFillInfo sets it back to true
				// afterwards, so the order matters.
				DisableFillApplies();
				format.AssignFillIndex(0);
				ApplyGradientFill(format, mergedFill.GradientFill);
			}
		}
		void ApplyPatternFill(DifferentialFormat format, MergedFillInfo mergedFill) {
			int fillInfoIndex = GetFillIndex(format, mergedFill);
			format.AssignFillIndex(fillInfoIndex);
		}
		int GetFillIndex(DifferentialFormat format, MergedFillInfo mergedFill) {
			// A default fill turns off the pattern apply flags and HasVisibleFill and uses fill
			// index 0.
			if(mergedFormat.IsFillDefault) {
				DisableFillApplies();
				return 0;
			}
			else {
				FillInfo fillInfo = format.FillInfo.Clone();
				SetupFillInfo(fillInfo, mergedFill);
				return Cache.FillInfoCache.AddItem(fillInfo);
			}
		}
		void DisableFillApplies() {
			secondFlags.ApplyFillForeColor = false;
			secondFlags.ApplyFillBackColor = false;
			secondFlags.ApplyFillPatternType = false;
			secondFlags.HasVisibleFill = false;
		}
		void SetupFillInfo(FillInfo fillInfo, MergedFillInfo mergedFill) {
			// Whether to apply a color comes from the merged format's Has flags, while the color
			// values come from the merged fill.
			bool applyForeColor = mergedFormat.HasForeColor;
			secondFlags.ApplyFillForeColor = applyForeColor;
			if(applyForeColor)
				fillInfo.ForeColorIndex = GetColorIndex(mergedFill.ForeColor.Value);
			bool applyBackColor = mergedFormat.HasBackColor;
			secondFlags.ApplyFillBackColor = applyBackColor;
			if(applyBackColor)
				fillInfo.BackColorIndex = GetColorIndex(mergedFill.BackColor.Value);
			bool hasPatternType = mergedFormat.HasPatternType;
			secondFlags.ApplyFillPatternType = hasPatternType;
			if(hasPatternType)
				fillInfo.PatternType = mergedFill.PatternType.Value;
			// Visibility is computed from the finished fill info together with the two color apply
			// flags.
			secondFlags.HasVisibleFill = fillInfo.CheckDifferentialHasVisibleFill(secondFlags.ApplyFillForeColor, secondFlags.ApplyFillBackColor);
		}
		void ApplyGradientFill(DifferentialFormat format, MergedGradientFill mergedGradientFill) {
			GradientFillInfo gradientFillInfo = format.GradientFillInfo.Clone();
			SetupGradientFillInfo(gradientFillInfo, mergedGradientFill);
			int gradientFillInfoIndex = Cache.GradientFillInfoCache.AddItem(gradientFillInfo);
			format.AssignGradientFillInfoIndex(gradientFillInfoIndex);
			format.AssignGradientStopInfoCollection(mergedGradientFill.GradientStops.Clone());
		}
		void SetupGradientFillInfo(GradientFillInfo gradientFillInfo, MergedGradientFill mergedGradientFill) {
			// Only gradient properties that have values overwrite the cloned defaults.
			ModelGradientFillType? type = mergedGradientFill.Type;
			if(type.HasValue)
				gradientFillInfo.Type = type.Value;
			double? degree = mergedGradientFill.Degree;
			if(degree.HasValue)
				gradientFillInfo.Degree = degree.Value;
			float? left = mergedGradientFill.Convergence.Left;
			if(left.HasValue)
				gradientFillInfo.Left = left.Value;
			float? right = mergedGradientFill.Convergence.Right;
			if(right.HasValue)
				gradientFillInfo.Right = right.Value;
			float? top = mergedGradientFill.Convergence.Top;
			if(top.HasValue)
				gradientFillInfo.Top = top.Value;
			float? bottom = mergedGradientFill.Convergence.Bottom;
			if(bottom.HasValue)
				gradientFillInfo.Bottom = bottom.Value;
			// A gradient fill always counts as visible.
			secondFlags.HasVisibleFill = true;
		}
		int GetColorIndex(Color color) {
			// Wraps an RGB color in a color model entry and returns that entry's position in the
			// color cache.
			ColorModelInfo info = ColorModelInfo.Create(color);
			return Cache.ColorModelInfoCache.GetItemIndex(info);
		}
	}
}
