/*
 * Builds a lookup that turns the runtime type of a history item into a fixed integer code, for use
 * by the rest of the ModelExporter partial class. CreateHistoryTypeCodes replaces the shared
 * historyTypeCodes field with a new Dictionary<Type, int> and adds one literal pair for each
 * directly listed type. It then calls RegisterUndoableCollectionHistoryItems once per element
 * type, passing a base number that is a multiple of ten. Lookups in this dictionary compare exact
 * Type objects, so each concrete class and each closed generic form needs an entry of its own. The
 * codes are literals scattered across the method rather than counted, so the numbering rules below
 * rest entirely on the numbers as written.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
    using DevExpress.Charts.Model;
    using DevExpress.Office.Layout;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Commands;
    using DevExpress.XtraSpreadsheet.Export;
    using DevExpress.XtraSpreadsheet.Import.OpenXml;
    using DevExpress.XtraSpreadsheet.Importer;
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.XtraSpreadsheet.Utils;
    public partial class ModelExporter {
        #region HistoryTypeCodes
        /// <summary>
        /// Runs straight through with no branches, so the map always holds the same pairs after it
        /// returns. It can fail only if Add is given a key that is already present, which throws
        /// ArgumentException, or if one of the helper calls throws. Entries are not listed in
        /// numeric order, and some numbers are not assigned here at all: 163, 177, 178, 212 to 227,
        /// 237 to 239, 311, 312, 321 to 325, 328 and 329. The next free code is therefore not
        /// simply one more than the code on the line above.
        /// </summary>
        void CreateHistoryTypeCodes() {
            // A new dictionary is created instead of clearing an old one, so a second call starts
            // from empty. That keeps the Add calls below from throwing on keys left over from an
            // earlier call. The field is assigned before the first Add, so every Add in this
            // method writes into this same instance. Dictionary<Type, int> uses the default
            // equality for Type, so a lookup succeeds only for the exact type given to typeof. An
            // instance of a derived class is not found under its base class's entry.
            this.historyTypeCodes = new Dictionary<Type, int>();
            // IndexChangedHistoryItem is registered twice with different enum type arguments: here
            // with code 330, and a few entries down with code 990. Each closed generic type is a
            // separate key. An item built over the spreadsheet model enum yields 330, one built
            // over the DrawingML enum yields 990, and a form with any other type argument is not
            // found. Both enums share the simple name DocumentModelChangeActions, so each argument
            // carries its namespace to select the intended one.
            this.historyTypeCodes.Add(typeof(Office.History.IndexChangedHistoryItem<XtraSpreadsheet.Model.DocumentModelChangeActions>), 330);
            // CompositeHistoryItem maps to 0, which is also default(int). Code that fetches a
            // value with TryGetValue must rely on the returned bool. For example,
            // TryGetValue(typeof(SomeUnlistedItem), out code) returns false and still leaves code
            // at 0, the same number a composite item yields. Treating a zero result as "not found"
            // would therefore misread composite items.
            this.historyTypeCodes.Add(typeof(Office.History.CompositeHistoryItem), 0);
            // Codes 59, 60 and 61 are placed ahead of code 1, while the matching page-break codes
            // 62 to 64 come much later. Entry order has no effect on lookups; it only decides
            // which Add throws first if a type is repeated. A lookup for
            // typeof(PageBreakRemoveAtHistoryItem) returns 60 no matter where that pair was added.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakInsertHistoryItem), 59);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakRemoveAtHistoryItem), 60);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakClearHistoryItem), 61);
            // The Office prefix is not a full namespace; C# resolves it by searching outward from
            // the enclosing namespace, which reaches DevExpress.Office. The XtraSpreadsheet prefix
            // used on other entries resolves the same way. A namespace or type named Office or
            // XtraSpreadsheet declared closer in would capture these names instead and change what
            // they bind to.
            this.historyTypeCodes.Add(typeof(Office.History.IndexChangedHistoryItem<Office.DrawingML.DocumentModelChangeActions>), 990);
            // The drawing types from here on take the unbroken run 1 to 38, one per entry, in line
            // order. Each code is a literal, so inserting a line here does not shift any other
            // code. The dictionary checks only keys for duplicates, never values. A new entry
            // given a number already in use, for example a second 5, is accepted without error,
            // and both types then produce the same code.
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipEmbeddedChangeHistoryItem), 1);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipLinkChangeHistoryItem), 2);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipCompressionStateHistoryItem), 3);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipImageChangeHistoryItem), 4);
            this.historyTypeCodes.Add(typeof(Office.Drawing.SourceRectangleHistoryItem), 5);
            this.historyTypeCodes.Add(typeof(Office.Drawing.FillRectangleHistoryItem), 6);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipFillInfoIndexChangeHistoryItem), 7);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingBlipTileInfoIndexChangeHistoryItem), 8);
            this.historyTypeCodes.Add(typeof(Office.Drawing.PatternTypePropertyChangedHistoryItem), 9);
            this.historyTypeCodes.Add(typeof(Office.Drawing.GradientStopPositionPropertyChangedHistoryItem), 10);
            this.historyTypeCodes.Add(typeof(Office.Drawing.GradientTileRectPropertyChangedHistoryItem), 11);
            this.historyTypeCodes.Add(typeof(Office.Drawing.GradientFillRectPropertyChangedHistoryItem), 12);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingFillPropertyChangedHistoryItem), 13);
            this.historyTypeCodes.Add(typeof(Office.Drawing.Scene3DVectorCoordinateChangeHistoryItem), 14);
            this.historyTypeCodes.Add(typeof(Office.Drawing.Scene3DPropertiesInfoIndexChangeHistoryItem), 15);
            this.historyTypeCodes.Add(typeof(Office.Drawing.Scene3DCameraRotationInfoIndexChangeHistoryItem), 16);
            this.historyTypeCodes.Add(typeof(Office.Drawing.Scene3DLightRigRotationInfoIndexChangeHistoryItem), 17);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingContainerEffectNameChangedHistoryItem), 18);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingContainerEffectTypeChangedHistoryItem), 19);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingContainerEffectHasEffectsListChangedHistoryItem), 20);
            this.historyTypeCodes.Add(typeof(Office.Drawing.ModelAdjustableRectHistoryItem), 21);
            // The text-related drawing entries continue the same run from 22 to 38, still one per
            // entry. SourceRectangleHistoryItem, set a few entries above, yields 5 and
            // DrawingTextRunTextPropertyChangedHistoryItem yields 22. The numbering between those
            // two advances by exactly one at every step, with no skipped values.
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextRunTextPropertyChangedHistoryItem), 22);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextFieldIdPropertyChangedHistoryItem), 23);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextFieldTypePropertyChangedHistoryItem), 24);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextFontStringChangedHistoryItem), 25);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextFontByteChangedHistoryItem), 26);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextParagraphInfoIndexChangeHistoryItem), 27);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextSpacingInfoIndexChangeHistoryItem), 28);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextParagraphPropertiesBulletChangedHistoryItem), 29);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextInsetChangeHistoryItem), 30);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextInsetHasValuesChangeHistoryItem), 31);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextBodyPropertiesText3DChangedHistoryItem), 32);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextBodyPropertiesAutoFitChangedHistoryItem), 33);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingStrokeUnderlineChangedHistoryItem), 34);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingUnderlineFillChangedHistoryItem), 35);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingLanguageChangedHistoryItem), 36);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextCharacterPropertiesBookmarkChangedHistoryItem), 37);
            this.historyTypeCodes.Add(typeof(Office.Drawing.DrawingTextParagraphOptionsChangedHistoryItem), 38);
            // These five types carry no namespace prefix. They resolve through the using
            // directives at the top of the file, so removing one of those directives breaks
            // compilation. So does adding a directive that brings in a second type with the same
            // simple name, because the reference becomes ambiguous. Their codes 39 to 43 continue
            // directly after the drawing run that ends at 38.
            this.historyTypeCodes.Add(typeof(DataComponentInfoAddHistoryItem), 39);
            this.historyTypeCodes.Add(typeof(SelectDataSourceHistoryItem), 40);
            this.historyTypeCodes.Add(typeof(ManageQueriesHistoryItem), 41);
            this.historyTypeCodes.Add(typeof(ManageRelationsHistoryItem), 42);
            this.historyTypeCodes.Add(typeof(ManageDataSourcesHistoryItem), 43);
            // Codes 44 to 48 go to types directly under the model namespace rather than its
            // History sub-namespace. The namespace written here is part of the key, because typeof
            // resolves to one specific type at compile time. A class with the same simple name in
            // another namespace would be a different key and would not be found under these codes.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.ChangeChartSeriesHistoryItem), 44);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.TableSavedDescriptionsHistoryItem), 45);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.TableSavedDescriptionsBeforeOperationHistoryItem), 46);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.ArrayFormulaRangeAndExpressionChangedHistoryItem), 47);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.ArrayFormulaRangeChangedHistoryItem), 48);
            // Types whose names begin with Pivot take 49 to 55 here, and others of that kind take
            // 903 to 910 further down. Keeping related types near each other in the source does
            // not keep their codes near each other. To see every code a feature uses, search the
            // whole method rather than one block of lines.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangePivotTableStyleInfoStyleNameHistoryItem), 49);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangePivotTableStyleInfoBooleanHistoryItem), 50);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MarkupPivotTablesForInvalidateFormatCacheHistoryItem), 51);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableStateHistoryItem), 52);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableResetFieldItemsHistoryItem), 53);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotCacheAddSharedItemHistoryItem), 54);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotCacheRemoveSharedItemHistoryItem), 55);
            // Codes 56 to 58 fill the numbers between the pivot entries and the page-break codes
            // 59 to 61 placed at the top of the method. Together, the entries from the beginning
            // up to this point cover every number from 0 to 58 exactly once.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CalculationIterationsEnabledHistoryItem), 56);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CalculationPrecisionAsDisplayedHistoryItem), 57);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MarkupDependentsForRecalculationHistoryItem), 58);
            // Codes 62 to 64 resume right after 61. Because those earlier page-break codes sit at
            // the very top, the numbers 59 to 64 are split between two places in the method even
            // though they form one consecutive range.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakRangeRemovingHistoryItem), 62);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakRangeInsertingHistoryItem), 63);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PageBreakCopyHistoryItem), 64);
            // The chart entries take the unbroken run 65 to 123, exactly one number per entry. A
            // code can be found by counting. Starting from ChartInsertedHistoryItem at 65,
            // AxisPositionPropertyChangedHistoryItem is sixteen entries later and yields 81.
            // ChartsRowColumnVisibilityChangedHistoryItem, the last entry of the run, yields 123.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartInsertedHistoryItem), 65);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartStylePropertyChangedHistoryItem), 66);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.LegendOverlayPropertyChangedHistoryItem), 67);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.LegendVisiblePropertyChangedHistoryItem), 68);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.LegendPositionPropertyChangedHistoryItem), 69);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.LegendEntryDeletePropertyChangedHistoryItem), 70);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ManualLayoutLeftPropertyChangedHistoryItem), 71);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ManualLayoutTopPropertyChangedHistoryItem), 72);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ManualLayoutWidthPropertyChangedHistoryItem), 73);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ManualLayoutHeightPropertyChangedHistoryItem), 74);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ManualLayoutTargetPropertyChangedHistoryItem), 75);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SurfaceOptionsThicknessPropertyChangedHistoryItem), 76);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PictureOptionsStackUnitPropertyChangedHistoryItem), 77);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ColorMapOverridePropertyChangedHistoryItem), 78);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ColorMapOverrideIsDefinedPropertyChangedHistoryItem), 79);
            // Many types here follow the same naming pattern, but each one still needs its own
            // entry. The lookup compares exact Type objects, so an item whose class derives from
            // AxisCrossesValuePropertyChangedHistoryItem would not be found under 80. Inheritance
            // gives no fallback; only a separate entry would.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisCrossesValuePropertyChangedHistoryItem), 80);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisPositionPropertyChangedHistoryItem), 81);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisTickLabelSkipPropertyChangedHistoryItem), 82);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisTickMarkSkipPropertyChangedHistoryItem), 83);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisMajorUnitPropertyChangedHistoryItem), 84);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AxisMinorUnitPropertyChangedHistoryItem), 85);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TitleOptionsOverlayPropertyChangedHistoryItem), 86);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartTextPropertyChangedHistoryItem), 87);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartTextPlainTextPropertyChangedHistoryItem), 88);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartTextRunTextPropertyChangedHistoryItem), 89);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartViewAxesPropertyChangedHistoryItem), 90);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartViewGapWidthPropertyChangedHistoryItem), 91);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BarChartOverlapPropertyChangedHistoryItem), 92);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BarChartShapePropertyChangedHistoryItem), 93);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartViewGapDepthPropertyChangedHistoryItem), 94);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartViewFirstSliceAnglePropertyChangedHistoryItem), 95);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RadarChartStylePropertyChangedHistoryItem), 96);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ScatterChartStylePropertyChangedHistoryItem), 97);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DoughnutChartHoleSizePropertyChangedHistoryItem), 98);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BubbleScalePropertyChangedHistoryItem), 99);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.OfPieSecondPieSizePropertyChangedHistoryItem), 100);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.OfPieSplitPosPropertyChangedHistoryItem), 101);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.OfPieSplitTypePropertyChangedHistoryItem), 102);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.InvertIfNegativePropertyChangedHistoryItem), 103);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SeriesIndexPropertyChangedHistoryItem), 104);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SeriesOrderPropertyChangedHistoryItem), 105);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SeriesArgumentsPropertyChangedHistoryItem), 106);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SeriesValuesPropertyChangedHistoryItem), 107);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BarSeriesShapePropertyChangedHistoryItem), 108);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PieSeriesExplosionPropertyChangedHistoryItem), 109);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SeriesSmoothPropertyChangedHistoryItem), 110);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BubbleSizePropertyChangedHistoryItem), 111);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.Bubble3DPropertyChangedHistoryItem), 112);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DataPointBubble3DPropertyChangedHistoryItem), 113);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DataPointExplosionPropertyChangedHistoryItem), 114);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MarkerSymbolPropertyChangedHistoryItem), 115);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MarkerSizePropertyChangedHistoryItem), 116);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DataLabelSeparatorPropertyChangedHistoryItem), 117);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ErrorBarsMinusPropertyChangedHistoryItem), 118);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ErrorBarsPlusPropertyChangedHistoryItem), 119);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ErrorBarsValuePropertyChangedHistoryItem), 120);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TrendlineNamePropertyChangedHistoryItem), 121);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartDataFormatCodePropertyChangedHistoryItem), 122);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChartsRowColumnVisibilityChangedHistoryItem), 123);
            // Codes 124 to 127 continue the run without a break. Names such as
            // DefinedIsHiddenChangeIsHiddenHistoryItem are used exactly as declared, and typeof
            // binds them at compile time. Renaming a class elsewhere therefore breaks this line at
            // build time rather than quietly changing a code.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DefinedNameChangeNameHistoryItem), 124);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DefinedNameChangeCommentHistoryItem), 125);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DefinedIsHiddenChangeIsHiddenHistoryItem), 126);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DefinedNameExpressionChangedHistoryItem), 127);
            // Conditional-formatting entries take 128 to 145. Two of them differ only by a
            // trailing 2 in the name and receive 144 and 145. Because each class is its own key,
            // similar names never share a code unless the same number is written twice.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingCellRangeHistoryItem), 128);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingColorChangeHistoryItem), 129);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingValueChangeHistoryItem), 130);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingFormatIndexChangeHistoryItem), 131);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingIndexChangeHistoryItem), 132);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingPriorityChangeHistoryItem), 133);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem), 134);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingAverageConditionHistoryItem), 135);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingExpressionConditionHistoryItem), 136);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingRangeConditionHistoryItem), 137);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingRankConditionHistoryItem), 138);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingSpecialConditionHistoryItem), 139);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingTextConditionHistoryItem), 140);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingTimePeriodConditionHistoryItem), 141);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingAverageStdDevHistoryItem), 142);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingRankRankHistoryItem), 143);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingValueBasedValueHistoryItem), 144);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConditionalFormattingValueBasedValue2HistoryItem), 145);
            // Hyperlink entries take 146 to 149, but HyperlinkChangeTargetUriHistoryItem jumps to
            // 911. The line after it then resumes at 150. A lookup for that type returns 911, not
            // the 150 its position in the list might suggest.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HyperlinkChangeDisplayTextHistoryItem), 146);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HyperlinkChangeTooltipTextHistoryItem), 147);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HyperlinkChangeReferenceHistoryItem), 148);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HyperlinkChangeIsExternalHistoryItem), 149);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HyperlinkChangeTargetUriHistoryItem), 911);
            // Drawing-object entries take 150 to 162, skip 163, and continue at 164. No entry in
            // this method uses 163, so the dictionary holds nothing for that number. Anything that
            // reads codes back cannot map 163 to a type through this map.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DrawingObjectIndexChangeHistoryItem), 150);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDrawingObjectStartingPositionHistoryItem), 151);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDrawingObjectEndingPositionHistoryItem), 152);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DrawingObjectMoveAbsoluteHistoryItem), 153);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDrawingObjectIdHistoryItem), 154);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDrawingObjectNameHistoryItem), 155);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PictureInsertedHistoryItem), 156);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PictureAtAbsoluteCoordinatesInsertedHistoryItem), 157);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DrawingRemoveAtHistoryItem), 158);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetZOrderHistoryItem), 159);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ZOrderNormalizeHistoryItem), 160);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.InvalidateAnchorDataByColumnHistoryItem), 161);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.InvalidateAnchorDataByRowHistoryItem), 162);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataWidthHistoryItem), 164);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataHeightHistoryItem), 165);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataCoordinateXHistoryItem), 166);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataCoordinateYHistoryItem), 167);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataAnchorTypeHistoryItem), 168);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SetAnchorDataResizingBehaviourHistoryItem), 169);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.InvalidateAnchorDataPropertiesHistoryItem), 170);
            // Connection-shape entries take 171 to 175 and ShapeInsertedHistoryItem takes 176. The
            // grouping entries then start at 179, leaving 177 and 178 unassigned in this method.
            // Comment entries continue at 181 to 187, still one per entry.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConnectionShapeStartConnectHistoryItem), 171);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConnectionShapeEndConnectHistoryItem), 172);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConnectionShapeStartDisconnectHistoryItem), 173);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConnectionShapeEndDisconnectHistoryItem), 174);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ConnectionShapeTypeHistoryItem), 175);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ShapeInsertedHistoryItem), 176);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.GroupShapesHistoryItem), 179);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.UngroupShapesHistoryItem), 180);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentChangeAuthorIdHistoryItem), 181);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentChangeReferenceHistoryItem), 182);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentChangeRunTextHistoryItem), 183);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentRunAddHistoryItem), 184);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentRunClearHistoryItem), 185);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentRunRemoveAtHistoryItem), 186);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CommentRunInsertHistoryItem), 187);
            // Sort, auto-filter and custom-filter entries take 188 to 199. The cell value and
            // formula entries that follow begin exactly at 200, so 0 to 211 is fully covered apart
            // from 163, 177 and 178.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeSortConditionSortReferenceHistoryItem), 188);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SortConditionDeleteHistoryItem), 189);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SortConditionInsertHistoryItem), 190);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeSortStateSortRangeHistoryItem), 191);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeAutoFilterRangeHistoryItem), 192);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AutoFilterColumnInsertHistoryItem), 193);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AutoFilterColumnDeleteHistoryItem), 194);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AutoFilterColumnIdHistoryItem), 195);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CustomFilterCriterionAndHistoryItem), 196);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CustomFilterInsertHistoryItem), 197);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CustomFilterRemoveHistoryItem), 198);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.FilterCriteriaFilterByBlankHistoryItem), 199);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellValueChangedHistoryItem), 200);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellFormulaChangedHistoryItem), 201);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellFormulaChangedOnSavedDataHistoryItem), 202);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellFormulaModifiedHistoryItem), 203);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellValueReplacedWithFormulaHistoryItem), 204);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellFormulaReplacedWithValueHistoryItem), 205);
            // Merge entries end the block at 211. The next entry jumps to 228, so 212 to 227 are
            // not assigned in this method. Row and column index entries then take 228 to 233, and
            // CellStyleFormatIndexChangeHistoryItem takes 234.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellMergeHistoryItem), 206);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellUnMergeHistoryItem), 207);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MergedCellCollectionRangeRemovedWithDelHistoryItem), 208);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MergedCellCollectionRangeInsertedWithDelHistoryItem), 209);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MergedCellCollectionRangeRemovedHistoryItem), 210);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MergedCellCollectionRangeInsertedWithoutDelHistoryItem), 211);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RowCellFormatIndexChangeHistoryItem), 228);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RowHeightIndexChangeHistoryItem), 229);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RowInfoIndexChangeHistoryItem), 230);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ColumnCellFormatIndexChangeHistoryItem), 231);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ColumnWidthIndexChangeHistoryItem), 232);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ColumnInfoIndexChangeHistoryItem), 233);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.CellStyleFormatIndexChangeHistoryItem), 234);
            // Data-validation entries take 235 and 236. The range entries after them start at 240,
            // leaving 237 to 239 unassigned in this method. From 240 the codes run unbroken up to
            // 310.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDataValidationRangeHistoryItem), 235);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeDataValidationExpressionHistoryItem), 236);
            // Entries with After in the name take 240 and 241, while those with Before take 244
            // and 246 to 247, with shift entries 242 and 243 between them. Similar names give no
            // numeric link between codes. Each code has to be read from its own line.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RangeInsertedAfterHistoryItem), 240);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RangeRemovedAfterHistoryItem), 241);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ShiftCellsUpHistoryItem), 242);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ShiftCellsDownHistoryItem), 243);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DocumentFormulasChangedBeforeHistoryItem), 244);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.DocumentFormulasChangedAfterHistoryItem), 245);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RangeRemovedBeforeHistoryItem), 246);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.RangeInsertedBeforeHistoryItem), 247);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AutoFilterColumnInfoIndexChangeHistoryItem), 248);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.AutoFilterColumnDifferentialFormatIndexChangeHistoryItem), 249);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.FormulaDataExpressionPropertyChangedHistoryItem), 250);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.VmlClientDataCameraPictureFormulaChangedHistoryItem), 251);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem), 252);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.VmlClientDataLinkedFormulaChangedHistoryItem), 253);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.VmlClientDataFormulaMacroChangedHistoryItem), 254);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ExternalLinkInsertHistoryItem), 255);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ExternalLinkRemovedHistoryItem), 256);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SharedFormulaRangeChangedHistoryItem), 257);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SharedFormulaExpressionChangedHistoryItem), 258);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SharedFormulaExpressionAndRangeChangedHistoryItem), 259);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SparklineGroupExpressionHistoryItem), 260);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SparklineGroupColorsHistoryItem), 261);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SparklineExpressionHistoryItem), 262);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SparklinePositionHistoryItem), 263);
            // ScenarioInputCellReferenceHistoryItem is declared directly under the model
            // namespace, not History. Its code 901 falls inside the 880 to 911 block, unlike the
            // 264 to 267 of its neighbours. A lookup for it returns 901, while the entries before
            // and after it stay in the two hundreds.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.IgnoredErrorRangeChangedHistoryItem), 264);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ScenarioRangeChangedHistoryItem), 265);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.ScenarioInputCellReferenceHistoryItem), 901);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HFPictureCollectionAddHistoryItem), 266);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.HFPictureCollectionRemoveHistoryItem), 267);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangingTableTotalsRowHistoryItem), 268);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeRowVisibilityChangedHistoryItem), 269);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeMovedHistoryItem), 270);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeBeforeCutRangeOperationHistoryItem), 271);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeAfterCutRangeOperationHistoryItem), 272);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeRowsInsertedHistoryItem), 273);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.BoundedRangeRowsRemovedHistoryItem), 274);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetColumnInsertedHistoryItem), 275);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetColumnRangeRemovedHistoryItem), 276);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetColumnsOffsetHistoryItem), 277);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetColumnStartIndexChangedHistoryItem), 278);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetColumnRangeClearedHistoryItem), 279);
            // SpreadsheetCellTagsRangeRemovedHistoryItem takes 320 even though its neighbours take
            // 280, 281 and then 282. The number 320 also sits just past the 313 to 319 run that
            // ends the table block further down. So the span from 313 to 320 is complete, though
            // its last number is placed here.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetCellTagsChangedHistoryItem), 280);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetCellTagsClearedHistoryItem), 281);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SpreadsheetCellTagsRangeRemovedHistoryItem), 320);
            // Codes continue at 282 right after 281, through EmptyOperationHistoryItem at 284.
            // Table entries then take 285 onward. Keys must stay unique even where the class names
            // are close, as with ChangeTableColumnNameHistoryItem at 289 and
            // ChangeTableColumnNamesHistoryItem at 290.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SharedFormulaAddHistoryItem), 282);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.SharedFormulaRemoveHistoryItem), 283);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.EmptyOperationHistoryItem), 284);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableInsertColumnHistoryItem), 285);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnRemoveAtHistoryItem), 286);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableRangeHistoryItem), 287);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableDisplayNameHistoryItem), 288);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableColumnNameHistoryItem), 289);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableColumnNamesHistoryItem), 290);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableHasHeadersPropertyHistoryItem), 291);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ChangeTableHasTotalsPropertyHistoryItem), 292);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnTotalsRowLabelHistoryItem), 293);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnTotalsRowFunctionHistoryItem), 294);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnFormulaHistoryItem), 295);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem), 296);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem), 297);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnCellFormatIndexChangeHistoryItem), 298);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnDifferentialFormatIndexChangeHistoryItem), 299);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableColumnInfoApplyFlagsIndexChangeHistoryItem), 300);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableInfoIndexChangeHistoryItem), 301);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableDifferentialFormatIndexChangeHistoryItem), 302);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableCellFormatIndexChangeHistoryItem), 303);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableBorderFormatIndexChangeHistoryItem), 304);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableApplyFlagsIndexChangeHistoryItem), 305);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleHistoryItem), 306);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleChangeNameHistoryItem), 307);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleChangeTableTypeHistoryItem), 308);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionAddHistoryItem), 309);
            // TableStyleCollectionRemoveHistoryItem takes 310 and the next entry takes 313.
            // Numbers 311 and 312 are therefore not assigned in this method. The 313 to 317 run
            // continues the table-style entries, followed by 318 and 319 for the two entries after
            // them.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionRemoveHistoryItem), 310);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionSetDefaultTableStyleHistoryItem), 313);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionSetDefaultPivotStyleHistoryItem), 314);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionHasDefaultTableStyleNameHistoryItem), 315);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.TableStyleCollectionHasDefaultPivotStyleNameHistoryItem), 316);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.MarkupTablesForInvalidateFormatCacheHistoryItem), 317);
            // These two types come from namespaces other than Model.History, and their fully
            // written names decide which types become keys. InputCellCollectionRemoveAtHistoryItem
            // at 319 closes the run that started at 282, apart from the skipped 311 and 312.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Internal.CustomCellInplaceEditorRangeChangedHistoryItem), 318);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.InputCellCollection.InputCellCollectionRemoveAtHistoryItem), 319);
            // Each generic collection item here is closed over bool and takes 331 to 336. Code 330
            // belongs to the IndexChangedHistoryItem entry at the top, so 330 to 344 is complete
            // but split across two places. A collection item closed over another type argument,
            // such as int, is a different Type and finds no code.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionSetValueHistoryItem<bool>), 331);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionSetRangeValueHistoryItem<bool>), 332);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionSetRangeHistoryItem<bool>), 333);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionInsertValueHistoryItem<bool>), 334);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionInsertRangeHistoryItem<bool>), 335);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.UndoableRleCollectionRemoveRangeHistoryItem<bool>), 336);
            // The ICell forms take 337 to 340 and the Row forms take 341 to 344, in the same
            // SetItem, Remove, ShiftDown, ShiftUp sequence. Matching operations therefore differ
            // by four: ShiftableCollectionSetItemHistoryItem<ICell> is 337 and
            // ShiftableCollectionIndexedAccessSetItemHistoryItem<Row> is 341. These are different
            // generic definitions, so each needs its own line.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionSetItemHistoryItem<ICell>), 337);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionRemoveHistoryItem<ICell>), 338);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionShiftDownHistoryItem<ICell>), 339);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionShiftUpHistoryItem<ICell>), 340);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionIndexedAccessSetItemHistoryItem<Row>), 341);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionIndexedAccessRemoveHistoryItem<Row>), 342);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionIndexedAccessShiftDownHistoryItem<Row>), 343);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Utils.ShiftableCollectionIndexedAccessShiftUpHistoryItem<Row>), 344);
            // The Action entries take 880 to 895 here. Every number from 880 to 911 is assigned,
            // but the pairs are scattered across the method. Codes 896 and 897 and also 902 appear
            // near the end, 898 to 900 appear just below, 901 sits among the scenario entries and
            // 911 among the hyperlink entries. A new code in that block has to avoid all of them.
            this.historyTypeCodes.Add(typeof(Office.History.ActionIntHistoryItem), 880);
            this.historyTypeCodes.Add(typeof(Office.History.ActionUIntHistoryItem), 881);
            this.historyTypeCodes.Add(typeof(Office.History.ActionNullableIntHistoryItem), 882);
            this.historyTypeCodes.Add(typeof(Office.History.ActionLongHistoryItem), 883);
            this.historyTypeCodes.Add(typeof(Office.History.ActionNullableLongHistoryItem), 884);
            this.historyTypeCodes.Add(typeof(Office.History.ActionStringHistoryItem), 885);
            this.historyTypeCodes.Add(typeof(Office.History.ActionBooleanHistoryItem), 886);
            this.historyTypeCodes.Add(typeof(Office.History.ActionByteHistoryItem), 887);
            this.historyTypeCodes.Add(typeof(Office.History.ActionFloatHistoryItem), 888);
            this.historyTypeCodes.Add(typeof(Office.History.ActionDoubleHistoryItem), 889);
            this.historyTypeCodes.Add(typeof(Office.History.ActionAdjustableCoordinateHistoryItem), 890);
            this.historyTypeCodes.Add(typeof(Office.History.ActionAdjustableAngleHistoryItem), 891);
            this.historyTypeCodes.Add(typeof(Office.History.ActionAdjustablePointHistoryItem), 892);
            // These three Action entries come from the model History namespace rather than
            // Office.History. The namespace written in typeof decides which class becomes the key.
            // Their codes 893 to 895 carry on the run from the Office entries just above.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ActionPivotCacheHistoryItem), 893);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ActionCellRangeHistoryItem), 894);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.ActionParsedExpressionHistoryItem), 895);
            // Form-control entries take 898 to 900. They come after 895 but leave 896 and 897 for
            // the two shape-path entries further down, and the three together fill 895 to 900.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.FormControlPropertiesFormulaMacroHistoryItem), 898);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.FormControlPropertiesListItemsSourceRangeFormulaHistoryItem), 899);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.FormControlPropertiesLinkedFormulaHistoryItem), 900);
            // Pivot-location and pivot-cache entries take 903 to 910, one per entry. Together with
            // 911 for the hyperlink target entry, they complete the block that began at 880.
            // ScenarioInputCellReferenceHistoryItem at 901 and PictureFormulaHistoryItem at 902
            // fill the two numbers just before this run.
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableLocationShiftRangeHistoryItem), 903);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableLocationRangeHistoryItem), 904);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableLocationPageFieldsRangeHistoryItem), 905);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotTableLocationWholeRangeHistoryItem), 906);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotCacheRefreshedDateHistoryItem), 907);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotCacheRangeGroupByHistoryItem), 908);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotDataFieldSubtotalHistoryItem), 909);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.History.PivotDataFieldShowDataAsHistoryItem), 910);
            // Codes 896 and 897 fill the hole between 895 and 898, and PictureFormulaHistoryItem
            // at 902 fills the one between 901 and 903. Because these are added last, a new code
            // in the 880 block chosen by reading only the earlier run there would collide with one
            // of them. The dictionary would accept that duplicate value without any error.
            this.historyTypeCodes.Add(typeof(Office.Drawing.ModelShapePathFillModeHistoryItem), 896);
            this.historyTypeCodes.Add(typeof(Office.Drawing.ModelShapeGuideFormulaHistoryItem), 897);
            this.historyTypeCodes.Add(typeof(XtraSpreadsheet.Model.PictureFormulaHistoryItem), 902);
            // The two 3D entries take 326 and 327. These sit just below the 330 to 344 block,
            // while 321 to 325, 328 and 329 remain unassigned in this method. None of the helper
            // bases passed below is under 350, so none of them lands on these numbers.
            this.historyTypeCodes.Add(typeof(Office.Drawing.Shape3DPropertiesPresetTypeHistoryItem), 326);
            this.historyTypeCodes.Add(typeof(Office.Drawing.Shape3DPropertiesPresetMaterialTypeHistoryItem), 327);
            // These two types have no namespace prefix and resolve through the using directives.
            // Their codes 1000 and 1001 are the highest numbers written directly in this method,
            // so the direct codes span from 0 to 1001.
            this.historyTypeCodes.Add(typeof(VmlShapeCollectionAddHistoryItem), 1000);
            this.historyTypeCodes.Add(typeof(VmlShapeCollectionRemoveHistoryItem), 1001);
            // From here each element type is passed to RegisterUndoableCollectionHistoryItems as a
            // compile-time type argument, together with a base number. Every base is a multiple of
            // ten between 350 and 980, and no two are equal. No code written directly in this
            // method falls between a base and that base plus nine. For example, base 420 is
            // followed by direct codes only from 880 upward in that region.
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Comment>(420);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ConditionalFormatting>(430);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.DataValidation>(440);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.CellRange>(450);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ModelHyperlink>(460);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.IgnoredError>(470);
            // Bases are not passed in numeric order: 630 and 640 come here, 870 follows, and then
            // 680 and 690. As with the Add calls, the order of calls does not link neighbouring
            // bases. Which element type owns which base can be read only from each call.
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Scenario>(630);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.InputCell>(640);
            // DateGrouping takes 870, the base nearest below the directly written 880 to 911
            // block, ten below it. Table takes 920, the first multiple of ten above 911.
            // SlicerCache takes 980, ten below the direct code 990. These three are the tightest
            // spots between bases and the direct codes.
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.DateGrouping>(870);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.SparklineGroup>(680);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ModelSparkline>(690);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Table>(920);
            // The chart-related element types take the bases 350 to 410 in steps of ten. They
            // start right after 344, the highest code in the direct 330 block, and end just before
            // the 420 base passed for Comment.
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.AxisBase>(350);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Chart>(360);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.LegendEntry>(370);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ISeries>(380);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.ShapeProperties>(390);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.IChartView>(400);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.BandFormat>(410);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.DataLabel>(700);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.DataPoint>(710);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ErrorBars>(720);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Trendline>(730);
            // The bases for Pivot element types run from 480 to 510 and then 530 to 620, so 520 is
            // not passed as a base anywhere in this method. Other bases for such types, 740 to 770
            // and 660, are passed further down among unrelated ones.
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotCache>(480);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotCacheCalculatedItem>(490);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.IPivotCacheField>(500);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.IPivotCacheRecordValue>(510);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotDataField>(750);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotField>(530);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotItem>(540);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotFilter>(550);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotAreaReference>(560);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotFormat>(570);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotConditionalFormat>(580);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotArea>(590);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotChartFormat>(600);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotHierarchy>(610);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.MemberProperty>(620);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.ChartPivotFormat>(740);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotFieldReference>(760);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotPageField>(770);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.Slicer>(650);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.SlicerCache>(980);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.PivotTable>(660);
            this.RegisterUndoableCollectionHistoryItems<XtraSpreadsheet.Model.SlicerCacheItem>(670);
            // The primitive element types int, long and string get 780, 790 and 800. Each call
            // closes the generic helper over a different type, so int and long are separate
            // registrations even though both are integer types.
            this.RegisterUndoableCollectionHistoryItems<int>(780);
            this.RegisterUndoableCollectionHistoryItems<long>(790);
            this.RegisterUndoableCollectionHistoryItems<string>(800);
            // The drawing element types interleave two ranges of bases: 930 to 970 for some, and
            // 810 to 860 for others. Together with 870 for DateGrouping, the bases from 780 to 870
            // form an unbroken sequence in steps of ten.
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.ColorTransformBase>(930);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.DrawingTextParagraph>(940);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.IDrawingTextRun>(950);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.DrawingGradientStop>(810);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.DrawingTextTabStop>(960);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.IDrawingEffect>(970);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.AdjustablePoint>(820);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.ModelShapeConnection>(830);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.ModelShapePath>(840);
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.IPathInstruction>(850);
            // ModelShapeGuide with base 860 is the last registration. After this call the map
            // holds every pair written in this method. Any type not listed here, or not closed
            // over the exact type arguments shown, finds no code in historyTypeCodes.
            this.RegisterUndoableCollectionHistoryItems<Office.Drawing.ModelShapeGuide>(860);
        }
        #endregion
    }
}
