/*
 * Layers the conditional formats that match one cell onto a display format that is being built up
 * for drawing. Init binds a worksheet, a cell position, the cell value and the list of matching
 * formatting indexes, so it must run before each Update. Update stores the target format and its
 * option flags and runs the base loop over that list. It then records the painted formats, calls
 * ClearIndexes and releases the target. Formula rules supply number format, alignment, font and
 * fill, while color scales supply only a back color.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region ConditionalFormatDisplayFormatUpdater
	public class ConditionalFormatDisplayFormatUpdater : ConditionalFormatUpdaterBase {
		/// <summary>
		/// These hold a value only while Update runs and are null the rest of the time.
		/// </summary>
		DisplayFormatAccumulator targetFormat;
		DisplayFormatOptions targetFlags;
		/// <summary>
		/// Positions in the worksheet's ConditionalFormattings collection; the base loop walks this
		/// list by position.
		/// </summary>
		List<int> cfIndexes;
		public void Init(Worksheet worksheet, CellPosition cellPosition, VariantValue cellValue, List<int> cfIndexes) {
			Init(worksheet, cellPosition, cellValue);
			this.cfIndexes = cfIndexes;
		}
		public void Update(DisplayFormatAccumulator targetFormat, DisplayFormatOptions targetFlags) {
			this.targetFormat = targetFormat;
			this.targetFlags = targetFlags;
			UpdateCore(cfIndexes.Count);
			targetFormat.PaintedCFInfo = GetPaintedCFInfo();
			ClearIndexes();
			// The references are released so the updater does not keep the caller's format alive
			// between calls.
			this.targetFormat = null;
			this.targetFlags = null;
		}
		public void Clear() {
			this.Worksheet = null;
			this.cfIndexes = null;
		}
		protected override void SetCurrentCFIndex(int index) {
			// Maps a loop position to a real formatting index; for example, with cfIndexes {4, 7},
			// position 1 makes the current index 7.
			this.CurrentCFIndex = cfIndexes[index];
		}
		protected override ConditionalFormatting GetConditionalFormatting(int index) {
			return Worksheet.ConditionalFormattings[index];
		}
		protected override bool ProcessFormulaCF(FormulaConditionalFormatting formatting) {
			DifferentialFormat differentialFormat = formatting.DifferentialFormatInfo;
			differentialFormat.UpdateNumberFormat(targetFormat, targetFlags);
			differentialFormat.UpdateAlignment(targetFormat.Alignment, targetFlags);
			UpdateFont(differentialFormat);
			UpdateFill(formatting.DifferentialFormatIndex, differentialFormat);
			// The rule's StopIfTrue flag is handed back to the base loop as the result.
			return formatting.StopIfTrue;
		}
		protected override bool ProcessColorScaleCF(ColorScaleConditionalFormatting formatting) {
			// A back color set by an earlier source wins, and the scale is not evaluated at all.
			if(targetFlags.HasPatternFillBackColor) 
				return false;
			DisplayPatternFill targetFill = targetFormat.Fill.PatternFill;
			System.Drawing.Color backColor = formatting.EvaluateColor(CellPosition, CellValue);
			// A transparent or empty result leaves the flag clear, so a later source can still
			// supply the back color.
			if(!DXColor.IsTransparentOrEmpty(backColor)) {
				targetFill.BackColor = backColor;
				targetFlags.HasPatternFillBackColor = true;
			}
			// Returns false whether or not a color was applied.
			return false;
		}
		void UpdateFont(DifferentialFormat sourceFormat) {
			sourceFormat.UpdateFont(targetFormat.Font, targetFlags);
			// Setting ApplyCFFontColor makes DisplayFont.GetTextColor prefer this font color over
			// a number format color.
			if(targetFlags.HasFontColor)
				targetFormat.Font.ApplyCFFontColor = true;
		}
		void UpdateFill(int sourceFormatIndex, DifferentialFormat sourceFormat) {
			DisplayFill targetFill = targetFormat.Fill;
			// A gradient is passed by its differential format index rather than by its fill data.
			if(sourceFormat.SecondFlags.FillType == ModelFillType.Gradient)
				targetFill.SetGradientFill(targetFlags, sourceFormatIndex, true);
			else
				UpdatePatternFill(targetFill.PatternFill, sourceFormat.FillInfo, sourceFormat.SecondFlags);
		}
		void UpdatePatternFill(DisplayPatternFill targetFill, FillInfo sourceFill, DifferentialFormatSecondFlags sourceFlags) {
			DocumentModel documentModel = Workbook;
			// This is captured before the color setters run, so it reflects only earlier sources.
			bool hasPatternFill = targetFlags.HasPatternFill;
			if(sourceFlags.ApplyFillForeColor)
				targetFill.SetForeColor(documentModel, targetFlags, sourceFill.ForeColorIndex, DXColor.Empty);
			if(sourceFlags.ApplyFillBackColor)
				targetFill.SetBackColor(documentModel, targetFlags, sourceFill.BackColorIndex, DXColor.Empty);
			if(sourceFlags.ApplyFillPatternType) {
				DevExpress.Export.Xl.XlPatternType patternType = sourceFill.PatternType;
				bool noFill = patternType == DevExpress.Export.Xl.XlPatternType.None;
				// A None pattern with no earlier pattern fill sets the type flag and both color
				// flags without setting any values, so later sources cannot paint a fill.
				if(noFill && !hasPatternFill) {
					targetFlags.HasPatternFillType = true;
					targetFlags.HasPatternFillForeColor = true;
					targetFlags.HasPatternFillBackColor = true;
				}
				if(!noFill) {
					// A visible pattern sets its type and passes an empty fore color.
					targetFill.SetPatternType(targetFlags, sourceFill.PatternType);
					targetFill.SetForeColor(targetFlags, DXColor.Empty);
				}
			}
		}
	}
	#endregion
}
