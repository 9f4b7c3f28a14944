/*
 * Registers the built-in table and pivot styles in a style collection, and defines a calculator
 * that is bound to one table style and describes the formatting of its element slots. The static
 * entry point works inside a single BeginUpdate/EndUpdate batch. It adds one TableStyle for each
 * value of the table-style enumeration and then each value of the pivot-style enumeration,
 * skipping any name the collection already holds. A calculator instance keeps five parallel arrays
 * of 28 slots: fonts, fills, borders and two flag sets. Its Calculate methods are reached through
 * the id-to-delegate map, and each one passes a slot index plus colors, a fill pattern or border
 * sides to the Assign helpers.
 */
using System;
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
    #region PredefinedTableStyleCalculator
    public partial class PredefinedTableStyleCalculator {
        /// <summary>
        /// The style this calculator works for. It is set once in the constructor, where the guard
        /// rules out null, and it is the only route to the document model and its caches.
        /// </summary>
        readonly TableStyle style;
        /// <summary>
        /// Font, fill and border entries per element slot. These three arrays and the two flag
        /// arrays below all get 28 entries in the constructor, so one slot index addresses the
        /// matching entry in each array.
        /// </summary>
        readonly RunFontInfo[] fonts;
        readonly FillInfo[] fills;
        readonly BorderInfo[] borders;
        /// <summary>
        /// Two flag arrays with the same 28 slots, kept parallel to the font, fill and border
        /// arrays above.
        /// </summary>
        readonly DifferentialFormatFirstFlags[] firstFlagsInfoes;
        readonly DifferentialFormatSecondFlags[] secondFlagsInfoes;
        /// <summary>
        /// Adds every predefined table style and then every predefined pivot style to the
        /// collection. A null collection throws before any update batch is opened.
        /// </summary>
        public static void AppendPredefinedTableStyles(TableStyleCollection tableStyles) {
            Guard.ArgumentNotNull(tableStyles, "tableStyles");

            // BeginUpdate here and EndUpdate in the finally block stay paired even if creating or
            // adding a style throws, so the collection is never left inside an open batch.
            tableStyles.BeginUpdate();
            try {
                // Table styles are appended before pivot styles. If a table id and a pivot id ever
                // produced the same name, the table version would be kept and the pivot one
                // skipped by the name check.
                AppendPredefinedTableStylesCore(tableStyles);
                AppendPredefinedPivotStylesCore(tableStyles);
            } finally {
                tableStyles.EndUpdate();
            }
        }
        /// <summary>
        /// Adds one table-type style per PredefinedTableStyleId value, built on the collection's
        /// own document model so each new style belongs to the same document as the collection.
        /// </summary>
        static void AppendPredefinedTableStylesCore(TableStyleCollection tableStyles) {
            DocumentModel documentModel = tableStyles.DocumentModel;
            // Enum.GetValues returns the values ordered by their underlying numeric value, so the
            // styles are appended in that order and not in declaration order.
            Array items = Enum.GetValues(typeof(PredefinedTableStyleId));
            foreach (PredefinedTableStyleId item in items) {
                TableStyleName name = TableStyleName.CreatePredefined(item);
                // The name check makes repeated calls harmless. If the collection already contains
                // the name for TableStyleLight1, that id is skipped, the existing style is left
                // untouched, and every other missing name is still added.
                if (!tableStyles.ContainsStyleName(name.Name))
                    tableStyles.AddCore(new TableStyle(documentModel, name, TableStyleElementIndexTableType.Table));
            }
        }
        /// <summary>
        /// Runs the same pass as the table pass, but over PredefinedPivotStyleId values, and each
        /// new style is created with the Pivot element index table type.
        /// </summary>
        static void AppendPredefinedPivotStylesCore(TableStyleCollection tableStyles) {
            DocumentModel documentModel = tableStyles.DocumentModel;
            Array items = Enum.GetValues(typeof(PredefinedPivotStyleId));
            foreach (PredefinedPivotStyleId item in items) {
                TableStyleName name = TableStyleName.CreatePredefined(item);
                // The same duplicate rule as the table pass applies here, keyed on the generated
                // name string.
                if (!tableStyles.ContainsStyleName(name.Name))
                    tableStyles.AddCore(new TableStyle(documentModel, name, TableStyleElementIndexTableType.Pivot));
            }
        }

        /// <summary>
        /// Binds the calculator to one style and allocates the slot arrays. Nothing is calculated
        /// here, so every slot keeps its default value until a Calculate method runs.
        /// </summary>
        public PredefinedTableStyleCalculator(TableStyle style) {
            Guard.ArgumentNotNull(style, "style");
            this.style = style;
            // All five arrays share the length 28, so a slot index must be between 0 and 27 to
            // address them. The Calculate methods below use slots 0 to 5 and slot 7.
            this.fonts = new RunFontInfo[28];
            this.fills = new FillInfo[28];
            this.borders = new BorderInfo[28];
            this.firstFlagsInfoes = new DifferentialFormatFirstFlags[28];
            this.secondFlagsInfoes = new DifferentialFormatSecondFlags[28];
        }
        #region Properties
        /// <summary>
        /// The document model, its cache and the color cache are read through the style on every
        /// access and are not stored, so they always follow the model the style reports at that
        /// moment.
        /// </summary>
        DocumentModel DocumentModel { get { return style.DocumentModel; } }
        DocumentCache Cache { get { return DocumentModel.Cache; } }
        DevExpress.Office.Model.ColorModelInfoCache ColorCache { get { return Cache.ColorModelInfoCache; } }

        /// <summary>
        /// Builds a new map from each predefined table-style id to the instance method that
        /// calculates it. The method groups are bound to this calculator, so invoking any delegate
        /// from the map runs against this instance and its style.
        /// </summary>
        Dictionary<PredefinedTableStyleId, CalculateStyleProperties> GetTableStyleDelegateCollection() {
            // The capacity matches the 60 entries added below (21 Light, 28 Medium and 11 Dark),
            // so the dictionary does not need to grow while it is filled.
            int capacity = 60;
            Dictionary<PredefinedTableStyleId, CalculateStyleProperties> result = new Dictionary<PredefinedTableStyleId, CalculateStyleProperties>(capacity);
            // Dictionary.Add throws on a repeated key, so each id may be registered only once.
            // Pivot style ids belong to a different enum type and cannot be keys of this map.
            result.Add(PredefinedTableStyleId.TableStyleLight1, CalculateTableStyleLight1Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight2, CalculateTableStyleLight2Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight3, CalculateTableStyleLight3Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight4, CalculateTableStyleLight4Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight5, CalculateTableStyleLight5Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight6, CalculateTableStyleLight6Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight7, CalculateTableStyleLight7Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight8, CalculateTableStyleLight8Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight9, CalculateTableStyleLight9Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight10, CalculateTableStyleLight10Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight11, CalculateTableStyleLight11Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight12, CalculateTableStyleLight12Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight13, CalculateTableStyleLight13Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight14, CalculateTableStyleLight14Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight15, CalculateTableStyleLight15Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight16, CalculateTableStyleLight16Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight17, CalculateTableStyleLight17Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight18, CalculateTableStyleLight18Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight19, CalculateTableStyleLight19Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight20, CalculateTableStyleLight20Properties);
            result.Add(PredefinedTableStyleId.TableStyleLight21, CalculateTableStyleLight21Properties);
            // The Medium ids run from 1 to 28 without gaps, each mapped to the method with the
            // matching number.
            result.Add(PredefinedTableStyleId.TableStyleMedium1, CalculateTableStyleMedium1Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium2, CalculateTableStyleMedium2Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium3, CalculateTableStyleMedium3Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium4, CalculateTableStyleMedium4Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium5, CalculateTableStyleMedium5Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium6, CalculateTableStyleMedium6Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium7, CalculateTableStyleMedium7Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium8, CalculateTableStyleMedium8Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium9, CalculateTableStyleMedium9Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium10, CalculateTableStyleMedium10Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium11, CalculateTableStyleMedium11Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium12, CalculateTableStyleMedium12Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium13, CalculateTableStyleMedium13Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium14, CalculateTableStyleMedium14Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium15, CalculateTableStyleMedium15Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium16, CalculateTableStyleMedium16Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium17, CalculateTableStyleMedium17Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium18, CalculateTableStyleMedium18Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium19, CalculateTableStyleMedium19Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium20, CalculateTableStyleMedium20Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium21, CalculateTableStyleMedium21Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium22, CalculateTableStyleMedium22Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium23, CalculateTableStyleMedium23Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium24, CalculateTableStyleMedium24Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium25, CalculateTableStyleMedium25Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium26, CalculateTableStyleMedium26Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium27, CalculateTableStyleMedium27Properties);
            result.Add(PredefinedTableStyleId.TableStyleMedium28, CalculateTableStyleMedium28Properties);
            // The Dark entries close the map. The result is not cached, so every call allocates
            // and fills a fresh dictionary.
            result.Add(PredefinedTableStyleId.TableStyleDark1, CalculateTableStyleDark1Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark2, CalculateTableStyleDark2Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark3, CalculateTableStyleDark3Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark4, CalculateTableStyleDark4Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark5, CalculateTableStyleDark5Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark6, CalculateTableStyleDark6Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark7, CalculateTableStyleDark7Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark8, CalculateTableStyleDark8Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark9, CalculateTableStyleDark9Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark10, CalculateTableStyleDark10Properties);
            result.Add(PredefinedTableStyleId.TableStyleDark11, CalculateTableStyleDark11Properties);
            return result;
        }

        #endregion

        #region Properties for TableStyleLight1
        /// <summary>
        /// Light1 gives font slots 0 to 4 one untinted color, fill slots 5 and 7 one solid tinted
        /// color, and border slots 0, 1 and 2 thin lines. Slot 6 is not touched.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight1Properties() {
            // Slot 0 passes false as the last argument, while slots 1 to 4 receive the same color
            // with true.
            AssignRunFontInfo(0, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1)), true);
            // Foreground and background get the same tinted color, so the solid fill does not
            // depend on which of the two is read. These fills use theme index 0, while the fonts
            // and borders use index 1.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(0), -0.149998474074526));
            // Each border slot gets its own dictionary keyed by side. Reusing the slot 0
            // dictionary for slot 1 would make the Bottom Add throw, because Dictionary.Add
            // rejects a key that is already present.
            Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
#pragma warning disable 618
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
#pragma warning restore 618
            // Slot 0 gets both a top and a bottom thin line. Slot 1 below gets only the bottom
            // side and slot 2 only the top, all in the same color.
            AssignBorderInfo(0, borderInfo);
            // A new dictionary is made so the sides added for slot 1 do not mix with the two sides
            // already passed for slot 0.
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
#pragma warning disable 618
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
#pragma warning restore 618
            // Slot 1 carries only the bottom side.
            AssignBorderInfo(1, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
#pragma warning disable 618
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(1))));
#pragma warning restore 618
            // Slot 2 carries only the top side, the mirror of slot 1.
            AssignBorderInfo(2, borderInfo);
        }
        #endregion

        #region Properties for TableStyleLight2
        /// <summary>
        /// Light2 follows the Light1 slot layout, using theme color index 4 throughout. The fonts
        /// carry a negative tint and the fills a positive tint, while the borders use the plain
        /// index with no tint argument.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight2Properties() {
            // The same tint value is repeated on all five font slots, so changing the font shade
            // means editing each of these calls.
            AssignRunFontInfo(0, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), -0.249977111117893), true);
            // Both fills pass one color as both foreground and background, as in Light1, but with
            // the positive tint.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4), 0.799981688894314));
            // The three border slots again get separate dictionaries, so each Add goes to a
            // dictionary that does not yet hold that side.
            Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4))));
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4))));
            AssignBorderInfo(0, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4))));
            // Slot 1 gets the bottom line only.
            AssignBorderInfo(1, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(4))));
            // Slot 2 gets the top line only.
            AssignBorderInfo(2, borderInfo);
        }
        #endregion

        #region Properties for TableStyleLight3
        /// <summary>
        /// Light3 repeats the Light2 layout and tint values exactly, with theme color index 5 as
        /// the only difference. A layout change to one of these methods has to be copied to the
        /// others to keep them matching.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight3Properties() {
            AssignRunFontInfo(0, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), -0.249977111117893), true);
            // The fill slots again are 7 and 5, each solid with identical foreground and
            // background.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5), 0.799981688894314));
            Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5))));
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5))));
            // Slot 0 gets top and bottom, slot 1 bottom only and slot 2 top only, all thin and
            // untinted.
            AssignBorderInfo(0, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5))));
            AssignBorderInfo(1, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(5))));
            AssignBorderInfo(2, borderInfo);
        }
        #endregion

        #region Properties for TableStyleLight4
        /// <summary>
        /// Light4 is the same layout as Light2 and Light3, with theme color index 6 in every font,
        /// fill and border call.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight4Properties() {
            AssignRunFontInfo(0, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), -0.249977111117893), true);
            // The positive fill tint and the negative font tint are the same values used in the
            // other accent variants.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6), 0.799981688894314));
            Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6))));
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6))));
            // Border slots follow the usual split: top and bottom on 0, bottom on 1, top on 2.
            AssignBorderInfo(0, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6))));
            AssignBorderInfo(1, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(6))));
            AssignBorderInfo(2, borderInfo);
        }
        #endregion

        #region Properties for TableStyleLight5
        /// <summary>
        /// Light5 is the same layout once more, with theme color index 7. Its fonts, fills and
        /// borders fill the same slots as Light2 to Light4.
        /// </summary>
        protected internal virtual void CalculateTableStyleLight5Properties() {
            AssignRunFontInfo(0, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), -0.249977111117893), false);
            AssignRunFontInfo(4, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), -0.249977111117893), true);
            AssignRunFontInfo(3, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), -0.249977111117893), true);
            AssignRunFontInfo(1, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), -0.249977111117893), true);
            AssignRunFontInfo(2, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), -0.249977111117893), true);
            // Slots 7 and 5 receive identical solid fills, and slot 6 stays unassigned as in the
            // other Light methods.
            AssignFillInfo(7, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314));
            AssignFillInfo(5, XlPatternType.Solid, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314), ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7), 0.799981688894314));
            Dictionary<BorderIndex, BorderElementInfo> borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7))));
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7))));
            // Slot 0 takes the top-and-bottom pair. The fresh dictionaries that follow hold the
            // single sides for slots 1 and 2.
            AssignBorderInfo(0, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Bottom, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7))));
            AssignBorderInfo(1, borderInfo);
            borderInfo = new Dictionary<BorderIndex, BorderElementInfo>();
            borderInfo.Add(BorderIndex.Top, BorderElementInfo.Create(XlBorderLineStyle.Thin, ColorModelInfo.Create(new DevExpress.Office.Model.ThemeColorIndex(7))));
            // Slot 2 receives only the top line, which ends the Light5 assignments.
            AssignBorderInfo(2, borderInfo);
        }
        #endregion
    }
    #endregion
}
