/*
 * Builds a layout-ready PrecalculatedFormatting (number format, alignment, font, fill, borders)
 * from a PrecalculatedFormattingKey by layering several formatting sources. The constructor
 * captures the indexes of the default cell format and the Normal style and prepares a default
 * formatting. MergeFormatting applies table differential formats first, then the cell's own
 * format, then conditional formats, then any deferred table fills, and finally Finish fills in
 * whatever is still missing. The appliedFill, previousPatternFill and previousPatternType fields
 * carry state between these steps within one merge, so an instance should serve one merge at a
 * time.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.TileLayout;
namespace DevExpress.XtraSpreadsheet.Model {
    public class FormattingMerger {
        #region Fields
        readonly DocumentModel documentModel;
        readonly DocumentCache cache;
        readonly CellFormatCache cellFormatCache;
        readonly DifferentialFormatCache differentialFormatCache;
        int defaultCellFormatIndex;
        /// <summary>
        /// Fill index of the default cell format, or -1 when that format uses a gradient fill. It
        /// is compared with cell fill indexes in ApplyCellFormatFill.
        /// </summary>
        int defaultFormatFillIndex;
        int defaultFormatFontIndex;
        /// <summary>
        /// Fill index of the Normal style, or -1 when that style uses a gradient fill. Once some
        /// earlier step has applied a fill, a cell fill equal to this index is ignored.
        /// </summary>
        int normalFillIndex;
        int normalFontIndex;
        RunFontInfo normalFontInfo;
        LayoutCellAlignment defaultFormatAlignment;
        PrecalculatedFormatting defaultFormatting;
        /// <summary>
        /// Set when any step applies a fill. If it is still false, Finish drops the fill.
        /// </summary>
        bool appliedFill;
        /// <summary>
        /// previousPatternFill holds the pattern fill that a gradient conditional fill replaced.
        /// previousPatternType holds the last non-None pattern type; conditional pattern fills use
        /// it to restore their pattern.
        /// </summary>
        LayoutCellPatternFill previousPatternFill;
        XlPatternType previousPatternType;
        #endregion
        public FormattingMerger(DocumentModel documentModel) {
            this.documentModel = documentModel;
            this.cache = documentModel.Cache;
            this.differentialFormatCache = documentModel.Cache.DifferentialFormatCache;
            this.cellFormatCache = documentModel.Cache.CellFormatCache;
            Initialize();
        }
        #region Initialization
        void Initialize() {
            defaultCellFormatIndex = documentModel.StyleSheet.DefaultCellFormatIndex;
            CellFormat defaultCellFormat = (CellFormat)cellFormatCache[defaultCellFormatIndex];
            this.defaultFormatAlignment = GetCellFormatAlignment(cache.CellAlignmentInfoCache[defaultCellFormat.AlignmentIndex]);
			this.defaultFormatFillIndex = defaultCellFormat.Flags.FillType == ModelFillType.Gradient ? -1 : defaultCellFormat.FillIndex;
            this.defaultFormatFontIndex = defaultCellFormat.FontIndex;
            // PrepareDefaultFormatting reads defaultFormatAlignment, defaultFormatFontIndex,
            // defaultFormatFillIndex and defaultCellFormatIndex, so those must be assigned before
            // this line.
            this.defaultFormatting = PrepareDefaultFormatting(defaultCellFormat);
            int normalStyleIndex = documentModel.StyleSheet.CellStyles.Normal.FormatIndex;
            CellStyleFormat normalStyle = (CellStyleFormat)documentModel.Cache.CellFormatCache[normalStyleIndex];
            this.normalFillIndex = normalStyle.Flags.FillType == ModelFillType.Gradient ? -1: normalStyle.FillIndex;
            this.normalFontIndex = normalStyle.FontIndex;
            this.normalFontInfo = cache.FontInfoCache[normalFontIndex];
        }
        PrecalculatedFormatting PrepareDefaultFormatting(CellFormat defaultCellFormat) {
            PrecalculatedFormatting format = new PrecalculatedFormatting();
            int numberFormatIndex = defaultCellFormat.NumberFormatIndex;
            format.NumberFormatIndex = numberFormatIndex;
            format.Alignment = GetAlignment(numberFormatIndex);
            format.Font = GetFont(cache.FontInfoCache[defaultFormatFontIndex]);
            format.Fill = GetFill(defaultCellFormat);
            ApplyCellBorders(format, cache.BorderInfoCache[defaultCellFormat.BorderIndex]);
            // FontInfo depends on the text rotation, so the alignment has to be set before this
            // line.
            format.FontInfo = format.Font.CreateFontInfo(documentModel, format.Alignment.TextRotation);
            return format;
        }
        LayoutCellAlignment GetAlignment(int numberFormatIndex) {
            // Working on a clone keeps Finish from altering the shared default alignment.
            LayoutCellAlignment alignment = defaultFormatAlignment.Clone();
            // Finishing with no value type and no formula makes the default alignment independent
            // of any particular cell.
            alignment.Finish(numberFormatIndex, VariantValueType.None, false, documentModel);
            return alignment;
        }
        LayoutCellFont GetFont(RunFontInfo sourceFont) {
            LayoutCellFont layoutCellFont = new LayoutCellFont();
            layoutCellFont.Initialize(sourceFont, documentModel);
            layoutCellFont.Finish(documentModel);
            return layoutCellFont;
        }
        LayoutCellFill GetFill(CellFormat defaultCellFormat) {
            LayoutCellFill fill = new LayoutCellFill();
            if (defaultCellFormat.Flags.FillType == ModelFillType.Gradient)
                fill.GradientFill = new DisplayGradientFill(defaultCellFormatIndex, false);
            else {
                fill.PatternFill = new LayoutCellPatternFill();
                fill.PatternFill.CellFormatUpdate(documentModel.Cache.FillInfoCache[defaultFormatFillIndex], false, documentModel);
            }
            return fill;
        }
        #endregion
        /// <summary>
        /// The order sets precedence. The cell format overrides table formats, and conditional
        /// formats override both. Deferred table entries apply their non-fill parts first, but
        /// their fills are applied after the conditional formats and replace the fill built so far.
        /// </summary>
        public PrecalculatedFormatting MergeFormatting(PrecalculatedFormattingKey formatKey) {
            PrecalculatedFormatting format = new PrecalculatedFormatting();
            InitializePrecalculatedFormatting(format);
            List<DifferentialFormat> deferredTableFormatting = ApplyTableFormat(format, formatKey);
            ApplyCellFormat(format, formatKey);
            ApplyCFFormat(format, formatKey);
            if(deferredTableFormatting != null)
                ApplyDeferredTableFormat(format, deferredTableFormatting);
            Finish(format, formatKey);
            return format;
        }
        #region InitializePrecalculatedFormatting
        /// <summary>
        /// Only the number format and fill are seeded here. Finish supplies alignment and font if
        /// no step sets them.
        /// </summary>
        void InitializePrecalculatedFormatting(PrecalculatedFormatting layoutFormat) {
            layoutFormat.NumberFormatIndex = defaultFormatting.NumberFormatIndex;
            layoutFormat.Fill = this.GetDefaultFormatFill();
            appliedFill = false;
        }
        /// <summary>
        /// previousPatternType starts as the default pattern type, or Solid when that type is None
        /// or the fill is a gradient. For a solid default, BackColor is set equal to ForeColor.
        /// </summary>
        LayoutCellFill GetDefaultFormatFill() {
            LayoutCellFill fill = defaultFormatting.Fill.Clone();
            LayoutCellPatternFill patternFill = fill.PatternFill;
            if (patternFill != null) {
                XlPatternType patternType = patternFill.PatternType;
                previousPatternType = (patternType != XlPatternType.None) ? patternType : XlPatternType.Solid;
                if (patternType == XlPatternType.Solid)
                    patternFill.BackColor = patternFill.ForeColor;
            } else {
                previousPatternType = XlPatternType.Solid;
            }
            return fill;
        }
        /// <summary>
        /// A gradient fill replaces any pattern fill. It refers back to the source format by index
        /// and records whether that format is a differential one.
        /// </summary>
        void SetGradientFill(LayoutCellFill fill, int formatIndex, bool isDifferential) {
            fill.GradientFill = new DisplayGradientFill(formatIndex, isDifferential);
            fill.PatternFill = null;
        }
        #endregion
        /// <summary>
        /// The font is always considered. Number format, alignment, fill and borders are taken from
        /// the cell format only when it is not the default cell format.
        /// </summary>
        void ApplyCellFormat(PrecalculatedFormatting format, PrecalculatedFormattingKey formatKey) {
            int cellFormatIndex = formatKey.CellFormatIndex;
            CellFormat sourceCellFormat = (CellFormat)cellFormatCache[cellFormatIndex];
            ApplyCellFormatFont(format, sourceCellFormat);
            if (cellFormatIndex != defaultCellFormatIndex) {
                format.NumberFormatIndex = sourceCellFormat.NumberFormatIndex;
                format.Alignment = GetCellFormatAlignment(cache.CellAlignmentInfoCache[sourceCellFormat.AlignmentIndex]);
                ApplyCellFormatFill(format, sourceCellFormat, cellFormatIndex);
                ApplyCellBorders(format, cache.BorderInfoCache[sourceCellFormat.BorderIndex]);
            }
        }
        LayoutCellAlignment GetCellFormatAlignment(CellAlignmentInfo sourceAlignment) {
            LayoutCellAlignment alignment = new LayoutCellAlignment();
            alignment.CellFormatUpdate(sourceAlignment);
            return alignment;
        }
        /// <summary>
        /// Some non-gradient fills are skipped. If a table fill was already applied, a cell fill
        /// equal to the Normal style's fill is skipped so the table fill shows through. Otherwise,
        /// a fill equal to the default fill is skipped because that fill is already in place.
        /// Skipped cases return before appliedFill is set.
        /// </summary>
        void ApplyCellFormatFill(PrecalculatedFormatting format, CellFormat cellFormat, int formatIndex) {
            if (cellFormat.Flags.FillType == ModelFillType.Gradient) {
                LayoutCellFill fill = format.GetOrCreateFill();
                SetGradientFill(fill, formatIndex, false);
            } else {
                if (appliedFill) {
                    if (cellFormat.FillIndex == normalFillIndex)
                        return;
                } else if (cellFormat.FillIndex == defaultFormatFillIndex)
                    return;
                LayoutCellFill fill = format.GetOrCreateFill();
                if (fill.PatternFill == null)
                    fill.PatternFill = new LayoutCellPatternFill();
                // appliedFill is passed so the pattern update knows whether it is layering over an
                // earlier fill.
                fill.PatternFill.CellFormatUpdate(cache.FillInfoCache[cellFormat.FillIndex], appliedFill, documentModel);
                fill.GradientFill = null;
            }
            appliedFill = true;
        }
        /// <summary>
        /// A cell using the default font changes nothing. With no font set yet, the cell font is
        /// used as is. If a table already set a font, the two are merged by
        /// ApplyCellFormatFontCore.
        /// </summary>
        void ApplyCellFormatFont(PrecalculatedFormatting format, CellFormat cellFormat) {
            int cellFormatFontIndex = cellFormat.FontIndex;
            if (cellFormatFontIndex == defaultFormatFontIndex)
                return;
            if (format.Font == null) {
                format.Font = new LayoutCellFont();
                format.Font.Initialize(cache.FontInfoCache[cellFormatFontIndex], documentModel);
            } else
                ApplyCellFormatFontCore(format.Font, cellFormat);
        }
        /// <summary>
        /// Merges the cell font into a table font, using a base font that decides which properties
        /// count as set by the cell. If the cell font equals the Normal font, the style font is the
        /// base when it differs; otherwise the cell adds nothing and the method returns. If the
        /// cell font differs from both the style font and the Normal font, both are passed as
        /// bases. In the remaining case the Normal font is the base. For example, cell font 5 with
        /// style and Normal font 2 takes the last path.
        /// </summary>
        void ApplyCellFormatFontCore(LayoutCellFont font, CellFormat cellFormat) {
            int cellFormatFontIndex = cellFormat.FontIndex;
            int styleFormatFontIndex = cellFormat.Style.FormatInfo.FontIndex;
            RunFontInfo styleFontInfo;
            bool isDifferent = cellFormatFontIndex != styleFormatFontIndex;
            if (cellFormatFontIndex == normalFontIndex)
                if (isDifferent)
                    styleFontInfo = cache.FontInfoCache[styleFormatFontIndex];
                else
                    return;
            else {
                if (isDifferent && styleFormatFontIndex != normalFontIndex) {
                    font.CellFormatUpdate(cache.FontInfoCache[cellFormatFontIndex], normalFontInfo, cache.FontInfoCache[styleFormatFontIndex], documentModel);
                    return;
                }
                styleFontInfo = normalFontInfo;
            }
            font.CellFormatUpdate(cache.FontInfoCache[cellFormatFontIndex], styleFontInfo, documentModel);
        }
        /// <summary>
        /// Outline sides are overwritten only when the source style is not None, so sides set
        /// earlier survive. The diagonal borders are always replaced.
        /// </summary>
        void ApplyCellBorders(PrecalculatedFormatting format, BorderInfo sourceBorder) {
            CellBordersInfo borders = format.GetOrCreateBorders();
            ApplyOutlineCellBorders(borders, sourceBorder);
            ApplyDiagonalBorders(borders, sourceBorder);
        }
        void ApplyOutlineCellBorders(CellBordersInfo borders, BorderInfo sourceBorder) {
            if (sourceBorder.LeftLineStyle != XlBorderLineStyle.None)
                borders.Left = SingleBorder.CreateCellSingleBorder(sourceBorder.LeftLineStyle, sourceBorder.LeftColorIndex);
            if (sourceBorder.RightLineStyle != XlBorderLineStyle.None)
                borders.Right = SingleBorder.CreateCellSingleBorder(sourceBorder.RightLineStyle, sourceBorder.RightColorIndex);
            if (sourceBorder.TopLineStyle != XlBorderLineStyle.None)
                borders.Top = SingleBorder.CreateCellSingleBorder(sourceBorder.TopLineStyle, sourceBorder.TopColorIndex);
            if (sourceBorder.BottomLineStyle != XlBorderLineStyle.None)
                borders.Bottom = SingleBorder.CreateCellSingleBorder(sourceBorder.BottomLineStyle, sourceBorder.BottomColorIndex);
        }
        void ApplyDiagonalBorders(CellBordersInfo borders, BorderInfo sourceBorder) {
            borders.DiagonalBorders = new DiagonalBorders(sourceBorder.DiagonalLineStyle, sourceBorder.DiagonalColorIndex,
                sourceBorder.DiagonalUp, sourceBorder.DiagonalDown);
        }
        /// <summary>
        /// A negative value marks a deferred table format stored as a bitwise complement; for
        /// example -4 means index 3. Alignment, font and number format are applied now for every
        /// entry. Fills of non-deferred entries are applied at once. Deferred entries are collected
        /// so their fill can be applied after the conditional formats. Returns null when no entry
        /// is deferred.
        /// </summary>
        List<DifferentialFormat> ApplyTableFormat(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
            List<DifferentialFormat> deferredTableFormatting = null;
            foreach (int value in formatKey.GetTableFormattingEnumerable()) {
                bool isDeferred = value < 0;
                int tableFormatIndex = isDeferred ? ~value : value;
                DifferentialFormat tableFormat = differentialFormatCache[tableFormatIndex];
                ApplyDifferentialFormat(layoutFormat, tableFormat, tableFormatIndex, false);
                if (isDeferred) { 
                    if (deferredTableFormatting == null)
                        deferredTableFormatting = new List<DifferentialFormat>();
                    deferredTableFormatting.Add(tableFormat);
                } else {
                    ApplyTableFill(layoutFormat, tableFormat);
                }
            }
            return deferredTableFormatting;
        }
        /// <summary>
        /// Clearing Fill before each deferred fill makes the table fill replace the cell and
        /// conditional fills instead of merging into them.
        /// </summary>
        void ApplyDeferredTableFormat(PrecalculatedFormatting layoutFormat, List<DifferentialFormat> deferredTableFormatting) {
            foreach (DifferentialFormat deferredformat in deferredTableFormatting) {
                if (deferredformat.SecondFlags.ApplyFillFormat) {
                    layoutFormat.Fill = null;
                    ApplyTableFill(layoutFormat, deferredformat);
                }
            }
        }
        /// <summary>
        /// A gradient table fill clears Fill entirely rather than building a gradient. A pattern
        /// fill merges into the current one with Solid as the restored pattern type. In both cases
        /// appliedFill is set.
        /// </summary>
        void ApplyTableFill(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat) {
            DifferentialFormatSecondFlags newFormatSecondFlags = sourceFormat.SecondFlags;
            if (newFormatSecondFlags.ApplyFillFormat) {
                if (newFormatSecondFlags.FillType == ModelFillType.Gradient)
                    layoutFormat.Fill = null;
                else {
                    LayoutCellFill fill = layoutFormat.GetOrCreateFill();
                    PatternFillUpdateFromDifferentialFormat(fill, cache.FillInfoCache[sourceFormat.FillIndex], newFormatSecondFlags, XlPatternType.Solid);
                }
                appliedFill = true;
            }
        }
        /// <summary>
        /// Conditional formats are applied in the order the key lists them, so a later one can
        /// override an earlier one.
        /// </summary>
        void ApplyCFFormat(PrecalculatedFormatting layoutFormat, PrecalculatedFormattingKey formatKey) {
            foreach (int formatIndex in formatKey.GetCFFormatIndexesEnumerable()) {
                DifferentialFormat sourceFormat = differentialFormatCache[formatIndex];
                ApplyDifferentialFormat(layoutFormat, sourceFormat, formatIndex, true);
                ApplyCFFill(layoutFormat, sourceFormat, formatIndex);
                ApplyCFBorders(layoutFormat, sourceFormat);
            }
        }
        /// <summary>
        /// When switching to a gradient, the current pattern fill is saved first. A later pattern
        /// fill restores that saved fill when the gradient removed it, then updates it using the
        /// remembered pattern type. Any resulting pattern type other than None becomes the new
        /// remembered type.
        /// </summary>
        void ApplyCFFill(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, int sourceFormatIndex) {
            DifferentialFormatSecondFlags sourceFlags = sourceFormat.SecondFlags;
            if (sourceFlags.ApplyFillFormat) {
                LayoutCellFill fill = layoutFormat.GetOrCreateFill();
                if (sourceFlags.FillType == ModelFillType.Gradient) {
                    previousPatternFill = fill.PatternFill;
                    SetGradientFill(fill, sourceFormatIndex, true);
                } else {
                    if (fill.PatternFill == null)
                        fill.PatternFill = previousPatternFill;
                    PatternFillUpdateFromDifferentialFormat(fill, cache.FillInfoCache[sourceFormat.FillIndex], sourceFlags, previousPatternType);
                    if (fill.PatternFill.PatternType != XlPatternType.None)
                        previousPatternType = fill.PatternFill.PatternType;
                }
                appliedFill = true;
            }
        }
        /// <summary>
        /// Only the sides whose apply flags are set are replaced, using the conditional-format
        /// border factory.
        /// </summary>
        void ApplyCFBorders(PrecalculatedFormatting layoutFormat, DifferentialFormat format) {
            DifferentialFormatSecondFlags sourceFlags = format.SecondFlags;
            if (!sourceFlags.ApplyBorderFormat)
                return;
            IBorderInfo sourceBorder = format.Border;
            CellBordersInfo borders = layoutFormat.GetOrCreateBorders();
            if (sourceFlags.ApplyLeftLineStyle)
                borders.Left = CreateCFSingleBorder(sourceBorder.LeftLineStyle, sourceBorder.LeftColorIndex);
            if (sourceFlags.ApplyRightLineStyle)
                borders.Right = CreateCFSingleBorder(sourceBorder.RightLineStyle, sourceBorder.RightColorIndex);
            if (sourceFlags.ApplyTopLineStyle)
                borders.Top = CreateCFSingleBorder(sourceBorder.TopLineStyle, sourceBorder.TopColorIndex);
            if (sourceFlags.ApplyBottomLineStyle)
                borders.Bottom = CreateCFSingleBorder(sourceBorder.BottomLineStyle, sourceBorder.BottomColorIndex);
        }
        SingleBorder CreateCFSingleBorder(XlBorderLineStyle style, int colorIndex) {
            return SingleBorder.CreateCFSingleBorder(style, colorIndex);
        }
        /// <summary>
        /// Covers alignment, font and number format. Callers handle fill and borders separately
        /// because table and conditional fills follow different rules.
        /// </summary>
        void ApplyDifferentialFormat(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, int formatIndex, bool isCF) {
            DifferentialFormatFirstFlags sourceFlags = sourceFormat.FirstFlags;
            ApplyDifferentialFormatAlignment(layoutFormat, sourceFormat, sourceFlags);
            ApplyDifferentialFormatFont(layoutFormat, sourceFormat, sourceFlags, isCF);
            if (sourceFlags.ApplyNumberFormat)
                layoutFormat.NumberFormatIndex = sourceFormat.NumberFormatIndex;
        }
        void ApplyDifferentialFormatAlignment(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, DifferentialFormatFirstFlags sourceFlags) {
            if (sourceFlags.ApplyAlignment) {
                // The alignment is replaced by a fresh one built from the differential data, not
                // merged with any alignment set earlier.
                layoutFormat.Alignment = new LayoutCellAlignment();
                layoutFormat.Alignment.DifferentialFormatUpdate(cache.CellAlignmentInfoCache[sourceFormat.AlignmentIndex], sourceFlags);
            }
        }
        void PatternFillUpdateFromDifferentialFormat(LayoutCellFill fill, FillInfo fillInfo, DifferentialFormatSecondFlags sourceFlags, XlPatternType restoredPatternType) {
            if (fill.PatternFill == null)
                fill.PatternFill = new LayoutCellPatternFill();
            fill.PatternFill.DifferentialFormatUpdate(fillInfo, sourceFlags, restoredPatternType, documentModel);
            fill.GradientFill = null;
        }
        void ApplyDifferentialFormatFont(PrecalculatedFormatting layoutFormat, DifferentialFormat sourceFormat, DifferentialFormatFirstFlags sourceFlags, bool isCF) {
            if (sourceFlags.ApplyFont) {
                // Cloning the default font lets the differential update change only the flagged
                // properties without touching the shared default.
                if (layoutFormat.Font == null)
                    layoutFormat.Font = defaultFormatting.Font.Clone();
                layoutFormat.Font.DifferentialFormatUpdate(sourceFormat.FontInfo, sourceFlags, documentModel, isCF);
            }
        }
        /// <summary>
        /// Alignment is finished with the merged number format and the key's value type and formula
        /// flag. A missing font is taken as a clone of the default, which was already finished in
        /// GetFont. If no step applied a fill, the fill is dropped, leaving Fill null.
        /// </summary>
        void Finish(PrecalculatedFormatting format, PrecalculatedFormattingKey formatKey) {
            VariantValueType valueType = formatKey.ValueType;
            bool hasFormula = formatKey.HasFormula;
            if (format.Alignment == null)
                format.Alignment = defaultFormatAlignment.Clone();
            format.Alignment.Finish(format.NumberFormatIndex, valueType, hasFormula, documentModel);
            LayoutCellFont font = format.Font;
            if (font == null) {
                font = defaultFormatting.Font.Clone();
                format.Font = font;
            }
            else
                font.Finish(documentModel);
            format.FontInfo = font.CreateFontInfo(documentModel, format.Alignment.TextRotation);
            if (format.Fill != null && !appliedFill)
                format.Fill = null;
        }
    }
}
