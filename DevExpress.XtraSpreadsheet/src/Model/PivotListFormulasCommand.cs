/*
 * Writes a listing of a pivot table's calculated fields and calculated items onto a newly created
 * worksheet. ExecuteCore adds the sheet and gets two cell format indices: bold italic for
 * headings, and bold with a thin black bottom border for column headers. It then writes the field
 * section, the item section and a closing note, passing a shared row counter through each step.
 * Each calculated object is wrapped in an adapter that supplies its display name and formula text,
 * quoting captions that are not valid identifiers. Text is registered in the workbook's shared
 * string table before it is assigned.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.
    Utils;

namespace DevExpress.XtraSpreadsheet.Model {
    public class PivotListFormulasCommand : SpreadsheetModelCommand {
        PivotTable table;

        public PivotListFormulasCommand(PivotTable table)
            : base(table.Worksheet)
        {
            this.table = table;
        }

        #region Execute
        protected internal override void ExecuteCore() {
            // A fresh sheet is created and added on every execution, so repeated runs produce
            // separate listings.
            Worksheet sheet = Worksheet.Workbook.CreateWorksheet();
            Worksheet.Workbook.Sheets.Add(sheet);
            int italicCellFormatIndex = GetItalicCellFormatIndex();
            int underlineCellFormatIndex = GetUnderlineCellFormatIndex();
            // row is passed by reference so each section continues below the previous one; each
            // section leaves it one past a blank separator row.
            int row = 0;
            FillCollection(sheet, "Field", GetFields(), ref row, italicCellFormatIndex, underlineCellFormatIndex);
            FillCollection(sheet, "Item", GetItems(table), ref row, italicCellFormatIndex, underlineCellFormatIndex);
            FillNote(sheet, row, italicCellFormatIndex);
        }
        /// <summary>
        /// Position i is kept with the adapter because the name is looked up by field index, not
        /// read from the field object.
        /// </summary>
        IEnumerable<CalculatedObjectAdapter> GetFields() {
            for(int i = 0; i < table.Cache.CacheFields.Count; i++) {
                IPivotCacheField cacheField = table.Cache.CacheFields[i];
                if(cacheField.IsCalculated) {
                    yield return new CalculatedFieldAdapter(cacheField, i);
                }
            }
        }
        /// <summary>
        /// Every calculated item in the cache is listed in collection order, with no filtering by
        /// field.
        /// </summary>
        public static IEnumerable<CalculatedObjectAdapter> GetItems(PivotTable table) {
            for(int i = 0; i < table.Cache.CalculatedItems.Count; i++) {
                yield return new CalculatedItemAdapter(table.Cache.CalculatedItems[i]);
            }
        }
        void FillCollection(Worksheet sheet, string collectionName, IEnumerable<CalculatedObjectAdapter> items, ref int row, int italicCellFormatIndex, int underlineCellFormatIndex) {
            // Example: with two calculated fields starting at row 0, rows 0 and 1 hold the
            // headings, rows 2 and 3 hold the fields, row 4 stays blank, and row ends at 5.
            FillHeader(sheet, row++, "Calculated " + collectionName, italicCellFormatIndex);
            FillTableHeader(sheet, row++, collectionName, underlineCellFormatIndex);
            // The solve order shown is the 1-based position in enumeration order, restarting at 1
            // for each section.
            int solveOrder = 0;
            foreach(CalculatedObjectAdapter adapter in items) {
                SetValue(sheet[0, row], ++solveOrder);
                SetValue(sheet[1, row], adapter.GetName(table));
                // The formula text gets an "= " prefix and is stored as a plain string, not as a
                // live formula.
                SetValue(sheet[2, row++], "= " + adapter.GetFormula(table));
            }
            row++;
        }
        void FillHeader(Worksheet sheet, int row, string header, int italicCellFormatIndex) {
            ICell cell = sheet[0, row];
            cell.ChangeFormatIndex(italicCellFormatIndex, DocumentModelChangeActions.None);
            SetValue(cell, header);
        }
        void FillTableHeader(Worksheet sheet, int row, string collectionName, int underlineCellFormatIndex) {
            ICell cell = sheet[0, row];
            cell.ChangeFormatIndex(underlineCellFormatIndex, DocumentModelChangeActions.None);
            SetValue(cell, "Solve Order");
            cell = sheet[1, row];
            cell.ChangeFormatIndex(underlineCellFormatIndex, DocumentModelChangeActions.None);
            SetValue(cell, collectionName);
            cell = sheet[2, row];
            cell.ChangeFormatIndex(underlineCellFormatIndex, DocumentModelChangeActions.None);
            SetValue(cell, "Formula");
        }
        /// <summary>
        /// The row after the last section is skipped again. The label and the first text line share
        /// a row, and one empty row separates the two sentences.
        /// </summary>
        void FillNote(Worksheet sheet, int row, int italicCellFormatIndex) {
            row++;
            ICell noteCell = sheet[0, row];
            noteCell.ChangeFormatIndex(italicCellFormatIndex, DocumentModelChangeActions.None);
            SetValue(noteCell, "Note:");
            SetValue(sheet[1, row], "When a cell is updated by more than one formula,");
            SetValue(sheet[1, row + 1], "the value is set by the formula with the last solve order.");
            SetValue(sheet[1, row + 3], "To change the solve order for multiple calculated items or fields,");
            SetValue(sheet[1, row + 4], "on the Options tab, in the Calculations group, click Fields, Items, & Sets, and then click Solve Order.");
        }
        /// <summary>
        /// The string is registered in the document's shared string table, and the cell receives a
        /// shared-string value built from the returned index.
        /// </summary>
        void SetValue(ICell cell, string value) {
            SharedStringIndex sharedStringIndex = DocumentModel.SharedStringTable.RegisterString(value);
            VariantValue val = VariantValue.FromSharedString(sharedStringIndex.ToInt());
            cell.AssignValue(val);
        }
        /// <summary>
        /// Integers are assigned as double values.
        /// </summary>
        void SetValue(ICell cell, int value) {
            cell.AssignValue((double)value);
        }
        #endregion
        #region GetCellFormatIndex
        /// <summary>
        /// The code works on clones so the stylesheet's default format and font stay unchanged; it
        /// then registers the bold italic font and the format in the document caches and returns
        /// the format's cache index.
        /// </summary>
        int GetItalicCellFormatIndex() {
            CellFormat cf = DocumentModel.StyleSheet.DefaultCellFormat.Clone() as CellFormat;
            RunFontInfo fontInfo = cf.FontInfo.Clone();
            fontInfo.Bold = true;
            fontInfo.Italic = true;
            int fontIndex = DocumentModel.Cache.FontInfoCache.GetItemIndex(fontInfo);
            cf.ApplyFont = true;
            cf.AssignFontIndex(fontIndex);
            return DocumentModel.Cache.CellFormatCache.GetItemIndex(cf);
        }
        int GetUnderlineCellFormatIndex() {
            CellFormat cf = DocumentModel.StyleSheet.DefaultCellFormat.Clone() as CellFormat;
            RunFontInfo fontInfo = cf.FontInfo.Clone();
            fontInfo.Bold = true;
            int fontIndex = DocumentModel.Cache.FontInfoCache.GetItemIndex(fontInfo);
            cf.ApplyFont = true;
            cf.AssignFontIndex(fontIndex);
            // The border is cloned, given a thin black bottom line and registered like the font;
            // the font is bold without italic.
            BorderInfo borderInfo = cf.BorderInfo.Clone();
            borderInfo.BottomColorIndex = DevExpress.Office.Model.
                ColorModelInfo.GetColorIndex(DocumentModel.Cache.ColorModelInfoCache, System.Drawing.Color.Black);
            borderInfo.BottomLineStyle = DevExpress.Export.Xl.XlBorderLineStyle.Thin;
            int borderIndex = DocumentModel.Cache.BorderInfoCache.GetItemIndex(borderInfo);
            cf.ApplyBorder = true;
            cf.AssignBorderIndex(borderIndex);
            return DocumentModel.Cache.CellFormatCache.GetItemIndex(cf);
        }
        #endregion
    }
    public class CalculatedFieldAdapter : CalculatedObjectAdapter {
        IPivotCacheField cacheField;
        int fieldIndex;
        public CalculatedFieldAdapter(IPivotCacheField cacheField, int fieldIndex) {
            this.cacheField = cacheField;
            this.fieldIndex = fieldIndex;
        }
        public string GetFormula(PivotTable table) {
            return cacheField.GetFormula(table);
        }
        public string GetName(PivotTable table) {
            // A caption rejected as an identifier is wrapped in single quotes with inner quotes
            // doubled, so a'b becomes 'a''b'.
            string name = table.GetFieldCaption(fieldIndex);
            if(!WorkbookDataContext.IsValidIdentifier(name))
                return "'" + name.Replace("'", "''") + "'";
            return name;
        }
    }
    public class CalculatedItemAdapter : CalculatedObjectAdapter {
        PivotCacheCalculatedItem item;
        public CalculatedItemAdapter(PivotCacheCalculatedItem item) {
            this.item = item;
        }
        public string GetFormula(PivotTable table) {
            // Only an item whose area has exactly one reference passes that reference's field;
            // otherwise -1 is passed.
            int fieldIndex = -1;
            if(item.PivotArea.References.Count == 1)
                fieldIndex = (int)item.PivotArea.References[0].Field.Value;
            return item.GetFormula(table, fieldIndex);
        }
        public string GetName(PivotTable table) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DocumentModel docModel = table.Worksheet.Workbook;
            // Each reference adds Field[Item] followed by a space, and the final space is trimmed
            // after the loop; for example, two references give Region[East] Product[Tea].
            foreach(PivotAreaReference reference in item.PivotArea.References) {
                int fieldIndex = (int)reference.Field.Value;
                // Only the first shared-item index of each reference is used. It is mapped to the
                // pivot field's item index, captioned like a header cell and formatted with that
                // caption's number format to get the display text.
                int sharedItemIndex = (int)reference.SharedItemsIndex[0];
                int itemIndex = table.Fields[fieldIndex].Items.GetIndexBySharedItemIndex(sharedItemIndex);
                FormattedVariantValue text = PivotRefreshDataOnWorksheetCommand.GetItemHeaderCaption(table, fieldIndex, itemIndex, docModel.DataContext);
                NumberFormat nf = docModel.Cache.NumberFormatCache[text.NumberFormatId];
                string fieldName = table.GetFieldCaption(fieldIndex);
                string item = nf.Format(text.Value, docModel.DataContext).Text;
                AppendIdentifier(fieldName, sb);
                sb.Append("[");
                AppendIdentifier(item, sb);
                sb.Append("] ");
            }
            if(sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
        void AppendIdentifier(string caption, System.Text.StringBuilder sb) {
            if(!WorkbookDataContext.IsValidIdentifier(caption)) {
                sb.Append("'");
                sb.Append(caption.Replace("'", "''"));
                sb.Append("'");
            }
            else
                sb.Append(caption);
        }
    }
}
