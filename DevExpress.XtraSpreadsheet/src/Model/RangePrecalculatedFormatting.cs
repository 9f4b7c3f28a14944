/*
 * Resolves layout formatting for the cells of one range. AddTableFormatting records table
 * differential formats per cell key in preparedInfos, and AddConditionalFormatting registers
 * conditional formatting visitors. GetCellFormat takes the cell's stored key, or a fresh one using
 * the default cell format index. It fills in the cell's format index, formula flag and value type
 * and runs the visitors. It then looks the key up in the document-wide LayoutCellFormatCache and
 * merges a new formatting only on a miss. Table and conditional formatting must be registered
 * before GetCellFormat for them to affect the result.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Model;
namespace DevExpress.XtraSpreadsheet.Model {
    public class RangePrecalculatedFormatting {
        #region Fields
        readonly DocumentModel documentModel;
        readonly Dictionary<CellKey, PrecalculatedFormattingKey> preparedInfos;
        readonly List<ConditionalFormattingCalculationVisitor> conditionalFormats;
        readonly CellRange range;        
        readonly int defaultCellFormatIndex;
        #endregion
        public RangePrecalculatedFormatting(DocumentModel documentModel, CellRange range) {
            this.documentModel = documentModel;
            this.range = range;
            this.preparedInfos = new Dictionary<CellKey, PrecalculatedFormattingKey>();
            this.conditionalFormats = new List<ConditionalFormattingCalculationVisitor>();
            this.defaultCellFormatIndex = documentModel.StyleSheet.DefaultCellFormatIndex;
        }
        public PrecalculatedFormatting GetCellFormat(CellKey cellKey, ICell cell) {
            PrecalculatedFormattingKey key = PrepareFormattingKey(cell, cellKey);
            PrecalculatedFormatting result = PrepareFormatting(key);
            return result;
        }
        PrecalculatedFormattingKey PrepareFormattingKey(ICell cell, CellKey cellKey) {
			PrecalculatedFormattingKey key;
            if (!preparedInfos.TryGetValue(cellKey, out key))
                key = new PrecalculatedFormattingKey(defaultCellFormatIndex);
            // A null cell keeps the default format index and any table data, and no conditional
            // formatting is evaluated.
            if (cell != null) {
                key.CellFormatIndex = cell.FormatIndex;
                key.HasFormula = cell.HasFormula;
                key.ValueType = cell.Value.Type;
                ApplyConditionalFormatting(cell, key);
            }
            return key;
        }
        PrecalculatedFormatting PrepareFormatting(PrecalculatedFormattingKey formattingKey) {
            PrecalculatedFormatting format;
            // Keys that compare equal share one cached formatting. Only a miss runs
            // FormattingMerger, and its result is registered under this key.
            if (!documentModel.LayoutCellFormatCache.TryGetFormat(formattingKey, out format)) {
                format = CalculateFormatting(formattingKey);
                documentModel.LayoutCellFormatCache.Register(formattingKey, format);
            }
            return format;
        }
        /// <summary>
        /// A negative recorded priority means no rule has been recorded yet. Otherwise, a rule runs
        /// only when its priority number is lower. For example, with 3 recorded, a rule with
        /// priority 5 is skipped and one with priority 2 runs. A priority is recorded only when the
        /// visit returns true and the visitor has SaveCFPriority set.
        /// </summary>
        void ApplyConditionalFormatting(ICell cell, PrecalculatedFormattingKey formatKey) {
            int formatKeyCFPriority = formatKey.GetCFPriority();
            foreach (ConditionalFormattingCalculationVisitor conditionalFormattingHelper in conditionalFormats) {
                if (conditionalFormattingHelper.Range.ContainsCell(cell)) {
                    int currCFPriority = conditionalFormattingHelper.ConditionalFormatting.Priority;
                    if (formatKeyCFPriority < 0 || currCFPriority < formatKeyCFPriority) {
                        bool visitResult = conditionalFormattingHelper.ApplyConditionalFormatting(cell, formatKey);
                        if (visitResult && conditionalFormattingHelper.SaveCFPriority)
                            formatKey.SetCFPriority(currCFPriority);
                    }
                }
            }
        }
        /// <summary>
        /// A new merger is built for each miss because it keeps per-merge state and captures the
        /// style indexes when it is constructed.
        /// </summary>
        PrecalculatedFormatting CalculateFormatting(PrecalculatedFormattingKey formatKey) {
            FormattingMerger merger = new FormattingMerger(documentModel);
            return merger.MergeFormatting(formatKey);
        }
        /// <summary>
        /// The range is clipped to this object's range, and a range that does not overlap it is
        /// ignored. Cells in the clipped range that have no key get one using the default cell
        /// format index.
        /// </summary>
        internal void AddTableFormatting(CellRange formattingRange, int formatIndex) {
            formattingRange = formattingRange.Intersection(range);
            if (formattingRange == null)
                return;
            foreach (CellKey cellKey in formattingRange.GetAllCellKeysEnumerable()) {
                PrecalculatedFormattingKey rangeCellFormatInfo;
                if (!preparedInfos.TryGetValue(cellKey, out rangeCellFormatInfo)) {
                    rangeCellFormatInfo = new PrecalculatedFormattingKey(defaultCellFormatIndex);
                    preparedInfos.Add(cellKey, rangeCellFormatInfo);
                }
                rangeCellFormatInfo.SetTableFormatting(formatIndex);
            }
        }
        /// <summary>
        /// Visitors are evaluated in the order they are added.
        /// </summary>
        internal void AddConditionalFormatting(ConditionalFormattingCalculationVisitor cfHelper) {
            conditionalFormats.Add(cfHelper);
        }
    }
}
