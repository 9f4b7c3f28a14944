/*
 * Pairs a formula string with a caret position; both are set once in the constructor because their
 * setters are private.
 */
namespace DevExpress.XtraSpreadsheet.Model
{
    #region using
    #endregion
    public class TypedFormula
    {
        public TypedFormula(string formula, int caretPosition)
        {
            Formula = formula;
            CaretPosition = caretPosition;
        }

        public string Formula { get; private set; }

        public int CaretPosition { get; private set; }
    }
}
