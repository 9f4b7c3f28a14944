/*
 * Stores editable chart text in a field that starts empty. Changes go through a history item, so
 * they are recorded in the document's undo history. SetPlainTextCore writes the field directly and
 * invalidates the owning chart.
 */
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
    public abstract class ChartPlainText : ChartTextBase {
        string plainText;
        protected ChartPlainText(IChart parent)
            : base(parent) {
            this.plainText = string.Empty;
        }
        protected override string GetPlainText() {
            return plainText;
        }
        protected override void SetPlainText(string value) {
            // Captures the old and new text, adds the item to the history, and then executes it.
            ChartTextPlainTextPropertyChangedHistoryItem historyItem = new ChartTextPlainTextPropertyChangedHistoryItem(
                DocumentModel, this, plainText, value);
            DocumentModel.History.Add(historyItem);
            historyItem.Execute();
        }
        protected internal void SetPlainTextCore(string value) {
            this.plainText = value;
            // Invalidates the parent chart so it reflects the new text.
            Parent.Invalidate();
        }
        public string[] Lines {
            get {
                // Always holds one line, which is the empty string when no text has been set.
                return new string[] { PlainText };
            }
        }
    }
}
