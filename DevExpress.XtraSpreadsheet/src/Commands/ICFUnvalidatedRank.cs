/*
 * Raw rank text with a percent flag. SetValid takes an integer back.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public interface ICFUnvalidatedRank {
        string Value { get; }
        bool IsPercent { get; }
        void SetValid(int value);
    }
}
