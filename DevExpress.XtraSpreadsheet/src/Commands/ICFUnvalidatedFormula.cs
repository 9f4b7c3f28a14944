/*
 * Formula text held as a string until it has been checked.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public interface ICFUnvalidatedFormula {
        string Value { get; }
    }
}
