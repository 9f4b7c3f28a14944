/*
 * Holds the owning chart and the plain-text property shared by chart text kinds, and gets the
 * document model through that chart. Subclasses supply how the text is stored. The range and sheet
 * notifications do nothing here.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
    public abstract class ChartTextBase : ISpreadsheetChildObject {
        readonly IChart parent;

        protected ChartTextBase(IChart parent) {
            this.parent = parent;
        }
        #region Properties
        protected abstract string GetPlainText();
        protected abstract void SetPlainText(string value);
        public IChart Parent { get { return parent; } }
        protected internal DocumentModel DocumentModel { get { return parent.DocumentModel; } }
        public string PlainText {
            get { return GetPlainText(); }
            // Null and empty input both become the empty string. An unchanged value returns early,
            // so SetPlainText, and any history item it records, runs only on a real change.
            set {
                if (string.IsNullOrEmpty(value))
                    value = string.Empty;
                if (GetPlainText() == value)
                    return;
                SetPlainText(value);
            }
        }
        #endregion

        #region ISpreadsheetChildObject.Parent
        object ISpreadsheetChildObject.Parent {
            get { return parent; }
        }
        #endregion

        public void OnRangeInserting(InsertRangeNotificationContext context) {
        }
        public void OnRangeRemoving(RemoveRangeNotificationContext context) {
        }
        public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {
        }
    }
}
