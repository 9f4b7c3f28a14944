/*
 * A single raw text value exposed as a read-only string.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public interface ICFUnvalidatedTextValue {
        string Value { get; }
    }
}
