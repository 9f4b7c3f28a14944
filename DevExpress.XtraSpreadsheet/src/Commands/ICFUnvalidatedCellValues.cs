/*
 * One or two raw strings. HasSecond says whether Second should be read.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public interface ICFUnvalidatedCellValues {
        string First { get; }
        string Second { get; }
        bool HasSecond { get; }
    }
}
