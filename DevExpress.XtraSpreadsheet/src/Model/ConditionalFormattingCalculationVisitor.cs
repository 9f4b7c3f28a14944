/*
 * Evaluates one conditional formatting rule against one cell at a time and records the outcome as
 * a differential format index in that cell's PrecalculatedFormattingKey.
 * ApplyConditionalFormatting stores the cell and key in fields and then calls
 * conditionalFormatting.Visit(this), which dispatches to the matching Visit overload. That
 * overload reads the stored cell and key, so calls on one instance must not overlap. Formula rules
 * apply the rule's own differential format. Color scales build and register a new differential
 * format that carries only a fill back color. Data bar and icon set rules change nothing here.
 */
using System;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
namespace DevExpress.XtraSpreadsheet.Model {
    public class ConditionalFormattingCalculationVisitor : IConditionalFormattingVisitor {
        #region Fields
        readonly Worksheet sheet;
        readonly ConditionalFormatting conditionalFormatting;
        readonly CellRange range;
        readonly bool saveCFPriority;
        const int InvalidSheetCFIndex = -1;
        readonly int inSheetCFIndex = InvalidSheetCFIndex;
        /// <summary>
        /// Per-call state set by ApplyConditionalFormatting and read by the Visit overloads.
        /// </summary>
        ICell currentCell;
        PrecalculatedFormattingKey currentFormatKey;
        #endregion
        public ConditionalFormattingCalculationVisitor(ConditionalFormatting conditionalFormatting, CellRange range, bool saveCFPriority) {
            this.sheet = conditionalFormatting.Sheet;
            this.range = range;
            this.conditionalFormatting = conditionalFormatting;
            this.saveCFPriority = saveCFPriority;
            if (conditionalFormatting.Type == ConditionalFormattingType.DataBar || conditionalFormatting.Type == ConditionalFormattingType.IconSet)
                this.inSheetCFIndex = sheet.ConditionalFormattings.IndexOf(conditionalFormatting);
        }
        #region Properties
        public CellRange Range { get { return range; } }
        public ConditionalFormatting ConditionalFormatting { get { return conditionalFormatting; } }
        public bool SaveCFPriority { get { return saveCFPriority; } }
        #endregion
        /// <summary>
        /// Returns true only when a formula rule matched; the caller uses this to decide whether to
        /// record the rule's priority on the key.
        /// </summary>
        public bool ApplyConditionalFormatting(ICell cell, PrecalculatedFormattingKey formatKey) {
            this.currentCell = cell;
            this.currentFormatKey = formatKey;
            return conditionalFormatting.Visit(this);
        }
        #region IConditionalFormattingVisitor
        public bool Visit(FormulaConditionalFormatting formatting) {
            if (formatting.Evaluate(currentCell.Position, currentCell.Value)) {
                ApplyCFFormat(conditionalFormatting.DifferentialFormatIndex);
                return true;
            }
            return false;
        }
        public bool Visit(ColorScaleConditionalFormatting formatting) {
            // A transparent or empty color leaves the key unchanged. Either way this returns
            // false, so a color scale never records a priority.
            Color color = formatting.EvaluateColor(currentCell.Position, currentCell.Value);
            if (!DXColor.IsTransparentOrEmpty(color))
                ApplyBackColor(color);
            return false;
        }
        public bool Visit(DataBarConditionalFormatting formatting) {
            return false;
        }
		public bool Visit(IconSetConditionalFormatting formatting) {
            return false;
        }
        #endregion
        void ApplyCFFormat(int formatIndex) {
            currentFormatKey.SetCFFormatIndex(formatIndex);
        }
        void ApplyBackColor(Color color) {
            int formatIndex = CreateDifferentialFormatWithBackColor(color);
            ApplyCFFormat(formatIndex);
        }
        /// <summary>
        /// Each call adds a new DifferentialFormat to the workbook's differential format cache and
        /// returns the index that AddItem gives back.
        /// </summary>
        int CreateDifferentialFormatWithBackColor(Color color) {
            DifferentialFormat format = new DifferentialFormat(sheet.Workbook);
            SetBackColorToDifferentialFormat(color, format);
            return sheet.Workbook.Cache.DifferentialFormatCache.AddItem(format);
        }
        void SetBackColorToDifferentialFormat(Color color, DifferentialFormat format) {
            int colorIndex = CreateFillInfoWithBackColor(color);
            format.AssignFillIndex(colorIndex);
            // The flags are copied to a local, changed, and assigned back so that the changed
            // flags are stored on the format.
            DifferentialFormatSecondFlags formatFlags = format.SecondFlags;
            formatFlags.ApplyFillBackColor = true;
            formatFlags.HasVisibleFill = true;
            format.SecondFlags = formatFlags;
        }
        int CreateFillInfoWithBackColor(Color color) {
            FillInfo fill = new FillInfo();
            int colorIndex;
            // The color becomes a ColorModelInfo cache index and is stored as the fill's back
            // color. The value returned is the fill's index in FillInfoCache, which the caller
            // assigns as the format's fill index.
            colorIndex = sheet.Workbook.Cache.ColorModelInfoCache.GetItemIndex(ColorModelInfo.Create(color));
            fill.BackColorIndex = colorIndex;
            return sheet.Workbook.Cache.FillInfoCache.AddItem(fill);
        }
    }
}
